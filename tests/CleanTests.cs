using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Xunit;

namespace SS_Optimizer.Tests
{
    public class CleanTests
    {
        [Fact]
        public void CleanNowMeasuresAndEmptiesTempAndTrashThenLogsTheClean()
        {
            string temp = Path.GetTempPath();
            string trash = Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "Trash");
            Assert.EndsWith("/Temp/", temp);
            File.WriteAllBytes(Path.Combine(temp, "a.tmp"), new byte[2048]);
            Directory.CreateDirectory(Path.Combine(temp, "dir"));
            File.WriteAllBytes(Path.Combine(temp, "dir", "b.tmp"), new byte[1024]);
            File.WriteAllBytes(Path.Combine(trash, "files", "c.txt"), new byte[512]);
            File.WriteAllText(Path.Combine(trash, "info", "c.txt.trashinfo"), "[Trash Info]\nPath=/c.txt\n");
            using (Form1 form = Ui.Start())
            {
                form.Button6.PerformClick();
                Assert.Same(form.TabPage2, form.TabControl1.SelectedTab);
                form.Button4.PerformClick();
                Assert.Same(form.TabPage3, form.TabControl1.SelectedTab);

                Ui.Until(() => form.TabControl1.SelectedTab == form.TabPage4);
                Assert.Equal("2.00 KB", form.Label26.Text);
                Assert.Equal("1.00 KB", form.Label27.Text);
                Assert.Equal("512 Bytes", form.Label28.Text);
                Assert.Equal("3.50 KB", form.Label31.Text);
                Assert.Equal(Color.White, form.Label35.ForeColor);

                Ui.Until(() => form.TabControl1.SelectedTab == form.TabPage5);
                Assert.Equal(100, form.ProgressBar4.Value);
                Assert.Empty(Directory.GetFileSystemEntries(temp));
                Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(trash, "files")));
                Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(trash, "info")));
                Ui.Until(() => form.Label16.Text == "9");
                Assert.True(File.Exists(Ui.Data + "cln_LogTime.txt"));

                Ui.Until(() => form.TabControl1.SelectedTab == form.TabPage1 && !form.Timer24.Enabled, 30);
                Assert.Equal("Last cleaned just moments ago", form.Label64.Text);
                Assert.True(form.Label64.Visible);
            }
        }

        [Fact]
        public void RoundObjectSizeNamesTheUnit()
        {
            using (Form1 form = Ui.Start())
            {
                MethodInfo round = typeof(Form1).GetMethod("roundObjectSize", BindingFlags.NonPublic | BindingFlags.Instance);
                Func<long, object> size = bytes => round.Invoke(form, new object[] { bytes.ToString() });
                Assert.Equal("512 Bytes", size(512));
                Assert.Equal("1,00 KB", size(1000));
                Assert.Equal("1.50 KB", size(1536));
                Assert.Equal("1.50 MB", size(1572864));
                Assert.Equal("2.25 GB", size(2415919104));
            }
        }
    }
}
