using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Echelon.LNS.Interop;
using Echelon.LNS.Plugin;
using PELRARO.E50LON;
using Xunit;

namespace E50Plugin.Tests
{
    public class BrowseTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this reset gives each test the same
        /// starting network, whatever an earlier test saved.
        /// </summary>
        public BrowseTests()
        {
            Host.ResetNetwork();
        }

        /// <summary>
        /// Reads a control's Text by its Name through Host.OnUi, because WinForms controls are to
        /// be read on the thread that made them while the form runs.
        /// </summary>
        static string Text(Control form, string sName)
        {
            return Host.OnUi(form, () => Host.Find<Control>(form, sName).Text);
        }

        /// <summary>
        /// The compare is exact, so the expected text must carry the form's own formatting, such as
        /// two decimals or the group separator in "1,234.57".
        /// </summary>
        static void WaitForText(Control form, string sName, string sText)
        {
            Host.Wait(() => Text(form, sName) == sText, 15);
        }

        /// <summary>
        /// Reads one item of the StatusStrip named statusStrip, picked by the item's name.
        /// </summary>
        static string Status(Form form, string sItem)
        {
            return Host.OnUi(form, () => Host.Find<StatusStrip>(form, "statusStrip").Items[sItem].Text);
        }

        [Fact]
        public void EachPanelShowsTheMetersValuesScaled()
        {
            E50PluginForm form = Host.Run(20, "E50F5 Meter");
            WaitForText(form, "tb_Avg_LNVoltage", "120.12");
            WaitForText(form, "tb_Inst_RealPower", "5.20");
            Host.Click(form, "button_Demand");
            WaitForText(form, "tb_demand_max_app", "6.73");
            Host.Click(form, "button_Energy");
            WaitForText(form, "tb_energy_real_total", "1,234.57");
            WaitForText(form, "tb_pulseCounter2", "17");
            Host.Close(form);
        }

        [Fact]
        public void ExpandingAPanelPollsItAtOnceWhateverThePollRate()
        {
            E50PluginForm form = Host.Run(20, "E50F5 Meter");
            WaitForText(form, "tb_Avg_PF", "0.95");
            ComboBox cbRate = Host.Find<ComboBox>(form, "cb_PollRate");
            Host.OnUi(form, () =>
            {
                cbRate.SelectedItem = "30";
                // Setting SelectedItem from code does not raise SelectionChangeCommitted, which
                // WinForms raises only for a user's choice. The protected
                // OnSelectionChangeCommitted is therefore called by reflection so that the form
                // takes the new rate.
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cbRate, new object[] { EventArgs.Empty });
            });
            Assert.Equal("Now Polling Values Every 30 Seconds.", Status(form, "statusstrip_text1"));

