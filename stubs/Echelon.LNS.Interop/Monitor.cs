// Stand-in for the LNS object server's interop library: the object server and its monitor sets,
// through which the plug-in follows a meter's outputs (declarations only so far).
namespace Echelon.LNS.Interop
{
    public class LcaObjectServer { }

    public class LcaMonitorSets { }

    public class LcaMonitorSet { }

    public class LcaNvMonitorPoints { }

    public class LcaNvMonitorPoint
    {
        public object Tag { get; set; }
        public LcaDataPoint DataPoint { get; internal set; }
    }
}
