using System;
using System.Drawing;
using System.IO;
using Microsoft.VisualBasic.CompilerServices;
using Xunit;

namespace SS_Optimizer.Tests
{
    public class StartTests
    {
        [Fact]
        public void OpensOnHomeAndTellsWhenLastCleaned()
        {
            using (Form1 form = Ui.Start())
            {
                File.WriteAllText(Ui.Data + "cln_LogTime.txt", Conversions.ToString(DateTime.Now.AddMinutes(-1)));
                Assert.Same(form.TabPage1, form.TabControl1.SelectedTab);
                Ui.Until(() => !form.Timer24.Enabled);
                Assert.True(form.Label64.Visible);
                Assert.Matches("^Last cleaned 1 min [0-9]+ sec ago$", form.Label64.Text);

                File.Delete(Ui.Data + "cln_LogTime.txt");
                form.Button9.PerformClick();
                Assert.False(form.Label64.Visible);
            }
        }

        [Fact]
        public void LastCleanedDaysAgoCountsTheirHours()
        {
            using (Form1 form = Ui.Start())
            {
                File.WriteAllText(Ui.Data + "cln_LogTime.txt", Conversions.ToString(DateTime.Now.AddHours(-51).AddMinutes(-4)));
                Ui.Until(() => !form.Timer24.Enabled, 30);
                Assert.StartsWith("Last cleaned 51 h 4 min ", form.Label64.Text);
                Assert.Equal(Color.Red, form.Label64.ForeColor);
            }
        }
    }
}