            // With the rate now at 30 seconds, the limit of 5 on the wait below passes only if
            // expanding the panel starts a poll at once rather than at the next tick.
            Host.OnUi(form, () => Host.Find<OVT.CustomControls.CollapsiblePanel>(form, "colpan_nvs_inst_APhase").Collapse = false);
            Host.Wait(() => Text(form, "tb_volt_AN") == "120.30", 5);
            Host.Close(form);
        }

        [Fact]
        public void PollingStopsWhenTheMeterGoesOfflineAndRestartsFromTheFileMenu()
        {
            E50PluginForm form = Host.Run(20, "E50F5 Meter");
            WaitForText(form, "tb_Avg_LNVoltage", "120.12");
            XElement device = Device(form);

            // Device() gives the element inside the form's own network, so this change reaches the
            // running form without a save. With State 12 the form is expected to stop polling and
            // to refuse a restart.
            device.SetAttributeValue("State", 12);
            Host.Wait(() => Status(form, "label_pollingStatus") == " NV POLLING DISABLED ");
            Host.Click(form, "PollingRestartToolStripMenuItem");
            Host.WaitForBox("Cannot restart polling. The device is not online.");

            device.SetAttributeValue("State", 4);
            // A new value lets the check below tell a poll after the restart from the value shown
            // before; 121 is awaited as "121.00".
            device.Elements("Nv").First(n => (string)n.Attribute("Name") == "nvoAvgLNVoltage").SetAttributeValue("Value", "121");
            Host.Click(form, "PollingRestartToolStripMenuItem");
            WaitForText(form, "tb_Avg_LNVoltage", "121.00");
            Assert.Equal(" POLLING ENABLED ", Status(form, "label_pollingStatus"));
            Host.Close(form);
        }

        // The meter's own record in the stand-in network, to take it offline while the form runs.
        static XElement Device(E50PluginForm form)
        {
            object device = form.Plugin.DecodeObjectName(EnumClassIds.Device, "E50F5 Meter");
            // X is internal to the stub assembly, so it is read by reflection. The element belongs
            // to the network the form's plug-in opened, since DecodeObjectName searches that
            // network.
            return (XElement)typeof(LcaObject).GetField("X", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(device);
        }

        [Fact]
        public void StatusShowsTheMeterTimeAndTheAlertsSet()
        {
            // The alert flags are saved before Host.Run, so the form's network, which reads the
            // file when it is opened, starts with them. The first and eighth entries are set, and
            // two alert lines are awaited below.
            LcaNetwork network = Host.Network();
            network.FindDevice("E50F5 Meter").Interface.NetworkVariables["nvoAlert"].GetDataPoint(0).FormattedValue = "1,0,0,0,0,0,0,1,0,0,0,0,0,0,0,0";
            network.Save();

            E50PluginForm form = Host.Run(20, "E50F5 Meter");
            Host.Click(form, "button_Status");
            // Dropping \r keeps the check the same for either line ending; the expected text
            // begins with a newline before the first alert.
            Host.Wait(() => Text(form, "rtbAlert").Replace("\r", "") == "\nPhase A Voltage out of range\nInternal data bus communication problem");
            Assert.Contains(DateTime.Now.ToLongDateString(), Text(form, "tb_meterTime"));
            Host.Close(form);

            // The reset removes the saved alerts, so the same panel must then show NO ISSUE.
            Host.ResetNetwork();
            form = Host.Run(20, "E50F5 Meter");
            Host.Click(form, "button_Status");
            Host.Wait(() => Text(form, "rtbAlert").Trim() == "NO ISSUE");
            Host.Close(form);
        }

        /// <summary>
        /// Each row gives the panel button, the reset button, the message the reset must show, a
        /// box on that panel and the text that box must hold after the next poll. For example,
        /// maximum real demand falls to the present demand of 5.10.
        /// </summary>
        [Theory]
        [InlineData("button_Energy", "button_resetEnergy", "Energy accumulators successfully reset to 0.", "tb_energy_real_total", "0.00")]
        [InlineData("button_Energy", "button_resetPulseCounters", "Pulse Counter(s) successfully reset to 0.", "tb_pulseCounter2", "0")]
        [InlineData("button_Demand", "button_maxDmndReset", "Maximum Demand successfully reset to Present Demand.", "tb_demand_max_real", "5.10")]
        public void ResetsReachTheMeterAndTheNextPollShowsThem(string sPanel, string sReset, string sMessage, string sBox, string sValue)
        {
            E50PluginForm form = Host.Run(20, "E50F5 Meter");
            Host.Click(form, sPanel);
            // Waiting for the box to fill first puts the reset after a poll, so the awaited value
            // can only come from a poll after the reset.
            Host.Wait(() => Text(form, sBox) != "");
            Host.Click(form, sReset);
            Host.WaitForBox(sMessage);
            WaitForText(form, sBox, sValue);
            Host.Close(form);
        }

        [Fact]
        public void TheMetersClockIsSetToAChosenTimeAfter2000OrToThePc()
        {
            E50PluginForm form = Host.Run(20, "E50F5 Meter");
            Host.Click(form, "button_Status");
            DateTimePicker picker = Host.Find<DateTimePicker>(form, "dtPicker_manualTime");
            Host.OnUi(form, () => picker.Value = new DateTime(2020, 5, 6, 7, 8, 9));
            Host.Click(form, "button_setManualTime");
            // The time is read back from the device record, and 0 to 2 seconds are allowed between
            // the chosen time and the one read.
            Assert.InRange((MeterTime(form) - new DateTime(2020, 5, 6, 7, 8, 9)).TotalSeconds, 0, 2);
            Host.Wait(() => Text(form, "tb_meterTime").Contains(new DateTime(2020, 5, 6).ToLongDateString()));

            Host.OnUi(form, () => picker.Value = new DateTime(1999, 12, 31));
            Host.Click(form, "button_setManualTime");
            // A time before 2000 must be refused with this message box.
            Host.WaitForBox("Please choose a time past the millenium (1/1/2000 0:0:0)");

            Host.Click(form, "button_syncTimeToPC");
            Host.WaitForBox("Time Successfully Set.");
            Assert.InRange((MeterTime(form) - DateTime.Now).TotalSeconds, 0, 3);
            Host.Close(form);
        }

        [Fact]
        public void StatusSetByTheUiWhileAWorkerSetsItDoesNotHangTheForm()
        {
            E50PluginForm form = Host.Run(20, "E50F5 Meter");
            MethodInfo setOnUi = typeof(E50PluginForm).GetMethod("SetStatusText1", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo setFromWorker = typeof(E50PluginForm).GetMethod("InvokeSetStatusText1", BindingFlags.NonPublic | BindingFlags.Instance);
            // Both sides set the status 2000 times at the same time: the worker through
            // InvokeSetStatusText1, and the UI thread through SetStatusText1 queued by
            // BeginInvoke.
            var worker = new System.Threading.Thread(() => { for (int i = 0; i < 2000; i++) setFromWorker.Invoke(form, new object[] { "polled", 10 }); }) { IsBackground = true };
            worker.Start();
            IAsyncResult clicks = form.BeginInvoke((Action)(() => { for (int i = 0; i < 2000; i++) setOnUi.Invoke(form, new object[] { "clicked", 10 }); }));
            // The 30000 ms limits turn a hang into a failure; && skips the Join when the UI calls
            // have not finished.
            Assert.True(clicks.AsyncWaitHandle.WaitOne(30000) && worker.Join(30000), "the UI thread and the worker deadlocked on the status lock");
            Host.Close(form);
        }

        static DateTime MeterTime(E50PluginForm form)
        {
            // The formatted value of nvoMeterTime is parsed with the invariant culture, so
            // "2020/5/6 7:08:09" gives 6 May 2020, 07:08:09.
            return DateTime.ParseExact(((LcaAppDevice)form.Plugin.DecodeObjectName(EnumClassIds.Device, "E50F5 Meter")).Interface.NetworkVariables["nvoMeterTime"].GetDataPoint(0).FormattedValue,
                "yyyy/M/d H:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
