using System.Collections.Generic;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using Xunit;

namespace SS_Optimizer.Tests
{
    public class FlashTests
    {
        [Fact]
        public void FlashModeRunsEachStepAndTurnsDataSpeedOffAgainAtHome()
        {
            using (Form1 form = Ui.Start())
            {
                var pages = new List<TabPage>();
                var steps = new List<string>();
                bool dataOn = false;
                form.TabControl1.SelectedIndexChanged += (s, e) => pages.Add(form.TabControl1.SelectedTab);
                form.Label47.TextChanged += (s, e) => steps.Add(form.Label47.Text);
                form.Button1.PerformClick();
                Assert.True(form.Panel3.Visible);
                Assert.False(form.Button1.Enabled);
                Assert.True(File.Exists(Ui.Data + "flsh_cln_on.txt"));
                Assert.True(File.Exists(Ui.Data + "F-stopS.txt"));
                Assert.True(File.Exists(Ui.Data + "F-speed.txt"));
                Assert.False(File.Exists(Ui.Data + "F-cln.txt"));

                form.Button8.PerformClick();
                Ui.Until(() => (dataOn |= File.Exists(Ui.Data + "data_on.txt")) && pages.Count > 0 && form.TabControl1.SelectedTab == form.TabPage1, 90);
                Assert.Equal(new[] { form.TabPage8, form.TabPage9, form.TabPage10, form.TabPage11, form.TabPage12, form.TabPage1 }, pages);
                Assert.Equal(new[] { "(2/6)", "(3/6)", "(4/6)", "(5/6)", "(6/6)" }, steps);
                Assert.Equal(ServiceControllerStatus.Stopped, new ServiceController("Superfetch").Status);
                Assert.False(File.Exists(Ui.Data + "data_on.txt"));
                Assert.False(File.Exists(Ui.Data + "F-stopS.txt"));
                Assert.False(File.Exists(Ui.Data + "F-speed.txt"));
                Assert.False(File.Exists(Ui.Data + "flsh_cln_on.txt"));
                Assert.True(form.Button1.Enabled);
            }
        }

        [Fact]
        public void FlashWithNoOptionAsksForOneAndStartsNothing()
        {
            using (Form1 form = Ui.Start())
            {
                form.Button1.PerformClick();
                form.CheckBox3.Checked = false;
                form.CheckBox4.Checked = false;
                List<string> said = Ui.Answer(DialogResult.OK);
                form.Button8.PerformClick();
                Assert.Equal(new[] { "Please select minimum one option!" }, said);
                Assert.False(form.Timer18.Enabled);
                Assert.Same(form.TabPage1, form.TabControl1.SelectedTab);
            }
        }
    }
}
