/*
 * Moves the propagation settings shown in the form's text boxes and logged-data combo box between
 * three places: an XML template file chosen through a file dialog, the device's configuration
 * properties, and the database copy of those same properties. Loading and saving a template run on
 * the UI thread and convert between the controls and a LonPropogationSettings object with
 * XmlSerializer. Reading live settings and applying them run on thread-pool workers that the two
 * button handlers start. The handlers check the shared flags bGettingPropSettings and
 * bApplyingPropSettings, so a read is not queued while a read or an apply is in progress, and an
 * apply is not queued while either is in progress. The read worker compares device and database
 * values, lets the user choose a source when they differ, and writes the chosen set back to the
 * controls through Invoke.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Echelon.LNS.Interop;
using Echelon.LNS.Plugin;
using System.Xml.Serialization;
using System.IO;
using OVT.CustomControls;


namespace PELRARO.E50LON
{
    /// <summary>
    /// The Main Plugin form that shows up when you open the plugin.
    /// </summary>
    internal partial class E50PluginForm : PluginFormBase
    {
        /// <summary>
        /// Fills every propagation field from a template file: the user picks a file, XmlSerializer
        /// turns it into a LonPropogationSettings, and each numeric value is written to its text
        /// box as text. The combo box gets the stored index directly. Cancelling the dialog or
        /// loading a file with the wrong structure leaves the fields unchanged, because both paths
        /// return before any control is touched.
        /// </summary>
        private void LoadPropSettingsFromXML()
        {
            string FileName = "";

            // The -1 passed here marks the in-progress message; the final messages in this method
            // pass 10 instead.
            SetStatusText1("Loading Propagation Settings From XML Template...", -1);

            try
            {
                // Only existing .xml paths can be returned, because CheckFileExists and
                // CheckPathExists are both set, so a missing file is stopped in the dialog rather
                // than by the StreamReader.
                OpenFileDialog openfiledialog1 = new OpenFileDialog();

                openfiledialog1.InitialDirectory = "c:\\";
                openfiledialog1.Filter = "XML Files (*.xml)|*.xml";
                openfiledialog1.FilterIndex = 2;
                openfiledialog1.RestoreDirectory = true;
                openfiledialog1.CheckFileExists = true;
                openfiledialog1.CheckPathExists = true;

                // Any result other than OK, such as Cancel or closing the dialog, is treated as a
                // cancel and ends the load with only a status message.
                if (openfiledialog1.ShowDialog() == DialogResult.OK)
                {
                    FileName = openfiledialog1.FileName;
                }
                else
                {
                    SetStatusText1("Load From Template File Canceled.", 10);
                    return;
                }
                
                // The serializer is bound to LonPropogationSettings, so the XML must match that
                // type's public fields; the same type is used by the save path, so files written
                // by SavePropSettingsToXML load back here.
                XmlSerializer reader = new XmlSerializer(typeof(LonPropogationSettings));

                LonPropogationSettings newSettings = new LonPropogationSettings(); 

                // The using block closes the reader on every path out of it, including the early
                // return after a structure mismatch.
                using (StreamReader file = new StreamReader(FileName))
                {
                    try
                    {
                        // XmlSerializer wraps malformed or mismatched XML in
                        // InvalidOperationException, which gets the friendly warning here; errors
                        // such as an unreadable file happen outside this inner try and reach the
                        // general error handler below.
                        newSettings = (LonPropogationSettings)reader.Deserialize(file);
                    }
                    catch (InvalidOperationException)
                    {
                        MessageBox.Show(this, "The structure of the source .xml file does not match the Propagation Settings fields." +
                            System.Environment.NewLine + "Please choose a compatible .xml file.", "LOAD FROM TEMPLATE FAILED", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // Numbers are turned into text with the current culture, the same culture that
                // double.Parse uses when GetLonPropagationSettingsFromFields reads them back.
                tb_cpAlert.Text = newSettings.cpAlert.ToString();
                tb_cpAllCurrent.Text = newSettings.cpAllCurrent.ToString();
                tb_cpAllEnergy.Text = newSettings.cpAllEnergy.ToString();
                tb_cpAllPower.Text = newSettings.cpAllPower.ToString();
                tb_cpAllPowerFactor.Text = newSettings.cpAllPowerFactor.ToString();
                tb_cpAllVoltage.Text = newSettings.cpAllVoltage.ToString();
                tb_cpEnrgyResetCnt.Text = newSettings.cpEnrgyResetCnt.ToString();
                tb_cpFrequency.Text = newSettings.cpFrequency.ToString();
                tb_cpMaxNvSntPerSec.Text = newSettings.cpMaxNvSntPerSec.ToString();
                tb_cpPulseCount.Text = newSettings.cpPulseCount.ToString();
                tb_cpStartupCount.Text = newSettings.cpStartupCount.ToString();
                // The template stores the combo index itself, not the logged-data time, unlike the
                // device read, which converts a time to an index. An index outside the combo's
                // item range throws, and the general catch reports it.
                cb_cpLoggedData.SelectedIndex = newSettings.cpLoggedDataIndex;

                // The combo box is set back to white once a value has been assigned, so it no
                // longer looks like a field that needs attention.
                cb_cpLoggedData.BackColor = Color.White;

                TraceVerbose("Successfully Loaded Propagation Settings From Template File.", true);
                SetStatusText1("Successfully Loaded Propagation Settings From Template File.", 10);
            }
            catch (Exception ex)
            {
                // Every failure not handled above ends up here. The full exception text goes both
                // to the trace and to the dialog, and fields already assigned before the failure
                // keep their new values.
                TraceError("Failed to Load Propagation Settings From Template File:" + ex.ToString(), true);
                MessageBox.Show(this, "Failed to Load Propagation Settings From Template File:" +
                    System.Environment.NewLine + ex.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }  
        }


        /// <summary>
        /// Writes the current field values to an XML template. Fields are checked first, then a
        /// file is chosen, and only then are the values parsed and serialized, so an invalid form
        /// never opens a save dialog.
        /// </summary>
        private void SavePropSettingsToXML()
        {
            string FileName = "";

            try
            {
                SetStatusText1("Saving Propagation Settings to XML Template...", -1);

                // CheckIfAllPropFieldsReady guards the double.Parse calls in
                // GetLonPropagationSettingsFromFields. Without it, bad text would fail the save
                // only after the user had already picked a file.
                if (CheckIfAllPropFieldsReady())
                {
                    SaveFileDialog savefiledialog1 = new SaveFileDialog();

                    savefiledialog1.InitialDirectory = "c:\\";
                    savefiledialog1.Filter = "XML Files (*.xml)|*.xml";
                    savefiledialog1.FilterIndex = 2;
                    savefiledialog1.RestoreDirectory = true;

                    // Cancelling leaves no file behind because nothing is created until after this
                    // check.
                    if (savefiledialog1.ShowDialog() == DialogResult.OK)
                    {
                        FileName = savefiledialog1.FileName;
                    }
                    else
                    {
                        SetStatusText1("Save to Template File Canceled.", 10);
                        return;
                    }

                    // The null test returns without writing and without a status update, so the
                    // "Saving..." text set above stays visible.
                    LonPropogationSettings newSetting = GetLonPropagationSettingsFromFields();
                    if (newSetting == null)
                    {
                        return;
                    }

                    // The same serializer type as the load path is used, so a saved template
                    // round-trips through LoadPropSettingsFromXML field for field.
                    XmlSerializer writer = new XmlSerializer(typeof(LonPropogationSettings));
                    StreamWriter file = new StreamWriter(FileName);
                    writer.Serialize(file, newSetting);
                    file.Close();

                    TraceVerbose("Successfully Saved Propagation Settings To XML File.", true);
                    SetStatusText1("Successfully Saved Propagation Settings To XML File.", 10);
                    MessageBox.Show(this, "Propagation Settings Successfully Saved To XML File.");
                }
                else
                {
                    // The else branch shows a warning and a status message, and the user goes back
                    // to the highlighted fields; no dialog is opened and no file is touched.
                    MessageBox.Show(this, "Some Required Fields Contain Invalid Values. Please Address the Highlighted Fields.",
                    "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    SetStatusText1("Failed To Save Propagation Settings File. Address The Highlighted Fields.", 10);
                    return;
                }
            }
            catch (Exception ex)
            {
                TraceError("Configuration File Save Was Unsuccessful. Details:" + ex.ToString(), true);
                MessageBox.Show(this, "Configuration File Save Was Unsuccessful. Details:" +
                            System.Environment.NewLine + ex.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a LonPropogationSettings snapshot from the current control values. Each text box
        /// is read with double.Parse under the current culture, so empty or non-numeric text throws
        /// FormatException back to the caller, which is why both callers run
        /// CheckIfAllPropFieldsReady first. The logged-data entry stores the combo's SelectedIndex,
        /// which is -1 when nothing is selected.
        /// </summary>
        private LonPropogationSettings GetLonPropagationSettingsFromFields()
        {
            LonPropogationSettings newSetting = new LonPropogationSettings()
                                                {
                                                    cpAlert = double.Parse(tb_cpAlert.Text),
                                                    cpAllCurrent = double.Parse(tb_cpAllCurrent.Text),
                                                    cpAllEnergy = double.Parse(tb_cpAllEnergy.Text),
                                                    cpAllPower = double.Parse(tb_cpAllPower.Text),
                                                    cpAllPowerFactor = double.Parse(tb_cpAllPowerFactor.Text),
                                                    cpAllVoltage = double.Parse(tb_cpAllVoltage.Text),
                                                    cpEnrgyResetCnt = double.Parse(tb_cpEnrgyResetCnt.Text),
                                                    cpFrequency = double.Parse(tb_cpFrequency.Text),
                                                    cpMaxNvSntPerSec = double.Parse(tb_cpMaxNvSntPerSec.Text),
                                                    cpPulseCount = double.Parse(tb_cpPulseCount.Text),
                                                    cpStartupCount = double.Parse(tb_cpStartupCount.Text),
                                                    cpLoggedDataIndex = cb_cpLoggedData.SelectedIndex
                                                };
            return newSetting;
        }


        /// <summary>
        /// Starts a background read of the current settings, unless a read or an apply is already
        /// running; in those cases it only posts a status message. The retry path in
        /// GetCurrentPropSettings calls this handler again, so the same checks also gate retries.
        /// </summary>
        private void button_prop_getSettings_Click(object sender, EventArgs e)
        {
            if (!bGettingPropSettings)
            {
                if (!bApplyingPropSettings)
                {
                    // The flag is set before the work item is queued, so a second click that
                    // arrives before the worker starts is already rejected. GetCurrentPropSettings
                    // clears the flag in its finally block.
                    bGettingPropSettings = true;
                    ThreadPool.QueueUserWorkItem(new WaitCallback(GetCurrentPropSettings));
                }
                else
                {
                    SetStatusText1("Ignoring Request to get settings since settings are being written.", 10);
                }
            }
            else
            {
                SetStatusText1("Ignoring duplicate request to get settings.", 10);
            }
        }

        /// <summary>
        /// Thread-pool worker that reads twelve propagation values from both the database copy and,
        /// if the device answers, the device itself. Each value comes from a named network variable
        /// or from the Meter object, a named configuration property and a data point, and is
        /// converted to a double. When both sources are read and any pair differs, the user chooses
        /// which set to show, and the chosen values are pushed to the controls on the UI thread.
        /// StateInfo is not used.
        /// </summary>
        private void GetCurrentPropSettings(object StateInfo)
        {
            Del retryDelegate = null;
            try
            {
                TraceVerbose("User requesting to get propagation settings.", true);
                // WaitOne(0) tests the start event without blocking. If the plugin has not
                // started, the method only traces and falls through to finally, which still clears
                // the busy flag.
                if (evPluginStarted.WaitOne(0))
                {
                    double DevAllEnergy = 0.0;
                    double DevAllPower = 0.0;
                    double DevAllVoltage = 0.0;
                    double DevAllCurrent = 0.0;
                    double DevAllPowerFactor = 0.0;
                    double DevFrequency = 0.0;
                    double DevLoggedData = 0.0;
                    double DevAlert = 0.0;
                    double DevStartupCount = 0.0;
                    double DevEnrgyResetCnt = 0.0;
                    double DevPulseCount = 0.0;
                    double DevMaxNvSntPerSec = 0.0;

                    // First, find out if device is up.
                    int deviceActivityMode = IsDeviceResponsive();

                    bool TheDevIsUp;
                    // Only activity modes 4 and 12 count as the device being up. Any other value
                    // means only the database reads happen, and the Dev values stay 0.0.
                    if ((deviceActivityMode == 4) || (deviceActivityMode == 12))
                    {
                        TheDevIsUp = true;
                        InvokeSetStatusText1("Getting Propagation Settings From The Device and Database...", 10);
                    }
                    else
                    {
                        TheDevIsUp = false;
                        InvokeSetStatusText1("Getting Propagation Settings From The Database...", 10);
                    }


                    // Get The Settings!!!
                    string tmpConfigValueAsString;

                    // The device reference is copied under Locker_Device, and the rest of the read
                    // works on this copy, even if theDevice is replaced during the long sequence
                    // of reads below.
                    LcaAppDevice currentDevice;
                    lock(Locker_Device)
                        currentDevice = theDevice;
                    // The cast assumes the device's interface object is an LcaInterface; if it is
                    // not, the resulting exception goes to the general catch.
                    LcaInterface theLonIF = (LcaInterface)currentDevice.Interface;
                    LcaLonMarkObjects TheLonMarkObject = theLonIF.LonMarkObjects;
                    LcaLonMarkObject theMeter = TheLonMarkObject["Meter"];
                    LcaConfigProperties TheConfigProps = theMeter.ConfigProperties;


                    LcaNetworkVariables TheNetVariables = theLonIF.NetworkVariables;
                    LcaNetworkVariable THenetVariable = TheNetVariables["nvoAlert"];
                    TheConfigProps = THenetVariable.ConfigProperties;
                    LcaConfigProperty TheConfigProp = TheConfigProps["SCPTmaxSendTime"];
                    // Every property below follows the same pattern. Data point index 2 supplies
                    // the Db value and is always read; index 1 supplies the Dev value and is read
                    // only when TheDevIsUp is true.
                    LcaDataPoint TheDataPoint = TheConfigProp.GetDataPoint(0, 2);

                    // Get NV Config Settings. Because of how generic Config Prop names are, the below functions more than 1 time.
                    // The config prop names can be used for many different NV's and other devices

                    // i. nvoAlert
                    tmpConfigValueAsString = TheDataPoint.FormattedValue; 
                    // Properties named SCPTmaxSendTime, SCPTsndDelta, SCPTminSendTime and
                    // UCPTnvUpdtLimit are parsed straight from FormattedValue with double.Parse,
                    // so a formatted value that is not a plain number fails the whole read.
                    double DbAlert = double.Parse(tmpConfigValueAsString);
                    if (TheDevIsUp)
                    {
                        TheDataPoint = TheConfigProp.GetDataPoint(0, 1);
                        tmpConfigValueAsString = TheDataPoint.FormattedValue;
                        DevAlert = double.Parse(tmpConfigValueAsString);
                    }

                    // ii. nvoAvgCurrent 
                    THenetVariable = TheNetVariables["nvoAvgCurrent"];
                    TheConfigProps = THenetVariable.ConfigProperties;
                    TheConfigProp = TheConfigProps["SCPTminSndT"];
                    TheDataPoint = TheConfigProp.GetDataPoint(0, 2);
                    tmpConfigValueAsString = TheDataPoint.FormattedValue;
                    // SCPTminSndT values go through SCPTMinSndTStringToSeconds instead of
                    // double.Parse. These six converted values are the ones compared with 5 as the
                    // DoublesEqual argument below; the rest use 3.
                    double DbAllCurrent = SCPTMinSndTStringToSeconds(tmpConfigValueAsString);
                    if (TheDevIsUp)
                    {
                        TheDataPoint = TheConfigProp.GetDataPoint(0, 1);
                        tmpConfigValueAsString = TheDataPoint.FormattedValue;
                        DevAllCurrent = SCPTMinSndTStringToSeconds(tmpConfigValueAsString);
                    }

                    // iii. nvoRealEnergy
                    THenetVariable = TheNetVariables["nvoRealEnergy"];
                    TheConfigProps = THenetVariable.ConfigProperties;
                    TheConfigProp = TheConfigProps["SCPTminSndT"];
                    TheDataPoint = TheConfigProp.GetDataPoint(0, 2);
                    tmpConfigValueAsString = TheDataPoint.FormattedValue;
                    double DbAllEnergy = SCPTMinSndTStringToSeconds(tmpConfigValueAsString);
                    if (TheDevIsUp)
                    {
                        TheDataPoint = TheConfigProp.GetDataPoint(0, 1);
                        tmpConfigValueAsString = TheDataPoint.FormattedValue;
                        DevAllEnergy = SCPTMinSndTStringToSeconds(tmpConfigValueAsString);
                    }

                    // iv. nvoRealPower
                    THenetVariable = TheNetVariables["nvoRealPower"];
                    TheConfigProps = THenetVariable.ConfigProperties;
                    TheConfigProp = TheConfigProps["SCPTminSndT"];
                    TheDataPoint = TheConfigProp.GetDataPoint(0, 2);
                    tmpConfigValueAsString = TheDataPoint.FormattedValue;
                    double DbAllPower = SCPTMinSndTStringToSeconds(tmpConfigValueAsString);
                    if (TheDevIsUp)
                    {
                        TheDataPoint = TheConfigProp.GetDataPoint(0, 1);
                        tmpConfigValueAsString = TheDataPoint.FormattedValue;
                        DevAllPower = SCPTMinSndTStringToSeconds(tmpConfigValueAsString);
                    }

                    // v. nvoAvgPwrFactor
                    THenetVariable = TheNetVariables["nvoAvgPwrFactor"];
                    TheConfigProps = THenetVariable.ConfigProperties;
                    TheConfigProp = TheConfigProps["SCPTminSndT"];
                    TheDataPoint = TheConfigProp.GetDataPoint(0, 2);
                    tmpConfigValueAsString = TheDataPoint.FormattedValue;
                    double DbAllPowerFactor = SCPTMinSndTStringToSeconds(tmpConfigValueAsString);
                    if (TheDevIsUp)
                    {
                        TheDataPoint = TheConfigProp.GetDataPoint(0, 1);
                        tmpConfigValueAsString = TheDataPoint.FormattedValue;
                        DevAllPowerFactor = SCPTMinSndTStringToSeconds(tmpConfigValueAsString);
                    }

                    // vi. nvoAvgLLVoltage
                    THenetVariable = TheNetVariables["nvoAvgLLVoltage"];
                    TheConfigProps = THenetVariable.ConfigProperties;
                    TheConfigProp = TheConfigProps["SCPTminSndT"];
                    TheDataPoint = TheConfigProp.GetDataPoint(0, 2);
                    tmpConfigValueAsString = TheDataPoint.FormattedValue;
                    double DbAllVoltage = SCPTMinSndTStringToSeconds(tmpConfigValueAsString);
                    if (TheDevIsUp)
                    {
                        TheDataPoint = TheConfigProp.GetDataPoint(0, 1);
                        tmpConfigValueAsString = TheDataPoint.FormattedValue;
                        DevAllVoltage = SCPTMinSndTStringToSeconds(tmpConfigValueAsString);
                    }

                    // vii. nvoFrequency
                    THenetVariable = TheNetVariables["nvoFrequency"];
                    TheConfigProps = THenetVariable.ConfigProperties;
                    TheConfigProp = TheConfigProps["SCPTminSndT"];
                    TheDataPoint = TheConfigProp.GetDataPoint(0, 2);
                    tmpConfigValueAsString = TheDataPoint.FormattedValue;
                    double DbFrequency = SCPTMinSndTStringToSeconds(tmpConfigValueAsString);
                    if (TheDevIsUp)
                    {
                        TheDataPoint = TheConfigProp.GetDataPoint(0, 1);
                        tmpConfigValueAsString = TheDataPoint.FormattedValue;
                        DevFrequency = SCPTMinSndTStringToSeconds(tmpConfigValueAsString);
                    }

                    // viii. nvoEnrgyResetCnt
                    THenetVariable = TheNetVariables["nvoEnrgyResetCnt"];
                    TheConfigProps = THenetVariable.ConfigProperties;
                    TheConfigProp = TheConfigProps["SCPTmaxSendTime"];
                    TheDataPoint = TheConfigProp.GetDataPoint(0, 2);
                    tmpConfigValueAsString = TheDataPoint.FormattedValue;
                    double DbEnrgyResetCnt = double.Parse(tmpConfigValueAsString);
                    if (TheDevIsUp)
                    {
                        TheDataPoint = TheConfigProp.GetDataPoint(0, 1);
                        tmpConfigValueAsString = TheDataPoint.FormattedValue;
                        DevEnrgyResetCnt = double.Parse(tmpConfigValueAsString);
                    }

                    // ix. Meter object update limit
                    TheConfigProps = theMeter.ConfigProperties;
                    // The update limit is read from the Meter object's own configuration
                    // properties rather than from a network variable, which is why TheConfigProps
                    // is switched back to theMeter here.
                    TheConfigProp = TheConfigProps["UCPTnvUpdtLimit"];
                    TheDataPoint = TheConfigProp.GetDataPoint(0, 2);
                    tmpConfigValueAsString = TheDataPoint.FormattedValue;
                    double DbMaxNvSntPerSec = double.Parse(tmpConfigValueAsString);
                    if (TheDevIsUp)
                    {
                        TheDataPoint = TheConfigProp.GetDataPoint(0, 1);
                        tmpConfigValueAsString = TheDataPoint.FormattedValue;
                        DevMaxNvSntPerSec = double.Parse(tmpConfigValueAsString);
                    }

                    // x. nvoPulseCount1
                    THenetVariable = TheNetVariables["nvoPulseCount1"];
                    TheConfigProps = THenetVariable.ConfigProperties;
                    // The pulse count uses SCPTsndDelta instead of a time property, but it is
                    // parsed and compared like the other directly parsed values.
                    TheConfigProp = TheConfigProps["SCPTsndDelta"];
                    TheDataPoint = TheConfigProp.GetDataPoint(0, 2);
                    tmpConfigValueAsString = TheDataPoint.FormattedValue;
                    double DbPulseCount = double.Parse(tmpConfigValueAsString);
                    if (TheDevIsUp)
                    {
                        TheDataPoint = TheConfigProp.GetDataPoint(0, 1);
                        tmpConfigValueAsString = TheDataPoint.FormattedValue;
                        DevPulseCount = double.Parse(tmpConfigValueAsString);
                    }
                     
                    //xi. nvoStartupCount
                    THenetVariable = TheNetVariables["nvoStartupCount"];
                    TheConfigProps = THenetVariable.ConfigProperties;
                    TheConfigProp = TheConfigProps["SCPTmaxSendTime"];
                    TheDataPoint = TheConfigProp.GetDataPoint(0, 2);
                    tmpConfigValueAsString = TheDataPoint.FormattedValue;
                    double DbStartupCount = double.Parse(tmpConfigValueAsString);
                    if (TheDevIsUp)
                    {
                        TheDataPoint = TheConfigProp.GetDataPoint(0, 1);
                        tmpConfigValueAsString = TheDataPoint.FormattedValue;
                        DevStartupCount = double.Parse(tmpConfigValueAsString);
                    }

                    // xii. nvoLoggedData
                    THenetVariable = TheNetVariables["nvoLoggedData"];
                    TheConfigProps = THenetVariable.ConfigProperties;
                    // The logged-data value read here is later turned into a combo index, not
                    // shown as text; see the conversion inside the Invoke blocks below.
                    TheConfigProp = TheConfigProps["SCPTminSendTime"];
                    TheDataPoint = TheConfigProp.GetDataPoint(0, 2);
                    tmpConfigValueAsString = TheDataPoint.FormattedValue;
                    double DbLoggedData = double.Parse(tmpConfigValueAsString);
                    if (TheDevIsUp)
                    {
                        TheDataPoint = TheConfigProp.GetDataPoint(0, 1);
                        tmpConfigValueAsString = TheDataPoint.FormattedValue;
                        DevLoggedData = double.Parse(tmpConfigValueAsString);
                    }

                    // Check if the values from the device and the DB are the same...
                    bool UseDatabaseValues;
                    // Source choice: device down gives database values; device up with all twelve
                    // pairs equal gives device values, which match the database anyway; device up
                    // with any pair unequal lets the user choose.
                    if (TheDevIsUp)
                    {
                        // The || chain stops at the first pair that differs, and a single
                        // difference is enough to ask the user.
                        if (!DoublesEqual(DbAlert, DevAlert, 3) ||
                            !DoublesEqual(DbAllCurrent, DevAllCurrent, 5) ||
                            !DoublesEqual(DbAllEnergy, DevAllEnergy, 5) ||
                            !DoublesEqual(DbAllPower, DevAllPower, 5) ||
                            !DoublesEqual(DbAllPowerFactor, DevAllPowerFactor, 5) ||
                            !DoublesEqual(DbAllVoltage, DevAllVoltage, 5) ||
                            !DoublesEqual(DbEnrgyResetCnt, DevEnrgyResetCnt, 3) ||
                            !DoublesEqual(DbFrequency, DevFrequency, 5) ||
                            !DoublesEqual(DbLoggedData, DevLoggedData, 3) ||
                            !DoublesEqual(DbMaxNvSntPerSec, DevMaxNvSntPerSec, 3) ||
                            !DoublesEqual(DbPulseCount, DevPulseCount, 3) ||
                            !DoublesEqual(DbStartupCount, DevStartupCount, 3))
                        {
                            string message = "Values From The Device Do No Match The Database. Fill in Fields With Device Values?" + System.Environment.NewLine +
                                                   System.Environment.NewLine + "Press YES to use Device Values" + System.Environment.NewLine +
                                                   "Press NO to use Database Values";
                            const string caption = "SELECT SOURCE";
                            // The question is asked from the worker thread through
                            // InvokeMessageBox. Yes selects the device values; No, or any other
                            // result, selects the database values.
                            var result = InvokeMessageBox(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                            if (result == DialogResult.Yes)
                            {
                                UseDatabaseValues = false;
                            }
                            else //No
                            {
                                UseDatabaseValues = true;
                            }
                        }
                        else
                        {
                            // Because they're the same....
                            UseDatabaseValues = false;
                        }
                    }
                    else
                    {
                        UseDatabaseValues = true;
                    }

                    // Both branches fill the same controls in the same order and differ only in
                    // whether the Db or Dev locals are used; a change to one branch needs the same
                    // change in the other.
                    if (UseDatabaseValues)
                    {
                        // Controls are touched only inside Invoke because this code runs on a pool
                        // thread. Invoke waits for the delegate to finish, so the success trace
                        // and status below run after the fields are filled.
                        Invoke(new Del(delegate {
                        tb_cpAlert.Text = DbAlert.ToString();
                        tb_cpAllCurrent.Text = DbAllCurrent.ToString();
                        tb_cpAllEnergy.Text = DbAllEnergy.ToString();
                        tb_cpAllPower.Text = DbAllPower.ToString();
                        tb_cpAllPowerFactor.Text = DbAllPowerFactor.ToString();
                        tb_cpAllVoltage.Text = DbAllVoltage.ToString();
                        tb_cpEnrgyResetCnt.Text = DbEnrgyResetCnt.ToString();
                        tb_cpFrequency.Text = DbFrequency.ToString();
                        tb_cpMaxNvSntPerSec.Text = DbMaxNvSntPerSec.ToString();
                        tb_cpPulseCount.Text = DbPulseCount.ToString();
                        tb_cpStartupCount.Text = DbStartupCount.ToString();
                        // The logged-data time is divided by 0.1 and rounded to the nearest
                        // integer, not truncated. For example, 0.3 / 0.1 is 2.9999999999999996,
                        // Convert.ToInt32 gives 3, and the combo index becomes 2.
                        int DbLoggedDataIndex = Convert.ToInt32(DbLoggedData / 0.1);
                        // The index is the rounded count minus one, with a floor of 0. For
                        // example, 0.1 gives a count of 1 and index 0, and 0.0 gives a count of 0
                        // that is also mapped to index 0. A count above the number of combo items
                        // throws inside Invoke, and the general catch reports it.
                        if (DbLoggedDataIndex > 0)
                        {
                            cb_cpLoggedData.SelectedIndex = DbLoggedDataIndex - 1;
                        }
                        else
                        {
                            cb_cpLoggedData.SelectedIndex = 0;
                        }
                        cb_cpLoggedData.BackColor = Color.White;
                        }));

                        TraceVerbose("Propagation Settings Successfully Loaded From The Database.", true);
                        InvokeSetStatusText1("Propagation Settings Successfully Loaded From The Database.", 10);
                    }
                    else
                    {
                        // This is the device-values branch. It is used when the user picked Yes or
                        // when all pairs matched, and it applies the same logged-data index
                        // mapping as the database branch.
                        Invoke(new Del(delegate {
                        tb_cpAlert.Text = DevAlert.ToString();
                        tb_cpAllCurrent.Text = DevAllCurrent.ToString();
                        tb_cpAllEnergy.Text = DevAllEnergy.ToString();
                        tb_cpAllPower.Text = DevAllPower.ToString();
                        tb_cpAllPowerFactor.Text = DevAllPowerFactor.ToString();
                        tb_cpAllVoltage.Text = DevAllVoltage.ToString();
                        tb_cpEnrgyResetCnt.Text = DevEnrgyResetCnt.ToString();
                        tb_cpFrequency.Text = DevFrequency.ToString();
                        tb_cpMaxNvSntPerSec.Text = DevMaxNvSntPerSec.ToString();
                        tb_cpPulseCount.Text = DevPulseCount.ToString();
                        tb_cpStartupCount.Text = DevStartupCount.ToString();
                        // Same mapping as the database branch: for example, a device value of 0.5
                        // gives 5 and index 4.
                        int DevLoggedDataIndex = Convert.ToInt32(DevLoggedData / 0.1);
                        if (DevLoggedDataIndex > 0)
                        {
                            cb_cpLoggedData.SelectedIndex = DevLoggedDataIndex - 1;
                        }
                        else
                        {
                            cb_cpLoggedData.SelectedIndex = 0;
                        }
                        cb_cpLoggedData.BackColor = Color.White;
                        }));

                        TraceVerbose("Propagation Settings Successfully Loaded From The Device.", true);
                        InvokeSetStatusText1("Propagation Settings Successfully Loaded From The Device.", 10);
                    }
                }
                else
                {
                    TraceVerbose("Not getting settings since plugin has not been completely activated yet.", true);
                }
            }
            catch (COMException comEx)
            {
                // Only a COM error whose message contains this exact text offers Retry; every
                // other COM error gets the plain error dialog below.
                if (comEx.Message.Contains("Cannot communicate with the device"))
                {
                    TraceError("Loading of Current Propagation Settings Unsuccessful because plugin could not communicate with the device. Details:" + comEx.ToString(), true);
                    DialogResult rslt = InvokeMessageBox("Failed to load curent Propagation Settings. Could not communicated with the device.",
                        "UNSUCCESSFUL SETTING LOAD", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                    // Cancel, or any result other than Retry, leaves retryDelegate null, so the
                    // read simply ends.
                    if (rslt == DialogResult.Retry)
                    {
                        // The retry is posted to the UI thread with BeginInvoke, by the finally
                        // block once the flag is cleared, and goes back through the click
                        // handler. The handler runs its busy-flag checks again before it queues a
                        // new read.
                        if(retryDelegate==null)
                            retryDelegate =() => { button_prop_getSettings_Click(null, null); };
                    }
                }
                else
                {
                    TraceError("Loading of Current Propagation Settings Unsuccessful. Details:" + comEx.ToString(), true);
                    InvokeMessageBox("Loading of Current Propagation Settings Unsuccessful. Details:" +
                                System.Environment.NewLine + comEx.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // A value that does not parse or does not fit its field ends the read here, not
                // the process.
                TraceError("Loading of Current Propagation Settings Unsuccessful. Details:" + ex.ToString(), true);
                InvokeMessageBox("Loading of Current Propagation Settings Unsuccessful. Details:" +
                                System.Environment.NewLine + ex.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Clearing here covers every exit: success, a plugin that has not started, and
                // every exception. Without it, the click handler would reject all later reads as
                // duplicates.
                bGettingPropSettings = false;
                if (retryDelegate != null)
                    BeginInvoke(retryDelegate);
            }
        }


        /// <summary>
        /// Queues ApplyPropSettings on the thread pool, but only when no apply, no settings read
        /// and no log download (b_GettingLog) is in progress, and only when every field passes
        /// CheckIfAllPropFieldsReady. Each refusal is reported with a status message or a warning
        /// dialog, and nothing is queued.
        /// </summary>
        private void button_prop_ApplySettings_Click(object sender, EventArgs e)
        {
            if (!bApplyingPropSettings)
            {
                if (!bGettingPropSettings)
                {
                    // A log download blocks the apply with a warning dialog, not just a status
                    // message, so the user sees why the click had no effect.
                    if (!b_GettingLog)
                    {
                        // Validation comes before the flag is set, so invalid fields never leave
                        // bApplyingPropSettings true with no worker queued to clear it.
                        if (CheckIfAllPropFieldsReady())
                        {
                            SetStatusText1("Applying Propagation Settings to Device/Database...", -1);
                            bApplyingPropSettings = true;
                            // The field values are parsed here on the UI thread and passed as the
                            // work item's state object. The worker gets a fixed snapshot and does
                            // not read the controls while the user may still be editing them.
                            ThreadPool.QueueUserWorkItem(new WaitCallback(ApplyPropSettings), GetLonPropagationSettingsFromFields());
                        }
                        else
                        {
                            MessageBox.Show(this, "Can't Apply Settings. Please Fix the Highlighted Fields.",
                                "Problem With Settings", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "Please wait until the in-process log download is complete.",
                            "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    SetStatusText1("Ignoring Request to apply settings since current settings are being retrieved.", 10);
                }
            }
            else
            {
                SetStatusText1("Ignoring duplicate request to apply settings.", 10);
            }
        }
    }
}
