/*
 * Pushes the meter's configuration and log setup to an LNS device and reads the log setup back.
 * Each button handler runs on the UI thread and first refuses the request while a conflicting busy
 * flag is set. It then validates or captures the control values, sets its own flag and queues the
 * device work on the thread pool. The workers copy theDevice under Locker_Device and reach named
 * config properties of the "Meter" LonMark object. They write those properties, read them back to
 * compare, and report through the Invoke-wrapped status, trace and message-box helpers. Each
 * worker clears its busy flag in a finally block, so a thrown exception does not leave that flag
 * set.
 */
using System;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Echelon.LNS.Interop;
using Echelon.LNS.Plugin;
using OVT;
using OVT.CustomControls;

namespace PELRARO.E50LON
{
    internal partial class E50PluginForm : PluginFormBase
    {
        #region Button_Config

        /// <summary>
        /// Send Config Values To The Meter
        /// </summary>
        private void button_Config_ApplyChanges_Click(object sender, EventArgs e)
        {
            // ignore if a request to send the config is already underway
            if (bSendingConfigToDevice)
            {
                // Re-entry guard: only one config send may run at a time; the flag is set before
                // queuing the worker and is cleared in SendConfigToDevice's finally block.
                SetStatusText1("Ignoring duplicate request to apply settings.", 10);
                return;
            }

            // ignore if a request to get the current settings from the device is underway
            if (bGettingCurrentConfig)
            {
                // The request is dropped, not queued; the user has to click again once the read of
                // the current settings has finished.
                SetStatusText1("Ignoring request to apply settings since current settings are being retrieved.", 10);
                return;
            }

            // ignore if a request to get a log from the device is underway
            if (b_GettingLog)
            {
                // Unlike the other conflicts, this one is reported in a modal box rather than the
                // status bar, so the user has to acknowledge it.
                MessageBox.Show(this, "Please wait until the in-process log download is complete.",
                    "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return;
            }

            // The status is set before validation, so a failed check below replaces it with the
            // failure text.
            SetStatusText1("Loading Configuration to Device...", -1);
            // CheckIfAllConfigFieldsReady only decides whether the worker runs. SendConfigToDevice
            // reads the same controls again and converts them itself, turning any text that fails
            // to parse into 0.
            if (CheckIfAllConfigFieldsReady()) //Values are proper formats for writing to the device
            {
                // Write Configs to Device
                // The worker runs on a thread-pool thread, so this handler returns at once and the
                // UI stays responsive while the meter is written and read back.
                bSendingConfigToDevice = true;
                // The flag is set here, on the UI thread and before queuing, so a second click
                // that arrives before the worker starts is still rejected.
                ThreadPool.QueueUserWorkItem(new WaitCallback(SendConfigToDevice));
            }
            else
            {
                MessageBox.Show(this, "Some Required Fields Contain Invalid Values. Please Address the Highlighted Fields .",
                    "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                SetStatusText1("Failed To Send Configuration To Device. Address The Highlighted Fields.", 10);
            }

        }

        #endregion

        #region Button_Log

        /// <summary>
        /// Get The Log Settings From The Meter
        /// </summary>
        private void button_log_getSettings_Click(object sender, EventArgs e)
        {
            // ignore if a request to get the log config is already underway
            if (bGettingLogSettings)
            {
                SetStatusText1("Ignoring duplicate request to get settings.", 10);
                return;
            }

            // ignore if a request to write the log config is underway
            if (bSendingLogConfigToDevice)
            {
                // Reads and writes of UCPTlogConfig are kept apart. This checks the write flag set
                // by button_log_applySettings_Click, which in turn checks bGettingLogSettings.
                SetStatusText1("Ignoring Request to get settings since settings are being written.", 10);
                return;
            }

            // Set on the UI thread before queuing so repeated clicks are rejected.
            // GetCurrentLogSettings clears it in its finally block, also when it skips the read
            // because the plugin has not started.
            bGettingLogSettings = true;
            ThreadPool.QueueUserWorkItem(new WaitCallback(GetCurrentLogSettings));
        }

        /// <summary>
        /// Runs on a thread-pool thread: reads UCPTlogConfig from the device and fills the log setup
        /// controls on the UI thread.
        /// </summary>
        private void GetCurrentLogSettings(object StateInfo)
        {
            try
            {
                TraceVerbose("User requesting to get log settings.", true);
                // WaitOne(0) tests the started event without blocking. When the event is not yet
                // signalled, the read is skipped and only traced, and finally still clears the
                // flag.
                if (evPluginStarted.WaitOne(0))
                {
                    InvokeSetStatusText1("Getting Log Settings From The Device...", 10);
                    LcaAppDevice currentDevice;
                    // The device reference is copied under Locker_Device and then used outside the
                    // lock, so the lock is held only for the copy and not for the slow device
                    // calls.
                    lock (Locker_Device)
                        currentDevice = theDevice;
                    // Data point index 1 is read here; the apply path writes index 0 and reads
                    // index 1 to confirm. The bit7 and bit6 fields are compared as formatted text
                    // against "1".
                    LcaDataPoint dpLogConfig = (LcaDataPoint)GetLogConfigProperty(currentDevice).GetDataPoint(0, 1);
                    bool bEnabled = ((LcaDataPoint)dpLogConfig.GetField("bit7")).FormattedValue == "1";
                    bool bSingleShot = ((LcaDataPoint)dpLogConfig.GetField("bit6")).FormattedValue == "1";
                    // Sized 4 so that index i lines up with field "point"+i and with
                    // cb_logging_point{i}; element 0 stays unused.
                    int[] iPoints = new int[4];
                    for (int i = 1; i <= 3; i++)
                    {
                        // The point fields are taken as raw values, not formatted text, and are
                        // later matched against the leading codes of the combo items.
                        iPoints[i] = Convert.ToInt32(((LcaDataPoint)dpLogConfig.GetField("point" + i)).Value);
                    }

                    // Invoke blocks this worker until the controls are updated on the UI thread,
                    // so the success status below is set only after the form shows the values.
                    Invoke(new Del(delegate
                    {
                        radioButton_logging_enabled.Checked = bEnabled;
                        // Both buttons of each pair are set explicitly, so each pair shows exactly
                        // one choice after a read, even if neither was checked before.
                        radioButton_logging_disabled.Checked = !bEnabled;
                        radioButton_log_singleShot.Checked = bSingleShot;
                        radioButton_log_circular.Checked = !bSingleShot;
                        // A point code that is not in the item list gives -1, which leaves that
                        // combo with no selection.
                        cb_logging_point1.SelectedIndex = LogPointIndex(iPoints[1]);
                        cb_logging_point2.SelectedIndex = LogPointIndex(iPoints[2]);
                        cb_logging_point3.SelectedIndex = LogPointIndex(iPoints[3]);
                        // The white background undoes any LightCoral highlight left by a failed
                        // apply check.
                        cb_logging_point1.BackColor = System.Drawing.Color.White;
                        cb_logging_point2.BackColor = System.Drawing.Color.White;
                        cb_logging_point3.BackColor = System.Drawing.Color.White;
                    }));
                    TraceVerbose("Log Settings Successfully Loaded From The Device.", true);
                    InvokeSetStatusText1("Log Settings Successfully Loaded From The Device.", 10);
                }
                else
                {
                    TraceVerbose("Not getting log settings since plugin has not been completely activated yet.", true);
                }
            }
            catch (COMException comEx)
            {
                // The trace keeps the full exception text, while the message box shows only the
                // message.
                TraceError("Loading of Current Log Settings Unsuccessful. Details:" + comEx.ToString(), true);
                InvokeSetStatusText1("Loading of Current Log Settings Unsuccessful.", 10);
                InvokeMessageBox("Loading of Current Log Settings Unsuccessful. Details:" + Environment.NewLine + comEx.Message,
                    "UNSUCCESSFUL SETTING LOAD", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                bGettingLogSettings = false;
            }
        }

        /// <summary>
        /// Send The Log Settings To The Meter
        /// </summary>
        private void button_log_applySettings_Click(object sender, EventArgs e)
        {
            // These guards mirror button_log_getSettings_Click: a write is refused while either a
            // write or a read of UCPTlogConfig is in flight.
            if (bSendingLogConfigToDevice)
            {
                SetStatusText1("Ignoring duplicate request to apply settings.", 10);
                return;
            }

            if (bGettingLogSettings)
            {
                SetStatusText1("Ignoring request to apply settings since current settings are being retrieved.", 10);
                return;
            }

            // The download stops and restores logging itself, so the setup is not changed under it.
            if (b_GettingLog)
            {
                MessageBox.Show(this, "Please wait until the in-process log download is complete.",
                    "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Every choice must be made; the ones missing are highlighted.
            bool bReady = true;
            // A pair with neither button checked gets its group box highlighted. The
            // CheckedChanged handlers below reset the colour once either button of the pair is
            // chosen.
            if (!radioButton_logging_enabled.Checked && !radioButton_logging_disabled.Checked)
            {
                groupBox29.BackColor = System.Drawing.Color.LightCoral;
                bReady = false;
            }
            if (!radioButton_log_circular.Checked && !radioButton_log_singleShot.Checked)
            {
                groupBox30.BackColor = System.Drawing.Color.LightCoral;
                bReady = false;
            }
            // Slot 0 is null so that cbPoints[i] pairs with iPoints[i] and with the point fields
            // numbered 1 to 3.
            ComboBox[] cbPoints = new ComboBox[] { null, cb_logging_point1, cb_logging_point2, cb_logging_point3 };
            int[] iPoints = new int[4];
            for (int i = 1; i <= 3; i++)
            {
                // All three combos are checked even after one fails, so every missing choice is
                // highlighted in one pass.
                if (cbPoints[i].SelectedIndex < 0)
                {
                    cbPoints[i].BackColor = System.Drawing.Color.LightCoral;
                    bReady = false;
                }
                else
                {
                    cbPoints[i].BackColor = System.Drawing.Color.White;
                    // The first three characters of the item text are the point code; an item
                    // starting "012" gives 12. int.Parse throws if those characters are not a
                    // number.
                    iPoints[i] = int.Parse(cbPoints[i].Text.Substring(0, 3));
                }
            }
            if (!bReady)
            {
                MessageBox.Show(this, "Please Choose The Highlighted Log Settings.",
                    "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                SetStatusText1("Failed To Send Log Settings To Device. Address The Highlighted Fields.", 10);
                return;
            }

            // The choices are captured here on the UI thread, so the queued delegate works only
            // from these locals and iPoints and never touches the controls.
            bool bEnabled = radioButton_logging_enabled.Checked;
            bool bSingleShot = radioButton_log_singleShot.Checked;
            SetStatusText1("Loading Log Settings to Device...", -1);
            // Set only after validation passes, so a rejected apply does not block later requests.
            bSendingLogConfigToDevice = true;
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    LcaAppDevice currentDevice;
                    lock (Locker_Device)
                        currentDevice = theDevice;
                    LcaConfigProperty cpLogConfig = GetLogConfigProperty(currentDevice);
                    // For enabled, circular logging with points 1, 2 and 3 this yields
                    // "0,0,0,0,0,0,0,1,1,2,3".
                    string sLogConfig = LogConfigText(bEnabled, bSingleShot, iPoints);
                    // Index 0 of the property is written and index 1 is read back. The comparison
                    // is on the formatted strings, so the device must return the text in exactly
                    // the same form for the write to count as successful.
                    TraceVerbose("Writing log settings " + sLogConfig + " to the device.", true);
                    ((LcaDataPoint)cpLogConfig.GetDataPoint(0, 0)).FormattedValue = sLogConfig;

                    // The value read back from the device must be the one written.
                    if (((LcaDataPoint)cpLogConfig.GetDataPoint(0, 1)).FormattedValue == sLogConfig)
                    {
                        TraceVerbose("Log Settings Successfully Written to the Device.", true);
                        InvokeSetStatusText1("Log Settings Successfully Written to the Device.", 10);
                        InvokeMessageBox("Log Settings Successfully Written to the Device.", "DEVICE WRITE SUCCESSFUL", MessageBoxButtons.OK, MessageBoxIcon.None);
                    }
                    else
                    {
                        TraceWarning("Log Settings Were Not Successfully Written to the Device.", true);
                        InvokeSetStatusText1("Log Settings Write Failed.", 10);
                        InvokeMessageBox("The Log Settings Read Back From The Device Are Not The Ones Written.", "WRITE FAILED", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (COMException comEx)
                {
                    // A read-back mismatch is handled above without an exception; only COM
                    // failures from the device calls land here.
                    TraceError("An Error Occurred While Attempting To Send Log Settings To The Device. Error Details:" + comEx.ToString(), true);
                    InvokeSetStatusText1("An Error Occurred While Attempting To Send Log Settings To The Device.", 10);
                    InvokeMessageBox("An Error Occurred While Attempting To Send Log Settings To The Device. Error Details:" + Environment.NewLine + comEx.Message,
                        "UNSUCCESSFUL SETTING WRITE", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    bSendingLogConfigToDevice = false;
                }
            });
        }

        // A choice made clears the highlight left by a failed apply check.
        private void radioButton_logging_enabled_CheckedChanged(object sender, EventArgs e)
        {
            // ResetBackColor returns the group box to its default colour, undoing the LightCoral
            // set when neither the enabled nor the disabled button was chosen.
            groupBox29.ResetBackColor();
        }

        private void radioButton_logging_disabled_CheckedChanged(object sender, EventArgs e)
        {
            groupBox29.ResetBackColor();
        }

        /// <summary>
        /// Same reset for the group box of the single-shot/circular pair.
        /// </summary>
        private void radioButton_log_singleShot_CheckedChanged(object sender, EventArgs e)
        {
            groupBox30.ResetBackColor();
        }

        private void radioButton_log_circular_CheckedChanged(object sender, EventArgs e)
        {
            groupBox30.ResetBackColor();
        }

        /// <summary>
        /// Walks from the device's interface to the "Meter" LonMark object and returns its
        /// UCPTlogConfig property. Both the log read and the log write use it, so they address the
        /// same property.
        /// </summary>
        private LcaConfigProperty GetLogConfigProperty(LcaAppDevice device)
        {
            LcaInterface theLcaInterface = (LcaInterface)device.Interface;
            LcaLonMarkObjects theLonMarkObjects = (LcaLonMarkObjects)theLcaInterface.LonMarkObjects;
            LcaLonMarkObject theLonMarkObject = (LcaLonMarkObject)theLonMarkObjects["Meter"];
            LcaConfigProperties theConfigProperties = (LcaConfigProperties)theLonMarkObject.ConfigProperties;
            return (LcaConfigProperty)theConfigProperties["UCPTlogConfig"];
        }

        /// <summary>
        /// UCPTlogConfig holds bit0..bit7 and then the three log points (iPoints[1..3]): bit7 turns
        /// logging on, bit6 makes the log single shot instead of circular.
        /// </summary>
        private string LogConfigText(bool bEnabled, bool bSingleShot, int[] iPoints)
        {
            // The {0} and {1} placeholders fall in the seventh and eighth positions, bit6 and
            // bit7. The points follow from iPoints[1..3], and iPoints[0] is ignored.
            return string.Format("0,0,0,0,0,0,{0},{1},{2},{3},{4}", bSingleShot ? 1 : 0, bEnabled ? 1 : 0, iPoints[1], iPoints[2], iPoints[3]);
        }

        /// <summary>
        /// The index of a log point code in the point lists, whose items start with their code; -1
        /// when the code is not in them.
        /// </summary>
        private int LogPointIndex(int iPoint)
        {
            // Only cb_logging_point1's items are scanned, yet the index is used for all three
            // combos. The three lists must therefore hold the same items in the same order.
            for (int i = 0; i < cb_logging_point1.Items.Count; i++)
            {
                // The first matching item wins; code 12 matches the first item whose text starts
                // "012".
                if (int.Parse(((string)cb_logging_point1.Items[i]).Substring(0, 3)) == iPoint)
                {
                    return i;
                }
            }
            return -1;
        }

        #endregion

        #region ConfigurationTools

        /// <summary>
        /// Send the configuration to device and the database
        /// </summary>
        /// <param name="StateInfo"></param>
        void SendConfigToDevice(object StateInfo)
        {
            // Declared outside the try so that the Invoke delegate and the catch blocks can use
            // them. The string form of each value is what gets written; the Raw int form is what
            // the read-back is compared against.
            string SystemType = null, CTPrimaryAmps = null, CTSecondaryAmps = null, PTratio = null, SystemVoltage = null, PhaseLossVoltage = null, PhaseLossImbalance = null, DemandSubintervalCount = null, DemandSubintervalLength = null, DisplayUnits = null;
            int RawSystemTypeValue = 0, RawCTPrimaryAmpsValue = 0, RawCTSecondaryAmpsValue = 0, RawPTratioValue = 0, RawSystemVoltageValue = 0, RawPhaseLossVoltageValue = 0, RawPhaseLossImbalanceValue = 0, RawDemandSubintervalCountValue = 0, RawDemandSubintervalLengthValue = 0, RawDisplayUnitsValue = 0;
            // Defaults to "Device" so the error messages still name a target if IsDeviceResponsive
            // throws.
            string StatusMessageDevice = "Device";
            // Set when the external current sensor is chosen (index 2); UCPTctSecRatio is then
            // neither written nor verified.
            bool bCT_Secondary_0 = false;
            // Set only when the user chooses Retry after a communication failure; the finally
            // block posts it to the UI thread.
            Del retryDelegate = null;

            try
            {
                // The returned state decides which data point indices are written and read back.
                // Only state 4 also adds the settle delays before verification.
                int DeviceOnlineState = IsDeviceResponsive();
                int dpType;
                int dpRetrievalType;

                //Determine context of device configurations
                if (DeviceOnlineState == 4 || DeviceOnlineState == 12) // online or unknown
                {
                    dpType = 0; //Nvfc
                    dpRetrievalType = 1; //Cache coherent/pending (with fall back to nvfc/0)
                    StatusMessageDevice = "Device and Database";
                }
                else
                {
                    // Any other state writes and reads index 2 only, so nothing is sent to the
                    // device itself, and the final message warns that the device may now differ.
                    dpType = 2;//Profile
                    dpRetrievalType = 2; //Configdata (profile)
                    StatusMessageDevice = "Database";
                }

                InvokeSetStatusText1("Writing Configuration to the " + StatusMessageDevice + "...", 10);
                TraceVerbose("Writing Configuration to the " + StatusMessageDevice + ".", true);

                // The fields are read on the form's thread.
                Invoke(new Del(delegate {
                //System Type
                if (cb_SystemType.SelectedIndex == 0)
                {
                    // Indices 0 to 4 map to the codes 10, 11, 12, 31 and 40. Any other index,
                    // including -1 for no selection, also gives 40.
                    RawSystemTypeValue = 10; // Nvfc value for Type 3OP1
                }
                else if (cb_SystemType.SelectedIndex == 1)
                {
                    RawSystemTypeValue = 11; // Nvfc value for Type 3OP2
                }
                else if (cb_SystemType.SelectedIndex == 2)
                {
                    RawSystemTypeValue = 12; // Nvfc value for Type 3OP3
                }
                else if (cb_SystemType.SelectedIndex == 3)
                {
                    RawSystemTypeValue = 31; // Nvfc value for Type 4S3
                }
                else if (cb_SystemType.SelectedIndex == 4)
                {
                    RawSystemTypeValue = 40; //Nvfc Value for Type 9S4
                }
                else
                {
                    RawSystemTypeValue = 40; // Nvfc value for Type 9S4
                }

                SystemType = RawSystemTypeValue.ToString();

                int convOutput = 0;
                // int.TryParse sets convOutput to 0 on failure, so empty or non-numeric text is
                // written as 0 rather than stopping the write. The read-back is then compared
                // against that 0.
                int.TryParse(tb_CTPrimaryAmps.Text.ToString(), out convOutput);
                RawCTPrimaryAmpsValue = convOutput;
                CTPrimaryAmps = convOutput.ToString();

                //CTSecondaryAmps
                if (cb_CTSecondary.SelectedIndex == 2) // Set for External Current Sensor
                {
                    // Index 2 gives raw 0 and skips the property. Index 0 gives 3, and any other
                    // index, including -1, gives 1.
                    bCT_Secondary_0 = true;
                    RawCTSecondaryAmpsValue = 0; // Raw value
                    CTSecondaryAmps = RawCTSecondaryAmpsValue.ToString();
                }
                else if (cb_CTSecondary.SelectedIndex == 0)
                {
                    RawCTSecondaryAmpsValue = 3; // Raw value
                    CTSecondaryAmps = RawCTSecondaryAmpsValue.ToString();
                }
                else
                {
                    RawCTSecondaryAmpsValue = 1; // Raw value
                    CTSecondaryAmps = RawCTSecondaryAmpsValue.ToString();
                }

                //PT Ratio
                double PTconvOutput = 0;
                // The ratio is scaled by 100 to an integer, so "1.5" becomes 150. Parsing uses the
                // current culture's decimal separator, and Convert.ToInt32 rounds to the nearest
                // integer, halves to even, rather than truncating.
                double.TryParse(tb_PTRatio.Text.ToString(), out PTconvOutput);
                PTconvOutput *= 100;

                RawPTratioValue = Convert.ToInt32(PTconvOutput);
                PTratio = RawPTratioValue.ToString();

                //System Voltage
                convOutput = 0;
                int.TryParse(tb_SystemVoltage.Text.ToString(), out convOutput);
                RawSystemVoltageValue = convOutput;
                SystemVoltage = convOutput.ToString();

                //Phase Loss Voltage
                convOutput = 0;
                int.TryParse(tb_PhaseLossVoltage.Text.ToString(), out convOutput);
                RawPhaseLossVoltageValue = convOutput;
                PhaseLossVoltage = convOutput.ToString();

                //Phase Loss Imbalance
                convOutput = 0;
                int.TryParse(tb_PhaseLossImbalance.Text.ToString(), out convOutput);
                RawPhaseLossImbalanceValue = convOutput;
                PhaseLossImbalance = convOutput.ToString();

                //Demand Interval Count
                RawDemandSubintervalCountValue = cb_DemandSubinteral_Count.SelectedIndex + 1; // Raw Value
                // The count just stored is the combo index plus one: index 0 gives 1, and no
                // selection (-1) gives 0.
                DemandSubintervalCount = RawDemandSubintervalCountValue.ToString();

                //Demand Interval Length
                convOutput = 0;
                int.TryParse(tb_DemandSubinterval_Length.Text.ToString(), out convOutput);
                RawDemandSubintervalLengthValue = convOutput;
                DemandSubintervalLength = convOutput.ToString();

                //Display Units
                RawDisplayUnitsValue = cb_displayUnits.SelectedIndex;
                // The raw value is the combo index itself, so -1 is written when nothing is
                // selected.
                DisplayUnits = RawDisplayUnitsValue.ToString();
                }));

                LcaAppDevice _theDevice;

                //Build Objects
                lock (Locker_Device)
                {
                    // Copied under the lock as in the log paths; all device calls below use this
                    // local reference without holding Locker_Device.
                    _theDevice = theDevice;
                }

                // Each property below is looked up by name on the "Meter" LonMark object and
                // written through data point index dpType.
                LcaInterface theLcaInterface = (LcaInterface)_theDevice.Interface;
                LcaLonMarkObjects theLonMarkObjects = (LcaLonMarkObjects)theLcaInterface.LonMarkObjects;

                LcaLonMarkObject theLonMarkObject = (LcaLonMarkObject)theLonMarkObjects["Meter"];

                LcaConfigProperties theConfigProperties = (LcaConfigProperties)theLonMarkObject.ConfigProperties;



                // The writes go one property at a time. A COM failure part-way leaves the earlier
                // properties written and the later ones not, and the catch reports it without
                // undoing them.
                LcaConfigProperty theConfigProperty = (LcaConfigProperty)theConfigProperties["UCPTsystemType"];
                LcaDataPoint theDataPoint = (LcaDataPoint)theConfigProperty.GetDataPoint(0, dpType);
                theDataPoint.FormattedValue = SystemType;

                theConfigProperty = (LcaConfigProperty)theConfigProperties["UCPTctPriRatio"];
                theDataPoint = (LcaDataPoint)theConfigProperty.GetDataPoint(0, dpType);
                theDataPoint.FormattedValue = CTPrimaryAmps;

                // Skipped for the external sensor choice, so UCPTctSecRatio keeps whatever value
                // it already had.
                if (!bCT_Secondary_0)
                {
                    theConfigProperty = (LcaConfigProperty)theConfigProperties["UCPTctSecRatio"];
                    theDataPoint = (LcaDataPoint)theConfigProperty.GetDataPoint(0, dpType);
                    theDataPoint.FormattedValue = CTSecondaryAmps;
                }

                theConfigProperty = (LcaConfigProperty)theConfigProperties["UCPTptRatio"];
                theDataPoint = (LcaDataPoint)theConfigProperty.GetDataPoint(0, dpType);
                theDataPoint.FormattedValue = PTratio;

                theConfigProperty = (LcaConfigProperty)theConfigProperties["UCPTsysVoltage"];
                theDataPoint = (LcaDataPoint)theConfigProperty.GetDataPoint(0, dpType);
                theDataPoint.FormattedValue = SystemVoltage;

                theConfigProperty = (LcaConfigProperty)theConfigProperties["UCPTphLossVolt"];
                theDataPoint = (LcaDataPoint)theConfigProperty.GetDataPoint(0, dpType);
                theDataPoint.FormattedValue = PhaseLossVoltage;

                theConfigProperty = (LcaConfigProperty)theConfigProperties["UCPTphLossImbal"];
                theDataPoint = (LcaDataPoint)theConfigProperty.GetDataPoint(0, dpType);
                theDataPoint.FormattedValue = PhaseLossImbalance;

                theConfigProperty = (LcaConfigProperty)theConfigProperties["UCPTDemSubintCnt"];
                theDataPoint = (LcaDataPoint)theConfigProperty.GetDataPoint(0, dpType);
                theDataPoint.FormattedValue = DemandSubintervalCount;

                theConfigProperty = (LcaConfigProperty)theConfigProperties["UCPTDemSubintLen"];
                theDataPoint = (LcaDataPoint)theConfigProperty.GetDataPoint(0, dpType);
                theDataPoint.FormattedValue = DemandSubintervalLength;

                theConfigProperty = (LcaConfigProperty)theConfigProperties["UCPTdisplayUnits"];
                theDataPoint = (LcaDataPoint)theConfigProperty.GetDataPoint(0, dpType);
                theDataPoint.FormattedValue = DisplayUnits;


                // Collects one line per property whose read-back differs. Every property is
                // checked before anything is reported, so all mismatches appear together.
                string strFailedUpdates = "";
                bool bWriteSuccessful = true;

                //verify writing setting
                if (DeviceOnlineState == 4)
                {
                    // Only state 4 waits: 3 s before the status update and 2 s after it, 5 s in
                    // all before reading back. State 12 and database-only writes are read back at
                    // once.
                    System.Threading.Thread.Sleep(3000);
                }

                InvokeSetStatusText1("Validating Write...", 10);

                if (DeviceOnlineState == 4)
                {
                    System.Threading.Thread.Sleep(2000);
                }

                // The read-back uses dpRetrievalType: index 1 when the device is online or
                // unknown, index 2 when only the database was written.
                theConfigProperty = (LcaConfigProperty)theConfigProperties["UCPTsystemType"];
                theDataPoint = (LcaDataPoint)theConfigProperty.GetDataPoint(0, dpRetrievalType);

           
                int iconvOutput = 0;

                SystemType = (string)theDataPoint.FormattedValue;
                // int.Parse throws FormatException on a non-numeric value, which the general catch
                // then reports as an error rather than as a mismatch.
                iconvOutput = int.Parse(SystemType);
                if (iconvOutput != RawSystemTypeValue)
                {
                    bWriteSuccessful = false;
                    strFailedUpdates += "cpSystemType" + Environment.NewLine;
                }

                theConfigProperty = (LcaConfigProperty)theConfigProperties["UCPTctPriRatio"];
                theDataPoint = (LcaDataPoint)theConfigProperty.GetDataPoint(0, dpRetrievalType);

                iconvOutput = 0;

                // The string fields are reused to hold the read-back text, while the Raw ints keep
                // what was written.
                CTPrimaryAmps = (string)theDataPoint.FormattedValue;
                iconvOutput = int.Parse(CTPrimaryAmps);
                if (iconvOutput != RawCTPrimaryAmpsValue)
                {
                    bWriteSuccessful = false;
                    strFailedUpdates += "cpCtPriRatio" + Environment.NewLine;
                }

                if (!bCT_Secondary_0)
                {
                    theConfigProperty = (LcaConfigProperty)theConfigProperties["UCPTctSecRatio"];
                    theDataPoint = (LcaDataPoint)theConfigProperty.GetDataPoint(0, dpRetrievalType);

                    iconvOutput = 0;

                    CTSecondaryAmps = (string)theDataPoint.FormattedValue;
                    iconvOutput = int.Parse(CTSecondaryAmps);
                    if (iconvOutput != RawCTSecondaryAmpsValue)
                    {
                        bWriteSuccessful = false;
                        strFailedUpdates += "cpCtSecRatio" + Environment.NewLine;
                    }
                }


                theConfigProperty = (LcaConfigProperty)theConfigProperties["UCPTptRatio"];
                theDataPoint = (LcaDataPoint)theConfigProperty.GetDataPoint(0, dpRetrievalType);

                iconvOutput = 0;

                PTratio = (string)theDataPoint.FormattedValue;
                // PTratio is compared in its scaled form: a written 150 has to read back as 150.
                iconvOutput = int.Parse(PTratio);

                if (iconvOutput != RawPTratioValue)
                {
                    bWriteSuccessful = false;
                    strFailedUpdates += "cpPtRatio" + Environment.NewLine;
                }

                theConfigProperty = (LcaConfigProperty)theConfigProperties["UCPTsysVoltage"];
                theDataPoint = (LcaDataPoint)theConfigProperty.GetDataPoint(0, dpRetrievalType);

                iconvOutput = 0;

                SystemVoltage = (string)theDataPoint.FormattedValue;
                iconvOutput = int.Parse(SystemVoltage);
                if (iconvOutput != RawSystemVoltageValue)
                {
                    bWriteSuccessful = false;
                    strFailedUpdates += "cpSystemVoltage" + Environment.NewLine;
                }

                theConfigProperty = (LcaConfigProperty)theConfigProperties["UCPTphLossVolt"];
                theDataPoint = (LcaDataPoint)theConfigProperty.GetDataPoint(0, dpRetrievalType);

                iconvOutput = 0;

                PhaseLossVoltage = (string)theDataPoint.FormattedValue;
                iconvOutput = int.Parse(PhaseLossVoltage);
                if (iconvOutput != RawPhaseLossVoltageValue)
                {
                    bWriteSuccessful = false;
                    // These two entries also show the text that was read back, between bars, so
                    // that empty or padded values are visible.
                    strFailedUpdates += "cpPhaseLossVolt (valued read = |" + theDataPoint.FormattedValue + "|" + Environment.NewLine;
                }

                theConfigProperty = (LcaConfigProperty)theConfigProperties["UCPTphLossImbal"];
                theDataPoint = (LcaDataPoint)theConfigProperty.GetDataPoint(0, dpRetrievalType);

                iconvOutput = 0;

                PhaseLossImbalance = (string)theDataPoint.FormattedValue;
                iconvOutput = int.Parse(PhaseLossImbalance);
                if (iconvOutput != RawPhaseLossImbalanceValue)
                {
                    bWriteSuccessful = false;
                    strFailedUpdates += "cpPhaseLossImb (valued read = |" + theDataPoint.FormattedValue + "|" + Environment.NewLine;
                }

                theConfigProperty = (LcaConfigProperty)theConfigProperties["UCPTDemSubintCnt"];
                theDataPoint = (LcaDataPoint)theConfigProperty.GetDataPoint(0, dpRetrievalType);

                iconvOutput = 0;

                DemandSubintervalCount = (string)theDataPoint.FormattedValue;
                iconvOutput = int.Parse(DemandSubintervalCount);
                if (iconvOutput != RawDemandSubintervalCountValue)
                {
                    bWriteSuccessful = false;
                    strFailedUpdates += "cpDemSubintCnt" + Environment.NewLine;
                }

                theConfigProperty = (LcaConfigProperty)theConfigProperties["UCPTDemSubintLen"];
                theDataPoint = (LcaDataPoint)theConfigProperty.GetDataPoint(0, dpRetrievalType);

                iconvOutput = 0;

                DemandSubintervalLength = (string)theDataPoint.FormattedValue;
                iconvOutput = int.Parse(DemandSubintervalLength);
                if (iconvOutput != RawDemandSubintervalLengthValue)
                {
                    bWriteSuccessful = false;
                    strFailedUpdates += "cpDemSubintLen" + Environment.NewLine;
                }

                theConfigProperty = (LcaConfigProperty)theConfigProperties["UCPTdisplayUnits"];
                theDataPoint = (LcaDataPoint)theConfigProperty.GetDataPoint(0, dpRetrievalType);

                iconvOutput = 0;

                DisplayUnits = (string)theDataPoint.FormattedValue;

                iconvOutput = int.Parse(DisplayUnits);

                if (iconvOutput != RawDisplayUnitsValue)
                {
                    bWriteSuccessful = false;
                    strFailedUpdates += "cpDisplayUnits" + Environment.NewLine;
                }

                // Success requires every checked property to match; the message that follows
                // differs by device state.
                if (bWriteSuccessful)
                {
                    TraceVerbose("Configuration Successfully Written to the " + StatusMessageDevice + ".", true);
                    InvokeSetStatusText1("Configuration Successfully Written to the " + StatusMessageDevice + ".", 10);

                    if (DeviceOnlineState == 4 || DeviceOnlineState == 12) // online or unknown
                    {

                        InvokeMessageBox("Configuration Successfully Written to the " + StatusMessageDevice + ".",
            "DEVICE/DATABASE WRITE SUCCESSFUL", MessageBoxButtons.OK, MessageBoxIcon.None);
                    }
                    else
                    {
                        // For states other than 4 and 12 only the database was written, so the box
                        // warns that the device may hold different values.
                        InvokeMessageBox("Configuration Successfully Written to the " + StatusMessageDevice + "." + Environment.NewLine + Environment.NewLine +
            "NOTE: DEVICE IS NOT ONLINE. Values on the Device May Now Be " + Environment.NewLine + "Out Of Sync With The Values Just Written to the " + StatusMessageDevice + ".",
            "DATABASE WRITE SUCCESSFUL", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    // The list of failed properties goes to both the trace and the message box.
                    TraceWarning("Configuration Values Were Not Successfully Written to the " + StatusMessageDevice + ". Failed Updates:" + Environment.NewLine + strFailedUpdates, true);
                    InvokeSetStatusText1("Configuration Write Failed.", 10);
                    InvokeMessageBox("Some of The Values Were Not Successfully Written to the " + StatusMessageDevice + ". Failed Updates:" + Environment.NewLine + strFailedUpdates,
                        "WRITE FAILED", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (COMException comEx)
            {
                // The retry offer depends on matching text inside the COM error message; any other
                // COM error gets only the plain error box.
                if (comEx.Message.Contains("Cannot communicate with the device"))
                {
                    TraceError("Plugin could not communicate with the device while attempting to send configuration to " + StatusMessageDevice + ". Error details:" + comEx.ToString(), true);

                    //ask user to retry
                    DialogResult newDialogResult = InvokeMessageBox("Failed to Apply Configuration Settings. Could not communicated with the device.",
                    "UNSUCCESSFUL SETTING WRITE", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                    // On Cancel nothing else runs here, and the finally still clears the flag.
                    if (newDialogResult == DialogResult.Retry)
                    {
                        //resubmit for retry
                        retryDelegate = delegate()
                        {
                            // Null sender and args are passed; the handler does not use them.
                            button_Config_ApplyChanges_Click(null, null);
                        };

                        // The retry is posted to the UI thread so the click handler's guards and
                        // validation run again there; the finally block posts it once it has
                        // cleared bSendingConfigToDevice.
                        return;
                    }
                }
                else
                {
                    // Unlike the log paths, this box shows the whole exception text, not just its
                    // message.
                    TraceError("An Error Occurred While Attempting To Send Configuration To " + StatusMessageDevice + ". Error Details:" + comEx.ToString(), true);
                    InvokeSetStatusText1("An Error Occurred While Attempting To Send Configuration To The " + StatusMessageDevice + ".", 10);
                    InvokeMessageBox("An Error Occurred While Attempting To Send Configuration To " + StatusMessageDevice + ". Error Details:" +
                        Environment.NewLine + comEx.ToString(),
                    "UNSUCCESSFUL SETTING WRITE", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // A read-back value that does not parse ends the write here, not the process.
                TraceError("An Error Occurred While Attempting To Send Configuration To " + StatusMessageDevice + ". Error Details:" + ex.ToString(), true);
                InvokeSetStatusText1("An Error Occurred While Attempting To Send Configuration To The " + StatusMessageDevice + ".", 10);
                InvokeMessageBox("An Error Occurred While Attempting To Send Configuration To " + StatusMessageDevice + ". Error Details:" +
                    Environment.NewLine + ex.ToString(),
                "UNSUCCESSFUL SETTING WRITE", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                bSendingConfigToDevice = false;
                // BeginInvoke returns without waiting, so this worker ends while the retried click
                // runs later on the UI thread and queues a fresh worker.
                if (retryDelegate != null)
                    BeginInvoke(retryDelegate);
            }
        }

        #endregion
    }
}
