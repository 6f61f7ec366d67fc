/*
 * Tests the plug-in server's command-line switches and the form it opens. /Register and
 * /Unregister write and remove the plug-in class key. /RegPlugin and /DeregPlugin add and remove
 * three commands on the device template plus one system command, importing the template from the
 * XIFPath folder when it is missing. The remaining tests start the form with a command id on a
 * device of the test network, which each constructor resets. They check which tab opens, what it
 * shows for each meter model and polling state, and the About, pre-uninstall and advanced menus.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Echelon.LNS.Interop;
using Microsoft.Win32;
using PELRARO.E50LON;
using Xunit;

namespace E50Plugin.Tests
{
    public class PluginServerTests
    {
        const string XifKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Pelraro Industries\Pelraro E50 LNS Plugin";

        public PluginServerTests()
        {
            Host.ResetNetwork();
        }

        /// <summary>
        /// One 'Name|CommandId|Version|Manufacturer' string for each command on the named template
        /// of the system at index 1, so a whole registration can be compared at once.
        /// </summary>
        static string[] TemplateCommands(string sTemplate = "PelraroE50")
        {
            LcaComponentApps apps = Host.Network().Systems[1].TemplateLibrary.DeviceTemplates[sTemplate].ComponentApps;
            return apps.Cast<LcaComponentApp>().Select(a => a.Name + "|" + a.CommandId + "|" + a.VersionNumber + "|" + a.ManufacturerId).ToArray();
        }

        static string[] SystemCommands()
        {
            return Host.Network().Systems[1].ComponentApps.Cast<LcaComponentApp>().Select(a => a.Name).ToArray();
        }

        [Fact]
        public void RegisterRecordsThePluginClassAndUnregisterRemovesIt()
        {
            // /Register records the class under HKLM\SOFTWARE\Classes with its CLSID; /Unregister
            // deletes the whole key.
            Host.Server("/Register");
            Assert.Equal("{42738F22-AA3E-42B6-B703-50A10B4FD834}",
                Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Classes\PELRARO.E50LON.E50Plugin\CLSID", "", null));

            Host.Server("/Unregister");
            Assert.Null(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\PELRARO.E50LON.E50Plugin"));
        }

        [Fact]
        public void RegPluginRegistersTheCommandsOnceAndDeregPluginRemovesThem()
        {
            // Run twice: the second run must add no duplicates, so each command appears once.
            Host.Server("/RegPlugin");
            Host.Server("/RegPlugin");

            Assert.Equal(new[] {
                "Pelraro E50 Configure|13|1.9|Pelraro Industries",
                "Pelraro E50 Browse|20|1.9|Pelraro Industries",
                "Pelraro E50 Download Log|12562|1.9|Pelraro Industries" }, TemplateCommands());
            Assert.Equal(new[] { "Pelraro E50 Device Plug-in" }, SystemCommands());
            // Commands go only onto the plug-in's template, not onto others such as GenericIO.
            Assert.Empty(TemplateCommands("GenericIO"));

            Host.Server("/DeregPlugin");
            Assert.Empty(TemplateCommands());
            Assert.Empty(SystemCommands());
            // Deregistering also removes the plug-in's key under LNS Plug-ins.
            Assert.Null(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\LonWorks\LNS Plug-ins\PelraroE50LONPlugin"));
        }

        [Fact]
        public void RegPluginImportsAMissingTemplateFromTheXifPath()
        {
            // With the template removed, /RegPlugin must import it from the XIF in the folder that
            // XIFPath names; that path ends with a separator.
            RemoveTemplate();
            string sDir = Path.Combine(Path.GetTempPath(), "e50xif") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(sDir);
            File.WriteAllText(sDir + "PelraroE50.XIF", "ProgramId 8000ED15000A0401\n");
            Registry.SetValue(XifKey, "XIFPath", sDir);

            Host.Server("/RegPlugin");

            // The imported template carries the XIF's program id and receives all three commands.
            Assert.Equal("8000ED15000A0401", Host.Network().Systems[1].TemplateLibrary.DeviceTemplates["PelraroE50"].ProgramId);
            Assert.Equal(3, TemplateCommands().Length);
        }

        [Fact]
        public void RegPluginWithoutTheXifFileRemovesTheEmptyTemplateAndSaysSo()
        {
            RemoveTemplate();
            // XIFPath names a folder that doesn't exist, so the import fails.
            Registry.SetValue(XifKey, "XIFPath", Path.GetTempPath() + "no-such-folder" + Path.DirectorySeparatorChar);

            Host.Server("/RegPlugin");

            // The box names the first command that couldn't be registered, and its XIF message is
            // split across lines by Environment.NewLine.
            Assert.Contains("XIF " + System.Environment.NewLine + "file is bad or missing", Host.WaitForBox("Could not register plugin command 'Pelraro E50 Configure'"));
            // One template is left, the same count as after RemoveTemplate, so the empty template
            // from the failed import is removed again.
            Assert.Equal(1, Host.Network().Systems[1].TemplateLibrary.DeviceTemplates.Count);
        }

        [Fact]
        public void RegPluginWithoutTheXifPathSaysSo()
        {
            RemoveTemplate();
            // An empty XIFPath is reported as not found.
            Registry.SetValue(XifKey, "XIFPath", "");

            Host.Server("/RegPlugin");

            Host.WaitForBox("the registry key 'XIFPath' was not found");
        }

        static void RemoveTemplate()
        {
            LcaNetwork network = Host.Network();
            // Saved, so the removal is in the network that /RegPlugin opens.
            network.Systems[1].TemplateLibrary.DeviceTemplates.Remove("PelraroE50");
            network.Save();
        }

        /// <summary>
        /// Command 13 opens Setup, 20 the NVs tab and 12562 the Log tab; the E50F2 has no Log tab,
        /// so 12562 opens NVs on it.
        /// </summary>
        [Theory]
        [InlineData(13, "E50F5 Meter", "tab_Setup")]
        [InlineData(20, "E50F5 Meter", "tab_NVs")]
        [InlineData(12562, "E50F5 Meter", "tab_Log")]
        [InlineData(12562, "E50F2 Meter", "tab_NVs")]
        public void EachCommandOpensItsTab(int iCommand, string sDevice, string sTab)
        {
            E50PluginForm form = Host.Run(iCommand, sDevice);
            TabControl tabs = Host.Find<TabControl>(form, "tabControl_Main");
            Assert.Equal(sTab, Host.OnUi(form, () => tabs.SelectedTab.Name));
            Host.Close(form);
        }

        [Fact]
        public void TheE50F5HasTheLogTabAndTwoPulseCountersAndTheE50F2Not()
        {
            E50PluginForm form = Host.Run(20, "E50F5 Meter");
            // The E50F5 shows model, serial in decimal and hex, firmware versions, a Log tab and a
            // visible second pulse counter; the E50F2 has neither of the last two.
            Assert.Equal("E50F5|1234567 (12D687 HEX)|RS 20160101, OS 3.21, Gateway 2.11|True|True", MeterInfo(form));
            Host.Close(form);

            form = Host.Run(20, "E50F2 Meter");
            Assert.Equal("E50F2|7654321 (74CBB1 HEX)|RS 20160101, OS 3.21, Gateway 2.11|False|False", MeterInfo(form));
            Host.Close(form);
        }

        static string MeterInfo(E50PluginForm form)
        {
            Host.Click(form, "button_Energy");
            return Host.OnUi(form, () => string.Join("|", Host.Find<TextBox>(form, "tb_meterModel").Text, Host.Find<TextBox>(form, "tb_serialNumber").Text,
                Host.Find<TextBox>(form, "tb_firmwareVersions").Text, Host.Find<TabControl>(form, "tabControl_Main").TabPages.ContainsKey("tab_Log"),
                Host.Find<TextBox>(form, "tb_pulseCounter2").Visible));
        }

        /// <summary>
        /// Neither device is polled, one because it isn't commissioned and the other because its
        /// device test fails; the status strip gives the reason.
        /// </summary>
        [Theory]
        [InlineData("E50F2 Not Commissioned", "Device Has Not Been Commissioned. Not Polling Device Values.", " POLLING DISABLED ")]
        [InlineData("E50F2 No Answer", "DEVICE TEST FAILED. NOT POLLING DEVICE VALUES.", " POLLING DISABLED ")]
        public void AMeterThatCantBePolledSaysWhy(string sDevice, string sStatus, string sPolling)
        {
            E50PluginForm form = Host.Run(20, sDevice);
            StatusStrip strip = Host.Find<StatusStrip>(form, "statusStrip");
            Host.Wait(() => Host.OnUi(form, () => strip.Items["label_pollingStatus"].Text) == sPolling);
            Assert.Equal(sStatus, Host.OnUi(form, () => strip.Items["statusstrip_text1"].Text));
            Host.Close(form);
        }

        [Fact]
        public void AnOffNetSystemIsNotPolled()
        {
            // Changes MgmtMode 0 to 1 in the Network.xml beside the LNS interop assembly; the form
            // then treats the system as off-net, with polling disabled and no Log tab.
            string sFile = Path.Combine(Path.GetDirectoryName(typeof(LcaNetwork).Assembly.Location), "Network.xml");
            File.WriteAllText(sFile, File.ReadAllText(sFile).Replace("MgmtMode=\"0\"", "MgmtMode=\"1\""));

            E50PluginForm form = Host.Run(20, "E50F5 Meter");
            StatusStrip strip = Host.Find<StatusStrip>(form, "statusStrip");
            Host.Wait(() => Host.OnUi(form, () => strip.Items["label_pollingStatus"].Text) == " OFFNET (POLLING DISABLED) ");
            Assert.False(Host.OnUi(form, () => Host.Find<TabControl>(form, "tabControl_Main").TabPages.ContainsKey("tab_Log")));
            Host.Close(form);
        }

        [Fact]
        public void AboutShowsTheVersionAndOkClosesIt()
        {
            E50PluginForm form = Host.Run(20, "E50F5 Meter");
            // The About click starts with BeginInvoke so the test can go on to find the About form
            // and press OK; EndInvoke then waits for the click handler to return.
            System.IAsyncResult shown = form.BeginInvoke((System.Action)(() => Host.Click(form, "aboutToolStripMenuItem")));
            AboutForm about = null;
            Host.Wait(() => (about = Application.OpenForms.OfType<AboutForm>().FirstOrDefault()) != null);
            Assert.Equal("Pelraro E50 LNS Plugin Version 1.9", Host.OnUi(about, () => Host.Find<Label>(about, "label_version").Text));
            Assert.Equal("Copyright ©  2016 Pelraro Industries", Host.OnUi(about, () => Host.Find<Label>(about, "label_copyright").Text));
            Host.OnUi(about, () => Host.Find<Button>(about, "button_OK").PerformClick());
            form.EndInvoke(shown);
            Host.Close(form);
        }

        [Fact]
        public void PreUninstallRemovesTheSystemCommandAndTheTemplateCommands()
        {
            // Registered first, so the first pre-uninstall has something to remove.
            Host.Server("/RegPlugin");
            E50PluginForm form = Host.Run(20, "E50F5 Meter");

            Host.Click(form, "preUninstallPluginToolStripMenuItem");
            // The first run removes the system plug-in and the template commands, and the second
            // finds none; expected texts use the platform's line ending, and the first keeps its
            // space after 'Done!'.
            Assert.Equal("Trying To Unregister System Level Plugin...Done!\r\nTrying To Unregister Device Template Commands...Done! \r\n".Replace("\r\n", System.Environment.NewLine), UnregisterText());
            Host.Click(form, "preUninstallPluginToolStripMenuItem");
            Assert.Equal("Trying To Unregister System Level Plugin...Not Found.\r\nTrying To Unregister Device Template Commands...None Found.\r\n".Replace("\r\n", System.Environment.NewLine), UnregisterText());

            Host.Close(form);
            // The registrations stay removed after the form closes.
            Assert.Empty(TemplateCommands());
            Assert.Empty(SystemCommands());
        }

        static string UnregisterText()
        {
            // Reads the results box of the last UnregisterForm in OpenForms, then closes it, so
            // the next call finds the new one.
            UnregisterForm unreg = Application.OpenForms.OfType<UnregisterForm>().Last();
            string sText = Host.OnUi(unreg, () => Host.Find<TextBox>(unreg, "tb_UnregisterResults").Text);
            Host.OnUi(unreg, unreg.Close);
            return sText;
        }

        [Fact]
        public void AdvancedMenuTogglesTheLoggingAndDiagnosticsTabs()
        {
            E50PluginForm form = Host.Run(20, "E50F2 Meter");
            TabControl tabs = Host.Find<TabControl>(form, "tabControl_Main");

            // The E50F2 has no Log tab; forcing logging and showing diagnostics append tab_Log and
            // tab_Diagnostics after the other three, and toggling back removes both.
            Host.Click(form, "forceLoggingShownToolStripMenuItem");
            Host.Click(form, "showDiagnosticsToolStripMenuItem");
            Assert.Equal("tab_NVs tab_Setup tab_Prop tab_Log tab_Diagnostics", Host.OnUi(form, () => string.Join(" ", tabs.TabPages.Cast<TabPage>().Select(t => t.Name))));
            Host.Click(form, "forceLoggingShownToolStripMenuItem");
            Host.Click(form, "hideDiagnosticsToolStripMenuItem");
            Assert.Equal("tab_NVs tab_Setup tab_Prop", Host.OnUi(form, () => string.Join(" ", tabs.TabPages.Cast<TabPage>().Select(t => t.Name))));

            // Exit closes the form, so the test waits until no E50PluginForm is open.
            Host.Click(form, "exitToolStripMenuItem");
            Host.Wait(() => !Application.OpenForms.OfType<E50PluginForm>().Any());
        }
    }
}
