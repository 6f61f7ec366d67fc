/*
 * Shows and changes values on the device's network variables for the meter plugin form. Polling
 * reads log counters and the newest log timestamp on a worker thread, and posts each result to the
 * text boxes through BeginInvoke. The tab buttons swap which panel fills the split container and
 * then queue a polling restart. The reset and time-setting buttons only write to the device after
 * three checks pass: the plugin-started event is signalled, no log download is running, and
 * IsDeviceResponsive returns 4. The shared state is evStopPolling, iNVPanelShown, iCurrentPollRate
 * and PollingTimer.
 */
namespace PELRARO.E50LON
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    using Echelon.LNS.Interop;
    using Echelon.LNS.Plugin;
    using OVT.CustomControls;

    internal partial class E50PluginForm : PluginFormBase
    {
        /// <summary>
        /// Reads three log counters, then the newest-log timestamp, and shows them. Controls are
        /// only changed through BeginInvoke, so this can run on a worker thread. evStopPolling is
        /// checked at the start and again before the timestamp, so a stop request skips the
        /// remaining device reads.
        /// </summary>
        private void PollLogValues()
        {
            LcaInterface theInterface = (LcaInterface)this.theDevice.Interface;
            LcaNetworkVariables nvs = (LcaNetworkVariables)theInterface.NetworkVariables;

            // WaitOne(0) does not block. If the stop event is already set, nothing is read from
            // the device.
            if (this.evStopPolling.WaitOne(0))
            {
                return;
            }

            // A multiplier of -1 leaves the raw value unscaled, and 0 decimal places formats with
            // "N0". For example, 1234.0 is shown as "1,234", with the separator depending on the
            // current culture.
            UpdateOnePollValue("nvoLogEntries", this.tb_log_entries, nvs, -1, 0);
            // Each counter read is followed by a 100 ms pause. That adds about 300 ms before the
            // stop event is checked again.
            Thread.Sleep(100);
            UpdateOnePollValue("nvoLogDays", this.tb_log_days, nvs, -1, 0);
            Thread.Sleep(100);
            UpdateOnePollValue("nvoLogOverflwCnt", this.tb_log_overflowCount, nvs, -1, 0);
            Thread.Sleep(100);

            // This second check lets a stop request made during the three counter reads skip the
            // timestamp read.
            if (this.evStopPolling.WaitOne(0))
            {
                return;
            }

            LcaNetworkVariable nvoLogNewestTime = (LcaNetworkVariable)nvs.ItemByProgrammaticName("nvoLogNewestTime");
            LcaDataPoint DP = (LcaDataPoint)nvoLogNewestTime.GetDataPoint(0);
            // Read is called once on the whole data point. The six fields below are all taken from
            // that single read.
            DP.Read();

            LcaDataPoint DPField = (LcaDataPoint)DP.GetField("year");
            double dYear = DPField.Value;
            // Convert.ToInt32(double) rounds to the nearest integer, with halves going to the even
            // one. So 2.5 becomes 2 and 3.5 becomes 4.
            int iYear = Convert.ToInt32(dYear);

            DPField = (LcaDataPoint)DP.GetField("month");
            double dMonth = DPField.Value;
            int iMonth = Convert.ToInt32(dMonth);

            DPField = (LcaDataPoint)DP.GetField("day");
            double dDay = DPField.Value;
            int iDay = Convert.ToInt32(dDay);

            DPField = (LcaDataPoint)DP.GetField("hour");
            double dHour = DPField.Value;
            int iHour = Convert.ToInt32(dHour);

            DPField = (LcaDataPoint)DP.GetField("minute");
            double dMinute = DPField.Value;
            int iMinute = Convert.ToInt32(dMinute);

            DPField = (LcaDataPoint)DP.GetField("second");
            double dSecond = DPField.Value;
            int iSecond = Convert.ToInt32(dSecond);

            // A year, month or day of 0 is shown as "Invalid Time" rather than passed to DateTime.
            // Hour, minute, second, and month or day values above their range are not checked
            // here. The constructor throws ArgumentOutOfRangeException for those.
            if (iYear >= 1 && iMonth >= 1 && iDay >= 1)
            {
                DateTime newestTime = new DateTime(iYear, iMonth, iDay, iHour, iMinute, iSecond);
                // The long date and long time patterns come from the current culture of the thread
                // running this method.
                string sNewestTime = string.Format("{0} {1}", newestTime.ToLongDateString(), newestTime.ToLongTimeString());
                // BeginInvoke queues the text change on the UI thread and returns without waiting.
                // The captured string is the value the UI receives.
                BeginInvoke(new Del(delegate { this.tb_log_newestTime.Text = sNewestTime; }));
            }
            else
            {
                BeginInvoke(new Del(delegate { this.tb_log_newestTime.Text = "Invalid Time"; }));
            }
        }

        /// <summary>
        /// Reads data point 0 of the named variable, optionally scales it, and posts the formatted
        /// value to the given text box. Any multiplier of -1 or below means no scaling. The stop
        /// event is tested twice: before the read, and again inside the delegate. The delegate runs
        /// later on the UI thread, and polling may have stopped in between.
        /// </summary>
        private void UpdateOnePollValue(string nvName, TextBox tb, LcaNetworkVariables nvs, double dMultiplier, int iNumDecimalPlaces)
        {
            if (!this.evStopPolling.WaitOne(0))
            {
                ILcaNetworkVariable NV = nvs.ItemByProgrammaticName(nvName);
                ILcaDataPoint DP = NV.GetDataPoint(0);
                // The value is narrowed to float before scaling and formatting, so the text
                // carries float precision.
                float fVal = (float)DP.Value;
                if (dMultiplier > -1)
                {
                    // Example: a raw value of 1500 with multiplier 0.001 and 2 decimal places
                    // gives 1.5, shown as "1.50".
                    fVal = (float)(fVal * dMultiplier);
                }
                Del del = delegate
                              {
                                  // This re-check runs on the UI thread when the queued delegate
                                  // executes, not when it was queued.
                                  if (this.evStopPolling.WaitOne(0) == false)
                                  {
                                      // The "N" format adds group separators. For example,
                                      // iNumDecimalPlaces 2 gives "N2", so 12345.678 becomes
                                      // "12,345.68".
                                      tb.Text = fVal.ToString("N" + iNumDecimalPlaces.ToString());
                                      return;
                                  }
                              };
                BeginInvoke(del);
            }
        }

        /// <summary>
        /// Panels not on show are parked in Panel1, and the one on show is docked to fill Panel2.
        /// Adding a control to another Controls collection removes it from its old parent, so each
        /// case moves one panel out and one in. The active button gets the dark colour (48, 72,
        /// 137) and the others the light one (122, 150, 223). A polling restart is then queued with
        /// a 100 ms delay.
        /// </summary>
        private void button_Instantaneous_Click(object sender, EventArgs e)
        {
            // First Hide/Close/Remove the currently displayed panel.
            switch (this.iNVPanelShown)
            {
                // Hiding the old panel before moving it keeps it invisible while it sits in
                // Panel1.
                case (int)PANEL.DEMAND:        // Demand panel is shown
                    this.panel_Demand.Visible = false;
                    // Adding the old panel to Panel1 is what takes it out of Panel2.
                    this.splitContainer_NVs.Panel1.Controls.Add(this.panel_Demand);
                    this.splitContainer_NVs.Panel2.Controls.Add(this.panel_Instantaneous);
                    // Fill docking sizes the incoming panel to all of Panel2.
                    this.panel_Instantaneous.Dock = DockStyle.Fill;
                    this.panel_Instantaneous.Visible = true;
                    break;
                case (int)PANEL.ENERGY:        // Energy panel is shown
                    this.panel_Energy.Visible = false;
                    this.splitContainer_NVs.Panel1.Controls.Add(this.panel_Energy);
                    this.splitContainer_NVs.Panel2.Controls.Add(this.panel_Instantaneous);
                    this.panel_Instantaneous.Dock = DockStyle.Fill;
                    this.panel_Instantaneous.Visible = true;
                    break;
                case (int)PANEL.STATUS:        // Status panel is shown
                    this.panel_Status.Visible = false;
                    this.splitContainer_NVs.Panel1.Controls.Add(this.panel_Status);
                    this.splitContainer_NVs.Panel2.Controls.Add(this.panel_Instantaneous);
                    this.panel_Instantaneous.Dock = DockStyle.Fill;
                    this.panel_Instantaneous.Visible = true;
                    break;
                // Nothing is moved here, but the state, button colours and polling restart below
                // still run.
                case (int)PANEL.INSTANTANEOUS:        // Instantaneous panel is already shown, just make sure the buttons are correct
                    break;
            }

            // The state is written after the switch, so the next click's switch sees this panel as
            // the one on show.
            this.iNVPanelShown = (int)PANEL.INSTANTANEOUS;
            button_Demand.BackColor = Color.FromArgb(122, 150, 223);
            button_Energy.BackColor = Color.FromArgb(122, 150, 223);
            button_Instantaneous.BackColor = Color.FromArgb(48, 72, 137);
            button_Status.BackColor = Color.FromArgb(122, 150, 223);
            QueuePollingTimerRestart(100);
        }

        /// <summary>
        /// Same parking scheme as the Instantaneous button. The switch has no Demand case, so when
        /// Demand is already shown nothing is moved. Only the state, colours and polling restart
        /// below run.
        /// </summary>
        private void button_Demand_Click(object sender, EventArgs e)
        {
            // First Hide/Close/Remove the currently displayed panel.
            switch (this.iNVPanelShown)
            {
                // Instantaneous goes back to Panel1, and Demand is moved in and docked to fill
                // Panel2.
                case (int)PANEL.INSTANTANEOUS:        // Instantaneous panel is shown
                    this.panel_Instantaneous.Visible = false;
                    this.splitContainer_NVs.Panel1.Controls.Add(this.panel_Instantaneous);
                    this.splitContainer_NVs.Panel2.Controls.Add(this.panel_Demand);
                    this.panel_Demand.Dock = DockStyle.Fill;
                    this.panel_Demand.Visible = true;
                    break;
                case (int)PANEL.ENERGY:        // Energy panel is shown
                    this.panel_Energy.Visible = false;
                    this.splitContainer_NVs.Panel1.Controls.Add(this.panel_Energy);
                    this.splitContainer_NVs.Panel2.Controls.Add(this.panel_Demand);
                    this.panel_Demand.Dock = DockStyle.Fill;
                    this.panel_Demand.Visible = true;
                    break;
                case (int)PANEL.STATUS:        // Status panel is shown
                    this.panel_Status.Visible = false;
                    this.splitContainer_NVs.Panel1.Controls.Add(this.panel_Status);
                    this.splitContainer_NVs.Panel2.Controls.Add(this.panel_Demand);
                    this.panel_Demand.Dock = DockStyle.Fill;
                    this.panel_Demand.Visible = true;
                    break;
            }

            // The Demand button gets the dark colour. The other three get the light colour.
            this.iNVPanelShown = (int)PANEL.DEMAND;
            button_Demand.BackColor = Color.FromArgb(48, 72, 137);
            button_Energy.BackColor = Color.FromArgb(122, 150, 223);
            button_Instantaneous.BackColor = Color.FromArgb(122, 150, 223);
            button_Status.BackColor = Color.FromArgb(122, 150, 223);
            QueuePollingTimerRestart(100);
        }

        /// <summary>
        /// Same parking scheme as the Instantaneous button. The switch has no Energy case, so
        /// clicking while Energy is shown only resets the state, colours and polling restart.
        /// </summary>
        private void button_Energy_Click(object sender, EventArgs e)
        {
            // First Hide/Close/Remove the currently displayed panel.
            switch (this.iNVPanelShown)
            {
                case (int)PANEL.INSTANTANEOUS:        // Instantaneous panel is shown
                    this.panel_Instantaneous.Visible = false;
                    this.splitContainer_NVs.Panel1.Controls.Add(this.panel_Instantaneous);
                    // Energy is moved into Panel2 only after the old panel has been added to
                    // Panel1.
                    this.splitContainer_NVs.Panel2.Controls.Add(this.panel_Energy);
                    this.panel_Energy.Dock = DockStyle.Fill;
                    this.panel_Energy.Visible = true;
                    break;
                case (int)PANEL.DEMAND:        // Demand panel is shown
                    this.panel_Demand.Visible = false;
                    this.splitContainer_NVs.Panel1.Controls.Add(this.panel_Demand);
                    this.splitContainer_NVs.Panel2.Controls.Add(this.panel_Energy);
                    this.panel_Energy.Dock = DockStyle.Fill;
                    this.panel_Energy.Visible = true;
                    break;
                case (int)PANEL.STATUS:        // Status panel is shown
                    this.panel_Status.Visible = false;
                    this.splitContainer_NVs.Panel1.Controls.Add(this.panel_Status);
                    this.splitContainer_NVs.Panel2.Controls.Add(this.panel_Energy);
                    this.panel_Energy.Dock = DockStyle.Fill;
                    this.panel_Energy.Visible = true;
                    break;
            }

            // iNVPanelShown is set to Energy whatever branch ran above.
            this.iNVPanelShown = (int)PANEL.ENERGY;
            button_Demand.BackColor = Color.FromArgb(122, 150, 223);
            button_Energy.BackColor = Color.FromArgb(48, 72, 137);
            button_Instantaneous.BackColor = Color.FromArgb(122, 150, 223);
            button_Status.BackColor = Color.FromArgb(122, 150, 223);
            QueuePollingTimerRestart(100);
        }

        /// <summary>
        /// Same parking scheme as the Instantaneous button. The Status case below is empty, so a
        /// repeat click only refreshes the state, colours and polling restart.
        /// </summary>
        private void button_Status_Click(object sender, EventArgs e)
        {
            // First Hide/Close/Remove the currently displayed panel.
            switch (this.iNVPanelShown)
            {
                case (int)PANEL.INSTANTANEOUS:        // Instantaneous panel is shown
                    this.panel_Instantaneous.Visible = false;
                    this.splitContainer_NVs.Panel1.Controls.Add(this.panel_Instantaneous);
                    this.splitContainer_NVs.Panel2.Controls.Add(this.panel_Status);
                    // Fill docking makes the Status panel take all of Panel2.
                    this.panel_Status.Dock = DockStyle.Fill;
                    this.panel_Status.Visible = true;
                    break;
                case (int)PANEL.DEMAND:        // Demand panel is shown
                    this.panel_Demand.Visible = false;
                    this.splitContainer_NVs.Panel1.Controls.Add(this.panel_Demand);
                    this.splitContainer_NVs.Panel2.Controls.Add(this.panel_Status);
                    this.panel_Status.Dock = DockStyle.Fill;
                    this.panel_Status.Visible = true;
                    break;
                case (int)PANEL.ENERGY:        // Energy panel is shown
                    this.panel_Energy.Visible = false;
                    this.splitContainer_NVs.Panel1.Controls.Add(this.panel_Energy);
                    this.splitContainer_NVs.Panel2.Controls.Add(this.panel_Status);
                    this.panel_Status.Dock = DockStyle.Fill;
                    this.panel_Status.Visible = true;
                    break;
                case (int)PANEL.STATUS:        // Status panel is already shown, just make sure the buttons are correct
                    break;
            }

            // The next tab click reads this value to decide which panel to park.
            this.iNVPanelShown = (int)PANEL.STATUS;
            button_Demand.BackColor = Color.FromArgb(122, 150, 223);
            button_Energy.BackColor = Color.FromArgb(122, 150, 223);
            button_Instantaneous.BackColor = Color.FromArgb(122, 150, 223);
            button_Status.BackColor = Color.FromArgb(48, 72, 137);
            QueuePollingTimerRestart(100);
        }

        /// <summary>
        /// The selected item's text is taken as whole seconds. Convert.ToInt32 throws
        /// FormatException if the text is not an integer. The timer is only rescheduled when the
        /// rate actually changes and the timer is enabled. Otherwise only iCurrentPollRate is
        /// updated, or nothing at all.
        /// </summary>
        private void cb_PollRate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            TraceInformation("Changing Poll Rate To " + cb_PollRate.SelectedItem.ToString() + " seconds.", true);
            SetStatusText1("Changing Poll Rate To " + cb_PollRate.SelectedItem.ToString() + " seconds.",10);
            // iNewPollRate is written before the comparison, even when the rate is unchanged.
            this.iNewPollRate = Convert.ToInt32(cb_PollRate.SelectedItem.ToString());
            if (this.iNewPollRate != this.iCurrentPollRate)
            {
                this.iCurrentPollRate = this.iNewPollRate;
                // If the timer is disabled, the new rate is only stored in iCurrentPollRate. No
                // restart is queued here.
                if (this.PollingTimer.Enabled)
                {
                    TimerInfoStruct pollTimerInfoStruct = new TimerInfoStruct();
                    // Seconds become milliseconds for the timer period. For example, 5 gives 5000
                    // ms, with the first tick after 100 ms.
                    pollTimerInfoStruct.iPeriod = (this.iNewPollRate * 1000);
                    pollTimerInfoStruct.iDueTime = 100;
                    // The restart runs on a thread-pool thread, so the UI thread does not wait for
                    // it. The status text below is set before the callback has necessarily run.
                    ThreadPool.QueueUserWorkItem(this.PollingTimerRestartCallback, pollTimerInfoStruct);
                    SetStatusText1("Now Polling Values Every " + this.iNewPollRate + " Seconds.",10);
                    TraceVerbose("Now Polling Values Every " + this.iNewPollRate + " Seconds.", true);
                }
            }
        }

        /// <summary>
        /// Only acts once evPluginStarted is signalled. A COMException from the write is traced and
        /// shown. When SendValueReset returns false, it has already shown its own message, so
        /// nothing more is shown here.
        /// </summary>
        private void button_resetPulseCounters_Click(object sender, EventArgs e)
        {
            bool isEventSignaled = this.evPluginStarted.WaitOne(0);
            if (isEventSignaled)
            {
                try
                {
                    // The success box is shown only when SendValueReset reports that the write was
                    // made.
                    if (this.SendValueReset("nviPulseCntReset", "nvoPulseCount1"))
                    {
                        MessageBox.Show(this, "Pulse Counter(s) successfully reset to 0.");
                    }
                }
                catch (COMException ex)
                {
                    TraceError("Could not reset pulse counters. Error Details: " + ex, true);
                    MessageBox.Show(this, "Could not reset pulse counters. Error Details: " + ex, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                TraceVerbose("Not resetting pulse counters since plugin has not been completely activated yet.", true);
            }
        }

        /// <summary>
        /// Same pattern as the pulse counter reset, using the maximum-demand reset variable.
        /// </summary>
        private void button_maxDmndReset_Click(object sender, EventArgs e)
        {
            bool isEventSignaled = this.evPluginStarted.WaitOne(0);
            if (isEventSignaled)
            {
                try
                {
                    // A COMException raised inside SendValueReset is caught by the handler below.
                    if (this.SendValueReset("nviMaxDemReset", "nvoMaxRealDmnd"))
                    {
                        MessageBox.Show(this, "Maximum Demand successfully reset to Present Demand.");
                    }
                }
                catch (COMException ex)
                {
                    TraceError("Could not reset Maximum Demand. Error Details: " + ex, true);
                    MessageBox.Show(this, "Could not reset Maximum Demand. Error Details: " + ex, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                TraceVerbose("Not resetting maximum demand since plugin has not been completely activated yet.", true);
            }
        }

        /// <summary>
        /// Same pattern as the pulse counter reset, using the energy reset variable.
        /// </summary>
        private void button_resetEnergy_Click(object sender, EventArgs e)
        {
            bool isEventSignaled = this.evPluginStarted.WaitOne(0);
            if (isEventSignaled)
            {
                try
                {
                    // A false return means SendValueReset has already shown its own message box.
                    if (this.SendValueReset("nviEnergyReset", "nvoRealEnergy"))
                    {
                        MessageBox.Show(this, "Energy accumulators successfully reset to 0.");
                    }
                }
                catch (COMException ex)
                {
                    TraceError("Could not reset Energy Accumulators. Error Details: " + ex, true);
                    MessageBox.Show(this, "Could not reset Energy Accumulators. Error Details: " + ex, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                TraceVerbose("Not resetting energy since plugin has not been completely activated yet.", true);
            }
        }

        /// <summary>
        /// Writes to the reset input variable only when IsDeviceResponsive returns 4, and then
        /// returns true. Any other status is mapped to a message, traced, shown in the status bar
        /// and in a box, and false is returned. COM errors from the write are not caught here and
        /// pass to the caller.
        /// </summary>
        private bool SendValueReset(string sResetNviName, string sValueNvoName)
        {
            // Status 4 is the only value treated as ready. -1, -2 and 0 get their own messages,
            // and every other value counts as not online.
            int iDeviceStatus = this.IsDeviceResponsive();

            if (iDeviceStatus == 4)
            {
                TraceVerbose("Sending reset to " + sResetNviName, true);
                LcaInterface theInterface = (LcaInterface)this.theDevice.Interface;
                LcaNetworkVariables nvs = (LcaNetworkVariables)theInterface.NetworkVariables;
                // Get Reset NVI by programmatic name
                LcaNetworkVariable lcaNetworkVariable = (LcaNetworkVariable)nvs.ItemByProgrammaticName(sResetNviName);
                // Data point 0 is the value written to the device through FormattedValue.
                LcaDataPoint dataPonit = (LcaDataPoint)lcaNetworkVariable.GetDataPoint(0);

                // Set Reset NVI value.
                dataPonit.FormattedValue = "100 1";

                // Wait a little bit for the Device to reset the value afterwards.
                this.QueuePollingTimerRestart(600);
                // True is returned as soon as the formatted value is assigned. It does not confirm
                // that the device has acted on it.
                return true;
            }
            else
            {
                // The messages mirror the status codes tested in the time-setting buttons below.
                string sStatus;
                switch (iDeviceStatus)
                {
                    // -1 is reported as the deferred-config-updates management mode.
                    case -1:
                        sStatus = "Cannot perform reset since the Management Mode is 'Defer Config Updates' (OffNet).";
                        break;
                    case -2:
                        sStatus = "Cannot perform reset since the device has not been commissioned.";
                        break;
                    case 0:
                        sStatus = "Cannot perform reset since the device is not responsive.";
                        break;
                    // Any status other than 4, -1, -2 or 0 lands here.
                    default:
                        sStatus = "Cannot perform reset since the device is not online.";
                        break;
                }
                TraceInformation("Tried to perform reset of " + sResetNviName + ", but " + sStatus, true);
                // The status bar message is shown with the same value, 10, used by every status
                // call in this class.
                this.InvokeSetStatusText1(sStatus,10);
                MessageBox.Show(
                    this,
                    sStatus,
                    "UNABLE TO RESET",
                    MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
                // Returning false tells the caller not to show its success message.
                return false;
            }
        }

        /// <summary>
        /// Writes the PC clock to the device's time input. The write happens only if the plugin has
        /// started, no log download is in progress (b_GettingLog), and the device status is 4. Each
        /// failed check shows or traces its own message and returns.
        /// </summary>
        private void button_syncTimeToPC_Click(object sender, EventArgs e)
        {
            bool isEventSignaled = this.evPluginStarted.WaitOne(0);
            if (isEventSignaled)
            {
                if (!this.b_GettingLog)
                {
                    int iDeviceStatus = this.IsDeviceResponsive();
                    if (iDeviceStatus == 4)
                    {
                        TraceVerbose("Syncing time to PC.", true);
                        try
                        {
                            // DateTime.Now is local time, so the device is set to the PC's local
                            // clock.
                            DateTime now = DateTime.Now;
                            now = now.AddSeconds(2);    // Feedback will be a little delayed, causing the displayed time to be slightly off.
                            LcaInterface iFace = (LcaInterface)this.theDevice.Interface;
                            LcaNetworkVariables nvs = (LcaNetworkVariables)iFace.NetworkVariables;
                            LcaNetworkVariable nviTimeSet = (LcaNetworkVariable)nvs.ItemByProgrammaticName("nviTimeSet");
                            LcaDataPoint DP = (LcaDataPoint)nviTimeSet.GetDataPoint(0);
                            // The format spec is set to SNVT_time_stamp before the value is
                            // written, so the string below is read in that format.
                            LcaFormatSpec FS = (LcaFormatSpec)DP.FormatSpec;
                            FS.FormatName = "SNVT_time_stamp";
                            DP.FormatSpec = FS;
                            // Fields are not zero-padded. For example, 9 h, 5 min and 7 s give
                            // "9:5:7".
                            string strTime = string.Format("{0}/{1}/{2} {3}:{4}:{5}",now.Year.ToString(),now.Month.ToString(),now.Day.ToString(),now.Hour.ToString(),now.Minute.ToString(),now.Second.ToString());

                            DP.FormattedValue = strTime;
                            // Polling restarts after 1000 ms, giving the device time to report the
                            // new time.
                            QueuePollingTimerRestart(1000);
                            MessageBox.Show(this, "Time Successfully Set.");
                        }
                        catch (COMException ex)
                        {
                            TraceError("Could not sync meter time to PC. Error Details: " + ex, true);
                            MessageBox.Show(this, "Could not sync meter time to PC. Error Details: " + ex, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    else
                    {
                        // Same status mapping as SendValueReset, with messages for time syncing.
                        string sStatus;
                        switch (iDeviceStatus)
                        {
                            case -1:
                                sStatus = "Cannot sync time to PC since the Management Mode is 'Defer Config Updates' (OffNet).";
                                break;
                            case -2:
                                sStatus = "Cannot sync time to PC since the device has not been commissioned.";
                                break;
                            case 0:
                                sStatus = "Cannot sync time to PC since the device is not responsive.";
                                break;
                            default:
                                sStatus = "Cannot sync time to PC since the device is not online.";
                                break;
                        }
                        TraceInformation("Tried to sync time to PC, but " + sStatus, true);
                        this.InvokeSetStatusText1(sStatus,10);
                        MessageBox.Show(
                            this,
                            sStatus,
                            "UNABLE TO SET TIME",
                            MessageBoxButtons.OK,
							MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                else
                {
                    // The sync is refused while b_GettingLog is set.
                    MessageBox.Show(this, "Please wait until the in-process log download is complete.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else
            {
                TraceVerbose("Not syncing time to PC since plugin has not been completely activated yet.", true);
            }
        }

        /// <summary>
        /// Writes the time chosen in dtPicker_manualTime to the device. It uses the same checks,
        /// format spec and string layout as syncing to the PC.
        /// </summary>
        private void button_setManualTime_Click(object sender, EventArgs e)
        {
            bool isEventSignaled = this.evPluginStarted.WaitOne(0);
            if (isEventSignaled)
            {
                if (!this.b_GettingLog)
                {
                    int iDeviceStatus = this.IsDeviceResponsive();
                    if (iDeviceStatus == 4)
                    {
                        try
                        {
                            DateTime millenium = new DateTime(2000, 1, 1, 0, 0, 0);
                            DateTime manualTime = this.dtPicker_manualTime.Value;
                            // CompareTo > 0 means strictly later, so a value equal to the
                            // millenium constant is rejected as well.
                            if (manualTime.CompareTo(millenium) > 0)
                            {
                                TraceVerbose("Manually setting time to " + this.dtPicker_manualTime.Text, true);
                                LcaInterface iFace = (LcaInterface)this.theDevice.Interface;
                                LcaNetworkVariables nvs = (LcaNetworkVariables)iFace.NetworkVariables;
                                LcaNetworkVariable nviTimeSet = (LcaNetworkVariable)nvs.ItemByProgrammaticName("nviTimeSet");
                                LcaDataPoint DP = (LcaDataPoint)nviTimeSet.GetDataPoint(0);
                                LcaFormatSpec FS = (LcaFormatSpec)DP.FormatSpec;
                                FS.FormatName = "SNVT_time_stamp";
                                DP.FormatSpec = FS;
                                // The picker value is written as the picked local time, with no
                                // offset added.
                                string strTime = string.Format("{0}/{1}/{2} {3}:{4}:{5}",manualTime.Year.ToString(),manualTime.Month.ToString(),manualTime.Day.ToString(),manualTime.Hour.ToString(),manualTime.Minute.ToString(),manualTime.Second.ToString());

                                DP.FormattedValue = strTime;
                                // Same 1000 ms delay before polling restarts as when syncing to
                                // the PC.
                                QueuePollingTimerRestart(1000);
                                MessageBox.Show(this, "Time Successfully Set.");
                            }
                            else
                            {
                                // Rejected input returns without touching the device or the
                                // polling timer.
                                MessageBox.Show(this, "Please choose a time past the millenium (1/1/2000 0:0:0)", "INVALID INPUT", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        catch (COMException ex)
                        {
                            TraceError("Could not set meter time. Error Details: " + ex, true);
                            MessageBox.Show(this, "Could not set meter time. Error Details: " + ex, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    else
                    {
                        // Same status codes and fallbacks as the other device writes, with
                        // messages for the manual time.
                        string sStatus;
                        switch (iDeviceStatus)
                        {
                            case -1:
                                sStatus = "Cannot set meter time since the Management Mode is 'Defer Config Updates' (OffNet).";
                                break;
                            case -2:
                                sStatus = "Cannot set meter time since the device has not been commissioned.";
                                break;
                            case 0:
                                sStatus = "Cannot set meter time since the device is not responsive.";
                                break;
                            default:
                                sStatus = "Cannot set meter time since the device is not online.";
                                break;
                        }
                        TraceInformation("Tried to set meter time, but " + sStatus, true);
                        this.InvokeSetStatusText1(sStatus,10);
                        MessageBox.Show(
                            this,
                            sStatus,
                            "UNABLE TO SET TIME",
                            MessageBoxButtons.OK,
							MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                else
                {
                    // A manual time set is refused while b_GettingLog is set.
                    MessageBox.Show(this, "Please wait until the in-process log download is complete.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else
            {
                TraceVerbose("Not setting manual time since plugin has not been completely activated yet.", true);
            }
        }

        /// <summary>
        /// Expanding a collapsible panel queues a polling restart after 100 ms. Collapsing one is
        /// only traced.
        /// </summary>
        private void ColpanCollapseChanged(object sender, CollapseChangedEventArgs e)
        {
            TraceVerbose("Collapse changed for panel " + ((Control)sender).Name + " to " + e.Collapsed, true);
            if (e.Collapsed == false)
            {
                QueuePollingTimerRestart(100);
            }
        }
        /// <summary>
        /// Sets the log download button's text on the UI thread. Unlike the BeginInvoke calls
        /// above, Invoke waits until the delegate has run, so the caller blocks until the text has
        /// changed.
        /// </summary>
        private void InvokeSetLogButtonText(string text)
        {

            Del d = delegate
                        {
                            this.button_dlLog.Text = text;
                            return;
                        };
            Invoke(d);
        }
    }
}
