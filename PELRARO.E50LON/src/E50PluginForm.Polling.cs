using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Timers;
using System.Runtime.InteropServices;

using Echelon.LNS.Interop;
using Echelon.LNS.Plugin;

namespace PELRARO.E50LON
{
    internal partial class E50PluginForm : PluginFormBase
    {
        #region delegate and helper methods for accessing form and cross thread object states

        // status bar sync helper methods
        // ******************************

        /// <summary>
        /// Safely places text in the Left Status bar of the UI, and 
        /// optionally starts a timer to clear it after a number of seconds.
        /// Use this method to safely place text into the status bar and optionally
        /// clear it after a number of seconds.
        ///
        /// This method will wait for this form to be fully created before attempting accessing, 
        /// and will skip this operation if this form has been told to quit (by plugin unload) because
        /// attempts to access form Components in this implementation will eventually cause exceptions.
        /// 
        /// evQuit is signalled when this plugin form is about to be disposed.
        /// </summary>
        /// <param name="text">String of text to display in the Left Status area</param>
        /// <param name="secondsUntilCleared">if &gt; 0, will clear left status text after that many seconds have passed.
        /// if &lt;=0, will never automatically clear, until called again.</param>
        private void InvokeSetStatusText1(string text, int secondsUntilCleared)
        {
            // Both events are checked with a zero timeout, so the text is dropped, not held back,
            // if the form is closing or not shown yet. After evQuit, touching the controls could
            // throw.
            if (!evQuit.WaitOne(0))
            {
                if (evFullyVisible.WaitOne(0))
                {
                    // here we lock this instance of an object to prevent simultaneous access from different threads while acquiring lock...
                    lock (Locker_Status)
                    {
                        // BeginInvoke does not wait on the UI thread while Locker_Status is held: the UI
                        // thread takes that lock itself in SetStatusText1, and the two would deadlock.
                        BeginInvoke(new Del(delegate { statusstrip_text1.Text = text; })); // invoke the Text1 status strip message to display

                        // begin or restart timer if they requested we clear the text after a time
                        if (secondsUntilCleared > 0)
                        {
                            // Example: 10 seconds sets the clear timer due in 10000 ms with no
                            // period, so it fires once. Each call restarts the countdown.
                            ChangeStatusClearTimer(secondsUntilCleared * 1000, Timeout.Infinite);
                        }
                        else
                        {
                            // *DISABLE* if already running
                            ChangeStatusClearTimer(Timeout.Infinite, Timeout.Infinite);
                        }
                    }// end lock
                }// end if evFullyVisible signaled
            }// end if !evQuit signaled
        }// end InvokeSetStatusText1


        /// <summary>
        /// Helper Method used to clear status text on status clear timer expired event.
        /// This method will wait until this form is created, and will skip this operation if this form has been told to quit
        /// (since form components may be disposed by then).
        /// 
        /// Params are unused.
        /// </summary>
        private void InvokeClearStatusText1(Object ob)
        {
            if (!evQuit.WaitOne(0))
            {
                if (evFullyVisible.WaitOne(0))
                {
                    // here we lock this instance of an object to prevent simultaneous access from different threads while acquiring lock...
                    lock (Locker_Status)
                    {
                        // Runs as the callback of the status clear timer, on a pool thread, so the
                        // control is only reached through BeginInvoke, which does not wait on the UI
                        // thread while the lock is held.
                        BeginInvoke(new Del(delegate {
                            statusstrip_text1.Text = ""; 
                        })); // invoke the Text1 status strip message to empty        
                    } // end lock
                }// end if evFullyVisible is signaled
            }// end if !evQuit Signaled
        }// end InvokeClearStatusText1

        /// <summary>
        /// Method for updating progress bar on the Log tab
        /// </summary>
        /// <param name="percent">Integer from 0 to 100 percent</param>
        private void BeginInvokeSetProgress(int percent)
        {
            if (!evQuit.WaitOne(0))
            {
                if (evFullyVisible.WaitOne(0))
                {
                    // Only values over 100 are limited; a negative percent goes through and
                    // ProgressBar.Value would throw.
                    if (percent > 100) percent = 100;
                    BeginInvoke(new Del(delegate
                    {
                        logProgressBar.Value = percent;
                    }));
                }
            }
        }// end BeginInvokeSetProgress

        /// <summary>
        /// Method for updating time remaining text field on the Log tab.
        /// </summary>
        /// <param name="str">String to insert</param>
        private void BeginInvokeSetLogTimeLeftString(string str)
        {
            if (!evQuit.WaitOne(0))
            {
                if (evFullyVisible.WaitOne(0))
                {
                    BeginInvoke(new Del(delegate
                    {
                        label_logTimeRemaining.Text = str;
                    }));
                }
            }
        }// end BeginInvokeSetLogTimeLeftString


