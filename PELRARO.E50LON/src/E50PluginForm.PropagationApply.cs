/*
 * Writes a meter device's propagation settings to the device and/or the LNS database, reads each
 * one back to confirm it, and reports the outcome through trace output, the status bar and message
 * boxes. ApplyPropSettings takes its input as an untyped state object and is passed the
 * LonPropogationSettings that the click handler parsed once CheckIfAllPropFieldsReady had accepted
 * every field. It reaches the form only through the Invoke* helpers. It shares theDevice, read
 * under Locker_Device, and the bApplyingPropSettings flag, which it clears on every exit. Two
 * helpers convert between seconds and the "d h:m:s:ms" text form used by the time-based
 * properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Echelon.LNS.Plugin;
using Echelon.LNS.Interop;
using System.Threading;

namespace PELRARO.E50LON
{
    /// <summary>
    /// The Plugin Form class for the Custom E50 LON Plugin
    /// </summary>
    partial class E50PluginForm : PluginFormBase
    {
        //Underlying work method that does the actual property saving setting
        private void ApplyPropSettings(System.Object stateinfo)
        {
            // Starts as "Device" so that any error message raised before the activity mode is
            // known, such as a failure inside IsDeviceResponsive, still names a target.
            string sDeviceOrDatabase = "Device";
            Del retryDelegate = null;
            try
            {
                // Only the values 4 and 12 select the combined device-and-database path. Every
                // other value falls back to database-only reads and writes.
                int deviceActivityMode = IsDeviceResponsive();
                int writeSource;
                int readSource;
                if (deviceActivityMode == 4 || deviceActivityMode == 12)
                {
                    // In modes 4 and 12, writes use source 0 and read-backs use source 1. The
                    // check therefore reads from a different source than the one that was written.
                    writeSource = 0;
                    readSource = 1;
                    sDeviceOrDatabase = "Device and Database";
                }
                else
                {
                    // With any other mode, writes and read-backs both use source 2, so the check
                    // reads the same source that was just written.
                    writeSource = 2;
                    readSource = 2;
                    sDeviceOrDatabase = "Database";
                }

                // The same sDeviceOrDatabase label is reused in every later trace, status and
                // message box, so all of them name the chosen target consistently.
                TraceVerbose("Writing Propagation Settings to the " + sDeviceOrDatabase + ".", true);
                this.InvokeSetStatusText1("Writing Propagation Settings to the " + sDeviceOrDatabase + "...", 10);

                string snvoAlert;
                string snvoAvgCurrent;
                string snvoAvgLLVoltage;
                string snvoAvgPowerFactor;
                string snvoEnrgyResetCnt;
                string snvoFrequency;
                string snvoPulseCount;
                string snvoRealEnergy;
                string snvoRealPower;
                string snvoSrartupCount;
                string snvoUcptMaxNvUpdtLimit;
                string snvoLoggedData;

                // The click handler parsed the fields on the form's thread, once
                // CheckIfAllPropFieldsReady had passed.
                LonPropogationSettings fields = (LonPropogationSettings)stateinfo;
                // The alert, energy reset, update-limit, pulse and startup values are sent as
                // plain numbers. The six "All" and frequency values are sent as time strings.
                double dnvoAlert = fields.cpAlert;
                snvoAlert = dnvoAlert.ToString();  //need a string to send to device and folder; 

                double dnvoAvgCurrent = fields.cpAllCurrent;
                // Converts seconds to the "d h:m:s:ms" text form. For example, 90.5 becomes "0
                // 0:1:30:500".
                snvoAvgCurrent = SecondsToSCPTMinSndTString(dnvoAvgCurrent);

                double dnvoRealEnergy = fields.cpAllEnergy;
                snvoRealEnergy = SecondsToSCPTMinSndTString(dnvoRealEnergy);

                double dnvoRealPower = fields.cpAllPower;
                snvoRealPower = SecondsToSCPTMinSndTString(dnvoRealPower);

                double dnvoAvgPowerFactor = fields.cpAllPowerFactor;
                snvoAvgPowerFactor = SecondsToSCPTMinSndTString(dnvoAvgPowerFactor);

                double dnvoAvgLLVoltage = fields.cpAllVoltage;
                snvoAvgLLVoltage = SecondsToSCPTMinSndTString(dnvoAvgLLVoltage);

                double dnvoFrequency = fields.cpFrequency;
                snvoFrequency = SecondsToSCPTMinSndTString(dnvoFrequency);

                double dnvoEnrgyResetCnt = fields.cpEnrgyResetCnt;
                // The double is converted with default formatting, so a whole value such as 5 is
                // sent as "5".
                snvoEnrgyResetCnt = dnvoEnrgyResetCnt.ToString();

                double dnvoUcptMaxNvUpdtLimit = fields.cpMaxNvSntPerSec;
                snvoUcptMaxNvUpdtLimit = dnvoUcptMaxNvUpdtLimit.ToString(); //need a string to send to the device and folder

                double dnvoPulseCount = fields.cpPulseCount;
                snvoPulseCount = dnvoPulseCount.ToString();

                double dnvoSrartupCount = fields.cpStartupCount;
                snvoSrartupCount = dnvoSrartupCount.ToString();

                // Maps a zero-based list index to tenths. Index 0 gives 0.1, index 4 gives 0.5 and
                // index 9 gives 1.0.
                double dnvoLoggedData = 0.1 * (fields.cpLoggedDataIndex + 1); //{0.1, ... 1.0}
                snvoLoggedData = dnvoLoggedData.ToString(); //need a string to send to device and folder;

                LcaAppDevice device;
                // Only the reference is copied under the lock. All later calls on device run
                // outside it, against whatever object theDevice held at this moment.
                lock (Locker_Device)
                {
                    device = theDevice;
                }

                // Every property below is looked up by string name through these collections. Each
                // name must match an entry in the device's interface or the lookup will not reach
                // the intended property.
                LcaInterface theInterface = (LcaInterface)device.Interface;
                LcaLonMarkObjects lonMarkObjects = (LcaLonMarkObjects)theInterface.LonMarkObjects;
                LcaLonMarkObject theMeter = lonMarkObjects["Meter"];
                LcaConfigProperties theConfigProperties = (LcaConfigProperties)theMeter.ConfigProperties;
                LcaNetworkVariables theNvs = (LcaNetworkVariables)theInterface.NetworkVariables;
                // Each write block repeats the same chain: network variable, then its config
                // properties, then the named property, then data point 0 in writeSource, and
                // finally its FormattedValue is set to the prepared string.
                LcaNetworkVariable targetNv = (LcaNetworkVariable)theNvs["nvoAlert"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                LcaConfigProperty theProp = (LcaConfigProperty)theConfigProperties["SCPTmaxSendTime"];
                LcaDataPoint theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, writeSource);
                theDataPt.FormattedValue = snvoAlert;

                //begin setting other properties
                targetNv = (LcaNetworkVariable)theNvs["nvoAvgCurrent"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTminSndT"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, writeSource);
                theDataPt.FormattedValue = snvoAvgCurrent;

                targetNv = (LcaNetworkVariable)theNvs["nvoRealEnergy"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTminSndT"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, writeSource);
                theDataPt.FormattedValue = snvoRealEnergy;

                targetNv = (LcaNetworkVariable)theNvs["nvoRealPower"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTminSndT"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, writeSource);
                theDataPt.FormattedValue = snvoRealPower;

                targetNv = (LcaNetworkVariable)theNvs["nvoAvgPwrFactor"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTminSndT"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, writeSource);
                theDataPt.FormattedValue = snvoAvgPowerFactor;

                targetNv = (LcaNetworkVariable)theNvs["nvoAvgLLVoltage"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTminSndT"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, writeSource);
                theDataPt.FormattedValue = snvoAvgLLVoltage;

                targetNv = (LcaNetworkVariable)theNvs["nvoFrequency"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTminSndT"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, writeSource);
                theDataPt.FormattedValue = snvoFrequency;

                targetNv = (LcaNetworkVariable)theNvs["nvoEnrgyResetCnt"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTmaxSendTime"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, writeSource);
                theDataPt.FormattedValue = snvoEnrgyResetCnt;

                // UCPTnvUpdtLimit is taken from the Meter object's own config properties rather
                // than from a network variable. This is why theMeter is kept from the lookup
                // above.
                theConfigProperties = (LcaConfigProperties)theMeter.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["UCPTnvUpdtLimit"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, writeSource);
                theDataPt.FormattedValue = snvoUcptMaxNvUpdtLimit;

                targetNv = (LcaNetworkVariable)theNvs["nvoPulseCount1"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTsndDelta"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, writeSource);
                theDataPt.FormattedValue = snvoPulseCount; 

                targetNv = (LcaNetworkVariable)theNvs["nvoStartupCount"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTmaxSendTime"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, writeSource);
                theDataPt.FormattedValue = snvoSrartupCount;

                targetNv = (LcaNetworkVariable)theNvs["nvoLoggedData"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTminSendTime"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, writeSource);
                theDataPt.FormattedValue = snvoLoggedData;

                //let the device digest its propagation changes
                if (deviceActivityMode == 4)
                {
                    // The pauses run only in mode 4. Together with the 2000 ms pause below, that
                    // mode waits five seconds before the first read-back, while mode 12 and
                    // database-only writes read back at once.
                    Thread.Sleep(3000);
                }

                // Every property is checked even after one fails, so sFailedUpdates can collect
                // the settings field name of each mismatch, one per line.
                string sFailedUpdates = "";
                bool bUpdateSuccessful = true;

                //Check that all the updates were successful
                this.InvokeSetStatusText1("Validating Write...", 10);

                //snvoAlert
                if (deviceActivityMode == 4)
                {
                    Thread.Sleep(2000);// letting the device catch up
                }

                // Read-back repeats the write order with the same names, but takes data point 0
                // from readSource.
                targetNv = (LcaNetworkVariable)theNvs["nvoAlert"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTmaxSendTime"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, readSource);
                string svalue = (string)theDataPt.FormattedValue;
                // Plain numeric properties are parsed straight back to double and compared with a
                // third DoublesEqual argument of 3.
                double dvalue = Double.Parse(svalue);
                if (!DoublesEqual(dvalue, 
                    dnvoAlert, 3))
                {
                    //not equal to desired value
                    bUpdateSuccessful = false;
                    // The recorded names are the settings field names, such as cpAlert, not the
                    // network variable names. This lets the failure report refer to the form's
                    // settings.
                    sFailedUpdates += "cpAlert" + Environment.NewLine;
                }
                
                //snvoAvgCurrent
                targetNv = (LcaNetworkVariable)theNvs["nvoAvgCurrent"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTminSndT"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, readSource);
                svalue = (string)theDataPt.FormattedValue;
                // Time-string properties are turned back into seconds before comparing, with a
                // third DoublesEqual argument of 5. For example, "0 0:1:30:500" reads back as
                // 90.5.
                dvalue = SCPTMinSndTStringToSeconds(svalue);
                if (!DoublesEqual(dvalue, 
                    dnvoAvgCurrent, 5))
                {
                    //not equal to desired value
                    bUpdateSuccessful = false;
                    sFailedUpdates += "cpAllCurrent" + Environment.NewLine;
                }
                
                //snvoRealEnergy
                targetNv = (LcaNetworkVariable)theNvs["nvoRealEnergy"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTminSndT"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, readSource);
                svalue = (string)theDataPt.FormattedValue;
                dvalue = SCPTMinSndTStringToSeconds(svalue);
                if (!DoublesEqual(dvalue, 
                    dnvoRealEnergy, 5))
                {
                    //not equal to desired value
                    bUpdateSuccessful = false;
                    sFailedUpdates += "cpAllEnergy" + Environment.NewLine;
                }
                
                //snvoRealPower
                targetNv = (LcaNetworkVariable)theNvs["nvoRealPower"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTminSndT"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, readSource);
                svalue = (string)theDataPt.FormattedValue;
                dvalue = SCPTMinSndTStringToSeconds(svalue);
                if (!DoublesEqual(dvalue, 
                    dnvoRealPower, 5))
                {
                    //not equal to desired value
                    bUpdateSuccessful = false;
                    sFailedUpdates += "cpAllPower" + Environment.NewLine;
                }
                
                //snvoAvgPowerFactor
                targetNv = (LcaNetworkVariable)theNvs["nvoAvgPwrFactor"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTminSndT"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, readSource);
                svalue = (string)theDataPt.FormattedValue;
                dvalue = SCPTMinSndTStringToSeconds(svalue);
                if (!DoublesEqual(dvalue, 
                    dnvoAvgPowerFactor, 5))
                {
                    //not equal to desired value
                    bUpdateSuccessful = false;
                    sFailedUpdates += "cpAllPowerFactor" + Environment.NewLine;
                }
                
                //snvoAvgLLVoltage
                targetNv = (LcaNetworkVariable)theNvs["nvoAvgLLVoltage"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTminSndT"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, readSource);
                svalue = (string)theDataPt.FormattedValue;
                dvalue = SCPTMinSndTStringToSeconds(svalue);
                if (!DoublesEqual(dvalue, 
                    dnvoAvgLLVoltage, 5))
                {
                    //not equal to desired value
                    bUpdateSuccessful = false;
                    sFailedUpdates += "cpAllVoltage" + Environment.NewLine;
                }
                
                //snvoFrequency
                targetNv = (LcaNetworkVariable)theNvs["nvoFrequency"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTminSndT"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, readSource);
                svalue = (string)theDataPt.FormattedValue;
                dvalue = SCPTMinSndTStringToSeconds(svalue);
                if (!DoublesEqual(dvalue, 
                    dnvoFrequency, 5))
                {
                    //not equal to desired value
                    bUpdateSuccessful = false;
                    sFailedUpdates += "cpFrequency" + Environment.NewLine;
                }

                //snvoEnrgyResetCnt
                targetNv = (LcaNetworkVariable)theNvs["nvoEnrgyResetCnt"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTmaxSendTime"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, readSource);
                svalue = (string)theDataPt.FormattedValue;
                dvalue = Double.Parse(svalue);
                if (!DoublesEqual(dvalue, 
                    dnvoEnrgyResetCnt, 3))
                {
                    //not equal to desired value
                    bUpdateSuccessful = false;
                    sFailedUpdates += "cpEnrgyResetCnt" + Environment.NewLine;
                }

                //snvoUcptMaxNvUpdtLimit
                theConfigProperties = (LcaConfigProperties)theMeter.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["UCPTnvUpdtLimit"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, readSource);
                svalue = (string)theDataPt.FormattedValue;
                dvalue = Double.Parse(svalue);
                if (!DoublesEqual(dvalue, 
                    dnvoUcptMaxNvUpdtLimit, 3))
                {
                    //not equal to desired value
                    bUpdateSuccessful = false;
                    sFailedUpdates += "cpMaxNvSntPerSec" + Environment.NewLine;
                }

                //nvoPulseCount
                targetNv = (LcaNetworkVariable)theNvs["nvoPulseCount1"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTsndDelta"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, readSource);
                svalue = (string)theDataPt.FormattedValue;
                dvalue = Double.Parse(svalue);
                if (!DoublesEqual(dvalue,
                    dnvoPulseCount, 3))
                {
                    //not equal to desired value
                    bUpdateSuccessful = false;
                    sFailedUpdates += "cpPulseCount" + Environment.NewLine;
                }

                //nvoStartupCount
                targetNv = (LcaNetworkVariable)theNvs["nvoStartupCount"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTmaxSendTime"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, readSource);
                svalue = (string)theDataPt.FormattedValue;
                dvalue = Double.Parse(svalue);
                if (!DoublesEqual(dvalue, 
                    dnvoSrartupCount, 3))
                {
                    //not equal to desired value
                    bUpdateSuccessful = false;
                    sFailedUpdates += "cpStartupCount" + Environment.NewLine;
                }

                //snvoLoggedData
                targetNv = (LcaNetworkVariable)theNvs["nvoLoggedData"];
                theConfigProperties = (LcaConfigProperties)targetNv.ConfigProperties;
                theProp = (LcaConfigProperty)theConfigProperties["SCPTminSendTime"];
                theDataPt = (LcaDataPoint)theProp.GetDataPoint(0, readSource);
                svalue = (string)theDataPt.FormattedValue;
                // The logged data value is compared with the tenths value computed above. For
                // index 4 it is compared with 0.5.
                dvalue = Double.Parse(svalue);
                if (!DoublesEqual(dvalue, 
                    dnvoLoggedData, 3))
                {
                    //not equal to desired value
                    bUpdateSuccessful = false;
                    sFailedUpdates += "cpLoggedData" + Environment.NewLine;
                }

                // Success means all eleven comparisons matched. A single mismatch sends control to
                // the failure branch.
                if (bUpdateSuccessful)
                {
                    TraceVerbose("Propagation Settings Successfully Written to the " + sDeviceOrDatabase + ".", true);
                    this.InvokeSetStatusText1("Propagation Settings Successfully Written to the " + sDeviceOrDatabase + ".", 10);

                    if (deviceActivityMode == 4 || 
                        deviceActivityMode == 12)
                    {
                        // Modes 4 and 12 wrote to the device as well, so a plain confirmation is
                        // shown.
                        InvokeMessageBox(
                        "Propagation Settings Successfully Written to the " + sDeviceOrDatabase + ".",
                        "DEVICE/DATABASE WRITE SUCCESSFUL",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.None);
                    }
                    else
                    {
                        // In every other mode only the database was written, so the message warns
                        // that the device may still hold the old values.
                        InvokeMessageBox(
                        "Propagation Settings Successfully Written to the " + sDeviceOrDatabase + "." + //db
                        Environment.NewLine + Environment.NewLine +
                        "NOTE: DEVICE IS NOT ONLINE. Values on the Device May Now Be " + Environment.NewLine +
                        "Out Of Sync With The Values Just Written to the " + sDeviceOrDatabase + ".", //db
                        "DATABASE WRITE SUCCESSFUL",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    // The warning lists every failed field so the user can see which settings did
                    // not match.
                    TraceWarning("Propagation Settings Were Not Successfully Written to the " + sDeviceOrDatabase + ". Failed Updates:" + //db
                                        Environment.NewLine + sFailedUpdates, true);
                    this.InvokeSetStatusText1("Propagation Settings Write Failed.", 10);

                    InvokeMessageBox(
                        "Some of The Values Were Not Successfully Written to the " + sDeviceOrDatabase + ". Failed Updates:" + Environment.NewLine + sFailedUpdates, //db
                        "WRITE FAILED",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    
                }
            }
            catch (System.Runtime.InteropServices.COMException ce)
            {
                // Retry is offered only when the COM error text contains this exact phrase. Any
                // other COM error is reported once, with no retry.
                if (ce.Message.Contains("Cannot communicate with the device"))
                {
                    TraceError("Plugin could not communicate with the device while attempting to send propagation settings to " +
                    sDeviceOrDatabase + ". Error details:" + ce.ToString(), true); //db

                    // This call returns the user's button choice, which decides below whether a
                    // retry is queued.
                    DialogResult result2 = InvokeMessageBox(
                        "Failed to apply Propagation Settings. Could not communicated with the device.",
                        "UNSUCCESSFUL SETTING WRITE",
                        MessageBoxButtons.RetryCancel,
                        MessageBoxIcon.Warning);

                    // Choosing Cancel leaves retryDelegate null, so the finally block only clears
                    // the flag.
                    if (result2 == DialogResult.Retry)
                    {
                        // The retry is queued with BeginInvoke by the finally block, once it has
                        // cleared bApplyingPropSettings, before the click handler starts again.
                        retryDelegate = delegate
                        {
                            button_prop_ApplySettings_Click(null, null);
                        };
                    }
                }
                else
                {
                    // For COM errors other than lost communication, the full exception text is
                    // traced and shown, and the status bar is updated.
                    TraceError("An Error Occurred While Attempting To Send Propagation Settings To " + 
                        sDeviceOrDatabase + ". Error Details:" + ce.ToString(), true); //db
                    InvokeSetStatusText1("An Error Occurred While Attempting To Send Propagation Settings To The " + 
                        sDeviceOrDatabase + ".", 10); //db

                    InvokeMessageBox(
                        "An Error Occurred While Attempting To Send Propagation Settings To " + //db
                        sDeviceOrDatabase + ". Error Details:" + Environment.NewLine +
                        ce.ToString(),
                        "UNSUCCESSFUL SETTING WRITE",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                }
            }
            catch (Exception ex)
            {
                // A read-back value that does not parse ends the write here, not the process.
                TraceError("An Error Occurred While Attempting To Send Propagation Settings To " + 
                    sDeviceOrDatabase + ". Error Details:" + ex.ToString(), true); //db
                // This branch updates no status text, so the status bar keeps whatever it showed
                // before the exception.
                InvokeMessageBox(
                    "An Error Occurred While Attempting To Send Propagation Settings To " + //db
                    sDeviceOrDatabase + ". Error Details:" + Environment.NewLine +
                    ex.ToString(),
                    "UNSUCCESSFUL SETTING WRITE",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                // The flag is cleared on success, on a reported mismatch and after either catch.
                // This allows a later apply to start.
                bApplyingPropSettings = false;
                if (retryDelegate != null)
                    this.BeginInvoke(retryDelegate);
            }
        }//end function ApplyPropSettings

        //helper method is the reverse of SCPTMinSndTStringToSeconds(string sTime)
        private string SecondsToSCPTMinSndTString(double dSeconds)
        {
            // One TimeSpan tick is 100 ns, so seconds are multiplied by 1e7. The cast drops any
            // fraction of a tick; for example, 90.5 s becomes 905,000,000 ticks.
            long ticks = (long)(dSeconds * 1e7);
            TimeSpan t = new TimeSpan(ticks);
            // Fields are written without padding. For example, 0.05 s becomes "0 0:0:0:50", and
            // 1.5 days becomes "1 12:0:0:0".
            return string.Format("{0} {1}:{2}:{3}:{4}", t.Days, t.Hours, t.Minutes, t.Seconds, t.Milliseconds);
        }
        
        //helper method
        //converts a specially-formatted string into the total number of seconds that the string represents. The format is:
        //"d h:m:s:ms" where d is the number of days, h the number of hours,
        //m the number of minutes, s the number of seconds and ms the number of milliseconds.
        //e.g. 0 23:2:13:32 = 23 hours, 2 minutes, 13 seconds, and 32 milliseconds
        private double SCPTMinSndTStringToSeconds(string sTime)
        {
            // Days are the text before the first space, and hours are the text between that space
            // and the first colon. For "0 23:2:13:32", this gives days "0" and hours "23".
            string sDays = sTime.Remove(sTime.IndexOf(' '));
            string sTempHours = sTime.Substring(sTime.IndexOf(' ') + 1);
            string sHours = sTempHours.Remove(sTempHours.IndexOf(':'));
            // Minutes are the text between the first and second colons, which is "2" in the
            // example.
            string sTempMins = sTime.Substring(sTime.IndexOf(':') + 1);
            string sMinutes = sTempMins.Remove(sTempMins.IndexOf(':'));
            // Skipping past the first two colons leaves "13:32". Cutting at the last colon leaves
            // the seconds, "13".
            string sTempSeconds = sTime.Substring(sTime.IndexOf(':') + 1);
            sTempSeconds = sTempSeconds.Substring(sTempSeconds.IndexOf(':') + 1);
            string sSeconds = sTempSeconds.Remove(sTempSeconds.LastIndexOf(':'));

            // Milliseconds are everything after the last colon, which is "32". This reverses the
            // unpadded millisecond field written by SecondsToSCPTMinSndTString.
            string sMilliseconds = sTime.Substring(sTime.LastIndexOf(':') + 1);

            //Calculate the time
            double dCalc = 0;
            // Double.Parse throws if any part is empty or not numeric. If that happens inside
            // ApplyPropSettings, it ends in the general catch there.
            double dSeconds = Double.Parse(sSeconds);
            double dtempMin = Double.Parse(sMinutes);
            double dtempHours = Double.Parse(sHours);
            double dtempDays = Double.Parse(sDays);
            double dtempMilliseconds = Double.Parse(sMilliseconds);

            //seconds
            dCalc += dSeconds;
            //millisecond input
            dCalc += (dtempMilliseconds / 1000.0);
            //minutes
            dCalc += dtempMin * 60.0;
            //hours
            dCalc += dtempHours * 3600.0;
            //days
            dCalc += dtempDays * 24.0 * 3600.0;

            // For the example, the total is 13 + 0.032 + 2·60 + 23·3600 + 0 = 82933.032 seconds.
            return dCalc;

        }
        
        //checks that the widget values are ready.
        private bool CheckIfAllPropFieldsReady()
        {
            // Starts as true, so an empty propControlHash reports every field as ready.
            bool bAllPropFieldsOk = true;
            bool isReady;
            // The loop does not stop at the first bad field. Every control is checked and
            // coloured, so all problem fields are highlighted together.
            foreach (Control c in propControlHash.Values)
            {
                // Controls whose name contains "tb_cp" are treated as text boxes. Every other
                // control in the hash is cast to ComboBox.
                if (c.Name.Contains("tb_cp"))
                {
                    isReady = CheckPropField((TextBox)c, true);
                }
                else
                {
                    isReady = CheckPropField((ComboBox)c);
                }

                if (isReady)
                {
                    // A control that now passes is reset to white, which clears any highlight left
                    // from an earlier failed check.
                    c.BackColor = Color.White;
                }
                else
                {
                    // A failing control is highlighted light coral, and that one failure makes the
                    // whole method return false.
                    c.BackColor = Color.LightCoral;
                    bAllPropFieldsOk = false;
                }
            }

            return bAllPropFieldsOk;
        }
    }
}
