using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SS_Optimizer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SS_Optimizer.Tests
{
    // Drives the shown form through its own message loop, inside the stand-in drive (stubs/drive.sh).
    static class Ui
    {
        public const string Data = @"C:\ProgramData\Smart-Speed_Optimizer\";

        // Creates and shows Form1 as Main does, after clearing what earlier runs left in the data folder.
        public static Form1 Start()
        {
            foreach (string name in new[] { "F-cln.txt", "F-stopS.txt", "F-speed.txt", "flsh_cln_on.txt", "data_on.txt", "data_XX-user.txt", "u-clean.txt", "cln_LogTime.txt" })
                File.Delete(Data + name);
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var form = new Form1();
            form.Show();
            return form;
        }

        public static void Until(Func<bool> done, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        // Answers the message boxes that come up, in turn, and keeps what each said.
        public static List<string> Answer(params DialogResult[] answers)
        {
            var said = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms)
                {
                    if (box is Form1 || !box.Visible || box.DialogResult != DialogResult.None)
                        continue;
                    said.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.DialogResult = answers[said.Count - 1];
                    if (said.Count == answers.Length)
                        timer.Stop();
                    break;
                }
            };
            timer.Start();
            return said;
        }
    }
}
