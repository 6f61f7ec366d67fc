using System.Windows.Forms;
using Xunit;

namespace E50Plugin.Tests
{
    public class BrowseTests
    {
        public BrowseTests()
        {
            Host.ResetNetwork();
        }

        [Fact]
        public void BrowseShowsTheMetersValues()
        {
            var form = Host.Run(20, "E50F5 Meter");
            TextBox tb = Host.Find<TextBox>(form, "tb_Avg_LNVoltage");
            Host.Wait(() => Host.OnUi(tb, () => tb.Text) == "120.12");
            TextBox tbPower = Host.Find<TextBox>(form, "tb_Inst_RealPower");
            Host.Wait(() => Host.OnUi(tb, () => tbPower.Text) == "5.20");
            Host.Close(form);
        }
    }
}