        /// <summary>
        /// Safely places text in the Main Status bar of the UI, and 
        /// optionally starts a timer to clear it after a number of seconds.
        /// Use this method to safely access GUI from different threads.
        /// Invoke means that this call will wait until its complete (the text appears) before returning to the calling thread.
        /// BeginInvoke means this call will get queued in the event loop for the GUI, and return to the calling thread upon completion
        /// of the queueing operation. Use this if it is important not to hang the thread until invocation completes.
        /// 
        /// This method will wait for this form to be fully created before attempting accessing, 
        /// and will skip this operation if this form has been told to quit (by plugin unload) because
        /// attempts to access form Components in this implementation will eventually cause exceptions.
        /// 
        /// evQuit is signalled when this plugin form is about to be disposed.
        /// 
        /// Use this method to avoid cross thread exceptions/errors when accessing controls in this form.
        /// </summary>
        /// <param name="text">String of text to display in the Left Status area</param>
        /// <param name="secondsUntilCleared">if &gt; 0, will clear left status text after that many seconds have passed.
        /// if &lt;=0, will never automatically clear, until called again.</param>
        private void BeginInvokeSetStatusText1(string text, int secondsUntilCleared)
        {
            if (!evQuit.WaitOne(0))
            {
                if (evFullyVisible.WaitOne(0))
                {
                    // The lock is taken on the UI thread when the queued delegate runs, not by the
                    // caller, so the timer change below can run before the text shows.
                    BeginInvoke(new Del(delegate
                    {
                        // here we lock this instance of an object to prevent simultaneous access from 
                        // different threads while acquiring lock...
                        lock (Locker_Status)
                        {
                            statusstrip_text1.Text = text;
                        }
                    })); // invoke the Text1 status strip message to display

                    // begin or restart timer if they requested we clear the text after a time
                    if (secondsUntilCleared > 0)
                    {
                        ChangeStatusClearTimer(secondsUntilCleared * 1000, Timeout.Infinite);
                    }
                    else
                    {
                        // *DISABLE* if already running
                        ChangeStatusClearTimer(Timeout.Infinite, Timeout.Infinite);
                    }
                }// end if evFullyVisible signaled
            }// end if !evQuit signaled
        }// end BeginInvokeSetStatusText1

        /// <summary>
        /// Safely clears the Status bar text after a period of time by setting the Status Clear 
        /// Timer to start after this method is called.
        /// 
        /// This method will wait for this form to be fully created before attempting accessing, 
        /// and will skip this operation if this form has been told to quit (by plugin unload) because
        /// attempts to access form Components in this implementation will eventually cause exceptions.
        /// 
        /// evQuit is signalled when this plugin form is about to be disposed.
        /// </summary>
        /// <param name="secondsDelay">number of seconds after which the left status text is cleared.</param>
        private void DelayedClearStatusText1(int secondsDelay)
        {
            // here we lock this instance of an object to prevent simultaneous access from different threads while acquiring lock...
            lock (Locker_Status)
            {
                // The lock is taken before the quit and visible checks, which is the opposite of
                // the other helpers; the timer change is still skipped once evQuit is set.
                if (!evQuit.WaitOne(0))
                {
                    if (evFullyVisible.WaitOne(0))
                    {
                        // Example: 5 makes the timer clear the text once after 5000 ms.
                        ChangeStatusClearTimer(secondsDelay * 1000, Timeout.Infinite);
                    }// end if evFullyVisible is signaled
                }// end if !evQuit signaled
            } // end lock
        }// end DelayedClearStatusText1

        /// <summary>
        /// Safely updates the 'Polling' footer on the main form with the pertinent information 
        /// depending on the state the plugin is in during polling operation.
        /// 
        /// This method will wait for this form to be fully created before attempting accessing, 
        /// and will skip this operation if this form has been told to quit (by plugin unload) because
        /// attempts to access form Components in this implementation will eventually cause exceptions.
        /// 
        /// evQuit is signalled when this plugin form is about to be disposed.
        /// 
        /// Use this method to avoid cross thread exceptions/errors when accessing controls in this form.
        /// </summary>
        /// <param name="sText">Brief Description Of Polling Status</param>
        /// <param name="backColor">Color Brush of background of label</param>
        /// <param name="foreColor">Color Brush of text/forecolor of label</param>
        private void BeginInvokeSetPollingStatus(string sText, Color backColor, Color foreColor)
        {
            if (!evQuit.WaitOne(0))
            {
                if (evFullyVisible.WaitOne(0))
                {
                    BeginInvoke(new Del(delegate
                    {
                        label_pollingStatus.Text = sText;
                        label_pollingStatus.BackColor = backColor;
                        label_pollingStatus.ForeColor = foreColor;
                    }));
                }
            }
        }// end BeginInvokeSetPollingStatus

        /// <summary>
        /// Safely displays a message box to the user.
        /// 
        /// This method will wait for this form to be fully created before attempting accessing, 
        /// and will skip this operation if this form has been told to quit (by plugin unload) because
        /// attempts to access form Components in this implementation will eventually cause exceptions.
        /// 
        /// evQuit is signalled when this plugin form is about to be disposed.
        /// 
        /// Use this method to avoid cross thread exceptions/errors when accessing controls in this form.
        /// </summary>
        /// <param name="sText">Message text</param>
        /// <param name="sTitle">Message box caption</param>
        /// <param name="buttons">Buttons to show</param>
        /// <param name="icon">Icon to show</param>
        /// <returns>The button the user pressed; None when the box was skipped</returns>
        private DialogResult InvokeMessageBox(string sText, string sTitle, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            DialogResult result = DialogResult.None;
            if (!evQuit.WaitOne(0))
            {
                if (evFullyVisible.WaitOne(0))
                {
                    // Invoke blocks the calling thread, often the polling worker, until the user
                    // closes the box.
                    Invoke(new Del(delegate
                    {
                        result = MessageBox.Show(sText, sTitle, buttons, icon);
                    }));
                }
            }
            return result;
        }// end InvokeMessageBox
        #endregion

