// Stand-in for the LNS plug-in framework (Echelon.LNS.Plugin): the plug-in object, form, factory,
// command and action types, and the plug-in server that does the host's part (see PluginServerBase).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Echelon.LNS.Interop;

namespace Echelon.LNS.Plugin
{
    public class PluginInfo
    {
        public PluginInfo(string sName, string sDescription, string sMajorRevision, string sManufacturer, string sRegisteredName,
            ComponentAppScope scope, string sMinorRevision, Feature features, Feature requiredFeatures, Feature optionalFeatures, Type tFactory)
        {
            Name = sName;
            Description = sDescription;
            MajorRevision = sMajorRevision;
            Manufacturer = sManufacturer;
            RegisteredName = sRegisteredName;
            Scope = scope;
            MinorRevision = sMinorRevision;
            PluginFactoryType = tFactory;
        }

        public string Name { get; private set; }
        public string Description { get; private set; }
        public string MajorRevision { get; private set; }
        public string Manufacturer { get; private set; }
        public string RegisteredName { get; private set; }
        public ComponentAppScope Scope { get; private set; }
        public string MinorRevision { get; private set; }
        public Type PluginFactoryType { get; private set; }
    }

    public class PluginCommand
    {
        public PluginCommand(string sName, string sDescription, EnumCommandIds commandId, EnumClassIds classId, bool bMultiSelect,
            ComponentAppScope scope, string sProgramIdTemplate, string sTemplateName)
        {
            Name = sName;
            Description = sDescription;
            CommandId = commandId;
            Scope = scope;
        }

        public string Name { get; private set; }
        public string Description { get; private set; }
        public EnumCommandIds CommandId { get; private set; }
        public ComponentAppScope Scope { get; private set; }
    }

    /// <summary>One object the director runs a command on.</summary>
    public class PluginAction
    {
        public PluginAction(object lcaObject, EnumCommandIds commandId, string sObjectName)
        {
            LcaObject = lcaObject;
            CommandId = commandId;
            ObjectName = sObjectName;
        }

        public object LcaObject { get; private set; }
        public EnumCommandIds CommandId { get; private set; }
        public string ObjectName { get; private set; }
    }

    public class PluginTypeInfo
    {
        public PluginTypeInfo(Type tPluginType)
        {
            tPlugin = tPluginType;
        }

        public Type tPlugin;
    }

    public class PluginFactoryBase
    {
        protected PluginTypeInfo _PluginType;

        public PluginFactoryBase(PluginTypeInfo pluginType)
        {
            _PluginType = pluginType;
        }

        protected virtual PluginObjectBase CreatePlugin(Type tPlugin)
        {
            return (PluginObjectBase)Activator.CreateInstance(tPlugin);
        }

        internal PluginObjectBase Create()
        {
            return CreatePlugin(_PluginType.tPlugin);
        }
    }

    public class PluginFormBase : Form
    {
        public PluginObjectBase Plugin { get; internal set; }

        protected virtual void ActivatePlugin()
        {
        }

        internal void Activate(PluginObjectBase plugin)
        {
            Plugin = plugin;
            ActivatePlugin();
        }
    }

    public class PluginObjectBase
    {
        LcaNetwork network;

        public PluginFormBase PluginForm { get; set; }

        public virtual PluginCommand[] PluginCommands
        {
            get { return new PluginCommand[0]; }
        }

        public string NetworkName { get; internal set; }

        public List<PluginAction> Actions { get; private set; } = new List<PluginAction>();

        internal LcaNetwork Network
        {
            get { return network; }
            set { network = value; NetworkName = value.Name; }
        }

        /// <summary>Gives the object of the class named; the stand-in knows the open network.</summary>
        public object DecodeObjectName(EnumClassIds classId, string sName)
        {
            if (classId == EnumClassIds.Network && sName == network.Name)
                return network;
            if (classId == EnumClassIds.Device)
                return network.FindDevice(sName);
            throw new System.Runtime.InteropServices.COMException("No " + classId + " named '" + sName + "' (LNS, #6)");
        }

        /// <summary>
        /// Gives the component apps the command is to be registered in: the system's for a system
        /// command; null when the plug-in has registered the command itself.
        /// </summary>
        protected virtual LcaComponentApps PreRegisterPluginCommand(PluginCommand command)
        {
            return SystemComponentApps(command);
        }

        protected virtual LcaComponentApps PreUnregisterPluginCommand(PluginCommand command)
        {
            return SystemComponentApps(command);
        }

        LcaComponentApps SystemComponentApps(PluginCommand command)
        {
            return command.Scope == ComponentAppScope.System ? ((LcaSystem)network.Systems[1]).ComponentApps : null;
        }

        internal LcaComponentApps PreRegister(PluginCommand command)
        {
            return PreRegisterPluginCommand(command);
        }

        internal LcaComponentApps PreUnregister(PluginCommand command)
        {
            return PreUnregisterPluginCommand(command);
        }
    }
}
