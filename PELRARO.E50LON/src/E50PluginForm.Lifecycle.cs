/*
 * Runs the plugin form's lifecycle: fading the window in and out, dispatching LNS plugin commands,
 * checking the device template and device state, starting polling, and tearing down on hide or
 * close. ActivatePlugin resets the form on its own thread and queues StartPlugin on a pool thread.
 * StartPlugin fills controls through Invoke, starts the fade-in and blocks on evFullyVisible until
 * FadeTick sets it. Events evQuit, evFullyVisible, evPluginStarted and evStopPolling carry state
 * between threads, and FadeLock, Locker_Device and Locker_Status guard shared fields. Status
 * setters drop updates while quitting or before full visibility, and the trace helpers forward to
 * E50PluginServer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

using Echelon.LNS.Interop;
using Echelon.LNS.Plugin;

using OVT.CustomControls;
using Microsoft.Win32;
using PELRARO.E50LON.Properties;
using System.Timers;

namespace PELRARO.E50LON
{
    internal partial class E50PluginForm : PluginFormBase
    {
        // fade in and out functionality
        private void InitializeFadeTimer()
        {
            // The BeginInit/EndInit pair brackets the property setup in designer style. The timer
            // starts disabled, and StartPlugin enables it when a fade-in is needed.
            this.fadeTimer = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.fadeTimer)).BeginInit();
            // A 12 ms interval allows at most about 83 steps of mStep a second. For example, a
            // step of 0.05 would take 20 ticks, roughly 240 ms, to go from 0 to full opacity.
            this.fadeTimer.Interval = 12;
            // Setting SynchronizingObject to the form makes Elapsed run on the form's UI thread,
            // so FadeTick can change Opacity and call Close without marshalling.
            this.fadeTimer.SynchronizingObject = this;
            this.fadeTimer.Elapsed += FadeTick;
            ((System.ComponentModel.ISupportInitialize)(this.fadeTimer)).EndInit();

            // The form starts fully transparent and marked for fade-in, so it stays invisible
            // until StartPlugin enables the timer and FadeTick raises the opacity.
            this.Opacity = 0;
            // bFadeIn is read and written under FadeLock by both FadeTick and StartPlugin, so it
            // is set under the same lock here too.
            lock (this.FadeLock)
            {
                this.bFadeIn = true;
            }
        }

        // each tick updates the opacity by the step defined 
        private void FadeTick(object Data, System.Timers.ElapsedEventArgs e)
        {
            // The whole tick runs under FadeLock, so StartPlugin cannot flip bFadeIn or re-enable
            // the timer halfway through a step.
            lock (this.FadeLock)
            {
                if (this.bFadeIn == true)
                {
                    // A step is taken only if the result stays at or below 1.0. For example, at
                    // 0.97 with a step of 0.05 the sum 1.02 fails the test, so the else branch
                    // pins opacity to exactly 1.0 instead of overshooting.
                    if ((Opacity < 1.0) && ((Opacity + this.mStep) <= 1.0))
                    {
                        Opacity += this.mStep;
                    }
                    else
                    {
                        // The timer is disabled before evFullyVisible is signalled, so no further
                        // fade-in ticks run once the form is reported fully visible.
                        this.fadeTimer.Enabled = false;
                        this.Opacity = 1.0;

                        TraceInformation("Form Opacity at 100%", true);

                        // This releases StartPlugin, which blocks on evFullyVisible before it
                        // tests the device. It also opens the gate in SetStatusText1 and
                        // SetPollingStatus.
                        evFullyVisible.Set();
                    }
                }
                else
                {
                    // While fading out, both readiness events are cleared on each tick. Status
                    // setters therefore stop updating the fading form, and evPluginStarted no
                    // longer reports a started plugin.
                    if (evFullyVisible.WaitOne(0))
                    {
                        evFullyVisible.Reset();
                    }
                    if (evPluginStarted.WaitOne(0))
                    {
                        evPluginStarted.Reset();
                    }
                    // This mirrors the fade-in test: a step is taken only if the result stays
                    // above zero. For example, at 0.03 with a step of 0.05 the result -0.02 fails,
                    // so opacity is forced to 0.
                    if (Opacity > 0 && ((Opacity - this.mStep) > 0))
                    {
                        this.Opacity -= this.mStep;
                    }
                    else
                    {
                        this.fadeTimer.Enabled = false;
                        this.Opacity = 0;

                        TraceInformation("Form Opacity at 0%", true);
                        TraceInformation("FadeTick closing form.", true);

                        // Closing on the fade-out's last tick makes the form go away only once it
                        // is fully transparent. This Close passes through OnFormClosing.
                        this.Close();
                    }
                }
            }
        }

        // select the type of plugin functionality
        protected override void ActivatePlugin()
        {
            // Any exception escaping the command loop is treated as fatal: it is traced, flushed,
            // shown to the user, and the application is told to exit.
            try
            {
                TraceVerbose(String.Format("Entered 'ActivatePlugin' function and Received {0} Commands", Plugin.Actions.Count), true);

                // Actions are handled in turn. With several actions, each queues its own
                // StartPlugin, and theDevice ends up pointing at the last action's object.
                foreach (PluginAction pluginAction in Plugin.Actions)
                {
                    // theDevice is written under Locker_Device because IsDeviceResponsive reads it
                    // from the pool thread. It must be assigned before ResetPlugin, which reads it
                    // to inspect the template and part number.
                    lock (Locker_Device)
                    {
                        theDevice = (LcaAppDevice)pluginAction.LcaObject;
                    }

                    TraceInformation(String.Format("ActivePlugin with command '{0}' ({1}) on object \"{2}\"",
                                pluginAction.CommandId, (int)pluginAction.CommandId, pluginAction.ObjectName), true);

                    // Every branch resets the plugin and, unless evQuit is set, queues StartPlugin
                    // with the action's object. The branches differ only in which tab is selected
                    // first.
                    switch (pluginAction.CommandId)
                    {
                        case EnumCommandIds.Common_ObjectViewNVTable44:   // 20
                            // ResetPlugin recomputes bLoggingModel and adds or removes the Log tab
                            // before any tab is selected here. The Log tab is therefore selected
                            // only after it has been added.
                            ResetPlugin();

                            // evQuit is checked after the reset because ResetPlugin's failed
                            // template check sets it. When evQuit is set, no tab is selected and
                            // no StartPlugin is queued.
                            if (!evQuit.WaitOne(0))
                            {
                                this.tabControl_Main.SelectedTab = this.tab_NVs;
                                // StartPlugin runs on a thread-pool thread because it blocks on
                                // the fade-in and on device calls. The action's LcaObject is
                                // passed to it as the work item's state.
                                ThreadPool.QueueUserWorkItem(new WaitCallback(StartPlugin), pluginAction.LcaObject);
                            }
                            break;

                        case EnumCommandIds.Common_ObjectViewAllAttributes:   // 13
                            ResetPlugin();
                            
                            if (!evQuit.WaitOne(0))
                            {
                                this.tabControl_Main.SelectedTab = this.tab_Setup;
                                ThreadPool.QueueUserWorkItem(new WaitCallback(StartPlugin), pluginAction.LcaObject);
                            }
                            break;

                        case EnumCommandIds.Common_ObjectNvEditor:       // 12562
                            ResetPlugin();
                            
                            if (!evQuit.WaitOne(0))
                            {
                                // bLoggingModel was just recomputed by ResetPlugin, so the editor
                                // command opens on the Log tab only for a device whose part number
                                // marked it as the logging model.
                                if (bLoggingModel == true)
                                {
                                    this.tabControl_Main.SelectedTab = this.tab_Log;
                                }
                                else
                                {
                                    this.tabControl_Main.SelectedTab = this.tab_NVs;
                                }
                                ThreadPool.QueueUserWorkItem(new WaitCallback(StartPlugin), pluginAction.LcaObject);
                            }
                            break;

                        default:
                            // An unexpected command id stops at this assertion in debug builds.
                            // Otherwise it falls back to the same behaviour as the NV table
                            // command.
                            System.Diagnostics.Debug.Assert(false);
                            
                            ResetPlugin();
                            
                            if (!evQuit.WaitOne(0))
                            {
                                this.tabControl_Main.SelectedTab = this.tab_NVs;
                                ThreadPool.QueueUserWorkItem(new WaitCallback(StartPlugin), pluginAction.LcaObject);
                            }
                            break;
                    }
                }

                TraceVerbose("Exiting the 'ActivatePlugin' Function", true);
            }
            catch (Exception e)
            {
                // The error is traced and flushed before the modal message box blocks this thread.
                TraceError("Unhandled Error in ActivatePlugin Function: " + e.ToString(), true);
                TraceFlush();
                MessageBox.Show(this, "Unhandled Error in ActivatePlugin Function: " + e.ToString(),
                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Application.Exit asks the message loops to end and close their windows.
                // ActivatePlugin then returns from the catch normally.
                Application.Exit();
            }
        }

        /// <summary>
        /// Runs on the thread that calls ActivatePlugin, before StartPlugin is queued. It first
        /// probes a user-defined field of the device template and ends the process with an
        /// explanatory message if that probe fails. Otherwise it sets bLoggingModel and adjusts the
        /// Log tab and the pulse-counter controls to match the device.
        /// </summary>
        private void ResetPlugin()
        {
            TraceVerbose("Resetting Plugin", true);
            
            // Determine if this device is an E50F5 (Interval logging) or a standard E50F2
            // Need to be derived on every plugin start because a user could replace their device template
            TraceVerbose("Determining whether resource files are correctly applied to the device template.", true);
            // if the device template didn't get imported before the plugin was installed, accessing user-defined
            // fields will throw an exception, handle it gracefully
            try
            {
                // The chain walks from the device interface to the Meter object's UCPTlogConfig
                // property and one of its fields. A user-defined type missing from the template
                // throws a COMException at one of these getters; the value read is only a probe.
                LcaInterface lcaiface = (LcaInterface)theDevice.Interface;
                LcaLonMarkObjects objects = (LcaLonMarkObjects)lcaiface.LonMarkObjects;
                LcaLonMarkObject anObject = (LcaLonMarkObject)objects["Meter"];
                LcaConfigProperties props = (LcaConfigProperties)anObject.ConfigProperties;
                LcaConfigProperty prop = (LcaConfigProperty)props["UCPTlogConfig"];
                LcaDataPoint dp = (LcaDataPoint)prop.GetDataPoint();
                LcaDataPoint dpField = (LcaDataPoint)dp.GetField("bit7");
                string sVal = (string)dpField.FormattedValue;
                TraceInformation("User-defined types formatted correctly.", true);
            }
            catch (COMException ee)
            {
                TraceVerbose("Received a COMException when trying to get UCPTlogConfig. Details: " + ee.ToString(), true);
                // narrow down the exception causes for determination of the error
                string sErrorMessage = "";
                // The diagnosis below produces a message text and, optionally, an instruction file
                // to open after the message box. Both are used in the shared tail after the
                // diagnosis.
                string sInstructionFilePath = "";
                bool bOpenInstructionFile = false;
                // Only the user-type-not-found error, thrown from one of the three collection or
                // field getters, gets the catalog diagnosis. Any other COMException leaves
                // sErrorMessage empty and falls through to the generic message with full details.
                if (ee.Message.Contains("LNS, #6"))     // LCA_ERR_USER_TYPE_NOT_FOUND
                {
                    // build / opening to catalog may still fail so account for these issues
                    if (ee.StackTrace.ToString().Contains("ILcaConfigProperties.get_Item") ||
                        ee.StackTrace.ToString().Contains("ILcaDataPoint.GetField") ||
                        ee.StackTrace.ToString().Contains("ILcaLonMarkObjects.get_Item"))
                    {
                        try
                        {
                            // Registry.GetValue returns the given default when the value is
                            // missing, and null when the key itself is absent.
                            string sPath_LonWorks = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\LonWorks", "LonWorks Path", "");
                            string sPath_FullCatalogFilename = sPath_LonWorks + @"\Types\LDRF.CAT";
                            string sExistingDirectory;
                            // The catalog directory is used only when the registry path is
                            // non-empty and an LDRF.CAT file exists under its Types folder.
                            // Otherwise sExistingDirectory stays empty and the no-registry-path
                            // message is used.
                            if (sPath_LonWorks != "" && File.Exists(sPath_FullCatalogFilename))
                            {
                                sExistingDirectory = sPath_LonWorks + @"\Types\";
                            }
                            else
                            {
                                sExistingDirectory = "";
                            }

                            TraceVerbose("Catalog Location retrieved from registry as |" + sExistingDirectory + "|", true);

                            // This is the types path recorded in the plugin's own registry key. It
                            // is compared below with the directory where the catalog actually
                            // found the resource files.
                            string sNewDirectory = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Pelraro Industries\Pelraro E50 LNS Plugin", "TypesPath", "");
                            TraceVerbose("Types Path that Plugin uses retrieved from registry as |" + sNewDirectory + "|", true);

                            if (sExistingDirectory != "")
                            {
                                // open the catalog to see if the resource files have properly been added
                                LCADRF32Lib.LdrfCatalog oCat = new LCADRF32Lib.LdrfCatalogClass();
                                int hCatalog;
                                // Opening can fail with an IOException when another program holds
                                // the catalog. The outer catch handles that case and asks the user
                                // to close other LonWorks programs.
                                oCat.OpenCatalog(sExistingDirectory, 1, out hCatalog);
                                oCat.CatalogRefresh(hCatalog);
                                TraceVerbose("Catalog Opened and refreshed", true);
                                try
                                {
                                    string sActualDir;
                                    int piCount;
                                    int piActual;
                                    // The catalog is searched for the program ID string in the
                                    // call, and the numeric arguments are passed through as given.
                                    // Both a success code and a non-null directory are needed to
                                    // treat the files as catalogued.
                                    CATRETURNCODE eRet = (CATRETURNCODE)oCat.SearchCatalog(hCatalog, "8000ED15000A0400", 5, 0, 0, out sActualDir, out piCount, out piActual);
                                    TraceVerbose("Catalog search for any file matching our ProgramId returned " + eRet.ToString(), true);
                                    if ((sActualDir != null) && (eRet == CATRETURNCODE.LDRF_ERR_NONE))
                                    {
                                        // see what directory the resource files are in and see if it matches the plugins path
                                        string sDirectory = sActualDir.Remove(sActualDir.LastIndexOf('\\') + 1);
                                        // sDirectory keeps the text up to and including the last
                                        // backslash. For example, a found file C:\LW\Types\X\a.typ
                                        // yields c:\lw\types\x\ after lower-casing, so TypesPath
                                        // must end with a backslash to compare equal.
                                        sDirectory = sDirectory.ToLower();
                                        TraceVerbose("Found Resource Files From Catalog at: " + Environment.NewLine + sDirectory + Environment.NewLine + "Comparing to sNewDirectory:" + Environment.NewLine + sNewDirectory.ToLower(), true);
                                        sErrorMessage = "The Pelraro Resource File Set has not been properly applied to the E50 Device Template. The resource files have been successfully added to the catalog ";
                                        // The case-insensitive match changes only the wording.
                                        // Either way the files are catalogued but the template was
                                        // imported without them, and the user is given removal and
                                        // re-import steps.
                                        if (sDirectory.CompareTo(sNewDirectory.ToLower()) == 0)
                                        {
                                            sErrorMessage = sErrorMessage + "(in the location the plugin would have put them)";
                                        }
                                        else
                                        {
                                            sErrorMessage = sErrorMessage + "(in a location other than the plugin would have put them)";
                                        }
                                        sErrorMessage = sErrorMessage + ", but this issue can occur if the device template was imported into a network before the plugin was installed (which installs the resource files). To fix in LonMaker: " + Environment.NewLine + Environment.NewLine +
                                            "1. Paste these instructions into a text file for reference (they have been copied to the clipboard)." + Environment.NewLine +
                                            "2. Press OK to this message box to abort the plugin launch." + Environment.NewLine +
                                            "3. Delete all E50 devices from the network (and any other networks using it)." + Environment.NewLine +
                                            "4. Delete the PelraroE50 device template for the network(s) in LonMaker by going to Network Explorer->Device Templates, right clicking on the \"PelraroE50\" template and clicking \"Delete\"." + Environment.NewLine +
                                            "5. In windows, navigate to the location where the device template is stored (plugin puts it in the LonWorks\\import\\Pelraro Industries\\ folder)." + Environment.NewLine +
                                            "6. Delete the PelraroE50.xfo file only." + Environment.NewLine +
                                            "7. Create a new E50 device in LonMaker using the new device wizard, selecting the \"Create new device template\" option and using the PelraroE50.XIF file." + Environment.NewLine +
                                            "8. Reregister the E50 LNS Plugin with the network." + Environment.NewLine +
                                            "9. Try running the plugin again.";

                                        // The instructions are placed on the clipboard, matching
                                        // step 1 of the message text.
                                        Clipboard.SetText(sErrorMessage);
                                        bOpenInstructionFile = false;
                                    }
                                    else
                                    {
                                        // resource files haven't been installed at all, so open the instruction file
                                        sErrorMessage = "The Pelraro Resource File Set has not been added to the LNS Resource File Catalog. " + Environment.NewLine +
                                            "Please add the resource files to the catalog before importing the E50 device template and running the plugin." + Environment.NewLine + Environment.NewLine +
                                            "After clicking OK a document will open with instructions to properly install the Pelraro Resource File Set.";

                                        // The instruction document is opened only when InstallPath
                                        // exists. The file name is appended directly, so the
                                        // stored path must end with a separator.
                                        string sPath_Install = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Pelraro Industries\Pelraro E50 LNS Plugin", "InstallPath", null);
                                        if (sPath_Install != null)
                                        {
                                            bOpenInstructionFile = true;
                                            sInstructionFilePath = sPath_Install + "Resource File Installation.rtf";
                                        }
                                    }
                                }
                                finally
                                {
                                    // The finally block refreshes and closes the catalog handle
                                    // whether the search succeeded or threw, so the handle is not
                                    // left open.
                                    oCat.CatalogRefresh(hCatalog);
                                    oCat.CloseCatalog(hCatalog);
                                    oCat = null;
                                }
                            }
                            else
                            {
                                sErrorMessage = "The Pelraro Resource File Set has not been properly applied to the E50 Device Template. " + Environment.NewLine +
                                    "Tried to open the LNS Resource File Catalog to determine the root cause of the issue but the path to the LNS Resource File Catalog could not be determined from the windows registry.";
                                bOpenInstructionFile = false;
                            }
                        } // try to open the catalog
                        catch (IOException)
                        {
                            // catalog is already opened by different program
                            sErrorMessage = "The Pelraro Resource File Set has not been properly applied to the E50 Device Template. " + Environment.NewLine +
                                    "Tried to open the LNS Resource File Catalog to determine the root cause of the issue but the catalog could not be accessed. Please close all LonWorks programs other than LonMaker and try again.";
                            bOpenInstructionFile = false;
                        }
                    }
                }
                // This covers any COMException whose cause was not narrowed above, including a
                // non-matching message or stack trace. The full exception text is shown so the
                // cause can still be read.
                if (sErrorMessage == "")
                {
                    sErrorMessage = "The Pelraro Resource File Set has not been properly applied to the E50 Device Template." + Environment.NewLine +
                        "Could not determine the root cause of the issue. Error details:" + Environment.NewLine + ee.ToString();
                }

                TraceError(sErrorMessage, true);
                // evQuit is set before the modal box, so SetStatusText1 and SetPollingStatus
                // ignore updates from this point on.
                evQuit.Set();
                MessageBox.Show(this, sErrorMessage, "CANNOT RUN PLUGIN", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (bOpenInstructionFile)
                {
                    TraceInformation("Starting instruction file at |" + sInstructionFilePath + "|", true);
                    // Process.Start on an .rtf path goes through the shell, which opens the file
                    // with the application associated with that extension.
                    Process.Start(sInstructionFilePath);
                }
                // Environment.Exit ends the process here with exit code 1. Nothing after this
                // catch runs on the failure path, and ResetPlugin never returns to ActivatePlugin.
                Environment.Exit(1);
            }

            // the device template hasn't been messed up, determine model and finish the reset of the plugin
            if (IsDeviceResponsive() == 4)
            {
                // The part number is read here only for a device that IsDeviceResponsive reports
                // as 4, the same value StartPlugin requires before it starts polling.
                LcaInterface lcaiface = (LcaInterface)theDevice.Interface;
                LcaLonMarkObjects objects = (LcaLonMarkObjects)lcaiface.LonMarkObjects;
                LcaLonMarkObject anObject = (LcaLonMarkObject)objects["Meter"];
                LcaConfigProperties props = (LcaConfigProperties)anObject.ConfigProperties;
                LcaConfigProperty prop = (LcaConfigProperty)props["SCPTpartNumber"];
                LcaDataPoint dp = (LcaDataPoint)prop.GetDataPoint();
                string sRawText = (string)dp.FormattedValue;
                TraceVerbose("Model String returned |" + sRawText + "|.", true);
                // A part number containing the logging-model marker switches on the logging
                // layout. Any other text, including an empty string, gets the standard layout.
                if (sRawText.Contains("E50F5"))
                {
                    TraceInformation("Device determined to be an E50F5.", true);
                    bLoggingModel = true;

                    // The Contains check keeps the Log tab from being added twice when consecutive
                    // activations find the same model. The removal branches below use the same
                    // guard.
                    if (!tabControl_Main.TabPages.Contains(tab_Log))
                    {
                        tabControl_Main.TabPages.Add(tab_Log);
                    }

                    // For the logging model the header is pluralised and the second pulse counter
                    // is shown. Collapsing and re-expanding the panel leaves it open after the
                    // header change.
                    colpan_nvs_pulseCounters.HeaderText = "PULSE COUNTERS";
                    colpan_nvs_pulseCounters.Collapse = true;
                    colpan_nvs_pulseCounters.Collapse = false;
                    this.button_resetPulseCounters.Text = "RESET PULSE COUNTERS";
                    this.label_pulseCounter2.Visible = true;
                    this.tb_pulseCounter2.Visible = true;
                    
                }
                else
                {
                    TraceInformation("Device determined to be an E50F2", true);
                    bLoggingModel = false;

                    if (tabControl_Main.TabPages.Contains(tab_Log))
                    {
                        tabControl_Main.TabPages.Remove(tab_Log);
                    }

                    colpan_nvs_pulseCounters.HeaderText = "PULSE COUNTER";
                    colpan_nvs_pulseCounters.Collapse = true;
                    colpan_nvs_pulseCounters.Collapse = false;
                    this.button_resetPulseCounters.Text = "RESET PULSE COUNTER";
                    this.label_pulseCounter2.Visible = false;
                    this.tb_pulseCounter2.Visible = false;
                    

                }
            }
            else // device isn't responding, so reset it back to E50F2
            {
                TraceInformation("Device isn't responding, so can't determine whether it is an E50F2 or E50F5. Defaulting to E50F2.", true);
                // This branch sets the same layout as the standard-model branch. A later
                // activation with a responsive logging device adds the Log tab back.
                bLoggingModel = false;

                if (tabControl_Main.TabPages.Contains(tab_Log))
                {
                    tabControl_Main.TabPages.Remove(tab_Log);
                }

                colpan_nvs_pulseCounters.HeaderText = "PULSE COUNTER";
                colpan_nvs_pulseCounters.Collapse = true;
                colpan_nvs_pulseCounters.Collapse = false;
                this.button_resetPulseCounters.Text = "RESET PULSE COUNTER";
                this.label_pulseCounter2.Visible = false;
                this.tb_pulseCounter2.Visible = false;
            }
        }

        /// <summary>
        /// Returns -1 when the management mode of the system at index 1 is not 0, and -2 for an
        /// uncommissioned device. Returns 0 when the device's Test call gives a non-zero result,
        /// and otherwise the device's own State value. StartPlugin polls only on 4.
        /// </summary>
        public Int32 IsDeviceResponsive()
        {
            Int32 ret;

            TraceVerbose("Checking whether device is responsive", true);
            // need to make sure device is able to respond before doing anything
            LcaNetwork network = (LcaNetwork)Plugin.DecodeObjectName(EnumClassIds.Classid_Network, Plugin.NetworkName);
            // The network is looked up by the plugin's network name, and its system at index 1
            // supplies the management mode.
            LcaSystems systems = (LcaSystems)network.Systems;
            LcaSystem sys = (LcaSystem)systems[1];

            // Any management mode other than 0 yields -1, which StartPlugin reports as
            // off-network.
            if (sys.MgmtMode == 0)
            {
                LcaAppDevice currentDevice;
                // theDevice is copied once under Locker_Device, so a concurrent ActivatePlugin
                // reassigning it cannot change which device is tested partway through.
                lock (Locker_Device)
                {
                    currentDevice = theDevice;
                }

                if (currentDevice.HasBeenCommissioned == true)
                {
                    // Test is called on the device itself, and a non-zero result yields 0 here. In
                    // that case StartPlugin calls Test again to log the actual result code.
                    Int16 testResults = currentDevice.Test();
                    if (testResults == 0)
                    {
                        ret = currentDevice.State;
                    }
                    else
                    {
                        ret = 0;    // device didn't respond to test command
                    }
                }
                else
                {
                    ret = -2;   // device not commissioned
                }
            }
            else
            {
                ret = -1;       // system OFFLINE
            }

            TraceVerbose("IsDeviceResponsive returning " + ret, true);

            return ret;
        }


        private void StartPlugin(Object ob)
        {
            // ob is the LcaObject that ActivatePlugin passed as the work item's state, viewed
            // through the ILcaAppDevice interface.
            ILcaAppDevice theDeviceTemp = (ILcaAppDevice)ob;

            TraceVerbose("StartPlugin Function", true);

            // The controls are filled on the form's thread; this method runs on a pool thread.
            Invoke(new Del(delegate {
            // Invoke blocks this pool thread until the delegate finishes on the UI thread, so
            // settings and controls are restored before the fade-in starts.
            this.TextBox_Main.Clear();

            //load previous settings
            if (Settings.Default.LOGNEWFOLDERPATH != null && Directory.Exists(Settings.Default.LOGNEWFOLDERPATH))
            {
                // Saved log locations are restored only if they still exist on disk. A folder or
                // file that has gone is cleared to an empty label and a null setting.
                this.label_newLogFilepath.Text = Settings.Default.LOGNEWFOLDERPATH;
                this.logFileSettings.NewFolderPath = Settings.Default.LOGNEWFOLDERPATH;
            }
            else
            {
                this.label_newLogFilepath.Text = "";
                this.logFileSettings.NewFolderPath = null;
            }
            
            if (Settings.Default.LOGEXISTINGFILEPATH != null && System.IO.File.Exists(Settings.Default.LOGEXISTINGFILEPATH))
            {
                this.label_ExistingLogFilePath.Text = Settings.Default.LOGEXISTINGFILEPATH;
                this.logFileSettings.ExistingFileNameAndPath = Settings.Default.LOGEXISTINGFILEPATH;
            }
            else
            {
                this.label_ExistingLogFilePath.Text = "";
                this.logFileSettings.ExistingFileNameAndPath = null;
            }

            this.statusstrip_text1.Text = "";
            // Runs the Instantaneous button's click handler with a null sender and arguments, as
            // though the user had pressed the button.
            button_Instantaneous_Click(null, null);
            }));

            // The decision to wait is made under FadeLock, but the wait happens outside it.
            // FadeTick needs FadeLock on every tick to finish the fade and set evFullyVisible.
            bool bWaitForFadeIn = false;
            lock (FadeLock)
            {
                TraceVerbose("Starting fade in from " + Opacity, true);

                // start/reset fade timer on Plugin Form
                if (Opacity < 1)
                {
                    // bFadeIn is forced back to true, so a fade-out in progress turns into a
                    // fade-in. A form already at full opacity skips both the timer and the wait.
                    this.bFadeIn = true;
                    fadeTimer.Enabled = true;
                    bWaitForFadeIn = true;
                }
            }
            if (bWaitForFadeIn)
            {
                // The wait has no timeout. It ends when FadeTick's fade-in branch sets
                // evFullyVisible, after which the status setters start accepting text.
                evFullyVisible.WaitOne();
            }

            TraceInformation("Fade In Complete", true);
            try
            {
                TraceInformation(String.Format("AppDevice: \"{0}\"", theDeviceTemp.Name), true);
                // The device is checked again from this thread. The result decides the status
                // text, whether polling starts, and whether meter details are read.
                Int32 state = IsDeviceResponsive();
                if (state == 4)
                {
                    TraceInformation("Device Responsive", true);
                    InvokeSetStatusText1("DEVICE TEST PASSED.", 10);
                    BeginInvokeSetPollingStatus(" POLLING ENABLED ", System.Drawing.Color.Transparent, System.Drawing.Color.ForestGreen);
                    // A previous hide or close sets evStopPolling, so it is cleared before polling
                    // restarts.
                    evStopPolling.Reset();

                    lock (Locker_Polling)
                    {
                        // A polling timer that is already running is left untouched, so repeated
                        // activations do not restart or re-arm it.
                        if (!this.PollingTimer.Enabled)
                        {
                            lock (Locker_EndingPollInterval)
                            {
                                // iNewPollRate is in seconds and mEndingPollRate in milliseconds;
                                // for example, a rate of 5 gives 5000. evChangePollRate is set
                                // under the same lock to announce the new value.
                                this.mEndingPollRate = iNewPollRate * 1000;
                                evChangePollRate.Set();
                            }

                            // The timer itself starts at 100 ms rather than at the ending rate, so
                            // the first tick comes 100 ms after polling is enabled.
                            this.PollingTimer.Interval = 100;
                            this.PollingTimer.Enabled = true;
                        }

                    }
                }
                else if (state == 0)
                {
                    // IsDeviceResponsive returns 0 only for a failed Test, so Test is repeated
                    // here to get the result code for the trace.
                    short testResults = theDeviceTemp.Test();
                    TraceWarning(String.Format("Looks like there's a problem with the device: test result = {0} (ConstTestResults)",
                        testResults), true);

                    InvokeSetStatusText1("DEVICE TEST FAILED. NOT POLLING DEVICE VALUES.", -1);
                    BeginInvokeSetPollingStatus(" POLLING DISABLED ", System.Drawing.Color.Red, System.Drawing.Color.White);
                }
                else if (state == -2)
                {
                    TraceInformation("...Device Has Not Been Commissioned. Not Monitoring Device Values.", true);
                    InvokeSetStatusText1("Device Has Not Been Commissioned. Not Polling Device Values.", -1);
                    BeginInvokeSetPollingStatus(" POLLING DISABLED ", System.Drawing.Color.OrangeRed, System.Drawing.Color.White);
                }
                else if (state == -1)
                {
                    TraceInformation("Management Mode is 'Defer Config Updates' (OffNet). Not Monitoring Device Values.", true);
                    InvokeSetStatusText1("Management Mode is 'Defer Config Updates' (OffNet). Not Polling Device Values.", -1);
                    BeginInvokeSetPollingStatus(" OFFNET (POLLING DISABLED) ", System.Drawing.Color.OrangeRed, System.Drawing.Color.White);
                }
                else
                {
                    TraceInformation("Device is not in the right state. Device.state returned " + state + ".", true);
                    InvokeSetStatusText1("Device Not Online. Not Polling Device Values.", -1);
                    BeginInvokeSetPollingStatus(" POLLING DISABLED ", System.Drawing.Color.OrangeRed, System.Drawing.Color.White);
                }
                // get meter config info
                if (state == 4 ||   // if the device has been commissioned
                    state == 12)
                {
                    // Meter details are read when the state is 4 or 12, each through the Meter
                    // object's config properties. Each value is pushed to its text box with Invoke
                    // because this code runs on the pool thread.
                    LcaInterface lcaiface = (LcaInterface)theDeviceTemp.Interface;
                    LcaLonMarkObjects objects = (LcaLonMarkObjects)lcaiface.LonMarkObjects;
                    LcaLonMarkObject anObject = (LcaLonMarkObject)objects["Meter"];
                    LcaConfigProperties props = (LcaConfigProperties)anObject.ConfigProperties;
                    //   the SCPTpartNumber point is used
                    LcaConfigProperty prop = (LcaConfigProperty)props["SCPTpartNumber"];
                    LcaDataPoint dp = (LcaDataPoint)prop.GetDataPoint(0, 1);
                    string sModel = (string)dp.FormattedValue;
                    Invoke(new Del(delegate { this.tb_meterModel.Text = sModel; }));

                    //   the SCPTserialNumber point is used
                    prop = (LcaConfigProperty)props["SCPTserialNumber"];
                    dp = (LcaDataPoint)prop.GetDataPoint(0, 1);
                    string serialNum = (string)dp.FormattedValue;
                    // The serial number text is parsed as decimal; for example, 12345 is shown as
                    // "12345 (3039 HEX)". Text that does not parse, or parses to 0 or less, is
                    // shown unchanged.
                    int iSerialNumber = 0;
                    Int32.TryParse(serialNum, out iSerialNumber);
                    if (iSerialNumber > 0)
                    {
                        // display in decimal and hex format
                        serialNum = serialNum + " (" + iSerialNumber.ToString("X") + " HEX)";
                    }
                    // display all this data
                    Invoke(new Del(delegate { this.tb_serialNumber.Text = serialNum; }));


                    //   the nvoFullFwVersion point is used
                    LcaNetworkVariables NVs = (LcaNetworkVariables)lcaiface.NetworkVariables;
                    // The firmware text comes from the nvoFullFwVersion network variable rather
                    // than from a config property, and FormatRevisionString reshapes it.
                    LcaNetworkVariable NV = (LcaNetworkVariable)NVs.ItemByProgrammaticName("nvoFullFwVersion");
                    dp = (LcaDataPoint)NV.GetDataPoint(0);
                    string revisionStr = (string)dp.FormattedValue;
                    string sRevision = FormatRevisionString(revisionStr);
                    Invoke(new Del(delegate { this.tb_firmwareVersions.Text = sRevision; }));

                }
            }
            catch (System.Runtime.InteropServices.COMException ee)
            {
                // A COMException from any device call in the try lands here. The failure status is
                // shown for 10 seconds and polling is shown as disabled.
                TraceError("Failure accessing device: " + ee.Message, true);
                InvokeSetStatusText1("Failure Accessing Device. Not Polling Device Values.", 10);
                BeginInvokeSetPollingStatus(" POLLING DISABLED ", System.Drawing.Color.Red, System.Drawing.Color.White);
            }
            finally
            {
                // evPluginStarted is set on every exit from this try, whether it succeeded or
                // caught a COMException. FadeTick's fade-out and the hide handler clear it again.
                evPluginStarted.Set();
            }
        }

        /// <summary>
        /// Expects a text containing RS, OS and Gateway, with the release part first and ending at
        /// the first space. For example, RSx1 OS2.0 Gateway3 gives release x1 (the two-letter RS
        /// prefix dropped), firmware 2.0 and gateway 3. These are formatted as RS x1, OS 2.0,
        /// Gateway 3. Text missing any of the three markers returns a fixed placeholder instead.
        /// </summary>
        private string FormatRevisionString(string sRaw)
        {
            string sRet;
            if ((sRaw.Contains("RS")) && (sRaw.Contains("OS")) && (sRaw.Contains("Gateway")))
            {
                string sReleaseDate = sRaw.Remove(sRaw.IndexOf(' '));
                sReleaseDate = sReleaseDate.Substring(2);
                string sFirmwareVersion = sRaw.Remove(sRaw.IndexOf("Gateway"));
                sFirmwareVersion = sFirmwareVersion.Trim();
                // IndexOf finds the first OS, so the firmware part is whatever follows that first
                // OS in the trimmed text before Gateway.
                sFirmwareVersion = sFirmwareVersion.Substring(sFirmwareVersion.IndexOf("OS") + 2);
                string sGatewayRevision = sRaw.Substring(sRaw.IndexOf("Gateway") + 7);
                sRet = String.Format("RS {0}, OS {1}, Gateway {2}",sReleaseDate,sFirmwareVersion,sGatewayRevision);
            }
            else
            {
                sRet = "Cannot format revision";
            }
            return sRet;
        }

        /// <summary>
        /// Visibility drives start and stop. Turning visible clears evQuit and creates a fresh,
        /// disarmed status-clear timer. Turning invisible stops polling, signals evStopPolling and
        /// evQuit, clears the readiness events and disposes the timer.
        /// </summary>
        private void E50PluginForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                TraceInformation("VisibleChanged handler for turning visible.", true);
                evQuit.Reset();
                lock (Locker_Status)
                {
                    // The System.Threading.Timer constructor that takes only a callback creates
                    // the timer with no due time. InvokeClearStatusText1 therefore does not run
                    // until ChangeStatusClearTimer arms it.
                    StatusClearTimer = new System.Threading.Timer(new TimerCallback(InvokeClearStatusText1));
                }
            }
            else
            {
                TraceInformation("VisibleChanged handler for turning invisible", true);
                TraceFlush();

                if (this.PollingTimer.Enabled)
                {
                    this.PollingTimer.Enabled = false;
                }
                evStopPolling.Set();
                evQuit.Set();
                // With evFullyVisible cleared, SetStatusText1 and SetPollingStatus ignore updates
                // until the next fade-in completes.
                evFullyVisible.Reset();
                evPluginStarted.Reset();

                lock (Locker_Status)
                {
                    if (StatusClearTimer != null)
                    {
                        // The disposed timer is not set to null. A new timer is created the next
                        // time the form becomes visible.
                        StatusClearTimer.Dispose();
                    }
                }

                TraceFlush();
            }
        }

        /// <summary>
        /// Only a close with CloseReason.UserClosing gets the teardown; every other close reason
        /// goes straight to the base handler.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            TraceInformation("Entered OnFormClosing Handler with e.CloseReason = " + e.CloseReason + " and Opacity = " + this.Opacity, true);
            TraceFlush();

            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Opacity drops to 0 at once, so a user close has no gradual fade-out.
                this.Opacity = 0;

                // The teardown matches the hide path in VisibleChanged. Polling is stopped,
                // evStopPolling and evQuit are signalled, and the status timer is disposed under
                // Locker_Status.
                evQuit.Set();
                if (this.PollingTimer.Enabled)
                {
                    this.PollingTimer.Enabled = false;
                }
                evStopPolling.Set();
                lock (Locker_Status)
                {
                    if (StatusClearTimer != null)
                    {
                        StatusClearTimer.Dispose();
                    }
                }
                base.OnFormClosing(e);
            }
            else
            {
                base.OnFormClosing(e);
            }

            TraceFlush();
        }

        // User Code
        internal static void TraceDebug(string sText)
        {
            // Always timestamped and written at verbose level, without the four-space indent that
            // TraceVerbose adds.
            E50PluginServer.TraceVerbose(TimeStampedText(sText));   // just using the plugin server tracing functions because they're already implemented and LonMarkType doesn't exist anymore
        }

        internal static void TraceError(string sText, bool bAddTimestamp)
        {
            // Error traces are flushed after every write, timestamped or not. The other levels
            // here do not flush.
            if (bAddTimestamp)
            {
                E50PluginServer.TraceError(TimeStampedText(sText));
                TraceFlush();
            }
            else
            {
                E50PluginServer.TraceError(sText);   // just using the plugin server tracing functions because they're already implemented and LonMarkType doesn't exist anymore
                TraceFlush();
            }
        }

        internal static void TraceWarning(string sText, bool bAddTimestamp)
        {
            if (bAddTimestamp)
            {
                E50PluginServer.TraceWarning(TimeStampedText(sText));   // just using the plugin server tracing functions because they're already implemented and LonMarkType doesn't exist anymore
            }
            else
            {
                E50PluginServer.TraceWarning(sText);   // just using the plugin server tracing functions because they're already implemented and LonMarkType doesn't exist anymore
            }
        }

        internal static void TraceInformation(string sText, bool bAddTimestamp)
        {
            if (bAddTimestamp)
            {
                E50PluginServer.TraceInformation(TimeStampedText(sText));   // just using the plugin server tracing functions because they're already implemented and LonMarkType doesn't exist anymore
            }
            else
            {
                E50PluginServer.TraceInformation(sText);   // just using the plugin server tracing functions because they're already implemented and LonMarkType doesn't exist anymore
            }
        }

        internal static void TraceCritical(string sText, bool bAddTimestamp)
        {
            if (bAddTimestamp)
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
            if (bAddTimestamp)
            {
                // Timestamped verbose lines are indented by four spaces, which sets them apart
                // from the other levels in the trace output.
                E50PluginServer.TraceVerbose("    " + TimeStampedText(sText));
            }
            else
            {
                E50PluginServer.TraceVerbose(sText);
            }
        }

        internal static void TraceFlush()
        {
            E50PluginServer.TraceFlush();
        }

        internal static String TimeStampedText(string sText)
        {
            // DateTime.Now is read twice and formatted with the current culture's short date and
            // long time patterns. The result is a leading space, then the date and time between
            // bars, then the text.
            return (" |" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "| " + sText);
        }

        /// <summary>
        /// Re-arms or disarms the status-clear timer under Locker_Status. A null timer, as before
        /// the form first becomes visible, is skipped.
        /// </summary>
        private void ChangeStatusClearTimer(int dueTime, int period)
        {
            lock (Locker_Status)
            {
                if (StatusClearTimer != null)
                {
                    // Change(dueTime, Infinite) makes a single callback after dueTime
                    // milliseconds; Infinite for both arguments stops the timer.
                    StatusClearTimer.Change(dueTime, period);
                }
            }
        }

        /// <summary>
        /// Skips the update entirely when evQuit is set or the form is not yet fully visible.
        /// </summary>
        private void SetStatusText1(string text, int secondsUntilCleared)
        {
            if (!evQuit.WaitOne(0))
            {
                if (evFullyVisible.WaitOne(0))
                {
                    // Locker_Status is taken here and again inside ChangeStatusClearTimer. A C#
                    // lock is reentrant for the thread that owns it, so the nested lock does not
                    // block.
                    lock (Locker_Status)
                    {
                        this.statusstrip_text1.Text = text;
                        // A positive count schedules clearing; for example, 10 arms the timer for
                        // 10000 ms. Zero or a negative count such as -1 disarms it, so the text
                        // stays until it is replaced.
                        if (secondsUntilCleared > 0)
                        {
                            ChangeStatusClearTimer(secondsUntilCleared * 1000, System.Threading.Timeout.Infinite);
                        }
                        else
                        {
                            ChangeStatusClearTimer(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same evQuit and evFullyVisible gate as SetStatusText1, but takes no lock and
        /// sets no timer. The label keeps its text and colours until the next call.
        /// </summary>
        private void SetPollingStatus(string sText, System.Drawing.Color backColor, System.Drawing.Color foreColor)
        {
            if (!evQuit.WaitOne(0))
            {
                if (evFullyVisible.WaitOne(0))
                {
                    this.label_pollingStatus.Text = sText;
                    this.label_pollingStatus.BackColor = backColor;
                    this.label_pollingStatus.ForeColor = foreColor;
                }
            }
        }

    }
}