        #region UI Form and Main Menu Event Processing Methods
        /// <summary>
        /// Callback method for when the 'Polling' status label (on the actual form) is clicked.
        /// This method is intended for the user to resume polling if it has been paused for some reason,
        /// and to re-start it at the given poll rate in the combo box.
        /// </summary>
        /// <param name="sender">this ToolStrip item</param>
        /// <param name="e">occured event</param>
        private void PollingRestartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // NOTE: if the polling timer is enabled, a callback is invoked when PollTimer.Elapsed is signalled. Otherwise no callback
            if (!PollingTimer.Enabled)
            {
                // first we check the device state to see if we're able to re-start polling and 
                // are 'commissioned' in the device's terms.
                int state = IsDeviceResponsive();
                // The same state codes are used throughout: 4 is online and commissioned, 0 is
                // unresponsive, -2 is not commissioned, and -1 is the OffNet 'Defer Config
                // Updates' mode.
                if (state == 4)
                {
                    TraceVerbose("User manually restarting polling", true);

                    // Get the Desired Poll Rate value from the combo box
                    if (Int32.TryParse(cb_PollRate.SelectedItem.ToString(), out int periodSeconds))
                    {
                        InvokeSetStatusText1("Restarting Polling", 10);
                        SetPollingStatus(" POLLING ENABLED ", Color.Transparent, Color.ForestGreen);

                        // Timer creation passes state info object that includes the timer information for re-creating the timer after
                        // polling has been disabled or ended due to some error.
                        TimerInfoStruct tis = new TimerInfoStruct();
                        tis.iPeriod = periodSeconds * 1000;
                        // A 100 ms due time makes the first poll happen almost at once after a
                        // manual restart.
                        tis.iDueTime = 100;

                        // The restart runs on a pool thread because RestartPollingTimer may block
                        // on Locker_Polling while a poll finishes, and the UI thread must not
                        // stall.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(PollingTimerRestartCallback), tis);
                    }
                }
                else if (state == 0)
                {
                    // Only runs the device test to log its result; the test result does not change
                    // which message the user sees.
                    short testResult = theDevice.Test();
                    TraceInformation(string.Format("User tried to restart polling manually, but the device isn't responsive: test result = {0} (ConstTestResults)", testResult), true);
                    InvokeSetStatusText1("DEVICE TEST FAILED. NOT MONITORING VALUES.", -1);
                    MessageBox.Show(this, "Cannot restart polling. The device is not responsive.", "UNABLE TO RESTART POLLING", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (state == -2)
                {
                    TraceInformation("User tried to restart polling manually, but the device has not been commissioned.", true);
                    InvokeSetStatusText1("Device Has Not Been Commissioned. Not Monitoring Device Values.", -1);
                    MessageBox.Show(this, "Cannot restart polling. The device has not been commissioned.", "UNABLE TO RESTART POLLING", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (state == -1)
                {
                    TraceInformation("User tried to restart polling manually, but Management Mode is 'Defer Config Updates' (OffNet).", true);
                    InvokeSetStatusText1("Management Mode is 'Defer Config Updates' (OffNet). Not Monitoring Device Values.", -1);
                    MessageBox.Show(this, "Cannot restart polling. Management Mode is 'Defer Config Updates' (OffNet).", "UNABLE TO RESTART POLLING", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    TraceInformation("User tried to restart polling manually, but the device is not in the right state (device state is " +
                    state + ") .", true);
                    InvokeSetStatusText1("Device Is Not Online. Not Monitoring Device Values.", -1);
                    MessageBox.Show(this, "Cannot restart polling. The device is not online.", "UNABLE TO RESTART POLLING", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                TraceInformation("User tried to restart polling manually, but polling is already occurring.", true);
                MessageBox.Show(this, "Polling appears to already be enabled.", "UNABLE TO RESTART POLLING", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }// end PollingRestartToolStripMenuItem_Click

        /// <summary>
        /// Saves the current settings of the selected tab (Setup or Properties) to an XML template file
        /// </summary>
        /// <param name="sender">Save As menu item within the File menu </param>
        /// <param name="e">Mouse click event</param>
        private void saveToTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl_Main.SelectedTab == tab_Setup)
            {
                SaveConfigToXML();
            }
            else if (tabControl_Main.SelectedTab == tab_Prop)
            {
                SavePropSettingsToXML();
            }
        }// end saveToTemplateToolStripMenuItem_Click

        /// <summary>
        /// Loads an xml template into the UI fields of the selected tab (Setup or Properties).
        /// </summary>
        /// <param name="sender">Load from Template menu item within the File menu</param>
        /// <param name="e">mouse click event</param>
        private void loadFromTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl_Main.SelectedTab == tab_Setup)
            {
                LoadConfigFromXML();
            }
            else if (tabControl_Main.SelectedTab == tab_Prop)
            {
                LoadPropSettingsFromXML();
            }
            
        }// end loadFromTemplateToolStripMenuItem_Click       

        /// <summary>
        /// Event handler for File->'Uninstall Plugin' menu item click event. Shows the Unregister
        /// form and runs the pre-uninstall for the device.
        /// </summary>
        /// <param name="sender">Uninstall Plugin Menu Item</param>
        /// <param name="e">Mouse Click Event</param>
        private void preUninstallPluginToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UnregisterForm unregForm = new UnregisterForm();

            // set unregform device to this form device handld by the plugin
            lock (Locker_Device) unregForm.device = theDevice;

            unregForm.ViewPreUninstall();
            unregForm.Show();
            unregForm.Activate();
            // RunPreUninstall is called after Show and Activate so the form is already on screen
            // while it runs.
            unregForm.RunPreUninstall();

        }// end preUninstallPluginToolStripMenuItem_Click

        /// <summary>
        /// Shuts down the plugin form
        /// </summary>
        /// <param name="sender">exit menu item</param>
        /// <param name="e">mouse click event</param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }// end exitToolStripMenuItem_Click

        /// <summary>
        /// Displays the AboutForm the the user, showing version information for this plugin
        /// </summary>
        /// <param name="sender">About Menu Item</param>
        /// <param name="e">Mouse Click Event</param>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog keeps this form blocked until About is closed; a new AboutForm is made
            // every time and released once closed.
            theAboutForm = new AboutForm();
            theAboutForm.ShowDialog();
            theAboutForm.Dispose();
        }// end aboutToolStripMenuItem_Click

        /// <summary>
        /// Called when the user clicks on the 'Hide Diagnostics Console' menu item. If the 
        /// diagnostics console tab is being presented on the plugin tab control, this will 
        /// remove it. 
        /// </summary>
        /// <param name="sender">Hide Diagnostics Console Menu Item</param>
        /// <param name="e">Click event of the menu item</param>
        private void hideDiagnosticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl_Main.TabPages.Contains(tab_Diagnostics))
            {
                tabControl_Main.TabPages.Remove(tab_Diagnostics);
            }
        }// end hideDiagnosticsToolStripMenuItem_Click

