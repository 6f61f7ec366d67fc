/*
 * Checks that a new E50PluginObject builds its form hidden, with the four main tabs and three
 * menus in order.
 */
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using PELRARO.E50LON;
using Xunit;

namespace E50Plugin.Tests
{
    public class PluginObjectTests
    {
        public PluginObjectTests()
        {
            // Gives the static PluginTrace a new TraceSource before each test creates a plug-in
            // object.
            E50PluginServer.PluginTrace = new TraceSource("E50Plugin");
        }

        [Fact]
        public void PluginObjectHoldsItsFormWithTabsAndMenus()
        {
            E50PluginObject plugin = new E50PluginObject();

            Form form = plugin.PluginForm;
            Assert.IsType<E50PluginForm>(form);
            // Creating the object builds the form but doesn't show it.
            Assert.False(form.Visible);
            TabControl tabs = (TabControl)form.Controls.Find("tabControl_Main", true).Single();
            Assert.Equal(new[] { "tab_NVs", "tab_Log", "tab_Setup", "tab_Prop" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Name));
            Assert.Equal(new[] { "File", "Template", "&Help" }, form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
            form.Dispose();
        }
    }
}
