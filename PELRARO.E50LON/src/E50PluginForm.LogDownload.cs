/*
 * Downloads the meter's log through LNS network variables in batches of registers and writes it to
 * a CSV file. The download button checks the device and the form inputs, then queues
 * StartLogDownload on the thread pool. StartLogDownload turns logging off, opens a monitor set on
 * the log points and writes the first register range to nviLogRequestLen and nviRequestSample.
 * Each nvoLoggedData update reaches obServer_OnNvMonitorPointUpdateEvent, which gathers the
 * packets of a batch and then requests the next batch until lastRegToGet is passed.
 * LogRequestWatchdog handles stalls and user cancels. A download ends in FinishLogDownload under
 * Locker_LogCancel, which writes the file, restores logging and resets the tab.
 */
using System;
using System.Windows.Forms;
using Echelon.LNS.Interop;
using Echelon.LNS.Plugin;
using System.Threading;
using OVT.CustomControls;
using System.IO;

namespace PELRARO.E50LON
{
	partial class E50PluginForm : PluginFormBase
	{
		/// <summary>
		/// Does two jobs depending on b_GettingLog. With no download running it checks the device
		/// and the form inputs, then queues StartLogDownload. While a download runs, the same
		/// button cancels it. A failed check shows its reason in the status bar and in a message
		/// box, and no download starts.
		/// </summary>
		private void button_dlLog_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!b_GettingLog)
				{
					TraceVerbose("Trying to start log download.", true);
					// IsDeviceResponsive returns a status code. Only 4 lets the download go ahead;
					// the other codes become the messages in the else branch below.
					int iDeviceStatus = IsDeviceResponsive();
					if (iDeviceStatus == 4)
					{
						// WaitOne(0) tests the event without blocking. After a canceled or failed
						// download, FinishLogDownload resets evLogAbortCleared, and only
						// ClearLogForRestart sets it again when logAbortClearTimer fires, so a new
						// download is refused in between.
						if (evLogAbortCleared.WaitOne(0))
						{
							// The form choices are copied into logFileSettings here on the UI
							// thread, because StartLogDownload, which runs on a pool thread, and
							// FinishLogDownload read them later.
							logFileSettings.bNewFile = radioButton_NewLog.Checked;
							logFileSettings.bAppendDate = checkBox_Log_AppendDate.Checked;
							logFileSettings.NewFileName = tb_Log_Filename.Text;
							if (logFileSettings.bNewFile)
							{
								int iNumRecords;
								if (radioButton_log_getAllRecords.Checked)
								{
									TraceVerbose("Log will be writing to new file, getting all records.", true);
									// 5760 is the whole register range the download walks: 8000 to
									// 13759 inclusive, since 13759 - 8000 + 1 = 5760.
									iNumRecords = 5760;
								}
								else
								{
									// Only text that does not parse stops here. A number that
									// parses is range-checked below through the register it maps
									// to.
									if (!int.TryParse(tb_log_numRecords.Text, out iNumRecords))
									{
										TraceVerbose("Cannot Convert Number Of Records to an Integer. Not downloading log", true);
										SetStatusText1("Invalid Entry: Cannot Convert Number Of Records to an Integer.", 10);
										MessageBox.Show(this, "Cannot Convert Number Of Records to an Integer.", "Invalid Entry", MessageBoxButtons.OK, MessageBoxIcon.Warning);
										return;
									}
									TraceVerbose("Log will be writing to new file, getting " + iNumRecords + " records.", true);
								}
								// The log starts at register 8000, so n records end at register
								// 7999 + n. For example, 125 records give 8124 and 5760 give
								// 13759.
								logFileSettings.lastRegToGet = 7999 + iNumRecords;
								// Accepts exactly 1 to 5760 records. A count of 0 gives 7999 and
								// 5761 gives 13760, both outside the range, and a negative count
								// fails the lower bound as well.
								if (logFileSettings.lastRegToGet >= 8000 && logFileSettings.lastRegToGet <= 13759)
								{
									// Both the folder and the file name must be non-null and
									// non-empty, because FinishLogDownload joins them into the CSV
									// path.
									if (logFileSettings.NewFolderPath != null && logFileSettings.NewFileName != null && logFileSettings.NewFolderPath.Length != 0 && logFileSettings.NewFileName.Length != 0)
									{
										// The bar and the label are reset before the worker
										// starts. IncrementLogProgess and the estimate in the
										// update handler fill them in afterwards.
										this.logProgressBar.Value = 0;
										this.logProgressBar.Visible = true;
										this.label_logTimeRemaining.Text = "Estimated Time Remaining: Calculating...";
										this.label_logTimeRemaining.Visible = true;
										// Both events are cleared before the work item is queued,
										// so neither a cancel request nor the cleanup flag from
										// the previous download carries over into this one.
										this.evAbortLogDownload.Reset();
										this.evLogDownloadAborted.Reset();
										// b_GettingLog is set before queueing for three reasons.
										// StartLogDownload returns at once if it finds the flag
										// false, the update handler ignores packets without it,
										// and the next click of this button becomes a cancel.
										this.b_GettingLog = true;
										this.button_dlLog.Text = "Cancel Download";
										ThreadPool.QueueUserWorkItem(new WaitCallback(StartLogDownload));
										TraceVerbose("StartLogDownload queued in the thread pool", true);
									}
									else
									{
										TraceVerbose("Folder or filename not set. Not downloading log.", true);
										SetStatusText1("Invalid Entry: Please Choose A Folder and Set a File Name.", 10);
										MessageBox.Show(this, "Please Choose A Folder and Set a File Name.", "Invalid Entry", MessageBoxButtons.OK, MessageBoxIcon.Warning);
									}
								}
								else
								{
									TraceVerbose("Number of Records is Out of Range. Not download log.", true);
									SetStatusText1("Invalid Entry: Choose a number of records between 1 and 5760.", 10);
									MessageBox.Show(this, "Number of Records is Out of Range. Choose a Value Between 1 and 5760.", "Invalid Entry", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
							}
							else
							{
								TraceVerbose("Log will be writing to existing file", true);
								// Only null is checked here. The file is read in StartLogDownload,
								// and a failure there ends the download through that method's
								// catch.
								if (logFileSettings.ExistingFileNameAndPath != null)
								{
									this.logProgressBar.Value = 0;
									this.logProgressBar.Visible = true;
									this.label_logTimeRemaining.Text = "Estimated Time Remaining: Calculating...";
									this.label_logTimeRemaining.Visible = true;
									this.evAbortLogDownload.Reset();
									this.evLogDownloadAborted.Reset();
									// Appending asks for the whole range up to 13759. The update
									// handler cuts lastRegToGet short once the oldest record
									// received is no newer than the newest line already in the
									// file.
									logFileSettings.lastRegToGet = 13759;
									this.b_GettingLog = true;
									this.button_dlLog.Text = "Cancel Download";
									ThreadPool.QueueUserWorkItem(new WaitCallback(StartLogDownload));
									TraceVerbose("StartLogDownload queued in the thread pool", true);
								}
								else
								{
									TraceVerbose("Not downloading log since no file was chosen to append to.", true);
									SetStatusText1("Invalid Entry: Please Choose A File To Append The Log To.", 10);
									MessageBox.Show(this, "Please Choose A File To Append The Log To.", "Invalid Entry", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
							}
						}
						else
						{
							// iCpLoggedData still holds the nvoLoggedData min send time of the
							// last download, in tenths of a second. With a value of 10, the
							// message reads 2 × (10 + 10 × 13) = 280 seconds.
							int maxWaitTime = 2 * (10 + iCpLoggedData * 13);
							TraceInformation("Tried to restart log, but log abort has not yet cleared. Maximum wait time of " + maxWaitTime.ToString() + " seconds", true);
							MessageBox.Show(this, "The last log download was canceled or experienced an error. " + Environment.NewLine + "Please wait until the meter has cleared from the last log download request (up to " + maxWaitTime.ToString() + " seconds).", "CANNOT DOWNLOAD YET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
					else
					{
						// The codes are checked in order: 0, then -2, then -1. Any other value,
						// including an unexpected one, is reported as not online.
						string sStatus;
						if (iDeviceStatus == 0)
                        {
							sStatus = "Device Not Responsive. Cannot Download Log.";
						}
						else if (iDeviceStatus == -2)
                        {
							sStatus = "Device Has Not Been Commissioned. Cannot Download Log.";
						}
						else if (iDeviceStatus == -1)
                        {
							sStatus = "Management Mode is 'Defer Config Updates' (OffNet). Cannot Download Log.";
						}
						else
                        {
							sStatus = "Device is not online. Cannot Download Log.";
						}
						TraceInformation("Tried to download log, but " + sStatus, true);
						SetStatusText1(sStatus, 10);
						MessageBox.Show(this, sStatus, "CANNOT DOWNLOAD", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				else
				{
					// The cancel does not stop anything directly. It sets evAbortLogDownload and
					// fires logControlTimer after 10 ms, so the watchdog does the cleanup under
					// Locker_LogCancel. It also stops the interval-change wait timer so that no
					// held-back request goes out. The button reads "Canceling..." until
					// FinishLogDownload sets it back.
					TraceInformation("Log Download Abort Requested.", true);
					this.button_dlLog.Text = "Canceling...";
					this.evAbortLogDownload.Set();
					this.logControlTimer.Change(10, Timeout.Infinite);
					this.logIntervalChangeWaitTimer.Change(Timeout.Infinite, Timeout.Infinite);
				}
			}
			catch (System.Runtime.InteropServices.COMException ex)
            {
				TraceError("Error Starting Log Download:" + Environment.NewLine + ex.ToString(), true);
				SetStatusText1("Error Starting Log Download.", 10);
				System.Windows.Forms.MessageBox.Show(this, "Error Starting Log Download:" + Environment.NewLine + ex.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
 
        // --Receive Update From Meter Tab NV's--
        private void obServer_OnNvMonitorPointUpdateEvent(object nvMonitorPoint, object DataPoint, object Src)
        {
            // Handles every update from the monitor set opened in StartLogDownload. Each monitor
            // point's Tag was set there to its network variable's name, and the switch uses it to
            // pick the case. Any exception, including a failed int.Parse or cast, ends the
            // download as ERROR without writing a file.
            try
            {
                // With no download running, the update is only traced, so a late update cannot
                // touch the record arrays or send a request.
                if (b_GettingLog)
                {

                    // Ignore update if not in log download mode.

                    LcaNvMonitorPoint mp = (LcaNvMonitorPoint)nvMonitorPoint;

                    // Locker_LogCancel serializes this handler with StartLogDownload,
                    // FinishLogDownload and the cancel path of LogRequestWatchdog.
                    // FinishLogDownload takes the same lock again when called from in here, which
                    // a C# lock allows on the same thread.
                    lock (Locker_LogCancel)
                    {
                        switch ((string)mp.Tag)
                        {
                            case "nvoLogStatus":
                                string sNvoLogStatusMsg = "";
                                LcaDataPoint dpLogStatus = (LcaDataPoint)DataPoint;
                                ILcaDataPoint piLogWait = (LcaDataPoint)dpLogStatus.GetField("bit7");
                                // The bit's formatted text is parsed as an integer, so 0 or 1 is
                                // expected. Text that is not an integer throws, and the outer
                                // catch ends the download as ERROR.
                                int iLogWait = int.Parse(piLogWait.FormattedValue.ToString());
                                sNvoLogStatusMsg += "Received Update to nvoLogStatus. Bit7 = " + iLogWait;
                                piLogWait = (LcaDataPoint)dpLogStatus.GetField("bit2");
                                sNvoLogStatusMsg += ", Bit2 = " + piLogWait.FormattedValue.ToString(); ;
                                piLogWait = (LcaDataPoint)dpLogStatus.GetField("bit3");
                                sNvoLogStatusMsg += ", Bit3 = " + piLogWait.FormattedValue.ToString(); ;
                                piLogWait = (LcaDataPoint)dpLogStatus.GetField("bit4");
                                int iBit4 = int.Parse(piLogWait.FormattedValue.ToString());
                                sNvoLogStatusMsg += ", Bit4 = " + iBit4;
                                TraceVerbose(sNvoLogStatusMsg, true);

                                // bit4 is tested before bit7, so an update with both bits set
                                // cancels the download instead of marking a log wait. Ending as
                                // FAILOKAY still writes the packets already moved into LogRecords.
                                if (iBit4 == 1)
                                {
                                    TraceInformation("Received update to nvoLogStatus with bit4 set. Assuming that it is due to the demand subinterval being changed on the last interval. Canceling download.", true);
                                    // Both timers are stopped before the modal message box, so the
                                    // watchdog cannot fire while the user reads it and the lock is
                                    // held.
                                    this.logControlTimer.Change(Timeout.Infinite, Timeout.Infinite);
                                    this.logIntervalChangeWaitTimer.Change(Timeout.Infinite, Timeout.Infinite);
                                    System.Windows.Forms.MessageBox.Show(this, "Log download cannot be completed due to the demand subinterval (logging interval) being changed on the last interval. Please restart the download once the first subinterval has been completed.", "LOG DOWNLOAD STATUS", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    bool bKeepEmptyRecords = true;
                                    bool bShrinkArray = true;
                                    FinishLogDownload(FINISHTYPE.FAILOKAY, bKeepEmptyRecords, bShrinkArray);
                                }
                                else if (iLogWait == 1)
                                {
                                    // bLogWait stays true until an update arrives with bit7 clear.
                                    // The nvoLoggedData case reads it when packet 1 of a batch
                                    // arrives, to shift the request window.
                                    bLogWait = true;
                                    TraceVerbose("Notification of Log Wait given by meter", true);

                                    // 13759 is the last register in the range. When the current
                                    // request starts there, the shift would push it past the
                                    // range, so the download ends here with what it has.
                                    if (iLogRequestStartReg == 13759)
                                    {
                                        TraceInformation("User asked for last record, which is gone forever due to a log wait, so finishing log download.", true);
                                        FinishLogDownload(FINISHTYPE.SUCCESS, true, true);
                                    }

                                }
                                else
                                {
                                    // An update with bit7 clear ends the log wait, so the next
                                    // batch is not shifted.
                                    bLogWait = false;
                                }
                                break;

                            case "nvoLogNewestTime":
                                DateTime dtLatest = GetTimeFromDataPoint((LcaDataPoint)DataPoint);
                                string sDateTime = string.Format("{0} {1}", dtLatest.ToLongDateString(), dtLatest.ToLongTimeString());
                                // iNumRecordsRequested is 0 until StartLogDownload sets the first
                                // request, so an early update is traced as ignored. Either way,
                                // this case changes no state.
                                if (iNumRecordsRequested == 0)
                                {
                                    TraceVerbose("~~~~~~~~ Log Newest Time Updated But Ignored (" + sDateTime + ", in meter time).", true);
                                }
                                else
                                {
                                    TraceVerbose("~~~~~~~~~~~~~~~Log Write Occurred (" + sDateTime + ", in meter time)~~~~~~~~~~~~~~~~~~.", true);
                                }
                                break;

                            case "nvoAlert":
                                LcaDataPoint dpAlert = (LcaDataPoint)DataPoint;
                                ILcaDataPoint diBit7 = (LcaDataPoint)dpAlert.GetField("bit7");
                                // Convert.ToInt32 accepts the boxed value whatever its numeric
                                // type. The alert is only traced; it changes nothing in the
                                // download.
                                int iBit7 = System.Convert.ToInt32(diBit7.Value);
                                TraceInformation("Received update to nvoAlert: bit7 = " + iBit7.ToString(), true);
                                if (iBit7 == 1)
                                {
                                    TraceInformation("Modbus error while trying to download log. If it was from the log data, the meter will cancel the request, the plugin watchdog will expire and the same data will be requested again. If it was from an unrelated modbus request, then the records will send as usual.", true);
                                }
                                break;

                            case "nvoLoggedData":
                                {
                                    LcaDataPoint dpLoggedData = (LcaDataPoint)DataPoint;
                                    ILcaDataPoint ipPacketNumber = (LcaDataPoint)dpLoggedData.GetField("PacketNumber");
                                    // The packet number is the index into TempLogRecords and
                                    // bPacketsReceived for the current batch. The arrays accept
                                    // packets in any order, and the order is fixed only when the
                                    // batch is complete.
                                    int iPacketNumber = (int)ipPacketNumber.Value;

                                    // A packet with a number above 200 is dropped without counting
                                    // toward the batch.
                                    if (iPacketNumber > 200)
                                    {
                                        TraceInformation("Throwing out packet with PacketNumber > 200", true);
                                    }
                                    else
                                    {
                                        // A packet number already seen in this batch is discarded,
                                        // so a repeated update is not counted twice. The flags are
                                        // cleared when the batch completes.
                                        if (!bPacketsReceived[iPacketNumber])
                                        {
                                            {

                                                // Packet 1 arriving with the log-wait flag set is
                                                // taken as a new record having been written, so the
                                                // window moves up one register. The end moves with
                                                // it unless it is already 13759. Example: a start of
                                                // 8125 becomes 8126. If the start was 13700 with 125
                                                // requested, it becomes 13701, and 13700 + 125 >
                                                // 13759, so the count is cut to 13759 - 13701 + 1 =
                                                // 59.
                                                if (iPacketNumber == 1 && bLogWait)
                                                {
                                                    TraceVerbose(" -- Shifting Received Packets Because of LogWait Bit --", true);
                                                    iLogRequestStartReg++;
                                                    if (logFileSettings.lastRegToGet < 13759)
                                                    {
                                                        logFileSettings.lastRegToGet += 1;
                                                    }
                                                    if (iLogRequestStartReg - 1 + iNumRecordsRequested > 13759)
                                                    {
                                                        TraceVerbose("Shifted range is too long (Start Reg = " + iLogRequestStartReg + ", Num Records = " + iNumRecordsRequested + "). Shortening to what is left.", true);
                                                        iNumRecordsRequested = 13759 - iLogRequestStartReg + 1;
                                                    }
                                                }


                                                // Progress advances once for each new packet, before
                                                // the packet is stored.
                                                IncrementLogProgess();
                                                // The fields are copied out of the data point: the
                                                // three point values of both records as raw values,
                                                // the first record's time, and the second record's
                                                // time difference.
                                                TempLogRecords[iPacketNumber] = new LogRecord();
                                                ILcaDataPoint diBuffer;
                                                diBuffer = (LcaDataPoint)dpLoggedData.GetField(LOGRESPONSEFIELDS.RECORD1PT1);
                                                TempLogRecords[iPacketNumber].Record1Pt1 = diBuffer.RawValue;
                                                diBuffer = (LcaDataPoint)dpLoggedData.GetField(LOGRESPONSEFIELDS.RECORD1PT2);
                                                TempLogRecords[iPacketNumber].Record1Pt2 = diBuffer.RawValue;
                                                diBuffer = (LcaDataPoint)dpLoggedData.GetField(LOGRESPONSEFIELDS.RECORD1PT3);
                                                TempLogRecords[iPacketNumber].Record1Pt3 = diBuffer.RawValue;
                                                diBuffer = (LcaDataPoint)dpLoggedData.GetField(LOGRESPONSEFIELDS.RECORD2PT1);
                                                TempLogRecords[iPacketNumber].Record2Pt1 = diBuffer.RawValue;
                                                diBuffer = (LcaDataPoint)dpLoggedData.GetField(LOGRESPONSEFIELDS.RECORD2PT2);
                                                TempLogRecords[iPacketNumber].Record2Pt2 = diBuffer.RawValue;
                                                diBuffer = (LcaDataPoint)dpLoggedData.GetField(LOGRESPONSEFIELDS.RECORD2PT3);
                                                TempLogRecords[iPacketNumber].Record2Pt3 = diBuffer.RawValue;
                                                diBuffer = (LcaDataPoint)dpLoggedData.GetField(LOGRESPONSEFIELDS.RECORD1TIME);
                                                TempLogRecords[iPacketNumber].Record1Time = (int)diBuffer.Value;
                                                diBuffer = (LcaDataPoint)dpLoggedData.GetField(LOGRESPONSEFIELDS.RECORD2TIMEDIFF);
                                                TempLogRecords[iPacketNumber].Record2TimeDiff = (UInt16)diBuffer.Value;
                                                string sMessage = "Received Log Packet " + iPacketNumber
                                                    + " (" + TempLogRecords[iPacketNumber].Record1_DateTime.ToShortDateString() + " " + TempLogRecords[iPacketNumber].Record1_DateTime.ToLongTimeString()
                                                        + ")" + Environment.NewLine + " -Second Log " + iPacketNumber;
                                                // A time difference of 65535 marks a packet that
                                                // holds only one record, so it counts 1 toward the
                                                // batch instead of 2. Example: 62 full packets plus
                                                // one with 65535 give 62 × 2 + 1 = 125, which
                                                // completes a 125-record request.
                                                if (TempLogRecords[iPacketNumber].Record2TimeDiff != 65535)
                                                {
                                                    iNumLogRecordsReceived = iNumLogRecordsReceived + 2;
                                                    sMessage += " (" + TempLogRecords[iPacketNumber].Record2_DateTime.ToShortDateString() + " " + TempLogRecords[iPacketNumber].Record2_DateTime.ToLongTimeString() + ")";
                                                }
                                                else
                                                {
                                                    iNumLogRecordsReceived = iNumLogRecordsReceived + 1;
                                                    sMessage += " Blank";
                                                }
                                                TraceVerbose(sMessage, true);
                                                // The packet is flagged only after it is stored, so
                                                // a duplicate that arrives later is discarded by the
                                                // check above.
                                                bPacketsReceived[iPacketNumber] = true;

                                                // The batch is complete once the counted records
                                                // reach the request. The count can exceed it by one:
                                                // 63 full packets give 126 for a request of 125.
                                                if (iNumLogRecordsReceived >= iNumRecordsRequested)
                                                {
                                                    TraceInformation("ALL " + iNumLogRecordsReceived + " RECORDS RECEIVED!!!", true);
                                                    int iNumRecordsReturnedEmpty = 0;
                                                    // A first-record time not after 2000-01-01 00:00
                                                    // counts as empty. FinishLogDownload skips records
                                                    // against the same baseline when writing.
                                                    DateTime dtEmpty = new DateTime(2000, 1, 1, 0, 0, 0);
                                                    // Packets move into LogRecords in packet-number
                                                    // order, skipping numbers that never arrived, and
                                                    // their temporary slots are nulled for the next
                                                    // batch. iLogArrayIndex keeps counting across
                                                    // batches.
                                                    for (int i = 0; i < TempLogRecords.Length; i++)
                                                    {
                                                        if (TempLogRecords[i] != null)
                                                        {
                                                            // see if very earliest time is 0.
                                                            if (TempLogRecords[i].Record1_DateTime.CompareTo(dtEmpty) <= 0)
                                                            {
                                                                iNumRecordsReturnedEmpty++;
                                                            }

                                                            LogRecords[iLogArrayIndex] = TempLogRecords[i];
                                                            TempLogRecords[i] = null;
                                                            if (iLogArrayIndex < LogRecords.Length)
                                                            {
                                                                iLogArrayIndex++;
                                                            }
                                                            else
                                                            {
                                                                TraceError("Trying to write to array index greater than LogRecords.Length (" + LogRecords.Length + "). Writing values up until this point", true);
                                                                MessageBox.Show(this, "Trying to write to array index greater than LogRecords.Length (" + LogRecords.Length + "). Writing values up until this point.", "LOG DOWNLOAD PROBLEM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                                FinishLogDownload(FINISHTYPE.FAILOKAY, true, true);

                                                                return;
                                                            }
                                                        }
                                                    }

                                                    // Clearing the flags lets the next batch reuse the
                                                    // same packet numbers.
                                                    for (int i = 0; i < bPacketsReceived.Length; i++)
                                                    {
                                                        bPacketsReceived[i] = false;
                                                    }
                                                    // The batch count is added to the running total that
                                                    // FinishLogDownload reports, then reset for the next
                                                    // batch.
                                                    iTotalLogRecordsReceived = iTotalLogRecordsReceived + iNumLogRecordsReceived;
                                                    iNumLogRecordsReceived = 0;

                                                    // Empty records mean the meter has not written that
                                                    // far yet, so lastRegToGet is pulled back to the end
                                                    // of this batch and the step below finds nothing
                                                    // left. Example: a start of 8000 with 125 requested
                                                    // gives lastRegToGet 8124. The next start is then
                                                    // 8125, and 8124 - 8125 + 1 = 0 records, which
                                                    // finishes as SUCCESS.
                                                    if (iNumRecordsReturnedEmpty > 0)
                                                    {
                                                        logFileSettings.lastRegToGet = iLogRequestStartReg + iNumRecordsRequested - 1;

                                                        TraceVerbose(iNumRecordsReturnedEmpty + " records in the last request were returned empty (meter hasn't written them yet, so we are at the " + Environment.NewLine + "end of the log). Stopping the log download at this point. Setting last reg to get to " + logFileSettings.lastRegToGet, true);
                                                    }
                                                    else
                                                    {
                                                        // When appending, LogRecords[iLogArrayIndex - 1] is
                                                        // the oldest record received so far, because the
                                                        // array runs from the newest. Once that record is no
                                                        // newer than DTLastExisting, the newest time in the
                                                        // file, later batches hold only older records. The
                                                        // download is then cut at the end of this batch in
                                                        // the same way as above.
                                                        if (!logFileSettings.bNewFile)
                                                        {
                                                            if (LogRecords[iLogArrayIndex - 1].Record1_DateTime.CompareTo(logFileSettings.DTLastExisting) <= 0)
                                                            {
                                                                logFileSettings.lastRegToGet = iLogRequestStartReg + iNumRecordsRequested - 1;
                                                                TraceVerbose("Appending and timestamp of last packet is earlier than the timestamp of the earliest in the existing file, so we can stop. Setting last reg to get to " + logFileSettings.lastRegToGet, true);
                                                            }
                                                        }
                                                    }

                                                    // The next window is a full 125 registers if it fits
                                                    // below lastRegToGet; otherwise it is whatever
                                                    // remains. Example with lastRegToGet 13759: a start
                                                    // of 13500 moves to 13625 with 125. Then 13625 + 125
                                                    // = 13750, which is above 13634, so the start
                                                    // becomes 13750 with 13759 - 13750 + 1 = 10. After
                                                    // that the count is 0 and the download ends.
                                                    if (iLogRequestStartReg + iNumRecordsRequested <= logFileSettings.lastRegToGet - 125)
                                                    {
                                                        iLogRequestStartReg = iLogRequestStartReg + iNumRecordsRequested;
                                                        iNumRecordsRequested = 125;
                                                    }
                                                    else
                                                    {
                                                        iLogRequestStartReg = iLogRequestStartReg + iNumRecordsRequested;
                                                        iNumRecordsRequested = logFileSettings.lastRegToGet - iLogRequestStartReg + 1;
                                                        if (iNumRecordsRequested <= 0)
                                                        {
                                                            TraceVerbose("We have all records, so finish the log download", true);
                                                            FinishLogDownload(FINISHTYPE.SUCCESS, true, true);
                                                            // break leaves the switch, so no further request is
                                                            // sent after FinishLogDownload has closed the
                                                            // monitor set.
                                                            break;
                                                        }
                                                    }
                                                    // Inside the interval-change wait window, the
                                                    // request is not sent yet. The window shifts up by
                                                    // one, as for a log wait, and
                                                    // logIntervalChangeWaitTimer is set to the end of
                                                    // the wait so that
                                                    // RequestLogDataAfterIntervalChangeWait can send it.
                                                    // The watchdog gets the remaining wait plus 10
                                                    // seconds. With 45 seconds left, the timer is set to
                                                    // 45000 ms and the watchdog to 55 s.
                                                    if (bLogIntervalChangeWait == true && DateTime.Now.CompareTo(dtLogIntervalChangeWaitStart) >= 0 &&
                                                        DateTime.Now.CompareTo(dtLogIntervalChangeWaitEnd) <= 0)
                                                    {
                                                        // plugin is waiting to request remaining data after an interval change has happened.
                                                        TraceInformation("Scheduling log request for after log interval change wait is over.", true);
                                                        TraceVerbose("Shifting request by one because a write will occur during the log interval change wait.", true);
                                                        this.iLogRequestStartReg++;
                                                        if (logFileSettings.lastRegToGet < 13759)
                                                        {
                                                            logFileSettings.lastRegToGet += 1;
                                                        }
                                                        if (iLogRequestStartReg - 1 + iNumRecordsRequested > 13759)
                                                        {
                                                            TraceVerbose("Shifted range is too long (Start Reg = " + iLogRequestStartReg + ", Num Records = " + iNumRecordsRequested + "). Shortening to what is left.", true);
                                                            iNumRecordsRequested = 13759 - iLogRequestStartReg + 1;
                                                        }
                                                        // The remaining milliseconds are cut to an int, and
                                                        // dividing by 1000 drops the fraction of a second
                                                        // before the 10 seconds are added.
                                                        int iWatchDog = (int)(dtLogIntervalChangeWaitEnd.Subtract(DateTime.Now).TotalSeconds * 1000);
                                                        logIntervalChangeWaitTimer.Change(iWatchDog, Timeout.Infinite);
                                                        RefreshLogRequestWatchdog(iWatchDog / 1000 + 10);
                                                    }
                                                    else
                                                    {
                                                        // Outside the wait, the next request goes out at
                                                        // once: first the length, then the start register,
                                                        // each after a 200 ms pause, in the same order as
                                                        // StartLogDownload. The watchdog is then rearmed
                                                        // with its default time.
                                                        TraceInformation("Sending Update to nviLogRequestLen (" + iNumRecordsRequested + ").", true);
                                                        ILcaDataPoint dpLogRequestLen = (LcaDataPoint)mp_nviLogRequestLen.DataPoint;
                                                        System.Threading.Thread.Sleep(200);
                                                        dpLogRequestLen.FormattedValue = iNumRecordsRequested.ToString();

                                                        TraceInformation("Sending Update to nviRequestSample (" + iLogRequestStartReg + ").", true);
                                                        ILcaDataPoint dpRequestSample = (LcaDataPoint)mp_nviRequestSample.DataPoint;
                                                        System.Threading.Thread.Sleep(200);
                                                        dpRequestSample.FormattedValue = iLogRequestStartReg.ToString();

                                                        RefreshLogRequestWatchdog();
                                                    }

                                                    // Only new-file downloads show an estimate. When
                                                    // appending, lastRegToGet stays at 13759 until the
                                                    // date check above cuts it.
                                                    if (logFileSettings.bNewFile)
                                                    {
                                                        // Polls left is the number of 125-register batches
                                                        // still to get, rounded up. Each poll takes 10 + 9 ×
                                                        // iCpLoggedData seconds, or 23 when iCpLoggedData is
                                                        // 0. Example: iCpLoggedData 10 gives 100 s per poll.
                                                        // With a start of 8125 and lastRegToGet 13759, 5635
                                                        // / 125 rounds up to 46 polls, or 4600 s, shown as
                                                        // 76 minutes, 40 seconds.
                                                        int iLogDLPollsRemaining = (int)Math.Ceiling((logFileSettings.lastRegToGet - iLogRequestStartReg + 1) / 125.0);
                                                        int iSecondsPerPoll;

                                                        if (iCpLoggedData > 0)
                                                        {
                                                            iSecondsPerPoll = 10 + iCpLoggedData * 9;
                                                        }
                                                        else
                                                        {
                                                            iSecondsPerPoll = 23;
                                                        }
                                                        int iSecondsRemaining = iSecondsPerPoll * iLogDLPollsRemaining;
                                                        if (bLogIntervalChangeWait)
                                                        {
                                                            // log download is waiting for interval change, estimate including time remaining until it can occur.
                                                            iSecondsRemaining += (int)dtLogIntervalChangeWaitEnd.Subtract(DateTime.Now).TotalSeconds;
                                                        }
                                                        int iMinutesRemaining = iSecondsRemaining / 60;
                                                        iSecondsRemaining -= iMinutesRemaining * 60;
                                                        string sMsg = string.Format("Estimated Time Remaining: {0} minutes, {1} seconds", iMinutesRemaining, iSecondsRemaining);
                                                        BeginInvokeSetLogTimeLeftString(sMsg);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            TraceVerbose("Discarding Duplicate Log Packet Number" + iPacketNumber + ".", true);
                                        }
                                    }
                                }
                                break;

                            default:
                                // Updates to the two input points, nviRequestSample and
                                // nviLogRequestLen, also come from the monitor set. They land here
                                // and are only traced.
                                TraceVerbose("Received Update For NV '" + (string)mp.Tag + "'.", true);
                                break;
                        }
                    }
                }
                else
                {
                    TraceVerbose("Received update to NV '" + (string)mp_nviLogRequestLen.Tag + "' while b_GettingLog is false", true);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure while handling an update ends the download as ERROR. No file is
                // written, the array keeps its full size, and a restart must wait for
                // ClearLogForRestart.
                TraceError("Error Processing NV Update:" + ex.ToString(), true);
                FinishLogDownload(FINISHTYPE.ERROR, false, false);
            }
        }

        /// <summary>
        /// Sends the window that was held back during an interval-change wait; the update handler
        /// has already shifted it by one register. Clearing bLogIntervalChangeWait lets the next
        /// completed batch request at once. logIntervalChangeWaitTimer is stopped first so it fires
        /// only once.
        /// </summary>
        private void RequestLogDataAfterIntervalChangeWait(object ob)
        {
            logIntervalChangeWaitTimer.Change(Timeout.Infinite, Timeout.Infinite);
            bLogIntervalChangeWait = false;
            TraceInformation("RequestLogDataAfterIntervalChangeWait Sending Update to nviLogRequestLen (" + iNumRecordsRequested + ").", true);
            ILcaDataPoint dpLogRequestLen = (LcaDataPoint)mp_nviLogRequestLen.DataPoint;
            System.Threading.Thread.Sleep(200);
            dpLogRequestLen.FormattedValue = iNumRecordsRequested.ToString();

            TraceInformation("RequestLogDataAfterIntervalChangeWait Sending Update to nviRequestSample (" + iLogRequestStartReg + ")...", true);
            ILcaDataPoint dpRequestSample = (LcaDataPoint)mp_nviRequestSample.DataPoint;
            System.Threading.Thread.Sleep(200);
            dpRequestSample.FormattedValue = iLogRequestStartReg.ToString();

            // The watchdog gets its default time again now that the request is out.
            RefreshLogRequestWatchdog();
        }

        /// <summary>
        /// An iSeconds of -1 selects the default of 2 × (10 + 13 × iCpLoggedData) seconds. With
        /// iCpLoggedData 20, that is 2 × 270 = 540 s, armed as 540000 ms. A period of
        /// Timeout.Infinite makes the timer fire once, and each call pushes the deadline out again.
        /// </summary>
        private void RefreshLogRequestWatchdog(int iSeconds = -1)
        {
            int iSetWatchDog;
            if (iSeconds == -1)
            {
                iSetWatchDog = 1000 * 2 * (10 + iCpLoggedData * 13);
            }
            else
            {
                iSetWatchDog = 1000 * iSeconds;
            }
            logControlTimer.Change(iSetWatchDog, Timeout.Infinite);
            TraceVerbose("Log Watchdog refreshed to " + iSetWatchDog + " milliseconds.", true);
        
        }
        /// <summary>
        /// Runs when logControlTimer expires, either because a batch stalled or because the cancel
        /// button set a 10 ms delay. If the abort event is set, the download ends as CANCEL.
        /// Otherwise the device's nvoLogStatus bit4 is read to tell an interval change (FAILOKAY)
        /// from any other stall (ERROR).
        /// </summary>
        private void LogRequestWatchdog(object ob)
        {
            try
            {
                // Both timers are stopped first, so neither fires again while this runs or while a
                // message box is open.
                logControlTimer.Change(Timeout.Infinite, Timeout.Infinite);
                logIntervalChangeWaitTimer.Change(Timeout.Infinite, Timeout.Infinite);

                // If the download has already finished, this expiry is only traced.
                if (b_GettingLog)
                {
                    if (evAbortLogDownload.WaitOne(0))
                    {
                        // The cleanup runs under Locker_LogCancel, so it cannot interleave with a
                        // packet update.
                        lock (Locker_LogCancel)
                        {
                            // user has requested log abort, clean up!
                            if (!evLogDownloadAborted.WaitOne(0))
                            {
                                // evLogDownloadAborted is set after the first cleanup, so a later
                                // expiry with the abort still set does nothing. CANCEL writes no
                                // file, and TraceFlush runs before the event is set.
                                TraceInformation("Watchdog expired and found Abort event set. Cleaning up log download.", true);
                                bool bKeepEmptyRecords = false;
                                bool bShrinkArray = true;
                                FinishLogDownload(FINISHTYPE.CANCEL, bKeepEmptyRecords, bShrinkArray);
                                TraceFlush();
                                evLogDownloadAborted.Set();
                            }
                            else
                            {
                                TraceInformation("Watchdog expired and found Abort event set, but not doing anything since evLogDownloadAborted event is already set.", true);
                            }
                        }
                    }
                    else
                    {
                        // The device status is checked again, using the same meaning of 4 as in
                        // the button handler.
                        int iDeviceStatus = IsDeviceResponsive();
                        if (iDeviceStatus == 4)
                        {
                            // nvoLogStatus is fetched from the device interface and read now,
                            // instead of waiting for a monitor update.
                            LcaNetworkVariable nvoLogStatus = (LcaNetworkVariable)this.theDevice.Interface.NetworkVariables.ItemByProgrammaticName("nvoLogStatus");
                            LcaDataPoint dpLogStatus = (LcaDataPoint)nvoLogStatus.GetDataPoint((short)0);
                            dpLogStatus.Read();
                            ILcaDataPoint piLogInterval = (LcaDataPoint)dpLogStatus.GetField("bit4");
                            int iBit4 = -1;
                            // int.TryParse sets iBit4 to 0 when the text does not parse,
                            // overwriting the -1, so such a read takes the ERROR branch.
                            int.TryParse(piLogInterval.FormattedValue.ToString(), out iBit4);
                            TraceInformation("nvoLogStatus.bit4 = " + iBit4, true);
                            if (iBit4 == 1)
                            {
                                // we are waiting for an interval change
                                TraceInformation("!!!!!   The watchdog has expired. Bit4 of nvoLogStatus is set, Assuming that it is due to the demand subinterval being changed on the last interval. Canceling download.", true);
                                MessageBox.Show(this, "Log download cannot be completed due to the demand subinterval (logging interval) " + Environment.NewLine + "being changed on the last interval. Please restart the download" + Environment.NewLine + "once the first subinterval has been completed.", "LOG DOWNLOAD WATCHDOG", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                bool bKeepEmptyRecords = true;
                                bool bShrinkArray = true;
                                FinishLogDownload(FINISHTYPE.FAILOKAY, bKeepEmptyRecords, bShrinkArray);
                            }
                            else
                            {
                                TraceError("Watchdog that is not a logging interval change wait. Canceling log download.", true);
                                MessageBox.Show(this, "A watchdog timeout occurred. Canceling log download.", "LOG DOWNLOAD PROBLEM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // ERROR writes nothing and leaves the array unshrunk;
                                // FinishLogDownload then starts the restart delay.
                                bool bKeepEmptyRecords = false;
                                bool bShrinkArray = false;
                                FinishLogDownload(FINISHTYPE.ERROR, bKeepEmptyRecords, bShrinkArray);
                            }
                        }
                        else
                        {
                            TraceError("Device is not responding and online (status is " + iDeviceStatus + "). Canceling log download.", true);
                            MessageBox.Show(this, "Device is not responding (status is " + iDeviceStatus + "). Canceling log download.", "LOG DOWNLOAD PROBLEM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            bool bKeepEmptyRecords = false;
                            bool bShrinkArray = false;
                            FinishLogDownload(FINISHTYPE.ERROR, bKeepEmptyRecords, bShrinkArray);
                            TraceFlush();
                        }

                    }
                }
                else
                {
                    TraceVerbose("Log request watchdog thrown out since b_GettingLog is false", true);
                }
            }
            catch (System.Exception ex)
            {
                // An exception anywhere in here, such as a failed device read, ends the download
                // as ERROR.
                TraceError("Error in Log Download Watchdog. Details: " + ex.ToString(), true);
                MessageBox.Show(this, "Error in Log Download Watchdog. Details: " + ex.ToString(), "LOG DOWNLOAD PROBLEM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                bool bKeepEmptyRecords = false;
                bool bShrinkArray = false;
                FinishLogDownload(FINISHTYPE.ERROR, bKeepEmptyRecords, bShrinkArray);
            }
        }

        /// <summary>
        /// Runs on a pool thread once button_dlLog_Click has checked the inputs. It saves the
        /// logging setup and stops logging while the log is read, so that no new record shifts the
        /// registers, opens the monitor set on the log points and sends the first request. The
        /// update handler takes the download on from there.
        /// </summary>
        private void StartLogDownload(object ob)
        {
            // The lock keeps a cancel and the first packets from running before the request is out.
            lock (Locker_LogCancel)
            {
                try
                {
                    // The cancel button can reach FinishLogDownload through the watchdog before
                    // this work item runs. In that case b_GettingLog is already false and nothing
                    // is started.
                    if (!b_GettingLog)
                    {
                        TraceVerbose("Log download canceled before it started.", true);
                        return;
                    }
                    TraceVerbose("StartLogDownload entered.", true);
                    // theDevice is read under Locker_Device and kept in netAppDevice, which
                    // FinishLogDownload later uses to restore logging.
                    lock (Locker_Device)
                        netAppDevice = theDevice;
                    myInterface = (LcaInterface)netAppDevice.Interface;
                    myNVs = (LcaNetworkVariables)myInterface.NetworkVariables;
                    // The six network variables are looked up by programmatic name and kept in
                    // fields for the monitor set built below.
                    nvoLoggedData = (LcaNetworkVariable)myNVs.ItemByProgrammaticName("nvoLoggedData");
                    nviRequestSample = (LcaNetworkVariable)myNVs.ItemByProgrammaticName("nviRequestSample");
                    nviLogRequestLen = (LcaNetworkVariable)myNVs.ItemByProgrammaticName("nviLogRequestLen");
                    nvoLogStatus = (LcaNetworkVariable)myNVs.ItemByProgrammaticName("nvoLogStatus");
                    nvoLogNewestTime = (LcaNetworkVariable)myNVs.ItemByProgrammaticName("nvoLogNewestTime");
                    nvoAlert = (LcaNetworkVariable)myNVs.ItemByProgrammaticName("nvoAlert");

                    // The meter sends one packet per min send time of nvoLoggedData, given in tenths
                    // of a second here; the watchdog and the time estimate are made from it.
                    LcaConfigProperty cpMinSendTime = (LcaConfigProperty)((LcaConfigProperties)nvoLoggedData.ConfigProperties)["SCPTminSendTime"];
                    // Convert.ToInt32 rounds to the nearest integer. Example: a min send time of
                    // 1.5 s gives 15, so the default watchdog is 2 × (10 + 15 × 13) = 410 s.
                    iCpLoggedData = Convert.ToInt32(((LcaDataPoint)cpMinSendTime.GetDataPoint(0, 1)).Value / 0.1);

                    LcaConfigProperty cpLogConfig = GetLogConfigProperty(netAppDevice);
                    LcaDataPoint dpLogConfig = (LcaDataPoint)cpLogConfig.GetDataPoint(0, 1);
                    // Slots 1 to 3 mirror the fields point1 to point3. Whether each point is a
                    // float decides how FinishLogDownload writes its column.
                    for (int i = 1; i <= 3; i++)
                    {
                        iSavedLogPoints[i] = Convert.ToInt32(((LcaDataPoint)dpLogConfig.GetField("point" + i)).Value);
                        bLogValuesAreFloat[i] = IsLogPointAFloat(iSavedLogPoints[i]);
                    }
                    // bit7 of the logging config is read as the logging-enabled flag. Only if
                    // logging was on is it turned off here, leaving bReEnableLogging true so
                    // FinishLogDownload turns it back on; bit6 is carried over unchanged.
                    bReEnableLogging = ((LcaDataPoint)dpLogConfig.GetField("bit7")).FormattedValue == "1";
                    if (bReEnableLogging)
                    {
                        TraceInformation("Disabling logging for the log download.", true);
                        bool bSingleShot = ((LcaDataPoint)dpLogConfig.GetField("bit6")).FormattedValue == "1";
                        ((LcaDataPoint)cpLogConfig.GetDataPoint(0, 0)).FormattedValue = LogConfigText(false, bSingleShot, iSavedLogPoints);
                    }

                    // When appending, only records newer than the newest one in the file are written.
                    bCheckDateBeforeWritingLogRecords = !logFileSettings.bNewFile;
                    if (bCheckDateBeforeWritingLogRecords)
                    {
                        // The search starts from the same 2000-01-01 baseline as the empty-record
                        // checks. Lines whose first comma-separated field is not a date, such as
                        // the header row, are skipped. DTLastExisting ends as the newest time in
                        // the file.
                        logFileSettings.DTLastExisting = new DateTime(2000, 1, 1, 0, 0, 0);
                        foreach (string sLine in File.ReadAllLines(logFileSettings.ExistingFileNameAndPath))
                        {
                            DateTime dtLine;
                            if (DateTime.TryParse(sLine.Split(',')[0], out dtLine) && dtLine > logFileSettings.DTLastExisting)
                            {
                                logFileSettings.DTLastExisting = dtLine;
                            }
                        }
                        TraceVerbose("Newest record in the existing log file: " + logFileSettings.DTLastExisting, true);
                    }

                    // LogRecords holds packets, not records, across all batches. TempLogRecords
                    // and bPacketsReceived hold a single batch, indexed by packet number.
                    LogRecords = new LogRecord[7000];
                    TempLogRecords = new LogRecord[200];
                    bPacketsReceived = new bool[200];
                    iLogArrayIndex = 0;
                    iTotalLogRecordsReceived = 0;
                    iNumLogRecordsReceived = 0;
                    dLogProgress = 0.0;
                    bLogWait = false;
                    // Every download starts at register 8000. The first request is at most 125
                    // records: 10 records (lastRegToGet 8009) ask for 8009 - 8000 + 1 = 10, and
                    // all records ask for 125.
                    iLogRequestStartReg = 8000;
                    iNumRecordsRequested = Math.Min(125, logFileSettings.lastRegToGet - iLogRequestStartReg + 1);

                    // Each monitor point is tagged with its network variable's name, which is what
                    // the update handler switches on.
                    obServer = new LcaObjectServer();
                    obServer.OnNvMonitorPointUpdateEvent += new LcaNvMonitorPointUpdateEventHandler(obServer_OnNvMonitorPointUpdateEvent);
                    MyMonitorSets = (LcaMonitorSets)obServer.MonitorSets;
                    monSet = (LcaMonitorSet)MyMonitorSets.Add(LoggingMonSetName);
                    SetMonitorPoints = (LcaNvMonitorPoints)monSet.NvMonitorPoints;
                    mp_nvoLoggedData = SetMonitorPoints.Add(nvoLoggedData);
                    mp_nvoLoggedData.Tag = "nvoLoggedData";
                    mp_nvoLogStatus = SetMonitorPoints.Add(nvoLogStatus);
                    mp_nvoLogStatus.Tag = "nvoLogStatus";
                    mp_nvoLogNewestTime = SetMonitorPoints.Add(nvoLogNewestTime);
                    mp_nvoLogNewestTime.Tag = "nvoLogNewestTime";
                    mp_nvoAlert = SetMonitorPoints.Add(nvoAlert);
                    mp_nvoAlert.Tag = "nvoAlert";
                    mp_nviRequestSample = SetMonitorPoints.Add(nviRequestSample);
                    mp_nviRequestSample.Tag = "nviRequestSample";
                    mp_nviLogRequestLen = SetMonitorPoints.Add(nviLogRequestLen);
                    mp_nviLogRequestLen.Tag = "nviLogRequestLen";
                    monSet.Open();

                    // The length goes to nviLogRequestLen first, then the start register to
                    // nviRequestSample, with a 200 ms pause before each write. Later batches use
                    // the same order.
                    TraceInformation("Sending Update to nviLogRequestLen (" + iNumRecordsRequested + ").", true);
                    ILcaDataPoint dpLogRequestLen = (LcaDataPoint)mp_nviLogRequestLen.DataPoint;
                    System.Threading.Thread.Sleep(200);
                    dpLogRequestLen.FormattedValue = iNumRecordsRequested.ToString();

                    TraceInformation("Sending Update to nviRequestSample (" + iLogRequestStartReg + ").", true);
                    ILcaDataPoint dpRequestSample = (LcaDataPoint)mp_nviRequestSample.DataPoint;
                    System.Threading.Thread.Sleep(200);
                    dpRequestSample.FormattedValue = iLogRequestStartReg.ToString();

                    // Arms the watchdog with its default time. If no batch completes before it
                    // expires, LogRequestWatchdog ends the download.
                    RefreshLogRequestWatchdog();
                }
                catch (System.Exception ex)
                {
                    // A failure anywhere in the setup ends the download as ERROR. The full
                    // exception goes to the trace and only its message to the user, through
                    // InvokeMessageBox, since this runs on a pool thread.
                    TraceError("Error Starting Log Download:" + Environment.NewLine + ex.ToString(), true);
                    InvokeMessageBox("Error Starting Log Download:" + Environment.NewLine + ex.Message, "LOG DOWNLOAD PROBLEM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    FinishLogDownload(FINISHTYPE.ERROR, false, false);
                }
            }
        }

        /// <summary>
        /// Ends the download once: closes the monitor set, writes the records of a download that
        /// ended (SUCCESS) or stopped for a reason the user was told of (FAILOKAY) to the CSV file,
        /// restores the logging that StartLogDownload stopped and resets the tab. After any other
        /// end the meter may still be answering the last request, so a new download waits for
        /// ClearLogForRestart. bShrinkArray cuts the record array to the records received.
        /// </summary>
        private void FinishLogDownload(FINISHTYPE finishType, bool bKeepEmptyRecords, bool bShrinkArray)
        {
            lock (Locker_LogCancel)
            {
                // The b_GettingLog check under the lock makes any second call, whether from a late
                // packet or the watchdog, return at once, so the file is written at most once.
                if (!b_GettingLog)
                {
                    TraceVerbose("Not finishing log download (" + finishType + ") since no download is running.", true);
                    return;
                }
                TraceInformation("Finishing log download (" + finishType + "), " + iTotalLogRecordsReceived + " records received.", true);
                // The timers stop first, so no watchdog or held-back request runs against a
                // download being torn down.
                logControlTimer.Change(Timeout.Infinite, Timeout.Infinite);
                logIntervalChangeWaitTimer.Change(Timeout.Infinite, Timeout.Infinite);
                b_GettingLog = false;

                string sResult;
                try
                {
                    if (monSet != null)
                    {
                        // Closing the set and detaching the handler end the updates for this
                        // download. monSet is nulled so a later call skips this step.
                        monSet.Close();
                        obServer.OnNvMonitorPointUpdateEvent -= new LcaNvMonitorPointUpdateEventHandler(obServer_OnNvMonitorPointUpdateEvent);
                        monSet = null;
                    }

                    // With bShrinkArray false, the array keeps its 7000 slots and the unused ones
                    // stay null. The write loop below reads only up to iLogArrayIndex.
                    if (bShrinkArray)
                    {
                        Array.Resize(ref LogRecords, iLogArrayIndex);
                    }

                    if (finishType == FINISHTYPE.SUCCESS || finishType == FINISHTYPE.FAILOKAY)
                    {
                        string sLogPath;
                        // The path is the chosen file when appending. For a new file, it is a
                        // unique name from LogFile.CreateUniqueFilename when a date is to be
                        // added, or else folder + name + ".csv", with the folder holding a
                        // trailing separator.
                        if (!logFileSettings.bNewFile)
                        {
                            sLogPath = logFileSettings.ExistingFileNameAndPath;
                        }
                        else if (logFileSettings.bAppendDate)
                        {
                            sLogPath = LogFile.CreateUniqueFilename(logFileSettings.NewFileName, logFileSettings.NewFolderPath, true);
                        }
                        else
                        {
                            sLogPath = logFileSettings.NewFolderPath + logFileSettings.NewFileName + ".csv";
                        }
                        // The second argument is true only when appending to an existing file.
                        logCSV = new LogFile(sLogPath, !logFileSettings.bNewFile, true);
                        if (logCSV.IsOpen)
                        {
                            // Only a new file gets a header row: Date/Time, then one name per log
                            // point. LogPointIndex finds the point in the point list, and the
                            // column name is the text after the first '-' of that combo box item,
                            // trimmed; for example, an item "A - B" gives "B". A point that is not
                            // found is written as its number.
                            if (logFileSettings.bNewFile)
                            {
                                logCSV.AddString("Date/Time");
                                for (int iPoint = 1; iPoint <= 3; iPoint++)
                                {
                                    int iIndex = LogPointIndex(iSavedLogPoints[iPoint]);
                                    logCSV.AddString(iIndex < 0 ? iSavedLogPoints[iPoint].ToString() : ((string)cb_logging_point1.Items[iIndex]).Split('-')[1].Trim());
                                }
                                logCSV.NewLine();
                            }

                            // The array runs from the newest record (register 8000) and the file from
                            // the oldest; in a packet the second record is the older one. A time
                            // difference of 65535 means there is no second record, 0 that the meter
                            // has not written it.
                            DateTime dtEmpty = new DateTime(2000, 1, 1, 0, 0, 0);
                            int iWritten = 0;
                            for (int i = iLogArrayIndex - 1; i >= 0; i--)
                            {
                                LogRecord rec = LogRecords[i];
                                for (int iRecord = 2; iRecord >= 1; iRecord--)
                                {
                                    if (iRecord == 2 && (rec.Record2TimeDiff == 65535 || rec.Record2TimeDiff == 0))
                                    {
                                        continue;
                                    }
                                    DateTime dtRecord = iRecord == 1 ? rec.Record1_DateTime : rec.Record2_DateTime;
                                    object[] values = iRecord == 1 ? new object[] { rec.Record1Pt1, rec.Record1Pt2, rec.Record1Pt3 } : new object[] { rec.Record2Pt1, rec.Record2Pt2, rec.Record2Pt3 };
                                    // A row is skipped if its time is not after the 2000-01-01
                                    // baseline. When appending, a row is also skipped if it is not
                                    // newer than the newest row already in the file, so an append
                                    // adds only new rows.
                                    if (dtRecord <= dtEmpty || (bCheckDateBeforeWritingLogRecords && dtRecord <= logFileSettings.DTLastExisting))
                                    {
                                        continue;
                                    }
                                    // Times are written as yyyy-MM-dd HH:mm:ss, which the
                                    // DateTime.TryParse in StartLogDownload reads back on the next
                                    // append.
                                    logCSV.AddString(dtRecord.ToString("yyyy-MM-dd HH:mm:ss"));
                                    for (int iPoint = 1; iPoint <= 3; iPoint++)
                                    {
                                        // Each column is written as a float or an int according to
                                        // the point type found in StartLogDownload.
                                        if (bLogValuesAreFloat[iPoint])
                                        {
                                            logCSV.AddNumber(Convert.ToSingle(values[iPoint - 1]));
                                        }
                                        else
                                        {
                                            logCSV.AddNumber(Convert.ToInt32(values[iPoint - 1]));
                                        }
                                    }
                                    logCSV.NewLine();
                                    // iWritten counts rows, not packets, and goes into the status
                                    // text.
                                    iWritten++;
                                }
                            }
                            logCSV.WriteAndClose();
                            sResult = iWritten + " Log Records Written To " + sLogPath;
                        }
                        else
                        {
                            // If LogFile cannot open the path, the records are not written, and
                            // the user is told through InvokeMessageBox.
                            sResult = "Could Not Open The Log File " + sLogPath;
                            InvokeMessageBox(sResult, "LOG DOWNLOAD PROBLEM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else if (finishType == FINISHTYPE.CANCEL)
                    {
                        sResult = "Log Download Canceled.";
                    }
                    else
                    {
                        sResult = "Log Download Failed.";
                    }

                    // Logging is turned back on only if StartLogDownload turned it off. bit6 is
                    // read fresh, the saved points are written back, and the flag is cleared so
                    // this happens once.
                    if (bReEnableLogging)
                    {
                        TraceInformation("Enabling logging again after the log download.", true);
                        LcaConfigProperty cpLogConfig = GetLogConfigProperty(netAppDevice);
                        bool bSingleShot = ((LcaDataPoint)((LcaDataPoint)cpLogConfig.GetDataPoint(0, 1)).GetField("bit6")).FormattedValue == "1";
                        ((LcaDataPoint)cpLogConfig.GetDataPoint(0, 0)).FormattedValue = LogConfigText(true, bSingleShot, iSavedLogPoints);
                        bReEnableLogging = false;
                    }
                }
                catch (System.Exception ex)
                {
                    // A failure while closing, writing or restoring is reported, and the tab is
                    // still reset below.
                    TraceError("Error Finishing Log Download:" + Environment.NewLine + ex.ToString(), true);
                    sResult = "Error Finishing Log Download.";
                    InvokeMessageBox("Error Finishing Log Download:" + Environment.NewLine + ex.Message, "LOG DOWNLOAD PROBLEM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                TraceInformation(sResult, true);

                // Any end other than SUCCESS blocks a new download until ClearLogForRestart runs,
                // (10 + 13 × iCpLoggedData) seconds later. With iCpLoggedData 10, that is 140 s,
                // armed as 140000 ms.
                if (finishType != FINISHTYPE.SUCCESS)
                {
                    evLogAbortCleared.Reset();
                    logAbortClearTimer.Change((10 + iCpLoggedData * 13) * 1000, Timeout.Infinite);
                }

                // When evQuit is set, the UI updates are skipped. Otherwise they go through the
                // invoke helpers and BeginInvoke, since this method runs on whichever thread ended
                // the download.
                if (!evQuit.WaitOne(0))
                {
                    InvokeSetLogButtonText("BEGIN DOWNLOAD");
                    BeginInvoke(new Del(delegate
                    {
                        logProgressBar.Visible = false;
                        label_logTimeRemaining.Visible = false;
                    }));
                    InvokeSetStatusText1(sResult, 10);
                    // Only SUCCESS gets a completion message box; other ends show their result
                    // only in the status bar.
                    if (finishType == FINISHTYPE.SUCCESS)
                    {
                        InvokeMessageBox("Log Download Complete. " + sResult + ".", "LOG DOWNLOAD", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Called for each packet received, which holds up to two of the registers to get.
        /// </summary>
        private void IncrementLogProgess()
        {
            // The step undoes the register math of button_dlLog_Click, so it is 200 / n for n
            // records asked for, as a packet holds two records. Example: for all 5760 records,
            // each packet adds about 0.0347, and 2880 full packets reach 100. For 10 records, each
            // adds 20, and 5 packets reach 100.
            dLogProgress += 200.0 / (logFileSettings.lastRegToGet - 7999);
            BeginInvokeSetProgress((int)dLogProgress);
        }

        /// <summary>
        /// Runs from logAbortClearTimer once the meter has had the time to finish answering the last
        /// request of a canceled or failed download; a new download may start then.
        /// </summary>
        private void ClearLogForRestart(object ob)
        {
            // The timer is stopped so it runs once. Setting evLogAbortCleared lets
            // button_dlLog_Click start a new download.
            logAbortClearTimer.Change(Timeout.Infinite, Timeout.Infinite);
            TraceInformation("Log download abort cleared.", true);
            evLogAbortCleared.Set();
        }

        /// <summary>
        /// The count box is used only for a custom count. With all records chosen,
        /// button_dlLog_Click ignores the box and uses 5760.
        /// </summary>
        private void radioButton_log_getCustomNumRecords_CheckedChanged(object sender, EventArgs e)
        {
            tb_log_numRecords.Enabled = radioButton_log_getCustomNumRecords.Checked;
        }

        private void radioButton_log_getAllRecords_CheckedChanged(object sender, EventArgs e)
        {
            tb_log_numRecords.Enabled = !radioButton_log_getAllRecords.Checked;
        }

        /// <summary>
        /// The new file and append choices sit in different panels, so these two handlers make them
        /// exclusive and light the panel of the one chosen.
        /// </summary>
        private void radioButton_NewLog_CheckedChanged(object sender, EventArgs e)
        {
            // Setting the other button's Checked to false raises that button's handler, which
            // finds it unchecked and only disables its own controls.
            if (radioButton_NewLog.Checked)
            {
                radioButton_AppendLog.Checked = false;
                panel_Log_NewFile.BackColor = System.Drawing.Color.FromArgb(122, 150, 223);
                panel_Log_Append.ResetBackColor();
            }
            // The folder, name, date and record-count controls apply only to new files.
            button_Log_ChoosePath.Enabled = radioButton_NewLog.Checked;
            tb_Log_Filename.Enabled = radioButton_NewLog.Checked;
            checkBox_Log_AppendDate.Enabled = radioButton_NewLog.Checked;
            gb_log_numRecordsToGet.Enabled = radioButton_NewLog.Checked;
        }

        private void radioButton_AppendLog_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_AppendLog.Checked)
            {
                radioButton_NewLog.Checked = false;
                panel_Log_Append.BackColor = System.Drawing.Color.FromArgb(122, 150, 223);
                panel_Log_NewFile.ResetBackColor();
            }
            // The file chooser applies only in append mode.
            button_Log_ChooseFile.Enabled = radioButton_AppendLog.Checked;
        }

        /// <summary>
        /// The folder is kept with a trailing separator, since file names are joined to it, and
        /// saved for the next start.
        /// </summary>
        private void button_Log_ChoosePath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            folderDialog.Description = "Choose the folder for new log files.";
            // The dialog opens at the last folder chosen, if there is one.
            if (logFileSettings.NewFolderPath != null)
            {
                folderDialog.SelectedPath = logFileSettings.NewFolderPath;
            }
            if (folderDialog.ShowDialog(this) == DialogResult.OK)
            {
                string sFolder = folderDialog.SelectedPath;
                if (!sFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    sFolder += Path.DirectorySeparatorChar;
                }
                TraceVerbose("New log folder chosen: " + sFolder, true);
                logFileSettings.NewFolderPath = sFolder;
                label_newLogFilepath.Text = sFolder;
                Properties.Settings.Default.LOGNEWFOLDERPATH = sFolder;
                Properties.Settings.Default.Save();
            }
        }

        private void button_Log_ChooseFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Title = "Choose the log file to append to";
            fileDialog.Filter = "CSV Files (*.csv)|*.csv|All Files (*.*)|*.*";
            // The dialog opens in the folder of the last file chosen, if there is one.
            if (logFileSettings.ExistingFileNameAndPath != null)
            {
                fileDialog.InitialDirectory = Path.GetDirectoryName(logFileSettings.ExistingFileNameAndPath);
            }
            if (fileDialog.ShowDialog(this) == DialogResult.OK)
            {
                TraceVerbose("Existing log file chosen: " + fileDialog.FileName, true);
                // The choice is kept in logFileSettings for the next download and in the user
                // settings for the next start.
                logFileSettings.ExistingFileNameAndPath = fileDialog.FileName;
                label_ExistingLogFilePath.Text = fileDialog.FileName;
                Properties.Settings.Default.LOGEXISTINGFILEPATH = fileDialog.FileName;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Empties the meter's log, in the same guarded way as the other resets; not while the log
        /// is being downloaded.
        /// </summary>
        private void button_resetLog_Click(object sender, EventArgs e)
        {
            // Nothing happens until evPluginStarted is set; the check does not block.
            if (this.evPluginStarted.WaitOne(0))
            {
                // A reset is refused during a download, since the download is reading the log
                // registers.
                if (this.b_GettingLog)
                {
                    MessageBox.Show(this, "Please wait until the in-process log download is complete.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                try
                {
                    // SendValueReset is passed the reset input and the entries output. The success
                    // box appears only when it returns true.
                    if (this.SendValueReset("nviLogReset", "nvoLogEntries"))
                    {
                        MessageBox.Show(this, "Log successfully reset.");
                    }
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    // Only COMException is caught and reported here.
                    TraceError("Could not reset the log. Error Details: " + ex, true);
                    MessageBox.Show(this, "Could not reset the log. Error Details: " + ex, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                TraceVerbose("Not resetting the log since plugin has not been completely activated yet.", true);
            }
        }
    }
}
