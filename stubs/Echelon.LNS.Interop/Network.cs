// Stand-in for the LNS object server's interop library (Echelon.LNS.Interop): the network database
// (system, subsystems, device templates with their component apps, devices) and the meters on the
// network. The network is the data file Network.xml beside this DLL: it is read when the network is
// opened and written back by Save, so a change made by one run is seen by the next. Errors are
// COMExceptions whose message ends with the LNS error number, e.g. "(LNS, #12)".
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Echelon.LNS.Interop
{
    public abstract class LcaObject
    {
        internal readonly XElement X;

        internal LcaObject(XElement x)
        {
            X = x;
        }

        public string Name
        {
            get { return (string)X.Attribute("Name"); }
        }

        internal string Get(string sAttr, string sDefault = null)
        {
            return (string)X.Attribute(sAttr) ?? sDefault;
        }

        internal void Set(string sAttr, object value)
        {
            X.SetAttributeValue(sAttr, value);
        }

        internal static COMException Error(int iLnsError, string sText)
        {
            return new COMException(sText + " (LNS, #" + iLnsError + ")");
        }

        // Makes the wrapper for an element of the data file, so Parent can climb the tree.
        internal static object Wrap(XElement x)
        {
            switch (x.Name.LocalName)
            {
                case "Network": return new LcaNetwork(x);
                case "System": return new LcaSystem(x);
                case "Subsystems": return new LcaSubsystems(x);
                case "Subsystem": return new LcaSubsystem(x);
                case "AppDevices": return new LcaAppDevices(x);
                case "AppDevice": return new LcaAppDevice(x);
                case "DeviceTemplate": return new LcaDeviceTemplate(x);
                default: throw Error(1, "No object for " + x.Name);
            }
        }

        public object Parent
        {
            get { return Wrap(X.Parent); }
        }
    }

    /// <summary>A 1-based LNS collection over the child elements of one element.</summary>
    public abstract class LcaCollection<T> : LcaObject, IEnumerable where T : LcaObject
    {
        readonly string sItem;
        readonly Func<XElement, T> make;

        internal LcaCollection(XElement x, string sItemElement, Func<XElement, T> makeItem) : base(x)
        {
            sItem = sItemElement;
            make = makeItem;
        }

        IEnumerable<XElement> Items
        {
            get { return X.Elements(sItem); }
        }

        public int Count
        {
            get { return Items.Count(); }
        }

        public T this[int index]
        {
            get
            {
                if (index < 1 || index > Count)
                    throw Error(4, "Index " + index + " is out of range");
                return make(Items.ElementAt(index - 1));
            }
        }

        public T this[string name]
        {
            get { return make(Find(name)); }
        }

        internal XElement Find(string name)
        {
            XElement x = Items.FirstOrDefault(e => (string)e.Attribute("Name") == name);
            if (x == null)
                throw Error(6, "'" + name + "' not found");
            return x;
        }

        internal bool Contains(string name)
        {
            return Items.Any(e => (string)e.Attribute("Name") == name);
        }

        internal T AddItem(string name)
        {
            if (Contains(name))
                throw Error(29, "'" + name + "' already exists");
            XElement x = new XElement(sItem, new XAttribute("Name", name));
            X.Add(x);
            return make(x);
        }

        public void Remove(string name)
        {
            Find(name).Remove();
        }

        public IEnumerator GetEnumerator()
        {
            return Items.Select(make).GetEnumerator();
        }
    }

    public class LcaNetwork : LcaObject
    {
        string sPath;

        internal LcaNetwork(XElement x) : base(x) { }

        /// <summary>Opens the network of the data file; by default Network.xml beside this DLL.</summary>
        public static LcaNetwork Open(string sDataFile = null)
        {
            string sFile = sDataFile ?? Path.Combine(Path.GetDirectoryName(typeof(LcaNetwork).Assembly.Location), "Network.xml");
            LcaNetwork network = new LcaNetwork(XDocument.Load(sFile).Root);
            network.sPath = sFile;
            return network;
        }

        public void Save()
        {
            X.Document.Save(sPath);
        }

        public LcaSystems Systems
        {
            get { return new LcaSystems(X); }
        }

        /// <summary>Finds a device by name in any subsystem.</summary>
        public LcaAppDevice FindDevice(string name)
        {
            XElement x = X.Descendants("AppDevice").FirstOrDefault(e => (string)e.Attribute("Name") == name);
            if (x == null)
                throw Error(6, "Device '" + name + "' not found");
            return new LcaAppDevice(x);
        }
    }

    public class LcaSystems : LcaCollection<LcaSystem>
    {
        internal LcaSystems(XElement x) : base(x, "System", e => new LcaSystem(e)) { }
    }

    public class LcaSystem : LcaObject
    {
        internal LcaSystem(XElement x) : base(x) { }

        /// <summary>0 propagates configuration changes to the devices, 1 defers them (OffNet).</summary>
        public int MgmtMode
        {
            get { return int.Parse(Get("MgmtMode", "0")); }
        }

        public LcaTemplateLibrary TemplateLibrary
        {
            get { return new LcaTemplateLibrary(X); }
        }

        public LcaComponentApps ComponentApps
        {
            get { return new LcaComponentApps(X.Element("ComponentApps")); }
        }
    }

    public class LcaSubsystems : LcaCollection<LcaSubsystem>
    {
        internal LcaSubsystems(XElement x) : base(x, "Subsystem", e => new LcaSubsystem(e)) { }
    }

    public class LcaSubsystem : LcaObject
    {
        internal LcaSubsystem(XElement x) : base(x) { }
    }

    public class LcaAppDevices : LcaCollection<LcaAppDevice>
    {
        internal LcaAppDevices(XElement x) : base(x, "AppDevice", e => new LcaAppDevice(e)) { }
    }

    public class LcaTemplateLibrary : LcaObject
    {
        internal LcaTemplateLibrary(XElement x) : base(x) { }

        public LcaDeviceTemplates DeviceTemplates
        {
            get { return new LcaDeviceTemplates(X.Element("DeviceTemplates")); }
        }
    }

    public class LcaDeviceTemplates : LcaCollection<LcaDeviceTemplate>
    {
        internal LcaDeviceTemplates(XElement x) : base(x, "DeviceTemplate", e => new LcaDeviceTemplate(e)) { }

        public LcaDeviceTemplate Add(string name, int iTemplateType)
        {
            LcaDeviceTemplate template = AddItem(name);
            template.X.Add(new XElement("ComponentApps"));
            return template;
        }

        public LcaDeviceTemplate ItemByProgramId(string sProgramId)
        {
            foreach (LcaDeviceTemplate template in this)
            {
                if (string.Equals(template.ProgramId, sProgramId, StringComparison.OrdinalIgnoreCase))
                    return template;
            }
            throw Error(6, "No device template with program id " + sProgramId);
        }
    }

    public class LcaDeviceTemplate : LcaObject
    {
        internal LcaDeviceTemplate(XElement x) : base(x) { }

        public string ProgramId
        {
            get { return Get("ProgramId", ""); }
        }

        public LcaComponentApps ComponentApps
        {
            get { return new LcaComponentApps(X.Element("ComponentApps")); }
        }

        /// <summary>
        /// Imports an external interface file into the template. The stand-in reads the program id
        /// from the file (the first word of 16 hex digits); a missing file or one without a program
        /// id fails with LNS #12.
        /// </summary>
        public void Import(string sXifPath)
        {
            if (!File.Exists(sXifPath))
                throw Error(12, "Could not open the external interface file " + sXifPath);
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(File.ReadAllText(sXifPath), @"\b[0-9A-Fa-f]{16}\b");
            if (!m.Success)
                throw Error(12, "The external interface file " + sXifPath + " holds no program id");
            Set("ProgramId", m.Value.ToUpperInvariant());
        }
    }

    public class LcaComponentApps : LcaCollection<LcaComponentApp>
    {
        internal LcaComponentApps(XElement x) : base(x, "ComponentApp", e => new LcaComponentApp(e)) { }

        public LcaComponentApp Add(string name, string sProgId, int iClassId)
        {
            LcaComponentApp app = AddItem(name);
            app.Set("ProgId", sProgId);
            app.Set("ClassId", iClassId);
            return app;
        }
    }

    public class LcaComponentApp : LcaObject
    {
        internal LcaComponentApp(XElement x) : base(x) { }

        public int CommandId
        {
            get { return int.Parse(Get("CommandId", "0")); }
            set { Set("CommandId", value); }
        }

        public string Description
        {
            get { return Get("Description", ""); }
            set { Set("Description", value); }
        }

        public string VersionNumber
        {
            get { return Get("VersionNumber", ""); }
            set { Set("VersionNumber", value); }
        }

        public string ManufacturerId
        {
            get { return Get("ManufacturerId", ""); }
            set { Set("ManufacturerId", value); }
        }
    }
}
