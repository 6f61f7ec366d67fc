// Stand-in for the LNS object server's interop library: the object server and its monitor sets,
// through which the plug-in follows a meter's outputs and writes its inputs. While a monitor set is
// open, each value a simulated meter sends on a monitored network variable (MeterLog.cs) is raised
// as the object server's OnNvMonitorPointUpdateEvent, on the meter's thread, with the point, a data
// point holding the value sent, and no source.
using System.Collections.Generic;
using System.Xml.Linq;

namespace Echelon.LNS.Interop
{
    public delegate void LcaNvMonitorPointUpdateEventHandler(object nvMonitorPoint, object DataPoint, object Src);

    public class LcaObjectServer
    {
        public event LcaNvMonitorPointUpdateEventHandler OnNvMonitorPointUpdateEvent;

        public LcaObjectServer()
        {
            MonitorSets = new LcaMonitorSets(this);
        }

        public LcaMonitorSets MonitorSets { get; private set; }

        internal void RaiseUpdate(LcaNvMonitorPoint point, LcaDataPoint dataPoint)
        {
            LcaNvMonitorPointUpdateEventHandler handler = OnNvMonitorPointUpdateEvent;
            if (handler != null)
                handler(point, dataPoint, null);
        }
    }

    public class LcaMonitorSets
    {
        readonly LcaObjectServer server;

        internal LcaMonitorSets(LcaObjectServer objectServer)
        {
            server = objectServer;
        }

        public LcaMonitorSet Add(string name)
        {
            return new LcaMonitorSet(server, name);
        }
    }

    public class LcaMonitorSet
    {
        static readonly List<LcaNvMonitorPoint> OpenPoints = new List<LcaNvMonitorPoint>();

        internal LcaMonitorSet(LcaObjectServer objectServer, string name)
        {
            Name = name;
            NvMonitorPoints = new LcaNvMonitorPoints(objectServer);
        }

        public string Name { get; private set; }

        public LcaNvMonitorPoints NvMonitorPoints { get; private set; }

        public void Open()
        {
            lock (OpenPoints)
                OpenPoints.AddRange(NvMonitorPoints.Points);
        }

        public void Close()
        {
            lock (OpenPoints)
                OpenPoints.RemoveAll(p => NvMonitorPoints.Points.Contains(p));
        }

        /// <summary>A value the meter sends on one of its outputs, to every open point on it.</summary>
        internal static void Update(LcaNetworkVariable nv, string sValue)
        {
            List<LcaNvMonitorPoint> points;
            lock (OpenPoints)
                points = OpenPoints.FindAll(p => p.Nv.X == nv.X);
            foreach (LcaNvMonitorPoint point in points)
            {
                XElement sent = new XElement("Nv", new XAttribute("Name", nv.Name), new XAttribute("Fields", nv.Get("Fields", "")), new XAttribute("Value", sValue));
                point.Server.RaiseUpdate(point, new DataPoint(new LcaNetworkVariable(sent), 2));
            }
        }
    }

    public class LcaNvMonitorPoints
    {
        internal readonly List<LcaNvMonitorPoint> Points = new List<LcaNvMonitorPoint>();
        readonly LcaObjectServer server;

        internal LcaNvMonitorPoints(LcaObjectServer objectServer)
        {
            server = objectServer;
        }

        public LcaNvMonitorPoint Add(LcaNetworkVariable nv)
        {
            LcaNvMonitorPoint point = new LcaNvMonitorPoint(server, nv);
            Points.Add(point);
            return point;
        }
    }

    public class LcaNvMonitorPoint
    {
        internal readonly LcaObjectServer Server;
        internal readonly LcaNetworkVariable Nv;

        internal LcaNvMonitorPoint(LcaObjectServer objectServer, LcaNetworkVariable nv)
        {
            Server = objectServer;
            Nv = nv;
        }

        public object Tag { get; set; }

        /// <summary>The point's network variable on the device: a write goes to the meter.</summary>
        public LcaDataPoint DataPoint
        {
            get { return Nv.GetDataPoint(0); }
        }
    }
}
