/*
 * Drives the meter plugin's propagation tab through its UI and checks the device's config
 * properties afterwards. Each test resets the network and opens the form for device 13. It reads
 * settings with GetSettings before editing, clicks buttons and waits for the message box each
 * action ends with. It then reads network variables' config properties through Cp. Device times
 * are strings of day hour:minute:second:millisecond, while the form shows seconds.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Echelon.LNS.Interop;
using PELRARO.E50LON;
using Xunit;

namespace E50Plugin.Tests
{
    public class PropagationTests
    {
        public PropagationTests()
        {
            // xUnit creates a new instance for each test, so every test starts from a freshly
            // reset network.
            Host.ResetNetwork();
        }

        [Fact]
        public void GetSettingsReadsTheTimeStringsAndAsksWhereTheMeterDiffers()
        {
            var form = Host.Run(13, "E50F2 Meter");
            // Setting index 1 makes the meter's value differ, so the read asks for a source;
            // 0:1:30:500 is 90 s plus 500 ms, which the form shows as 90.5.
            Cp(form, "nvoAvgCurrent", "SCPTminSndT").GetDataPoint(0, 1).FormattedValue = "0 0:1:30:500";
            GetSettings(form);

            Host.WaitForBox("SELECT SOURCE");
            // The other fields keep the values read, and the logged-data choice stays at index 0.
            Assert.Equal(new object[] { "90.5", "10", "60", "10", "1", 0 }, Host.OnUi(form, () => new object[] { Text(form, "tb_cpAllCurrent"),
                Text(form, "tb_cpAllEnergy"), Text(form, "tb_cpAlert"), Text(form, "tb_cpMaxNvSntPerSec"), Text(form, "tb_cpPulseCount"),
                Host.Find<ComboBox>(form, "cb_cpLoggedData").SelectedIndex }));
            Host.Close(form);
        }

        [Fact]
        public void GetSettingsReportsAMeterValueThatFitsNoChoice()
        {
            var form = Host.Run(13, "E50F2 Meter");
            // 0.5 fits none of the logged-data choices, so the read is reported as failed.
            Cp(form, "nvoLoggedData", "SCPTminSendTime").GetDataPoint(0, 0).FormattedValue = "0.5";
            Ui.SelectTab(form, "tab_Prop");
            Ui.Click(form, "button_prop_getSettings");

            Host.WaitForBox("Loading of Current Propagation Settings Unsuccessful");
            Host.Close(form);
        }

        [Fact]
        public void ApplySettingsWritesTheMeterAndReadsItBack()
        {
            var form = Host.Run(13, "E50F2 Meter");
            GetSettings(form);
            Host.OnUi(form, () =>
            {
                // 3661.5 s is 1 h 1 min 1.5 s, which is written back as 0 1:1:1:500.
                Host.Find<TextBox>(form, "tb_cpAllPower").Text = "3661.5";
                Host.Find<TextBox>(form, "tb_cpAlert").Text = "120";
                Host.Find<ComboBox>(form, "cb_cpLoggedData").SelectedIndex = 2;
            });
            Ui.Click(form, "button_prop_ApplySettings");

            Host.WaitForBox("Propagation Settings Successfully Written to the Device and Database.");
            Assert.Equal("0 1:1:1:500", Cp(form, "nvoRealPower", "SCPTminSndT").GetDataPoint(0, 1).FormattedValue);
            Assert.Equal("120", Cp(form, "nvoAlert", "SCPTmaxSendTime").GetDataPoint(0, 1).FormattedValue);
            // Logged-data choice 2 is written as 0.3, and the per-second limit, left at its read
            // value of 10, ends up in the Meter object's UCPTnvUpdtLimit.
            Assert.Equal("0.3", Cp(form, "nvoLoggedData", "SCPTminSendTime").GetDataPoint(0, 1).FormattedValue);
            Assert.Equal("10", Ui.Meter(form)["UCPTnvUpdtLimit"].GetDataPoint(0, 1).FormattedValue);
            Host.Close(form);
        }

        [Fact]
        public void FieldsOutOfRangeTurnRedAndApplyIsRefused()
        {
            var form = Host.Run(13, "E50F2 Meter");
            GetSettings(form);
            // Each case is field, text and whether it should be accepted; most pairs sit on both
            // sides of a limit, such as 65535 accepted and 65536 refused for the per-second limit,
            // while 1.5 pulses and 1.2345 energy are refused.
            var cases = new[] { ("tb_cpPulseCount", "1.5", false), ("tb_cpPulseCount", "429496729", true), ("tb_cpPulseCount", "429496730", false),
                ("tb_cpMaxNvSntPerSec", "65536", false), ("tb_cpMaxNvSntPerSec", "65535", true), ("tb_cpAlert", "0.25", false),
                ("tb_cpAlert", "6553.4", true), ("tb_cpAlert", "6553.5", false), ("tb_cpAlert", "65535", true), ("tb_cpAllEnergy", "1.2345", false),
                ("tb_cpAllEnergy", "6553.5", true), ("tb_cpAllEnergy", "-1", false) };
            foreach (var c in cases)
            {
                TextBox tb = Host.Find<TextBox>(form, c.Item1);
                Host.OnUi(form, () => tb.Text = c.Item2);
                // Accepted text leaves the box white and refused text turns it light coral; the
                // assert message names the failing case.
                Assert.True(Host.OnUi(form, () => tb.BackColor.ToArgb()) == (c.Item3 ? Color.White : Color.LightCoral).ToArgb(), c.Item1 + " " + c.Item2);
            }

            // An empty field also blocks Apply, and the database copy at index 2 keeps its 10 s
            // value.
            Host.OnUi(form, () => Host.Find<TextBox>(form, "tb_cpAllEnergy").Text = "");
            Ui.Click(form, "button_prop_ApplySettings");
            Host.WaitForBox("Can't Apply Settings");
            Assert.Equal("0 0:0:10:0", Cp(form, "nvoRealEnergy", "SCPTminSndT").GetDataPoint(0, 2).FormattedValue);
            Host.Close(form);
        }

        [Fact]
        public void TemplateSavesAndLoadsThePropagationSettingsAndRefusesAFileOfAnotherShape()
        {
            var form = Host.Run(13, "E50F2 Meter");
            GetSettings(form);

            string sFile = Path.Combine(Path.GetTempPath(), "propagation-template.xml");
            File.Delete(sFile);
            Ui.Menu(form, "Save to Template", sFile);
            Host.WaitForBox("Propagation Settings Successfully Saved To XML File.");
            // Editing the saved XML by element name shows that loading takes its values from the
            // file rather than from the form.
            File.WriteAllText(sFile, File.ReadAllText(sFile).Replace(">60</cpAlert", ">90</cpAlert").Replace(">0</cpLoggedDataIndex", ">2</cpLoggedDataIndex"));
            Ui.Menu(form, "Load From Template", sFile);
            Host.Wait(() => Host.OnUi(form, () => Text(form, "tb_cpAlert")) == "90");
            Assert.Equal(2, Host.OnUi(form, () => Host.Find<ComboBox>(form, "cb_cpLoggedData").SelectedIndex));

            // A file shaped like the setup template is refused.
            File.WriteAllText(sFile, "<LonConfigStruct><CTPrimaryAmps>100</CTPrimaryAmps></LonConfigStruct>");
            Ui.Menu(form, "Load From Template", sFile);
            Host.WaitForBox("does not match the Propagation Settings fields");
            Host.Close(form);
        }

        static void GetSettings(E50PluginForm form)
        {
            Ui.SelectTab(form, "tab_Prop");
            ComboBox cb = Host.Find<ComboBox>(form, "cb_cpLoggedData");
            // Clearing the choice lets the wait below tell that the read has filled the form; a
            // value left from before would end the wait at once.
            Host.OnUi(form, () => cb.SelectedIndex = -1);
            Ui.Click(form, "button_prop_getSettings");
            Host.Wait(() => Host.OnUi(form, () => cb.SelectedIndex) >= 0);
        }

        static LcaConfigProperty Cp(E50PluginForm form, string sNv, string sCp)
        {
            // Reaches the device through the plugin's first action and returns one config property
            // of one network variable.
            return ((LcaAppDevice)form.Plugin.Actions[0].LcaObject).Interface.NetworkVariables[sNv].ConfigProperties[sCp];
        }

        static string Text(E50PluginForm form, string sTextBox)
        {
            return Host.Find<TextBox>(form, sTextBox).Text;
        }
    }
}
