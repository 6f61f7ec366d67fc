/*
 * Tests the form's log features against a test network that each constructor resets. They cover
 * reading and writing the log settings, downloading all, the newest or only the missing records to
 * a CSV file, cancelling, packets arriving out of order, and the log info and reset. Each test
 * starts the form with 12562, the Download Log command, on the E50F5 Meter device, works its
 * controls through Host.OnUi and waits for the message boxes the form shows. MeterLog gives the
 * expected CSV rows from the same log data the network holds, and LastRequest shows which
 * registers the form last asked for.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Echelon.LNS.Interop;
using OVT.CustomControls;
using PELRARO.E50LON;
using PELRARO.E50LON.Properties;
using Xunit;

namespace E50Plugin.Tests
{
    public class LogTests
    {
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "E50LogTests");

        public LogTests()
        {
            Host.ResetNetwork();
            // Zero seconds between log packets keeps downloads quick; tests that must act during a
            // download slow it down again.
            SetMinSendTime("0");
            // Each test gets an empty download folder; the settings make it the default folder for
            // new files and leave no existing file selected.
            if (Directory.Exists(Dir))
                Directory.Delete(Dir, true);
            Directory.CreateDirectory(Dir);
            Settings.Default.LOGNEWFOLDERPATH = Dir + Path.DirectorySeparatorChar;
            Settings.Default.LOGEXISTINGFILEPATH = "";
        }

        [Fact]
        public void LogSetupIsReadAndWritten()
        {
            var form = Host.Run(12562, "E50F5 Meter");
            // The log setup panel is expanded before its controls are used.
            Host.OnUi(form, () => Host.Find<CollapsiblePanel>(form, "colpan_log_setup").Collapse = false);
            RadioButton enabled = Host.Find<RadioButton>(form, "radioButton_logging_enabled");
            RadioButton singleShot = Host.Find<RadioButton>(form, "radioButton_log_singleShot");
            ComboBox point2 = Host.Find<ComboBox>(form, "cb_logging_point2");

            Click(form, "button_log_getSettings");
            // Get Settings fills point 2 from the meter, so text starting with 261 shows the read
            // has finished; the meter's stored state is disabled and circular.
            Host.Wait(() => Host.OnUi(form, () => point2.Text).StartsWith("261"));
            Assert.True(Host.OnUi(form, () => Host.Find<RadioButton>(form, "radioButton_logging_disabled").Checked && Host.Find<RadioButton>(form, "radioButton_log_circular").Checked));

            // Writes different values: enabled, single-shot and point 263.
            Host.OnUi(form, () => { enabled.Checked = true; singleShot.Checked = true; point2.SelectedIndex = point2.FindString("263"); });
            Click(form, "button_log_applySettings");
            Host.WaitForBox("Log Settings Successfully Written");
            // Get Settings is refused until the write has ended, which is after its box is closed.
            Host.Wait(() => !(bool)typeof(E50PluginForm).GetField("bSendingLogConfigToDevice", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));

            // The controls are cleared locally, so the next read can show enabled, single-shot and
            // 263 only if the meter kept the write.
            Host.OnUi(form, () => { Host.Find<RadioButton>(form, "radioButton_logging_disabled").Checked = true; point2.SelectedIndex = -1; });
            Click(form, "button_log_getSettings");
            Host.Wait(() => Host.OnUi(form, () => point2.Text).StartsWith("263") && Host.OnUi(form, () => enabled.Checked && singleShot.Checked));
            Host.Close(form);
        }

        [Fact]
        public void DownloadsTheWholeLogToANewFileInChunksOf125UpToItsEnd()
        {
            var form = Host.Run(12562, "E50F5 Meter");
            Host.OnUi(form, () => Host.Find<TextBox>(form, "tb_Log_Filename").Text = "whole");
            Click(form, "button_dlLog");
            Host.WaitForBox("Log Download Complete");

            // One header line, then every record, oldest first.
            Assert.Equal(new[] { "Date/Time,nvoRealEnergy,nvoRealPower,nvoAvgLLVoltage," }.Concat(MeterLog()), File.ReadAllLines(Path.Combine(Dir, "whole.csv")));
            // 200 records: the second request of 125 reached the end of the log, so there was no third.
            Assert.Equal("8125 125", LastRequest(form));
            Host.Close(form);
        }

        [Fact]
        public void DownloadsTheLatestRecordsAndRefusesWrongInput()
        {
            var form = Host.Run(12562, "E50F5 Meter");
            TextBox tbCount = Host.Find<TextBox>(form, "tb_log_numRecords");
            Host.OnUi(form, () => Host.Find<RadioButton>(form, "radioButton_log_getCustomNumRecords").Checked = true);
            Assert.True(Host.OnUi(form, () => tbCount.Enabled));

            // 5761 and 0 each give an Out of Range box without downloading; 130 passes the range
            // check but is stopped because no file name is set.
            Host.OnUi(form, () => tbCount.Text = "5761");
            Host.OnUi(form, () => Host.Find<Button>(form, "button_dlLog").PerformClick());
            Host.OnUi(form, () => tbCount.Text = "0");
            Host.OnUi(form, () => Host.Find<Button>(form, "button_dlLog").PerformClick());
            Assert.Equal(2, Host.Boxes().Count(b => b.Contains("Out of Range")));
            Host.OnUi(form, () => tbCount.Text = "130");
            Host.OnUi(form, () => Host.Find<Button>(form, "button_dlLog").PerformClick());
            Host.WaitForBox("Please Choose A Folder and Set a File Name");

            // Append Date adds a date to the name 'latest', so the file is found below with the
            // 'latest *.csv' pattern.
            Host.OnUi(form, () => { Host.Find<TextBox>(form, "tb_Log_Filename").Text = "latest"; Host.Find<CheckBox>(form, "checkBox_Log_AppendDate").Checked = true; });
            Click(form, "button_dlLog");
            Host.WaitForBox("Log Download Complete");

            string sFile = Directory.GetFiles(Dir, "latest *.csv").Single();
            // The newest 130 of the 200 records means skipping the first 70 of them, and the
            // file's header line.
            Assert.Equal(MeterLog().Skip(70), File.ReadAllLines(sFile).Skip(1));
            // 130 records: one request of 125 and one of the 5 left.
            Assert.Equal("8125 5", LastRequest(form));
            Host.Close(form);
        }

        [Fact]
        public void AppendsOnlyTheRecordsNewerThanTheFilesLastAndStopsAtIt()
        {
            string sFile = Path.Combine(Dir, "existing.csv");
            // An existing file with the header and the oldest 100 records; appending must add the
            // newer 100 and repeat none.
            File.WriteAllLines(sFile, new[] { "Date/Time,nvoRealEnergy,nvoRealPower,nvoAvgLLVoltage," }.Concat(MeterLog().Take(100)));
            Settings.Default.LOGEXISTINGFILEPATH = sFile;
            var form = Host.Run(12562, "E50F5 Meter");
            Host.OnUi(form, () => Host.Find<RadioButton>(form, "radioButton_AppendLog").Checked = true);
            // Choosing append clears the new-file option.
            Assert.False(Host.OnUi(form, () => Host.Find<RadioButton>(form, "radioButton_NewLog").Checked));
            Click(form, "button_dlLog");
            Host.WaitForBox("Log Download Complete");

            Assert.Equal(MeterLog(), File.ReadAllLines(sFile).Skip(1));
            // The first chunk already reached the file's last record, so it was the only request.
            Assert.Equal("8000 125", LastRequest(form));
            Host.Close(form);
        }

        [Fact]
        public void CancelEndsTheDownloadAndANewOneStartsOnceTheMeterIsDone()
        {
            // Packets 50 ms apart leave time to cancel while the download is running.
            SetMinSendTime("0.05");
            var form = Host.Run(12562, "E50F5 Meter");
            Button download = Host.Find<Button>(form, "button_dlLog");
            Host.OnUi(form, () => Host.Find<TextBox>(form, "tb_Log_Filename").Text = "canceled");
            Click(form, "button_dlLog");
            // Once the progress bar moves, a second click on the same button cancels; its text
            // returns to BEGIN DOWNLOAD and no file is left.
            Host.Wait(() => Host.OnUi(form, () => Host.Find<ProgressBar>(form, "logProgressBar").Value) > 0);
            Click(form, "button_dlLog");
            Host.Wait(() => Host.OnUi(form, () => download.Text) == "BEGIN DOWNLOAD");
            Assert.False(File.Exists(Path.Combine(Dir, "canceled.csv")));

            // Right after cancelling, a new download is refused until evLogAbortCleared is set,
            // which is waited on here for up to 30 seconds.
            Click(form, "button_dlLog");
            Host.WaitForBox("CANNOT DOWNLOAD YET");
            Assert.True(form.evLogAbortCleared.WaitOne(30000));
            Host.OnUi(form, () =>
            {
                Host.Find<RadioButton>(form, "radioButton_log_getCustomNumRecords").Checked = true;
                Host.Find<TextBox>(form, "tb_log_numRecords").Text = "3";
                Host.Find<TextBox>(form, "tb_Log_Filename").Text = "after";
            });
            Click(form, "button_dlLog");
            Host.WaitForBox("Log Download Complete");
            // The newest 3 of 200 records, so the first 197 are skipped.
            Assert.Equal(MeterLog().Skip(197), File.ReadAllLines(Path.Combine(Dir, "after.csv")).Skip(1));
            Host.Close(form);
        }

        [Fact]
        public void PacketsOutOfOrderAreWrittenInRegisterOrder()
        {
            SetMinSendTime("0.05");
            var form = Host.Run(12562, "E50F5 Meter");
            Host.OnUi(form, () =>
            {
                Host.Find<RadioButton>(form, "radioButton_log_getCustomNumRecords").Checked = true;
                Host.Find<TextBox>(form, "tb_log_numRecords").Text = "4";
                Host.Find<TextBox>(form, "tb_Log_Filename").Text = "order";
            });
            Click(form, "button_dlLog");

            // Packets 1 and 2 reach the form as 2 and 1.
            FieldInfo fServer = typeof(E50PluginForm).GetField("obServer", BindingFlags.NonPublic | BindingFlags.Instance);
            // The form's private obServer is set once the download starts; after that the form's
            // own update handler is swapped for a wrapper.
            LcaObjectServer server = null;
            Host.Wait(() => (server = (LcaObjectServer)fServer.GetValue(form)) != null);
            // Bound to the form's private handler, so the wrapper can still pass updates on and
            // the original subscription can be removed.
            var toForm = (LcaNvMonitorPointUpdateEventHandler)Delegate.CreateDelegate(typeof(LcaNvMonitorPointUpdateEventHandler), form, "obServer_OnNvMonitorPointUpdateEvent");
            var held = new List<object[]>();
            server.OnNvMonitorPointUpdateEvent -= toForm;
            // Non-log updates pass straight through. The first nvoLoggedData update is held, and
            // each later one is passed on followed by the held one again, so the form first
            // receives packet 2, then packet 1.
            server.OnNvMonitorPointUpdateEvent += (mp, dp, src) =>
            {
                if ((string)((LcaNvMonitorPoint)mp).Tag != "nvoLoggedData")
                    toForm(mp, dp, src);
                else if (held.Count == 0)
                    held.Add(new[] { mp, dp, src });
                else
                {
                    toForm(mp, dp, src);
                    toForm(held[0][0], held[0][1], held[0][2]);
                }
            };
            Host.WaitForBox("Log Download Complete");
            // Only the first log packet was ever held.
            Assert.Single(held);
            // Despite the order they arrived in, the file holds the newest 4 records, oldest
            // first.
            Assert.Equal(MeterLog().Skip(196), File.ReadAllLines(Path.Combine(Dir, "order.csv")).Skip(1));
            Host.Close(form);
        }

        [Fact]
        public void LogInfoShowsTheMetersLogAndResetEmptiesIt()
        {
            var form = Host.Run(12562, "E50F5 Meter");
            TextBox entries = Host.Find<TextBox>(form, "tb_log_entries");
            DateTime newest = new DateTime(2025, 5, 30, 12, 0, 0);
            // The log info fills in without a click: 200 entries, and the newest record's time in
            // long date and long time format.
            Host.Wait(() => Host.OnUi(form, () => entries.Text) == "200");
            Host.Wait(() => Host.OnUi(form, () => Host.Find<TextBox>(form, "tb_log_newestTime").Text) == newest.ToLongDateString() + " " + newest.ToLongTimeString());
            Assert.Equal("60", Host.OnUi(form, () => Host.Find<TextBox>(form, "tb_log_days").Text));
            Assert.Equal("0", Host.OnUi(form, () => Host.Find<TextBox>(form, "tb_log_overflowCount").Text));

            // Reset empties the meter's log, so the entry count falls to 0.
            Click(form, "button_resetLog");
            Host.WaitForBox("Log successfully reset");
            Host.Wait(() => Host.OnUi(form, () => entries.Text) == "0");
            Host.Close(form);
        }

        // The meter's log as the CSV file holds it, oldest record first.
        static IEnumerable<string> MeterLog()
        {
            // Reads the Log element of Pristine/Network.xml beside the LNS interop assembly; each
            // non-blank line holds a time in seconds after the code's base DateTime, then the
            // record's values.
            XElement log = XDocument.Load(Path.Combine(Path.GetDirectoryName(typeof(LcaNetwork).Assembly.Location), "Pristine", "Network.xml")).Descendants("Log").Single();
            // Each line becomes a row as the form writes it: the time as yyyy-MM-dd HH:mm:ss and
            // every value followed by a comma; e.g. "60 7 8" gives the base time plus one minute,
            // then "7,8,".
            return log.Value.Split('\n').Select(s => s.Trim()).Where(s => s.Length > 0).Select(s => s.Split(' ')).Select(r =>
                new DateTime(2000, 1, 1).AddSeconds(double.Parse(r[0])).ToString("yyyy-MM-dd HH:mm:ss") + "," +
                string.Concat(r.Skip(1).Select(v => float.Parse(v, CultureInfo.InvariantCulture) + ","))).ToList();
        }

        // How fast the meter sends its log packets.
        static void SetMinSendTime(string sSeconds)
        {
            LcaNetwork network = Host.Network();
            // Sets SCPTminSendTime on the meter's nvoLoggedData and saves the network; every test
            // calls this before Host.Run.
            network.FindDevice("E50F5 Meter").Interface.NetworkVariables["nvoLoggedData"].ConfigProperties["SCPTminSendTime"].GetDataPoint(0, 2).FormattedValue = sSeconds;
            network.Save();
        }

        static void Click(E50PluginForm form, string sButton)
        {
            Host.OnUi(form, () => Host.Find<Button>(form, sButton).PerformClick());
        }

        // The first register and the number of records of the last request the meter was sent.
        static string LastRequest(E50PluginForm form)
        {
            // Reads the form's private theDevice and the values last written to nviRequestSample
            // and nviLogRequestLen, e.g. "8000 125" for a first request of 125 records from
            // register 8000.
            LcaAppDevice device = (LcaAppDevice)typeof(E50PluginForm).GetField("theDevice", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            LcaNetworkVariables nvs = device.Interface.NetworkVariables;
            return nvs["nviRequestSample"].GetDataPoint(0).FormattedValue + " " + nvs["nviLogRequestLen"].GetDataPoint(0).FormattedValue;
        }
    }
}
