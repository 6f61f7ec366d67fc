/*
 * Connects the plug-in to an LNS network's device templates: the static info and command table
 * describe three device-scope commands, and the two Pre...Command overrides do the registration
 * work themselves instead of leaving it to the base class. Registration walks the first system's
 * template library. If no template's ProgramId contains the fixed fragment, it first imports
 * PelraroE50.XIF from a folder read from the registry, then adds each missing command as a
 * component app on every matching template. Unregistration walks the same templates and removes
 * the command by name. Failures are traced and shown in a message box rather than rethrown, and
 * the static Trace helpers forward to E50PluginServer, optionally with a timestamp prefix.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;


using Echelon.LNS.Plugin;
using Echelon.LNS.Interop;

namespace PELRARO.E50LON
{
    /// <summary>
    /// COM exposes this class under a fixed GUID and ProgId; the same ProgId string is passed to
    /// oComponentApps.Add during registration, so changing it here without changing that call
    /// leaves registered commands pointing at a ProgId no class declares.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("42738F22-AA3E-42b6-B703-50A10B4FD834")]
    [System.Runtime.InteropServices.ProgId("PELRARO.E50LON.E50Plugin")]
    public class E50PluginObject : PluginObjectBase
    {
        // Plug-in Information
        static readonly PluginInfo _PluginInfo = new PluginInfo(
            "PelraroE50LONPlugin",
            "Configure and View Log from Pelraro E50 Meters",
            "3.23", // UI Major Revision
            "Pelraro Industries",
            "Pelraro E50 Device Plug-in",
            ComponentAppScope.System,
            System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(2), // UI Minor revision
            Feature.Feature1,
            Feature.Feature1,
            Feature.All,
            typeof(PelraroE50PluginFactory)
            );


        /// <summary>
        /// All three commands are device-scoped and share the same target string and name, so each
        /// one takes the device branch of PreRegisterPluginCommand and PreUnregisterPluginCommand;
        /// the declared size of 3 must match the number of initializers.
        /// </summary>
        static readonly PluginCommand[] _PluginCommands = new PluginCommand[3] 
        { 
            new PluginCommand("Pelraro E50 Configure", "Configure Device With The Pelraro E50 Plugin ", EnumCommandIds.Configuration_Dialog, EnumClassIds.Device, false, ComponentAppScope.Device, "80:00:ED:15:00:0A:04:01", "PelraroE50"),
            new PluginCommand("Pelraro E50 Browse", "View and Change Device Values", EnumCommandIds.Custom_Dialog, EnumClassIds.Device, false, ComponentAppScope.Device, "80:00:ED:15:00:0A:04:01", "PelraroE50"),
            new PluginCommand("Pelraro E50 Download Log", "Download the device's log to a CSV file", EnumCommandIds.Common_ObjectNvEditor, EnumClassIds.Device, false, ComponentAppScope.Device, "80:00:ED:15:00:0A:04:01", "PelraroE50"),
        };

        /// <summary>
        /// Static, so it can be read without an instance; it hands back the single PluginInfo built
        /// once when the type is initialized.
        /// </summary>
        public static PluginInfo PluginInfo
        {
            get { return _PluginInfo; }
        }

        /// <summary>
        /// Returns the static array itself, so every plug-in object reports the same commands, and
        /// an element changed through one instance is seen by all.
        /// </summary>
        public override PluginCommand[] PluginCommands
        {
            get { return _PluginCommands; }
        }



        // Methods
        public E50PluginObject()
        {
            // The form is created together with the object and made invisible right away, so
            // constructing the plug-in object does not display a window.
            TraceVerbose("Creating E50PluginObject", true);
            this.PluginForm = new E50PluginForm();
            this.PluginForm.Visible = false;
        }

        /// <summary>
        /// Runs on the garbage collector's finalizer thread at an unpredictable time; it only
        /// traces and drops the reference to the form.
        /// </summary>
        ~E50PluginObject()
        {
            TraceVerbose("Destroying E50PluginObject", true);
            this.PluginForm = null;
        }

        /// <summary>
        /// For device-scope commands this does all template work itself and returns null both on
        /// success and on a handled failure; any other scope is passed to the base implementation.
        /// </summary>
        protected override LcaComponentApps PreRegisterPluginCommand(PluginCommand command)
        {
            TraceVerbose("PreRegistering Plugin Command '" + command.Name + "'.", true);

            if (command.Scope == ComponentAppScope.Device)
            {
                // Declared outside the inner try so the LNS #12 message can tell the user which
                // folder to copy the XIF into; by the time a COMException reaches that catch, the
                // registry value has already been read and found non-empty.
                String sXifFolderPath = ""; // Will get filled in later

                TraceInformation("PreRegistering Plugin Command '" + command.Name + "'.", true);

                try
                {
                    // LNS collections here are indexed from 1, so colSys[1] is the first system
                    // and only that system's template library is searched; any exception along
                    // this chain goes to the outer catch.
                    LcaNetwork oLcaNetwork = (LcaNetwork)this.DecodeObjectName(EnumClassIds.Network, this.NetworkName);
                    LcaSystems colSys = (LcaSystems)oLcaNetwork.Systems;
                    LcaSystem oSys = (LcaSystem)colSys[1];
                    LcaTemplateLibrary lcaLibrary = (LcaTemplateLibrary)oSys.TemplateLibrary;
                    LcaDeviceTemplates colDeviceTemplates = (LcaDeviceTemplates)lcaLibrary.DeviceTemplates;

                    LcaDeviceTemplate oDevTemplate = null;

                    bool bFoundPelraroTemplate = false;
                    // This first pass only answers whether a matching template exists and breaks
                    // at the first match; oDevTemplate is reassigned before it is used again, so
                    // its value after this loop is not relied on.
                    for (int i = 1; i <= colDeviceTemplates.Count; i++)
                    {
                        oDevTemplate = (LcaDeviceTemplate)colDeviceTemplates[i];

                        // Matching is by a substring of ProgramId, not by template name, so a
                        // template imported under any name counts as long as its ID contains this
                        // fragment.
                        if (oDevTemplate.ProgramId.Contains("000ED15000A0401"))
                        {
                            bFoundPelraroTemplate = true;
                            break;
                        }
                    }

                    if (bFoundPelraroTemplate == false)
                    {
                        // Must not be installed yet, so import the XIF file
                        TraceInformation("Pelraro E50 Device Template Not Found. Adding It Now.", true);


                        try
                        {
                            // Read the registry to find where the XIF File was installed
                            sXifFolderPath = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Pelraro Industries\Pelraro E50 LNS Plugin", "XIFPath", "");

                            if (string.IsNullOrEmpty(sXifFolderPath))
                            {
                                TraceError("Could Not Find Registry Key for XIFPath ", true);
                                // This is a plain Exception, not a COMException, so the inner
                                // catch ignores it and the outer catch handles it; that catch
                                // recognises it by the text "Could Not Find Registry Key", so the
                                // two strings must stay in step.
                                throw new Exception("Could Not Find Registry Key for XIFPath");
                            }
                            else
                            {
                                TraceInformation("XIFPath found in registry as |" + sXifFolderPath + "|.", true);
                            }

                            // Add creates the template before Import fills it. If Import then
                            // fails, an empty "PelraroE50" template is left behind, which the LNS
                            // #12 branch removes.
                            oDevTemplate = (LcaDeviceTemplate)colDeviceTemplates.Add("PelraroE50", 1); // Will raise an exception if Pelraro E50 device template not manually imported. 
                            // Folder and file name are joined with no separator, so XIFPath must
                            // end in a backslash: C:\XIF\ gives C:\XIF\PelraroE50.XIF, while
                            // C:\XIF gives C:\XIFPelraroE50.XIF.
                            oDevTemplate.Import(sXifFolderPath + "PelraroE50.XIF");
                            TraceInformation("PelraroE50 device template imported.", true);
                        }
                        catch (System.Runtime.InteropServices.COMException ex)
                        {
                            // The case is chosen from the COM message text, so only an exception
                            // whose message contains "LNS, #12" triggers the template removal; any
                            // other COM error is only traced and reported.
                            if (ex.Message.Contains("LNS, #12"))
                            {
                                TraceError("Could Not Import The Pelraro E50 Device Template. " + Environment.NewLine +
                                    "Aborting Plugin Command Registration, and trying to remove the PelraroE50 device template since an LNS #12 error occurred (bad or missing XIF file) and there is now an empty device template." + Environment.NewLine +
                                    "Details:" + ex.ToString(), true);

                                try
                                { 
                                    // Removes the template by the same name passed to Add; an
                                    // exception here is swallowed so the explanatory message box
                                    // below is still shown.
                                    colDeviceTemplates.Remove("PelraroE50");
                                }
                                catch { } // Eat any exception

                                System.Windows.Forms.MessageBox.Show("Could not register plugin command '" + command.Name + "'." + Environment.NewLine +
                                    "The Pelraro E50 Device Template could not be imported into the network because the XIF " + Environment.NewLine +
                                    "file is bad or missing." + Environment.NewLine +
                                    Environment.NewLine +
                                    "TO FIX THE ISSUE:" + Environment.NewLine + 
                                    "Manually import the PelraroE50.XIF file into the network " + Environment.NewLine + 
                                    "-OR-" + Environment.NewLine +
                                    "Copy the PelraroE50.XIF file to '" + sXifFolderPath + "' and the plugin will automatically " + Environment.NewLine +
                                    "import the file the next time plugin registration is attempted." + Environment.NewLine +
                                    Environment.NewLine +
                                    "(If you do not have the PelraroE50.XIF file, it can be downloaded from the Pelraro website " + Environment.NewLine +
                                    "at www.meter-vendor.example under Design Resources->Protocol Info->LonWorks)", "REGISTRATION FAILED", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                TraceError("Could Not Import The Pelraro E50 Device Template. Aborting Plugin Command Registration. Details: " + ex.ToString(), true);

                                System.Windows.Forms.MessageBox.Show("Could not register plugin command '" + command.Name + "'" + Environment.NewLine +
                                    "The Pelraro E50 Device Template could not be imported into the network." + Environment.NewLine, "REGISTRATION FAILED", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            // This return is still inside the outer try, so the outer finally
                            // flushes the trace again after it.
                            TraceFlush();

                            // Returning here skips the registration loop, so in this attempt the
                            // command is added to no template.
                            return null;
                        }
                    }
                    
                    // This second pass runs whether the template was found or just imported, and
                    // unlike the first pass it does not break, so every template whose ProgramId
                    // contains the fragment gets the command.
                    for (int i = 1; i <= colDeviceTemplates.Count; i++)
                    {
                        oDevTemplate = (LcaDeviceTemplate)colDeviceTemplates[i];

                        if (oDevTemplate.ProgramId.Contains("000ED15000A0401"))
                        {
                            // this is a device we recognize - access ComponentApps property

                            TraceVerbose("Found device template that matches our ProgramId named " + oDevTemplate.Name + ".", true);

                            LcaComponentApps oComponentApps = (LcaComponentApps)oDevTemplate.ComponentApps;

                            // check to see if this command already registered:
                            bool bFoundCommand = false;
                            // Checks every component app by name without stopping at a match; the
                            // flag only decides whether to add, so a command already present is
                            // never added a second time.
                            for (int j = 1; j <= oComponentApps.Count; j++)
                            {
                                LcaComponentApp app = (LcaComponentApp)oComponentApps[j];
                                if (app.Name == command.Name)
                                {
                                    TraceVerbose("Command " + command.Name + " already registered for this device template.", true);
                                    bFoundCommand = true;
                                }
                            }

                            if (bFoundCommand == false)
                            {
                                TraceVerbose("Command " + command.Name + " not yet registered for the device template. Registering it.", true);

                                // Doesn't already exist so add the command
                                oComponentApps.Add(command.Name, "PELRARO.E50LON.E50Plugin", 7);

                                // The new app is looked up again by name to set its properties;
                                // CommandId receives the EnumCommandIds value of the command, for
                                // example Custom_Dialog for the Browse command.
                                LcaComponentApp cmd = (LcaComponentApp)oComponentApps[command.Name];
                                cmd.CommandId = (int)command.CommandId;

                                // Set up the command properties
                                cmd.Description = command.Description;
                                cmd.VersionNumber = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(2);
                                cmd.ManufacturerId = "Pelraro Industries";

                                TraceVerbose("Command " + command.Name + " added to device template " + oDevTemplate.Name + ".", true);
                            }
                        }
                    }

                    TraceInformation("Command '" + command.Name + "' registration complete.", true);
                    return null;
                }
                catch (Exception e)
                {
                    TraceError("Plugin command '" + command.Name + "' registration failed. Details: " + e.ToString(), true);

                    // Matches the text thrown when XIFPath is missing so a specific message can be
                    // shown; any other exception, including COM errors outside the import step, is
                    // shown with its full text.
                    if (e.Message.Contains("Could Not Find Registry Key"))
                    {
                        System.Windows.Forms.MessageBox.Show("Could not register plugin command '" + command.Name + "'" + Environment.NewLine +
                                "The device template must be imported, but the registry key 'XIFPath' was not found.", "REGISTRATION FAILED", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("PELRARO E50 PLUGIN COMMAND REGISTRATION FAILED. DETAILS:" + Environment.NewLine + e.ToString(),
                                "REGISTRATION FAILED", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return null;  // Since we handled everything ourselves, don't want to return command to .Net plug-in Interface to register on its own.
                }
                finally
                {
                    TraceFlush(); // ensure that the output buffer is emptied out.
                }
            }
           
            // All three entries in _PluginCommands are device-scoped, so none of them reaches this
            // call.
            return base.PreRegisterPluginCommand(command);
        }

        /// <summary>
        /// Mirrors registration over the same matching templates but never imports or removes a
        /// template; it only deletes the command from each template, and for device scope it
        /// returns null even after a handled failure.
        /// </summary>
        protected override LcaComponentApps PreUnregisterPluginCommand(PluginCommand command)
        {
            if (command.Scope == ComponentAppScope.Device)
            {
                TraceInformation("PreUnregistering command '" + command.Name + "'.", true);

                try
                {
                    LcaNetwork oLcaNetwork = (LcaNetwork)this.DecodeObjectName(EnumClassIds.Network, this.NetworkName);
                    LcaSystems colSys = (LcaSystems)oLcaNetwork.Systems;
                    LcaSystem oSys = (LcaSystem)colSys[1];
                    LcaTemplateLibrary lcaLibrary = (LcaTemplateLibrary)oSys.TemplateLibrary;
                    LcaDeviceTemplates colDeviceTemplates = (LcaDeviceTemplates)lcaLibrary.DeviceTemplates;

                    for (int i = 1; i <= colDeviceTemplates.Count; i++)
                    {
                        LcaDeviceTemplate oDevTemplate = (LcaDeviceTemplate)colDeviceTemplates[i];

                        if (oDevTemplate.ProgramId.Contains("000ED15000A0401"))
                        {
                            TraceVerbose("Found device template that matches our ProgramId named " + oDevTemplate.Name + ".", true);

                            LcaComponentApps oComponentApps = (LcaComponentApps)oDevTemplate.ComponentApps;

                            // check to see if this command already registered:
                            bool bFoundCommand = false;
                            // Stops at the first app with the command's name; Remove then deletes
                            // it by that same name.
                            for (int j = 1; j <= oComponentApps.Count; j++)
                            {
                                LcaComponentApp app = (LcaComponentApp)oComponentApps[j];
                                if (app.Name == command.Name)
                                {
                                    bFoundCommand = true;
                                    break;
                                }
                            }

                            if (bFoundCommand == true)
                            {
                                TraceVerbose("Command " + command.Name + " found registered for this device template. Deleting it.", true);
                                oComponentApps.Remove(command.Name);
                                TraceVerbose("Command removed.", true);
                            }
                            else
                            {
                                TraceVerbose("Command " + command.Name + " not registered for device template " + oDevTemplate.Name + ".", true);
                            }
                        }
                    }

                    TraceInformation("Command '" + command.Name + "' unregistration complete.", true);

                    return null;
                }
                catch (Exception e)
                {
                    TraceError("Plugin command '" + command.Name + "' unregister failed. Details: " + e.ToString(), true);

                    System.Windows.Forms.MessageBox.Show("PELRARO E50 PLUGIN COMMAND UNREGISTRATION FAILED. DETAILS:" + Environment.NewLine + e.ToString(),
                            "UNREGISTRATION FAILED", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;  // Since we handled everything ourselves, don't want to return command to .Net plug-in Interface to unregister it again
                }
                finally
                {
                    TraceFlush(); // ensure that the output buffer is emptied out.
                }
            }

            return base.PreUnregisterPluginCommand(command);
        }


        /// <summary>
        /// Each Trace helper forwards to the E50PluginServer method of the same level; when
        /// bAddTimestamp is true, the text passes through TimeStampedText first.
        /// </summary>
        internal static void TraceError(string sText, bool bAddTimestamp)
        {
            if (bAddTimestamp == true)
            {
                E50PluginServer.TraceError(TimeStampedText(sText));
            }
            else
            {
                E50PluginServer.TraceError(sText);
            }
        }

        internal static void TraceWarning(string sText, bool bAddTimestamp)
        {
            if (bAddTimestamp == true)
            {
                E50PluginServer.TraceWarning(TimeStampedText(sText));
            }
            else
            {
                E50PluginServer.TraceWarning(sText);
            }
        }

        internal static void TraceInformation(string sText, bool bAddTimestamp)
        {
            if (bAddTimestamp == true)
            {
                E50PluginServer.TraceInformation(TimeStampedText(sText));
            }
            else
            {
                E50PluginServer.TraceInformation(sText);
            }
        }

        internal static void TraceCritical(string sText, bool bAddTimestamp)
        {
            if (bAddTimestamp == true)
            {
                E50PluginServer.TraceCritical(TimeStampedText(sText));
            }
            else
            {
                E50PluginServer.TraceCritical(sText);
            }
        }

        internal static void TraceVerbose(string sText, bool bAddTimestamp)
        {
            if (bAddTimestamp == true)
            {
                E50PluginServer.TraceVerbose(TimeStampedText(sText));
            }
            else
            {
                E50PluginServer.TraceVerbose(sText);
            }
        }

        // A wrapper around the static method for Trace Flushing.
        internal static void TraceFlush()
        {
            E50PluginServer.TraceFlush();
        }

        internal static string TimeStampedText(string sText)
        {
            // Produces " |<short date> <long time>| text" with a leading space, both parts
            // formatted by the current culture; DateTime.Now is read separately for each part.
            return " |" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "| " + sText;
        }

    }
}
