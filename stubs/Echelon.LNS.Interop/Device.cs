// Stand-in for the LNS object server's interop library: the devices, their network variables,
// configuration properties and data points. Values live in the data file (see Network.cs); the
// simulated meter (Meter.cs) acts on what is written to its inputs.
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Echelon.LNS.Interop
{
    public interface ILcaAppDevice
    {
        string Name { get; }
        short Test();
        LcaInterface Interface { get; }
    }

    public class LcaAppDevice : LcaObject, ILcaAppDevice
    {
        internal LcaAppDevice(XElement x) : base(x) { }

        public bool HasBeenCommissioned
        {
            get { return bool.Parse(Get("Commissioned", "true")); }
        }

        /// <summary>4 is configured and online, 12 soft offline; other values are not online.</summary>
        public int State
        {
            get { return int.Parse(Get("State", "4")); }
        }

        /// <summary>0 when the device answers the test; otherwise the test's error code.</summary>
        public short Test()
        {
            return short.Parse(Get("TestResult", "0"));
        }

        public LcaInterface Interface
        {
            get { return new LcaInterface(X); }
        }

        internal LcaSystem System
        {
            get { return new LcaSystem(X.Ancestors("System").First()); }
        }

        // The device takes part in a network exchange only when the system is on-net and the
        // device is commissioned, answers and is online (or soft offline for configuration).
        internal void CheckReachable(bool bApplicationOnline)
        {
            int state = State;
            if (System.MgmtMode != 0 || !HasBeenCommissioned || Test() != 0 || !(state == 4 || (state == 12 && !bApplicationOnline)))
                throw Error(4012, "Cannot communicate with the device " + Name);
        }
    }

    public class LcaInterface : LcaObject
    {
        internal LcaInterface(XElement x) : base(x) { }

        public LcaLonMarkObjects LonMarkObjects
        {
            get { return new LcaLonMarkObjects(X); }
        }

        public LcaNetworkVariables NetworkVariables
        {
            get { return new LcaNetworkVariables(X); }
        }
    }

    public class LcaLonMarkObjects : LcaCollection<LcaLonMarkObject>
    {
        internal LcaLonMarkObjects(XElement x) : base(x, "LonMarkObject", e => new LcaLonMarkObject(e)) { }
    }

    public class LcaLonMarkObject : LcaObject
    {
        internal LcaLonMarkObject(XElement x) : base(x) { }

        public LcaConfigProperties ConfigProperties
        {
            get { return new LcaConfigProperties(X); }
        }
    }

    public class LcaConfigProperties : LcaCollection<LcaConfigProperty>
    {
        internal LcaConfigProperties(XElement x) : base(x, "Cp", e => new LcaConfigProperty(e)) { }
    }

    public class LcaNetworkVariables : LcaCollection<LcaNetworkVariable>
    {
        internal LcaNetworkVariables(XElement x) : base(x, "Nv", e => new LcaNetworkVariable(e)) { }

        public LcaNetworkVariable ItemByProgrammaticName(string name)
        {
            return this[name];
        }
    }

    public interface ILcaNetworkVariable
    {
        LcaDataPoint GetDataPoint(int index);
    }

    public class LcaNetworkVariable : LcaObject, ILcaNetworkVariable
    {
        internal LcaNetworkVariable(XElement x) : base(x) { }

        public LcaDataPoint GetDataPoint(int index)
        {
            return new DataPoint(this, DataPoint.Live);
        }

        public LcaConfigProperties ConfigProperties
        {
            get { return new LcaConfigProperties(X); }
        }

        internal LcaAppDevice Device
        {
            get { return new LcaAppDevice(X.Ancestors("AppDevice").First()); }
        }
    }

    public class LcaConfigProperty : LcaObject
    {
        internal LcaConfigProperty(XElement x) : base(x) { }

        /// <summary>
        /// The source is 0 to write the device and the database, 1 to read the device and 2 for the
        /// database alone.
        /// </summary>
        public LcaDataPoint GetDataPoint(int index = 0, int source = 2)
        {
            return new DataPoint(this, source);
        }

        internal LcaAppDevice Device
        {
            get { return new LcaAppDevice(X.Ancestors("AppDevice").First()); }
        }
    }

    public class LcaFormatSpec
    {
        public string FormatName { get; set; }
    }

    public interface ILcaDataPoint
    {
        string FormattedValue { get; set; }
        double Value { get; }
        object RawValue { get; }
        LcaFormatSpec FormatSpec { get; set; }
        LcaDataPoint GetField(object field);
        void Read();
    }

    public interface LcaDataPoint : ILcaDataPoint { }

    /// <summary>
    /// A value of a network variable or configuration property. A structured value is held as its
    /// formatted text, whose fields are the numbers in it (in the order of the element's Fields
    /// attribute); GetField takes a field name or a 1-based index.
    /// </summary>
    class DataPoint : LcaDataPoint
    {
        internal const int Live = -1;
        static readonly Regex FieldSeparators = new Regex(@"[,/:\s]+");

        readonly LcaObject owner;
        readonly int source;
        readonly DataPoint parent;
        readonly int iField = -1;

        internal DataPoint(LcaObject ownerObject, int iSource)
        {
            owner = ownerObject;
            source = iSource;
        }

        DataPoint(DataPoint parentPoint, int iFieldIndex)
        {
            parent = parentPoint;
            owner = parentPoint.owner;
            iField = iFieldIndex;
        }

        public LcaFormatSpec FormatSpec { get; set; } = new LcaFormatSpec();

        LcaAppDevice Device
        {
            get { return owner is LcaNetworkVariable ? ((LcaNetworkVariable)owner).Device : ((LcaConfigProperty)owner).Device; }
        }

        public string FormattedValue
        {
            get
            {
                if (parent != null)
                    return FieldSeparators.Split(parent.FormattedValue.Trim())[iField];
                if (source == Live)
                {
                    Device.CheckReachable(true);
                    return Meter.Read((LcaNetworkVariable)owner);
                }
                if (source == 1)
                {
                    Device.CheckReachable(false);
                    return owner.Get("Device") ?? owner.Get("Value", "");
                }
                return owner.Get("Value", "");
            }
            set
            {
                if (parent != null)
                    throw LcaObject.Error(20, "A field can't be written on its own");
                if (source == Live)
                {
                    Device.CheckReachable(true);
                    owner.Set("Value", value);
                    Meter.Written((LcaNetworkVariable)owner, value);
                    return;
                }
                if (source != 2)
                {
                    Device.CheckReachable(false);
                    owner.Set("Device", value);
                }
                if (source != 1)
                    owner.Set("Value", value);
            }
        }

        public double Value
        {
            get
            {
                double d;
                if (!double.TryParse(FormattedValue, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    throw LcaObject.Error(20, "'" + FormattedValue + "' is not a number");
                return d;
            }
        }

        public object RawValue
        {
            get
            {
                double d;
                string s = FormattedValue;
                if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    return d;
                return s;
            }
        }

        public void Read()
        {
            string s = FormattedValue;
        }

        LcaDataPoint ILcaDataPoint.GetField(object field)
        {
            string[] fields = (owner.Get("Fields") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int index = field is string ? Array.IndexOf(fields, (string)field) : Convert.ToInt32(field) - 1;
            if (index < 0 || index >= fields.Length)
                throw LcaObject.Error(6, "The type of " + owner.Name + " has no field " + field);
            return new DataPoint(this, index);
        }
    }
}