        /// <summary>
        /// Called when the user clicks on the 'Show Diagnostics Console' menu item. If the 
        /// diagnostics console tab is not being presented on the plugin tab control, this will 
        /// add it back in.
        /// </summary>
        /// <param name="sender">Show Diagnostics Console Menu Item</param>
        /// <param name="e">Click event of the menu item</param>
        private void showDiagnosticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!tabControl_Main.TabPages.Contains(tab_Diagnostics))
            {
                tabControl_Main.TabPages.Add(tab_Diagnostics);
            }
        }// end showDiagnosticsToolStripMenuItem_Click

        /// <summary>
        /// Toggles the Log tab: removes it from the plugin tab control if it is shown,
        /// otherwise adds it.
        /// </summary>
        /// <param name="sender">Force Logging Shown Menu Item</param>
        /// <param name="e">Click event of the menu item</param>
        private void forceLoggingShownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Works as a switch, so the menu item hides the Log tab when it is showing and shows
            // it when it is hidden.
            if (tabControl_Main.TabPages.Contains(tab_Log))
            {
                tabControl_Main.TabPages.Remove(tab_Log);
            }
            else
            {
                tabControl_Main.TabPages.Add(tab_Log);
            }
        }// end forceLOggingShownToolStripMenuItem_Click
        #endregion

        #region Timer related methods and activation methods
        /// <summary>
        /// Method used to start the polling timer from the initialize event in this plugin
        /// form after the device is online and communication defines and enumerations have
        /// been run.
        /// </summary>
        /// <param name="iDueTime">Time in Milliseconds until polling starts. the polling
        /// rate is set with the UI field.</param>
        private void QueuePollingTimerRestart(Int32 iDueTime)
        {
            // Only restarts a timer that is already on. Before the first start, or after polling
            // stops because of an error, this call does nothing but log.
            if (PollingTimer.Enabled)
            {
                TraceVerbose("Queueing restart of polling timer", true);

                // The combo value is in seconds, so 10 gives a 10000 ms period.
                if (Int32.TryParse(cb_PollRate.SelectedItem.ToString(), out int tmpPollRate))
                {
                    TimerInfoStruct tis = new TimerInfoStruct();
                    tis.iPeriod = tmpPollRate * 1000;
                    tis.iDueTime = iDueTime;

                    ThreadPool.QueueUserWorkItem(new WaitCallback(PollingTimerRestartCallback), tis);
                }
            }
            else
            {
                TraceVerbose("Tried to queue polling timer restart, but polling timer has not been initially started",
                    true);
            }
        }// end QueuePollingTimerRestart

        /// <summary>
        /// method used to restart a timer object using the restart method. this is a worker
        /// thread callback queued by the polling restart methods.
        /// </summary>
        /// <param name="ob">object must be castable as TimerInfoStruct</param>
        private void PollingTimerRestartCallback(object ob)
        {
            // The argument must be a boxed TimerInfoStruct; any other type throws
            // InvalidCastException on the pool thread.
            TimerInfoStruct tis = (TimerInfoStruct)ob;
            RestartPollingTimer(tis.iPeriod, tis.iDueTime);
        }// end timerRestart

        /// <summary>
        /// restarts the polling timer and starts polling for the current device.
        /// </summary>
        /// <param name="iPollRate">integer time in milliseconds of poll rate</param>
        /// <param name="iDueTime">integer time in milliseconds to wait before restarting
        /// polling action. </param>
        private void RestartPollingTimer(Int32 iPollRate, Int32 iDueTime)
        {
            // stop the polling timer from calling a callback.
            PollingTimer.Enabled = false;
            // in case the timer already expired and waits for the lock
            evStopPolling.Set();
            lock (Locker_Polling)
            {
                TraceVerbose("'RestartPollingTimer' restarting Polling Timer.", true);

                // Reset only once the lock is held, so no poll still running can miss the stop
                // signal.
                evStopPolling.Reset();
                lock (Locker_EndingPollInterval)
                {
                    // The poll rate is stored for PollingTimer_Elapsed to apply on the first tick,
                    // because the first interval must be the short due time.
                    mEndingPollRate = iPollRate;
                    evChangePollRate.Set();
                }

                // first interval is the due time, the poll rate is applied on the first elapsed event
                PollingTimer.Interval = iDueTime;

                // restart the polling callback
                PollingTimer.Enabled = true;
            }
        }// end restartPollingTimer

        /// <summary>
        /// Callback method for the polling timer.
        /// 
        /// This method checks current device state and makes sure it is online.
        /// 
        /// If so, this method will attempt to read and update polling field values on this form every
        /// time the poll interval passes. It will do so differently depending on which panel/tab is
        /// currently visible to the user. It just reads the NV values in this case and updates the field
        /// bound to that NV. It's not subscribing the device to NV updates or NV array values denoting
        /// bound device actions.
        /// </summary>
        private void PollingTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The interlocked swap from 0 to 1 lets only one Elapsed callback through at a time;
            // System.Timers raises Elapsed on pool threads, so a slow poll would otherwise overlap
            // the next tick. Every path that enters must put it back to 0.
            if (!evStopPolling.WaitOne(0) && (Interlocked.CompareExchange(ref pollTimerSyncPoint, 1, 0) == 0))
            {
                // The first tick fires after the short due time; this swaps the interval to the
                // real poll rate saved by RestartPollingTimer. The event resets itself when
                // WaitOne takes it, so the interval is reassigned on the first tick only.
                if (evChangePollRate.WaitOne(0))
                    lock (Locker_EndingPollInterval)
                        PollingTimer.Interval = mEndingPollRate;

                lock (Locker_Polling)
                {
                    // Checked again inside the lock because RestartPollingTimer sets evStopPolling
                    // and then waits on Locker_Polling; a tick that was queued before the stop
                    // must see it and skip the device reads.
                    if (!evStopPolling.WaitOne(0))
                    {
                        try
                        {
                            // State 4 is the only value polling treats as online and commissioned;
                            // any other state turns the timer off instead of polling.
                            if (theDevice.State == 4) // online commisioned
                            {
                                // Only the panel on screen is read, which keeps each tick short;
                                // the panels are checked in this order and only the first visible
                                // one is polled.
                                if (panel_Instantaneous.Visible) //instantaneous values tab is shown
                                {
                                    PollInstantaneousValues();
                                }
                                else if (panel_Demand.Visible) // demand tab is shown
                                {
                                    PollDemandValues();
                                }
                                else if (panel_Energy.Visible) // energy tab is shown
                                {
                                    PollEnergyValues();
                                }
                                else if (panel_Status.Visible) //status tab is shown
                                {
                                    PollStatusValues();
                                }
                                else if (tabControl_Main.SelectedTab.Name.StartsWith("tab_Log") && !colpan_log_info.Collapse) // logging tab
                                {
                                    PollLogValues();
                                }
                            }
                            else
                            {
                                TraceInformation("Device not online. Polling Stopped. Device.state = " + theDevice.State.ToString(), true);
                                // disable the polling timer if the device is not online.
                                if (PollingTimer.Enabled)
                                {
                                    PollingTimer.Enabled = false;
                                }
                                BeginInvokeSetStatusText1("Device is not Online. Polling Stopped.", 60);
                                BeginInvokeSetPollingStatus(" NV POLLING DISABLED ", Color.OrangeRed, Color.White);
                                // put back read "door" since polling has stopped
                                pollTimerSyncPoint = 0;
                            }
                        }
                        catch (COMException ce)
                        {
                            TraceError("Error Polling Device. Polling Stopped. Details:" + System.Environment.NewLine + ce.ToString(),
                                true);

                            // disable the polling timer
                            if (PollingTimer.Enabled)
                            {
                                PollingTimer.Enabled = false;
                            }
                            BeginInvokeSetStatusText1("Error Polling Device. Polling Stopped.", 15);
                            BeginInvokeSetPollingStatus(" NV POLLING DISABLED ", Color.Red, Color.White);
                            // put back read "door" since polling has stopped
                            pollTimerSyncPoint = 0;
                        }
                        finally
                        {
                            // put back read "door" whatever else the poll threw, so later ticks
                            // still poll
                            pollTimerSyncPoint = 0;
                        }
                    }
                }
                // put back read "door" since polling is done
                pollTimerSyncPoint = 0;
            }
        }// end PollingTimer_Elapsed

        private void PollEnergyValues()
        {
            LcaAppDevice dev = theDevice;
            LcaInterface devint = (LcaInterface)dev.Interface;
            LcaNetworkVariables nvs = (LcaNetworkVariables)devint.NetworkVariables;

            if (evStopPolling.WaitOne(0)) return;

            // The panels that are collapsed are skipped, so only the values the user can see are
            // read from the device.
            if (!colpan_nvs_energy.Collapse) //display energy values
            {
                // A factor of 0.001 scales the raw value down by a thousand, so 12345 becomes
                // 12.35 at 2 decimals. A factor of -1 is passed for values shown without scaling.
                UpdateOnePollValue("nvoRealEnergy", tb_energy_real_total, nvs, 0.001, 2);
                // The 100 ms pause between reads spreads the network traffic out. A full round
                // here takes about a second, and the poll rate should stay above that.
                Thread.Sleep(100);
                UpdateOnePollValue("nvoRealEnergyPhA", tb_energy_real_phA, nvs, 0.001, 2);
                // Stop checks sit between reads so a restart or close ends the round early and
                // does not wait on every remaining variable.
                if (evStopPolling.WaitOne(0)) return;
                Thread.Sleep(100);
                UpdateOnePollValue("nvoRealEnergyPhB", tb_energy_real_phB, nvs, 0.001, 2);
                Thread.Sleep(100);
                UpdateOnePollValue("nvoRealEnergyPhC", tb_energy_real_phC, nvs, 0.001, 2);
                if (evStopPolling.WaitOne(0)) return;
                Thread.Sleep(100);
                UpdateOnePollValue("nvoReactEnergy", tb_energy_react_total, nvs, 0.001, 2);
                Thread.Sleep(100);
                UpdateOnePollValue("nvoAppEnergy", tb_energy_apparent_total, nvs, 0.001, 2);
                Thread.Sleep(100);
                UpdateOnePollValue("nvoEnrgyResetCnt", tb_energyResetCnt, nvs, -1d, 0);
                Thread.Sleep(100);
            }
            if (evStopPolling.WaitOne(0)) return;

            if (!colpan_nvs_pulseCounters.Collapse) //display pulse counters
            {
                UpdateOnePollValue("nvoPulseCount1", tb_pulseCounter1, nvs, -1d, 0);
                Thread.Sleep(100);
                UpdateOnePollValue("nvoPulseCount2", tb_pulseCounter2, nvs, -1d, 0);
                Thread.Sleep(100);
            }
        }// end PollEnergyValues

        private void PollDemandValues()
        {
            LcaAppDevice dev = theDevice;
            LcaInterface devint = (LcaInterface)dev.Interface;
            LcaNetworkVariables nvs = (LcaNetworkVariables)devint.NetworkVariables;

            if (evStopPolling.WaitOne(0)) return;

            if (!colpan_nvs_demand_present.Collapse) //display demand values
            {
                UpdateOnePollValue("nvoPresRealDmnd", tb_demand_present_real, nvs, 0.001, 2);
                Thread.Sleep(100);
                UpdateOnePollValue("nvoPresReactDmnd", tb_demand_present_reactive, nvs, 0.001, 2);
                if (evStopPolling.WaitOne(0)) return;
                Thread.Sleep(100);
                UpdateOnePollValue("nvoPresAppDmnd", tb_demand_present_apparent, nvs, 0.001, 2);
                Thread.Sleep(100);
            }

            if (!colpan_nvs_demand_max.Collapse) // display max demand values
            {
                UpdateOnePollValue("nvoMaxRealDmnd", tb_demand_max_real, nvs, 0.001, 2);
                if (evStopPolling.WaitOne(0)) return;
                Thread.Sleep(100);
                UpdateOnePollValue("nvoMaxReactDmnd", tb_demand_max_react, nvs, 0.001, 2);
                Thread.Sleep(100);
                UpdateOnePollValue("nvoMaxAppDmnd", tb_demand_max_app, nvs, 0.001, 2);
                Thread.Sleep(100);
            }
        }// end PollDemandValues()

        private void PollInstantaneousValues()
        {
            LcaAppDevice dev = theDevice;
            LcaInterface devint = (LcaInterface)dev.Interface;
            LcaNetworkVariables nvs = (LcaNetworkVariables)devint.NetworkVariables;

            if (evStopPolling.WaitOne(0)) return;

            // read all 3phase quantities
            if (!colpan_nvs_inst_3Phase.Collapse)
            {
                UpdateOnePollValue("nvoAvgLNVoltage", tb_Avg_LNVoltage, nvs, -1d, 2);
                Thread.Sleep(100);
                UpdateOnePollValue("nvoAvgLLVoltage", tb_Avg_LLVoltage, nvs, -1d, 2);
                if (evStopPolling.WaitOne(0)) return;
                Thread.Sleep(100);
                UpdateOnePollValue("nvoAvgCurrent", tb_Avg_Current, nvs, -1d, 2);
                Thread.Sleep(100);
                UpdateOnePollValue("nvoFrequency", tb_Freq, nvs, -1d, 2);
                if (evStopPolling.WaitOne(0)) return;
                Thread.Sleep(100);
                UpdateOnePollValue("nvoRealPower", tb_Inst_RealPower, nvs, 0.001, 2);
                Thread.Sleep(100);
                UpdateOnePollValue("nvoReactivePower", tb_Inst_ReactPower, nvs, 0.001, 2);
                if (evStopPolling.WaitOne(0)) return;
                Thread.Sleep(100);
                UpdateOnePollValue("nvoApparentPower", tb_Inst_ApparentPower, nvs, 0.001, 2);
                Thread.Sleep(100);
                UpdateOnePollValue("nvoAvgPwrFactor", tb_Avg_PF, nvs, -1d, 2);
                if (evStopPolling.WaitOne(0)) return;
                Thread.Sleep(100);
            }

            // phase A
            if (!colpan_nvs_inst_APhase.Collapse)
            {
                UpdateOnePollValue("nvoLNVoltagePhA", tb_volt_AN, nvs, -1d, 2);
                Thread.Sleep(100);
                UpdateOnePollValue("nvoLLVoltageAB", tb_volt_AB, nvs, -1d, 2);
                if (evStopPolling.WaitOne(0)) return;
                Thread.Sleep(100);
                UpdateOnePollValue("nvoLLVoltageAC", tb_volt_AC, nvs, -1d, 2);
                Thread.Sleep(100);
                UpdateOnePollValue("nvoCurrentPhA", tb_current_A, nvs, -1d, 2);
                if (evStopPolling.WaitOne(0)) return;
                Thread.Sleep(100);
                UpdateOnePollValue("nvoRealPowerPhA", tb_Inst_RealPower_A, nvs, 0.001, 2);
                Thread.Sleep(100);
                UpdateOnePollValue("nvoReactPowerPhA", tb_Inst_ReactPower_A, nvs, 0.001, 2);
                if (evStopPolling.WaitOne(0)) return;
                Thread.Sleep(100);
                UpdateOnePollValue("nvoAppPowerPhA", tb_Inst_ApparentPower_A, nvs, 0.001, 2);
                Thread.Sleep(100);
                UpdateOnePollValue("nvoPwrFactorPhA", tb_PF_A, nvs, -1d, 2);
                if (evStopPolling.WaitOne(0)) return;
                Thread.Sleep(100);
            }
            // Phase B
            if (!colpan_nvs_inst_BPhase.Collapse)
            {
                UpdateOnePollValue("nvoLNVoltagePhB", tb_volt_BN, nvs, -1d, 2);
                Thread.Sleep(100);
                // The line-to-line voltage variables are each shared by two phases, so AB is read
                // into both the phase A and phase B panels.
                UpdateOnePollValue("nvoLLVoltageAB", tb_volt_BA, nvs, -1d, 2);
                if (evStopPolling.WaitOne(0)) return;
                Thread.Sleep(100);
                UpdateOnePollValue("nvoLLVoltageBC", tb_volt_BC, nvs, -1d, 2);
                Thread.Sleep(100);
                UpdateOnePollValue("nvoCurrentPhB", tb_current_B, nvs, -1d, 2);
                if (evStopPolling.WaitOne(0)) return;
                Thread.Sleep(100);
                UpdateOnePollValue("nvoRealPowerPhB", tb_Inst_RealPower_B, nvs, 0.001, 2);
                Thread.Sleep(100);
                UpdateOnePollValue("nvoReactPowerPhB", tb_Inst_ReactPower_B, nvs, 0.001, 2);
                if (evStopPolling.WaitOne(0)) return;
                Thread.Sleep(100);
                UpdateOnePollValue("nvoAppPowerPhB", tb_Inst_ApparentPower_B, nvs, 0.001, 2);
                Thread.Sleep(100);
                UpdateOnePollValue("nvoPwrFactorPhB", tb_PF_B, nvs, -1d, 2);
                Thread.Sleep(100);
            }
            // Phase C
            if (!colpan_nvs_inst_CPhase.Collapse)
            {   
                UpdateOnePollValue("nvoLNVoltagePhC", tb_volt_CN, nvs, -1d, 2);
                if (evStopPolling.WaitOne(0)) return;
                Thread.Sleep(100);
                UpdateOnePollValue("nvoLLVoltageAC", tb_volt_CA, nvs, -1d, 2);
                Thread.Sleep(100);
                UpdateOnePollValue("nvoLLVoltageBC", tb_volt_CB, nvs, -1d, 2);
                if (evStopPolling.WaitOne(0)) return;
                Thread.Sleep(100);
                UpdateOnePollValue("nvoCurrentPhC", tb_current_C, nvs, -1d, 2);
                Thread.Sleep(100);
                UpdateOnePollValue("nvoRealPowerPhC", tb_Inst_RealPower_C, nvs, 0.001, 2);
                if (evStopPolling.WaitOne(0)) return;
                Thread.Sleep(100);
                UpdateOnePollValue("nvoReactPowerPhC", tb_Inst_ReactPower_C, nvs, 0.001, 2);
                Thread.Sleep(100);
                UpdateOnePollValue("nvoAppPowerPhC", tb_Inst_ApparentPower_C, nvs, 0.001, 2);
                if (evStopPolling.WaitOne(0)) return;
                Thread.Sleep(100);
                UpdateOnePollValue("nvoPwrFactorPhC", tb_PF_C, nvs, -1d, 2);
                Thread.Sleep(100);
            }
        }// end PollInstantaneousValues()

        private void PollStatusValues()
        {
            LcaDataPoint dp;
            LcaAppDevice dev = theDevice;
            LcaInterface devint = (LcaInterface)dev.Interface;
            LcaNetworkVariables nvs = (LcaNetworkVariables)devint.NetworkVariables;

            #region Update Meter Time
            if (evStopPolling.WaitOne(0)) return;

            // Only the meter time is read fresh with Read(); the alert below uses the
            // FormattedValue of its data point without calling Read().
            LcaNetworkVariable nv = (LcaNetworkVariable)nvs.ItemByProgrammaticName("nvoMeterTime");
            dp = (LcaDataPoint)nv.GetDataPoint(0);
            dp.Read();
            DateTime meter;

            try
            {
                meter = GetTimeFromDataPoint(dp);
                string MeterTime = string.Format("{0} {1}", meter.ToLongDateString(), meter.ToLongTimeString());
                // The polling thread posts the text to the form's thread, as UpdateOnePollValue
                // does.
                BeginInvoke(new Del(delegate { tb_meterTime.Text = MeterTime; }));
            }
            catch (FormatException)
            {
                BeginInvoke(new Del(delegate { tb_meterTime.Text = "Invalid Time"; }));
            }
            
            #endregion

            #region Update Meter Alarm
            if (evStopPolling.WaitOne(0)) return;

            nv = (LcaNetworkVariable)nvs.ItemByProgrammaticName("nvoAlert");
            dp = (LcaDataPoint)nv.GetDataPoint(0);

            string strAlert = (string)dp.FormattedValue;
            // each comma separated flag that is set adds its alert text to the list
            string[] strSplit = strAlert.Split(',');
            BeginInvoke(new Del(delegate {
            rtbAlert.Clear();
            rtbAlert.SelectionBullet = true;

            for (int i = 0; i < strSplit.Length; i++)
            {
                if (strSplit[i].Contains("1"))
                {
                    // Setting Text resets the formatting, and every entry starts with a newline,
                    // so the list begins with a blank line.
                    rtbAlert.Text += Environment.NewLine + ALERTBITSTRINGS[i];
                }
            }// end for

            // No flags set leaves the box empty, and then a single green "NO ISSUE" is shown.
            if (rtbAlert.TextLength == 0)
            {
                rtbAlert.SelectionBullet = false;
                rtbAlert.Text = Environment.NewLine + "NO ISSUE";
                rtbAlert.ForeColor = Color.Green;
            }
            else
            {
                rtbAlert.ForeColor = Color.Red;
                rtbAlert.SelectionBullet = false;
            }
            }));
            
            #endregion
        }// end PollStatusValues()

        /// <summary>
        /// Converts the Lon SNVT_time_stamp object format from year/month/date/hr/minute/second
        /// into a DateTime object format. Throws a FormatException when month, date or year is less
        /// than 1.
        /// </summary>
        /// <param name="dp">LcaDatapoint that contains the SNVT_time_stamp</param>
        /// <returns></returns>
        private DateTime GetTimeFromDataPoint(LcaDataPoint dp)
        {
            LcaDataPoint member = (LcaDataPoint)dp.GetField("year");
            DateTime dt;

            double year = member.Value;
            // Convert.ToInt32 rounds to the nearest value, with halves going to the even number,
            // so a fractional field would be rounded instead of cut off.
            int tempyear = Convert.ToInt32(year);
            member = (LcaDataPoint)dp.GetField("month");
            double month = member.Value;
            int tempmon = Convert.ToInt32(month);
            member = (LcaDataPoint)dp.GetField("day");
            double day = member.Value;
            int tempday = Convert.ToInt32(day);
            member = (LcaDataPoint)dp.GetField("hour");
            double hour = member.Value;
            int temphour = Convert.ToInt32(hour);
            member = (LcaDataPoint)dp.GetField("minute");
            double min = member.Value;
            int tempmin = Convert.ToInt32(min);
            member = (LcaDataPoint)dp.GetField("second");
            double sec = member.Value;
            int tempsec = Convert.ToInt32(sec);

            // Only the date parts are checked here. Hours, minutes or seconds out of range make
            // the constructor throw ArgumentOutOfRangeException, not FormatException.
            if ((tempyear >= 1) && (tempmon >= 1) && (tempday >= 1))
            {
                dt = new DateTime(tempyear, tempmon, tempday, temphour, tempmin, tempsec);
            }
            else
                throw new FormatException("Meter Time is in an invalid format (negative month, day or year).");

            return dt;
        }// end GetTimeFromDataPoint

        #endregion

    }// end E50PluginForm()
}// end namespace
