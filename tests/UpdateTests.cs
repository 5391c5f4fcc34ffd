using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SS_Optimizer.Tests
{
    public class UpdateTests
    {
        // The update server stand-in on 127.0.0.1:18080, the UpdateServer of tests/App.config.
        static void WithServer(string version, Action run)
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            Process server = Process.Start(new ProcessStartInfo("bash", "\"" + root + "/stubs/update-server.sh\" update-server 18080 " + version) { UseShellExecute = false });
            try
            {
                Ui.Until(() =>
                {
                    try { using (new TcpClient("127.0.0.1", 18080)) return true; }
                    catch (SocketException) { return false; }
                }, 20);
                run();
            }
            finally
            {
                server.Kill();
                server.WaitForExit();
            }
        }

        // Keeps what the callbacks posted to the form's thread, such as the download's progress reports, throw.
        class RecordingContext : SynchronizationContext
        {
            readonly SynchronizationContext form = Current;
            public readonly List<Exception> Thrown = new List<Exception>();

            public override void Post(SendOrPostCallback callback, object state)
            {
                form.Post(s => { try { callback(s); } catch (Exception ex) { Thrown.Add(ex); } }, state);
            }
        }

        [Fact]
        public void NewerVersionDownloadsTheUpdateWithItsReleaseNotes()
        {
            WithServer("9.9.9", () =>
            {
                using (Form1 form = Ui.Start())
                {
                    foreach (string name in new[] { "SS-Optimizer_updater.exe", "Version.txt", "Old-version.txt", "SS-Optimizer.exe", "SSO-data.zip" })
                        File.Delete(Ui.Data + @"Update\" + name);
                    List<string> said = Ui.Answer(DialogResult.OK, DialogResult.Yes);
                    form.Button2.PerformClick();
                    Assert.Equal(new[] { "New update available!", " Do you want to Update Latest version" }, said);
                    Assert.Same(form.TabPage7, form.TabControl1.SelectedTab);
                    Assert.Equal("9.9.9", form.Label37.Text);
                    Assert.Equal("1.0.0", form.Label39.Text);
                    Assert.StartsWith("Version 9.9.9", form.RichTextBox1.Text);
                    Assert.Equal("1.0.0", File.ReadAllText(Ui.Data + @"Update\Old-version.txt"));

                    // The archive is fetched once, at 50 %, however many progress reports come at 50 %.
                    var context = new RecordingContext();
                    SynchronizationContext.SetSynchronizationContext(context);
                    Ui.Until(() => form.ProgressBar5.Value == 100 && !form.wc.IsBusy);
                    form.Timer12.Stop();
                    Assert.Equal("16.00 MB / 16.00 MB", form.Button5.Text);
                    Assert.Equal(16 << 20, new FileInfo(Ui.Data + @"Update\SS-Optimizer.exe").Length);
                    Assert.True(File.Exists(Ui.Data + @"Update\SSO-data.zip"));
                    Assert.Empty(context.Thrown);
                    Assert.True(File.Exists(Ui.Data + @"Update\SS-Optimizer_updater.exe"));
                }
            });
        }

        [Fact]
        public void SameVersionIsTheLatest()
        {
            WithServer("1.0.0", () =>
            {
                using (Form1 form = Ui.Start())
                {
                    List<string> said = Ui.Answer(DialogResult.OK);
                    form.Button2.PerformClick();
                    Assert.Equal(new[] { "You are on the Latest Version!" }, said);
                    Assert.Same(form.TabPage1, form.TabControl1.SelectedTab);
                }
            });
        }

        [Fact]
        public void NoServerMeansNoInternet()
        {
            using (Form1 form = Ui.Start())
            {
                List<string> said = Ui.Answer(DialogResult.OK);
                form.Button2.PerformClick();
                Assert.Equal(new[] { "Internet not connected!" }, said);
            }
        }
    }
}
