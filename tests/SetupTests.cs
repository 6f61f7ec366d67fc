/*
 * Drives the meter setup tab in the same way: each test resets the network, opens the form for
 * device 13, fills or reads the ten setup fields, clicks a button and waits for the closing
 * message box. It then checks the config properties of the Meter LonMark object. Cps, Fields and
 * SetFields list the same settings in the same order, so one expected array lines up with both the
 * form and the device. Ui holds the user actions both test classes share, and its Menu method
 * drives Mono's file dialog by reflection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Echelon.LNS.Interop;
using PELRARO.E50LON;
using Xunit;

namespace E50Plugin.Tests
{
    public class SetupTests
    {
        /// <summary>
        /// Device config properties in the same order as the form fields used by Fields and
        /// SetFields.
        /// </summary>
        static readonly string[] Cps = { "UCPTsystemType", "UCPTctPriRatio", "UCPTctSecRatio", "UCPTptRatio", "UCPTsysVoltage",
            "UCPTphLossVolt", "UCPTphLossImbal", "UCPTDemSubintCnt", "UCPTDemSubintLen", "UCPTdisplayUnits" };

        public SetupTests()
        {
            Host.ResetNetwork();
        }

        [Fact]
        public void GetSettingsAsksWhichToKeepWhereTheMeterDiffersFromTheDatabase()
        {
            var form = Host.Run(13, "E50F2 Meter");
            // The meter's copy now says 200 while the database keeps 100.
            Ui.Meter(form)["UCPTctPriRatio"].GetDataPoint(0, 1).FormattedValue = "200";
            // Answering No to the source question keeps the database values, as the expected 100
            // shows.
            Host.Answer = DialogResult.No;
            GetSettings(form);

            Host.WaitForBox("SELECT SOURCE");
            Assert.Equal(new object[] { 2, "100", 0, "1.00", "480", "10", "25", 0, "900", 1 }, Fields(form));
            Host.Close(form);
        }

        [Fact]
        public void ApplySettingsWritesTheMeterAndReadsItBack()
        {
            var form = Host.Run(13, "E50F2 Meter");
            // Values follow SetFields order: combos take an index and text boxes take text.
            SetFields(form, 5, "400", 1, "35", "4160", "20", "30", 2, "600", 0);
            Ui.Click(form, "button_Config_ApplySettings");

            Host.WaitForBox("Configuration Successfully Written to the Device and Database.");
            var meter = Ui.Meter(form);
            // Choices map to device codes, so system type 5 becomes 40 and demand count index 2
            // becomes 3; a PT ratio of 35 is stored times 100 as 3500.
            Assert.Equal(new[] { "40", "400", "1", "3500", "4160", "20", "30", "3", "600", "0" }, Cps.Select(s => meter[s].GetDataPoint(0, 1).FormattedValue));
            Host.Close(form);
        }

        [Fact]
        public void OfflineMeterGetsAndAppliesTheDatabaseAlone()
        {
            // This device gives no answer, so only its database values are available.
            var form = Host.Run(13, "E50F2 No Answer");
            GetSettings(form);
            Host.OnUi(form, () => Host.Find<TextBox>(form, "tb_CTPrimaryAmps").Text = "250");
            Ui.Click(form, "button_Config_ApplySettings");

            Host.WaitForBox("NOTE: DEVICE IS NOT ONLINE");
            // Only the database copy at index 2 is written, and with nothing to compare no source
            // question appears.
            Assert.Equal("250", Ui.Meter(form)["UCPTctPriRatio"].GetDataPoint(0, 2).FormattedValue);
            Assert.DoesNotContain(Host.Boxes(), b => b.Contains("SELECT SOURCE"));
            Host.Close(form);
        }

        [Fact]
        public void GetSettingsReportsAMeterValueThatFitsNoChoice()
        {
            var form = Host.Run(13, "E50F2 Meter");
            // 7 fits no display-units choice, so the read is reported as failed.
            Ui.Meter(form)["UCPTdisplayUnits"].GetDataPoint(0, 0).FormattedValue = "7";
            Ui.Click(form, "button_Config_getSettings");

            Host.WaitForBox("Loading of Current Configuration Settings Unsuccessful");
            Host.Close(form);
        }

        [Fact]
        public void FieldsOutOfRangeTurnRedAndApplyIsRefused()
        {
            var form = Host.Run(13, "E50F2 Meter");
            GetSettings(form);
            // Cases are field, text and whether it should be accepted; for example, system voltage
            // 660 is accepted and 661 refused, and a PT ratio of 1 is accepted while 0.005 and
            // 1.234 are refused.
            var cases = new[] { ("tb_CTPrimaryAmps", "4", false), ("tb_CTPrimaryAmps", "32000", true), ("tb_PTRatio", "0.005", false),
                ("tb_PTRatio", "1.234", false), ("tb_PTRatio", "1", true), ("tb_SystemVoltage", "81", false), ("tb_SystemVoltage", "661", false),
                ("tb_SystemVoltage", "660", true), ("tb_PhaseLossVoltage", "100", false), ("tb_PhaseLossVoltage", "1", true) };
            foreach (var c in cases)
            {
                TextBox tb = Host.Find<TextBox>(form, c.Item1);
                Host.OnUi(form, () => tb.Text = c.Item2);
                Assert.True(Host.OnUi(form, () => tb.BackColor.ToArgb()) == (c.Item3 ? Color.White : Color.LightCoral).ToArgb(), c.Item1 + " " + c.Item2);
            }

            // A phase-loss voltage of 0 is refused, and the database keeps its 10.
            Host.OnUi(form, () => Host.Find<TextBox>(form, "tb_PhaseLossVoltage").Text = "0");
            Ui.Click(form, "button_Config_ApplySettings");
            Host.WaitForBox("Some Required Fields Contain Invalid Values");
            Assert.Equal("10", Ui.Meter(form)["UCPTphLossVolt"].GetDataPoint(0, 2).FormattedValue);
            Host.Close(form);
        }

        [Fact]
        public void SystemTypeAndCtSecondaryMapToTheirChoicesWithDiagramAndPtRatio()
        {
            var form = Host.Run(13, "E50F2 Meter");
            var meter = Ui.Meter(form);
            // system type, PT ratio, CT secondary -> type choice, CT secondary choice, PT ratio editable; a CT
            // secondary of 32768 on the meter alone is no difference from the database
            foreach (var c in new[] { ("40", "100", "32768", 4, 2, false), ("40", "3500", "3", 5, 0, true), ("31", "100", "1", 3, 1, false), ("10", "100", "0", 0, 1, true) })
            {
                meter["UCPTsystemType"].GetDataPoint(0, 0).FormattedValue = c.Item1;
                meter["UCPTptRatio"].GetDataPoint(0, 0).FormattedValue = c.Item2;
                meter["UCPTctSecRatio"].GetDataPoint(0, c.Item3 == "32768" ? 1 : 0).FormattedValue = c.Item3;
                GetSettings(form);
                Assert.DoesNotContain(Host.Boxes(), b => b.Contains("SELECT SOURCE"));
                // System type 40 maps to choice 4 at PT ratio 100 and to choice 5 at 3500, where
                // the PT ratio field is enabled. CT secondaries 0 and 1 share choice 1, 3 gives
                // choice 0 and 32768 gives choice 2, and a diagram is shown for each type.
                Assert.Equal(new object[] { c.Item4, c.Item5, c.Item6, true }, Host.OnUi(form, () => new object[] { Host.Find<ComboBox>(form, "cb_SystemType").SelectedIndex,
                    Host.Find<ComboBox>(form, "cb_CTSecondary").SelectedIndex, Host.Find<TextBox>(form, "tb_PTRatio").Enabled,
                    Host.Find<PictureBox>(form, "PictureBox_SystemType").BackgroundImage != null }));
            }
            Host.Close(form);
        }

        [Fact]
        public void TemplateSavesAndLoadsTheSetupAndRefusesAFileOfAnotherShape()
        {
            var form = Host.Run(13, "E50F2 Meter");
            ToolStripItem template = form.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Template");
            Ui.SelectTab(form, "tab_NVs");
            // The Template menu is hidden on the network-variable tab and shown on the setup tab.
            Assert.False(Host.OnUi(form, () => template.Available));
            Ui.SelectTab(form, "tab_Setup");
            Assert.True(Host.OnUi(form, () => template.Available));
            GetSettings(form);

            string sFile = Path.Combine(Path.GetTempPath(), "setup-template.xml");
            File.Delete(sFile);
            Ui.Menu(form, "Save to Template", sFile);
            Host.WaitForBox("Settings Successfully Saved To XML File.");
            // The edited XML sets system type choice 5 and a PT ratio of 35, which the loaded
            // fields must show while the rest keep what was read.
            File.WriteAllText(sFile, File.ReadAllText(sFile).Replace(">2</SystemType", ">5</SystemType").Replace(">1</PTRatio", ">35</PTRatio"));
            Ui.Menu(form, "Load From Template", sFile);
            Host.Wait(() => Fields(form)[0].Equals(5));
            Assert.Equal(new object[] { 5, "100", 0, "35", "480", "10", "25", 0, "900", 1 }, Fields(form));

            // A file with the propagation template's root is refused here.
            File.WriteAllText(sFile, "<LonPropogationSettings><cpAlert>60</cpAlert></LonPropogationSettings>");
            Ui.Menu(form, "Load From Template", sFile);
            Host.WaitForBox("does not match the fields in Meter Setup");
            Host.Close(form);
        }

        static void GetSettings(E50PluginForm form)
        {
            TextBox tb = Host.Find<TextBox>(form, "tb_DemandSubinterval_Length");
            // Clearing a field that the read fills lets the wait below detect that the read has
            // finished.
            Host.OnUi(form, () => tb.Text = "");
            Ui.Click(form, "button_Config_getSettings");
            Host.Wait(() => Host.OnUi(form, () => tb.Text) != "");
        }

        static object[] Fields(E50PluginForm form)
        {
            // Reads all ten settings on the UI thread, with combos as their selected index and
            // text boxes as their text.
            return Host.OnUi(form, () => new object[] {
                Host.Find<ComboBox>(form, "cb_SystemType").SelectedIndex, Host.Find<TextBox>(form, "tb_CTPrimaryAmps").Text,
                Host.Find<ComboBox>(form, "cb_CTSecondary").SelectedIndex, Host.Find<TextBox>(form, "tb_PTRatio").Text,
                Host.Find<TextBox>(form, "tb_SystemVoltage").Text, Host.Find<TextBox>(form, "tb_PhaseLossVoltage").Text,
                Host.Find<TextBox>(form, "tb_PhaseLossImbalance").Text, Host.Find<ComboBox>(form, "cb_DemandSubinteral_Count").SelectedIndex,
                Host.Find<TextBox>(form, "tb_DemandSubinterval_Length").Text, Host.Find<ComboBox>(form, "cb_displayUnits").SelectedIndex });
        }

        /// <summary>
        /// Values must follow the order of names; a combo needs an int and a text box a string, and
        /// any other type fails the cast.
        /// </summary>
        static void SetFields(E50PluginForm form, params object[] values)
        {
            string[] names = { "cb_SystemType", "tb_CTPrimaryAmps", "cb_CTSecondary", "tb_PTRatio", "tb_SystemVoltage",
                "tb_PhaseLossVoltage", "tb_PhaseLossImbalance", "cb_DemandSubinteral_Count", "tb_DemandSubinterval_Length", "cb_displayUnits" };
            Host.OnUi(form, () =>
            {
                for (int i = 0; i < names.Length; i++)
                {
                    Control c = Host.Find<Control>(form, names[i]);
                    if (c is ComboBox) ((ComboBox)c).SelectedIndex = (int)values[i];
                    else c.Text = (string)values[i];
                }
            });
        }
    }

    /// <summary>What a user does on the form: click, pick a tab, a menu item and a file in its dialog.</summary>
    static class Ui
    {
        public static LcaConfigProperties Meter(E50PluginForm form)
        {
            // Returns the Meter LonMark object's config properties on the device behind the
            // plugin's first action.
            return ((LcaAppDevice)form.Plugin.Actions[0].LcaObject).Interface.LonMarkObjects["Meter"].ConfigProperties;
        }

        public static void Click(E50PluginForm form, string sButton)
        {
            Button button = Host.Find<Button>(form, sButton);
            // BeginInvoke returns at once, so a message box opened by the click does not block the
            // test thread, which then waits for that box.
            form.BeginInvoke((Action)button.PerformClick);
        }

        public static void SelectTab(E50PluginForm form, string sTab)
        {
            TabControl tabs = Host.Find<TabControl>(form, "tabControl_Main");
            // Selects the page by its name on the UI thread.
            Host.OnUi(form, () => tabs.SelectedTab = tabs.TabPages[sTab]);
        }

        /// <summary>Picks Template → the item, and in the file dialog it opens types the file name and presses its button.</summary>
        public static void Menu(E50PluginForm form, string sItem, string sFile)
        {
            // The Template menu and then the item are found by their text; Single throws if either
            // is missing or repeated.
            ToolStripMenuItem template = form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(i => i.Text == "Template");
            ToolStripItem item = template.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == sItem);
            // Mono's dialog opens on the Desktop folder, and while that folder is missing it can refuse the file name.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            form.BeginInvoke((Action)item.PerformClick);

            Form dialog = null;
            // Waits until a visible form whose type name is DialogForm appears.
            Host.Wait(() => (dialog = OpenForms().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible)) != null);
            // The dialog form's owner field holds the FileDialog, whose name box and open/save
            // button are then read by reflection.
            object fileDialog = dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            ComboBox name = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fileDialog);
            Button ok = (Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fileDialog);
            // The dialog fills its folder view after it shows; a click before that is lost, so it is repeated.
            for (int i = 0; i < 20 && dialog.Visible; i++)
            {
                System.Threading.Thread.Sleep(500);
                // Invoke can throw InvalidOperationException if the dialog goes away meanwhile;
                // the loop then ends on its Visible check, after at most 20 tries of 500 ms.
                try { dialog.Invoke((Action)(() => { name.Text = sFile; ok.PerformClick(); })); }
                catch (InvalidOperationException) { }
            }
            // The form is disabled while the modal dialog runs, so waiting for it to be enabled
            // again means the menu action has returned to the form.
            Host.Wait(() => !dialog.Visible && Host.OnUi(form, () => form.Enabled));
        }

        static Form[] OpenForms()
        {
            // Application.OpenForms can change while it is being enumerated; an empty result only
            // makes the caller's wait try again.
            try { return Application.OpenForms.Cast<Form>().ToArray(); }
            catch (InvalidOperationException) { return new Form[0]; }
        }
    }
}
