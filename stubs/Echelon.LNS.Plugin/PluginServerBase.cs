// Stand-in for the LNS plug-in framework's server (Echelon.LNS.Plugin), doing the host's part:
//   /Register | /Unregister      record | remove the plug-in class (ProgId, CLSID, exe) in the registry
//   /RegPlugin | /DeregPlugin    write | remove the plug-in's registration data in the registry and
//                                register | unregister its commands in the stand-in network
//   /Run <commandId> <device>    what the director does when a user picks a command on a device
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Echelon.LNS.Interop;
using Microsoft.Win32;

namespace Echelon.LNS.Plugin
{
    public class PluginServerBase
    {
        const string ClassesKey = @"SOFTWARE\Classes\";
        const string PluginsKey = @"SOFTWARE\LonWorks\LNS Plug-ins\";

        public int StartPluginServer(string[] args, Type[] pluginTypes)
        {
            string sSwitch = args.Length > 0 ? args[0].ToLowerInvariant() : "";
            foreach (Type tPlugin in pluginTypes)
            {
                string sProgId = ((ProgIdAttribute)tPlugin.GetCustomAttribute(typeof(ProgIdAttribute))).Value;
                string sClsid = "{" + tPlugin.GUID.ToString().ToUpperInvariant() + "}";
                PluginInfo info = (PluginInfo)tPlugin.GetProperty("PluginInfo", BindingFlags.Public | BindingFlags.Static).GetValue(null);
                switch (sSwitch)
                {
                    case "/register":
                        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ClassesKey + sProgId + @"\CLSID"))
                            key.SetValue("", sClsid);
                        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ClassesKey + @"CLSID\" + sClsid))
                        {
                            key.SetValue("", tPlugin.FullName);
                            key.SetValue("ProgID", sProgId);
                            key.SetValue("LocalServer32", tPlugin.Assembly.Location);
                        }
                        break;
                    case "/unregister":
                        Registry.LocalMachine.DeleteSubKeyTree(ClassesKey + sProgId, false);
                        Registry.LocalMachine.DeleteSubKeyTree(ClassesKey + @"CLSID\" + sClsid, false);
                        break;
                    case "/regplugin":
                        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(PluginsKey + info.Name))
                        {
                            key.SetValue("Name", info.RegisteredName);
                            key.SetValue("Description", info.Description);
                            key.SetValue("Manufacturer", info.Manufacturer);
                            key.SetValue("Version", info.MajorRevision + "/" + info.MinorRevision);
                            key.SetValue("ProgID", sProgId);
                        }
                        RegisterCommands(tPlugin, info, sProgId, true);
                        break;
                    case "/deregplugin":
                        RegisterCommands(tPlugin, info, sProgId, false);
                        Registry.LocalMachine.DeleteSubKeyTree(PluginsKey + info.Name, false);
                        break;
                    case "/run":
                        if (args.Length < 3)
                            throw new ArgumentException("Usage: /Run <commandId> <deviceName>");
                        Run(tPlugin, info, (EnumCommandIds)Enum.Parse(typeof(EnumCommandIds), args[1]), args[2]);
                        break;
                    default:
                        throw new ArgumentException("Unknown switch '" + sSwitch + "'; use /Register, /Unregister, /RegPlugin, /DeregPlugin or /Run <commandId> <deviceName>");
                }
            }
            return 0;
        }

        static PluginObjectBase CreatePlugin(Type tPlugin, PluginInfo info, LcaNetwork network)
        {
            PluginFactoryBase factory = (PluginFactoryBase)Activator.CreateInstance(info.PluginFactoryType, new PluginTypeInfo(tPlugin));
            PluginObjectBase plugin = factory.Create();
            plugin.Network = network;
            return plugin;
        }

        // The plug-in itself is a command of the system when its scope is System; each of its
        // commands goes where PreRegisterPluginCommand says, or nowhere when it returns null.
        static void RegisterCommands(Type tPlugin, PluginInfo info, string sProgId, bool bRegister)
        {
            LcaNetwork network = LcaNetwork.Open();
            PluginObjectBase plugin = CreatePlugin(tPlugin, info, network);
            LcaComponentApps systemApps = ((LcaSystem)network.Systems[1]).ComponentApps;
            if (info.Scope == ComponentAppScope.System)
                Register(systemApps, info.RegisteredName, info.Description, 0, sProgId, info.Manufacturer, bRegister);
            foreach (PluginCommand command in plugin.PluginCommands)
            {
                LcaComponentApps apps = bRegister ? plugin.PreRegister(command) : plugin.PreUnregister(command);
                if (apps != null)
                    Register(apps, command.Name, command.Description, (int)command.CommandId, sProgId, info.Manufacturer, bRegister);
            }
            network.Save();
            plugin.PluginForm.Dispose();
        }

        static void Register(LcaComponentApps apps, string sName, string sDescription, int iCommandId, string sProgId, string sManufacturer, bool bRegister)
        {
            bool bFound = false;
            foreach (LcaComponentApp app in apps)
                bFound |= app.Name == sName;
            if (bRegister && !bFound)
            {
                LcaComponentApp app = apps.Add(sName, sProgId, (int)EnumClassIds.Network);
                app.CommandId = iCommandId;
                app.Description = sDescription;
                app.ManufacturerId = sManufacturer;
            }
            else if (!bRegister && bFound)
            {
                apps.Remove(sName);
            }
        }

        static void Run(Type tPlugin, PluginInfo info, EnumCommandIds commandId, string sDeviceName)
        {
            LcaNetwork network = LcaNetwork.Open();
            PluginObjectBase plugin = CreatePlugin(tPlugin, info, network);
            LcaAppDevice device = network.FindDevice(sDeviceName);
            plugin.Actions.Add(new PluginAction(device, commandId, device.Name));
            PluginFormBase form = plugin.PluginForm;
            form.Shown += delegate { form.Activate(plugin); };
            Application.Run(form);
            network.Save();
        }
    }
}
