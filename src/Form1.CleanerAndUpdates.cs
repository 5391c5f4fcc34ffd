/*
 * Runs the normal cleaning pass, the hand-off to the finish screens, the update check and the
 * self-update download, and the return countdowns, all as WinForms timer and click handlers on
 * Form1. Progress is stored as numeric text in labels. Timer7 raises Label13 by one per tick and
 * fires each cleaning step at a fixed count, then Timer8 picks the next tab. Marker files under
 * C:\ProgramData\Smart-Speed_Optimizer (F-cln, flsh_cln_on, F-speed, u-clean, data_XX-user) are
 * shared with the flash-mode handlers and decide which branch runs. Updating goes from
 * CheckForUpdates to Timer11's async download, whose progress handler finally starts Timer12 to
 * hand over to the updater.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Diagnostics;

namespace SS_Optimizer
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class Form1 : Form
	{
    #region Events
        void Timer7_Tick(object sender, EventArgs e)
        {
            // Normal Cleaning In Progress
            Label13.Text = Conversions.ToString(Conversions.ToDouble(Label13.Text) + 1);
            if (Conversions.ToDouble(Label13.Text) == 10.0)
                ProgressBar4.Value = 30;

            if (Conversions.ToDouble(Label13.Text) == 20.0)
            {
                // Start of Cleaning Action
                this.Timer9.Start();
                // Only the top level of the temp folder is listed: its files here, its subfolders
                // below.
                string Temp = My.MyProject.Computer.FileSystem.SpecialDirectories.Temp;
                DirectoryInfo di = new DirectoryInfo(Temp);
                FileInfo[] files = di.GetFiles();
                int i = 0;
                FileInfo fi;
                for (; i < files.Length; i++)
                {
                    fi = files[i];
                    // Each delete has its own try, so a locked or in-use file is skipped and the
                    // loop goes on. The error is set in the VB project error state and cleared at
                    // once, so nothing is reported.
                    try
                    {
                        fi.Delete();
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        ProjectData.ClearProjectError();
                    }
                }
                // Subfolders are handled after the file pass. Delete(true) removes a folder with
                // all its content, and a failure inside one leaves that folder partly removed
                // before moving to the next.
                DirectoryInfo[] directories = di.GetDirectories();
                for (int i2 = 0; i2 < directories.Length; i2++)
                {
                    DirectoryInfo di2 = directories[i2];
                    try
                    {
                        di2.Delete(true);
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        ProjectData.ClearProjectError();
                    }
                }
                ProgressBar4.Value = 40;
            }
            if (Conversions.ToDouble(Label13.Text) == 30.0)
            {
                // Process.Start launches the batch file and returns without waiting, so the later
                // steps overlap with it.
                Process.Start(@"C:\ProgramData\Smart-Speed_Optimizer\cleaner\clean_history.bat");
                ProgressBar4.Value = 45;
            }
            if (Conversions.ToDouble(Label13.Text) == 40.0)
                ProgressBar4.Value = 55;

            if (Conversions.ToDouble(Label13.Text) == 50.0)
                ProgressBar4.Value = 70;

            if (Conversions.ToDouble(Label13.Text) == 70.0)
            {
                // The Windows Update download cache is emptied only while the F-cln marker exists;
                // the bar moves to 80 either way.
                if (File.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\F-cln.txt"))
                {
                    DirectoryInfo folder = new DirectoryInfo(@"C:\Windows\SoftwareDistribution\Download");
                    FileInfo[] files2 = folder.GetFiles();
                    int j = 0;
                    FileInfo fi2;
                    for (; j < files2.Length; j++)
                    {
                        fi2 = files2[j];
                        try
                        {
                            fi2.Delete();
                        }
                        catch (Exception ex)
                        {
                            ProjectData.SetProjectError(ex);
                            ProjectData.ClearProjectError();
                        }
                    }
                    DirectoryInfo[] directories2 = folder.GetDirectories();
                    for (int i3 = 0; i3 < directories2.Length; i3++)
                    {
                        DirectoryInfo sd = directories2[i3];
                        try
                        {
                            sd.Delete(true);
                        }
                        catch (Exception ex)
                        {
                            ProjectData.SetProjectError(ex);
                            ProjectData.ClearProjectError();
                        }
                    }
                }
                ProgressBar4.Value = 80;
            }
            if (Conversions.ToDouble(Label13.Text) == 80.0)
                ProgressBar4.Value = 85;

            if (Conversions.ToDouble(Label13.Text) == 90.0)
            {
                this.EmptyRecycleBin();
                ProgressBar4.Value = 90;
            }
            if (Conversions.ToDouble(Label13.Text) == 98.0)
                ProgressBar4.Value = 100;

            // The label is rewritten and Timer7 stopped before Timer8 starts, so no later tick can
            // push the count past the last milestone.
            if (Conversions.ToDouble(Label13.Text) == 100.0)
            {
                Label13.Text = "100";
                Timer7.Stop();
                Timer8.Start();
                return;
            }
        }

        /// <summary>
        /// One-shot: it stops itself first, then picks the screen that follows cleaning. With the
        /// flsh_cln_on marker the flash sequence goes on: to the speed animation (TabPage10,
        /// Timer19) when F-speed exists, otherwise to the final check on TabPage11 with its counter
        /// reset to 0. Without that marker the normal finish page TabPage5 is shown, the controls
        /// hidden during the run come back, the done sound plays and Timer15 starts the return
        /// countdown.
        /// </summary>
        void Timer8_Tick(object sender, EventArgs e)
        {
            Timer8.Stop();
            if (File.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\flsh_cln_on.txt"))
            {
                if (File.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\F-speed.txt"))
                {
                    TabControl1.SelectedTab = TabPage10;
                    Timer19.Start();
                    PictureBox15.Image = Image.FromFile(@"C:\ProgramData\Smart-Speed_Optimizer\animate\fxxi1.gif");
                    PictureBox15.SizeMode = PictureBoxSizeMode.CenterImage;
                    PictureBox15.BorderStyle = System.Windows.Forms.BorderStyle.None;
                }
                else
                {
                    TabControl1.SelectedTab = TabPage11;
                    Label59.Text = "0";
                    PictureBox17.Image = Image.FromFile(@"C:\ProgramData\Smart-Speed_Optimizer\animate\fxxCF.gif");
                    PictureBox17.SizeMode = PictureBoxSizeMode.CenterImage;
                    PictureBox17.BorderStyle = BorderStyle.None;
                    Timer21.Start();
                    return;
                }
            }
            else
            {
                TabControl1.SelectedTab = TabPage5;
                PictureBox11.Image = Image.FromFile(@"C:\ProgramData\Smart-Speed_Optimizer\animate\cf.gif");
                PictureBox11.SizeMode = PictureBoxSizeMode.CenterImage;
                PictureBox11.BorderStyle = BorderStyle.None;
                PictureBox7.Visible = true;
                PictureBox8.Visible = true;
                Button6.Visible = true;
                Button7.Visible = true;
                Button2.Enabled = true;
                PictureBox9.Visible = false;
                string fileName = @"C:\ProgramData\Smart-Speed_Optimizer\snd\done.wav";
                // SoundPlayer.Play plays on another thread and returns at once, so the countdown
                // starts while the sound is still playing.
                System.Media.SoundPlayer snd = new System.Media.SoundPlayer(fileName);
                snd.Play();
                Timer15.Start();
            }
        }

        private string formatDecimal(string value)
        {
            string result;
            if (value.Contains(","))
            {
                result = Conversions.ToDouble(value).ToString("###.##");
            }
            else
            {
                result = Conversions.ToDouble(value).ToString("###.00");
            }
            return result;
        }

        /// <summary>
        /// Turns a byte count given as text into a readable size. It finds the unit range the
        /// number falls in and divides by that unit, using steps of 1024. If the rounded result
        /// reaches 1000, a fixed "1,00" of the next unit is returned instead. Example on a dot
        /// culture: "1536" lies in the KB range and 1536/1024 = 1.5, giving "1.50 KB". "1048000"
        /// gives 1023.44 KB, which is at least 1000, so the result is "1,00 MB".
        /// </summary>
        private string roundObjectSize(string ObjectSize)
        {
            int Bytes = 1;
            int KB = 1024;
            int MB = 1048576;
            int GB = 1073741824;
            long TB = 1099511627776L;
            long PB = 1125899906842624L;
            // ToLong throws on text that is not a number. Negative counts and counts of a petabyte
            // or more match no branch and are returned unchanged, with no unit.
            long RealBytes = Conversions.ToLong(ObjectSize);
            bool flag = RealBytes >= 0L && RealBytes <= KB - 1;
            if (flag)
            {
                // In the byte range the divisor is 1, so this only rounds the raw count. Values
                // from 0 to 999 come back as, for example, "512 Bytes"; values from 1000 to 1023
                // become "1,00 KB".
                flag = (Conversions.ToDouble(this.formatDecimal(Conversions.ToString(Conversions.ToDecimal(ObjectSize) / Bytes))) < 1000.0);
                if (flag)
                    ObjectSize = Conversions.ToString(Conversions.ToInteger(ObjectSize) / 1.0) + " Bytes";
                else
                    ObjectSize = "1,00 KB";
            }
            else
            {
                flag = (RealBytes >= KB && RealBytes <= MB - 1);
                if (flag)
                {
                    flag = (Conversions.ToDouble(this.formatDecimal(Conversions.ToString(Conversions.ToDecimal(ObjectSize) / KB))) < 1000.0);
                    if (flag)
                        ObjectSize = this.formatDecimal(Conversions.ToString(Conversions.ToDecimal(ObjectSize) / KB)) + " KB";
                    else
                        ObjectSize = "1,00 MB";
                }
                else
                {
                    flag = (RealBytes >= MB && RealBytes <= GB - 1);
                    if (flag)
                    {
                        flag = (Conversions.ToDouble(this.formatDecimal(Conversions.ToString(Conversions.ToDecimal(ObjectSize) / MB))) < 1000.0);
                        if (flag)
                            ObjectSize = this.formatDecimal(Conversions.ToString(Conversions.ToDecimal(ObjectSize) / MB)) + " MB";
                        else
                            ObjectSize = "1,00 GB";
                    }
                    else
                    {
                        // The TB and PB bounds exceed int, so they are long; the int units are
                        // widened for these comparisons.
                        flag = (RealBytes >= GB && RealBytes <= (TB - 1L));
                        if (flag)
                        {
                            flag = (Conversions.ToDouble(this.formatDecimal(Conversions.ToString(Conversions.ToDecimal(ObjectSize) / GB))) < 1000.0);
                            if (flag)
                                ObjectSize = this.formatDecimal(Conversions.ToString(Conversions.ToDecimal(ObjectSize) / GB)) + " GB";
                            else
                                ObjectSize = "1,00 TB";
                        }
                        else
                        {
                            flag = (RealBytes >= TB && RealBytes <= (PB - 1L));
                            if (flag)
                            {
                                flag = (Conversions.ToDouble(this.formatDecimal(Conversions.ToString(Conversions.ToDecimal(ObjectSize) / TB))) < 1000.0);
                                if (flag)
                                    ObjectSize = this.formatDecimal(Conversions.ToString(Conversions.ToDecimal(ObjectSize) / TB)) + " TB";
                                else
                                    ObjectSize = "1,00 PB";
                            }
                        }
                    }
                }
            }
            return ObjectSize;
        }

        /// <summary>
        /// PictureBox7 and PictureBox8 act as the close and minimise boxes. They are hidden while a
        /// run or update is in progress, and PictureBox9, which only minimises, is shown in their
        /// place.
        /// </summary>
        void PictureBox7_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        void PictureBox8_Click(object sender, EventArgs e)
        {
            base.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Timer9 and Timer10 form a blink loop: each tick toggles PictureBox3 and starts the other
        /// timer. Once started, the loop runs until one of them is stopped elsewhere, and every
        /// full cycle also starts Timer3.
        /// </summary>
        void Timer9_Tick(object sender, EventArgs e)
        {
            PictureBox3.Visible = false;
            Timer10.Start();
            Timer9.Stop();
        }

        void Timer10_Tick(object sender, EventArgs e)
        {
            PictureBox3.Visible = true;
            Timer9.Start();
            Timer10.Stop();
            Timer3.Start();
        }

        void PictureBox9_Click(object sender, EventArgs e)
        {
            base.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Reads Version.txt from UpdateServer. The app counts as current when that text contains
        /// Application.ProductVersion as a substring. Otherwise, if the user answers Yes, it
        /// switches to the update view, fetches the updater and Version.txt into the Update folder,
        /// and records the running version in Old-version.txt. It then shows the release notes and
        /// starts Timer11 for the main download. Any exception in the outer steps, whether
        /// network-related or not, ends in the outer catch, which resets the cursor and shows
        /// "Internet not connected!".
        /// </summary>
        public void CheckForUpdates()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(UpdateServer + "Version.txt");
                System.Net.HttpWebResponse res = (System.Net.HttpWebResponse)req.GetResponse();
                System.IO.StreamReader reader = new System.IO.StreamReader(res.GetResponseStream());
                string newestVer = reader.ReadToEnd();
                reader.Close();
                Cursor = Cursors.Default;
                bool isLatestVersion = newestVer.Contains(Application.ProductVersion);
                if (isLatestVersion)
                {
                    Interaction.MsgBox("You are on the Latest Version!", Constants.vbInformation, "Update");
                }
                else
                {
                    Interaction.MsgBox("New update available!", Constants.vbInformation, "Update");
                    MsgBoxResult confirmUpdate = Interaction.MsgBox(" Do you want to Update Latest version", Constants.vbYesNo, "Confirmation");
                    if (confirmUpdate == MsgBoxResult.Yes)
                    {
                        // The normal panels and the close and minimise boxes are hidden for the
                        // download; PictureBox9 still allows minimising.
                        Panel1.Visible = false;
                        PictureBox8.Visible = false;
                        PictureBox7.Visible = false;
                        PictureBox9.Visible = true;
                        Panel2.Visible = false;
                        Button5.Focus();
                        if (!Directory.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\Update"))
                            Directory.CreateDirectory(@"C:\ProgramData\Smart-Speed_Optimizer\Update");
                        // Failures of these two downloads and of the Old-version write are
                        // dropped, so the flow still reaches the release notes and Timer11.
                        // Timer12 later starts the updater from this same path.
                        try
                        {
                            My.MyProject.Computer.Network.DownloadFile(UpdateServer + "SS-Optimizer_updater.exe", @"C:\ProgramData\Smart-Speed_Optimizer\Update\SS-Optimizer_updater.exe");
                            My.MyProject.Computer.Network.DownloadFile(UpdateServer + "Version.txt", @"C:\ProgramData\Smart-Speed_Optimizer\Update\Version.txt");
                            File.WriteAllText(@"C:\ProgramData\Smart-Speed_Optimizer\Update\Old-version.txt", Application.ProductVersion);
                        }
                        catch (Exception ex)
                        {
                            ProjectData.SetProjectError(ex);
                            ProjectData.ClearProjectError();
                        }

                        TabControl1.SelectedTab = TabPage7;
                        // This request is outside the inner try. A failure here goes to the outer
                        // catch after the view has already switched to TabPage7.
                        System.Net.HttpWebRequest notesReq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(UpdateServer + "Release_Notes.txt");
                        System.Net.HttpWebResponse notesRes = (System.Net.HttpWebResponse)notesReq.GetResponse();
                        System.IO.StreamReader releasenotes = new System.IO.StreamReader(notesRes.GetResponseStream());
                        string RNote = releasenotes.ReadToEnd();
                        releasenotes.Close();
                        RichTextBox1.Text = RNote;
                        Button5.Focus();
                        Label37.Text = newestVer;
                        Label39.Text = Application.ProductVersion;
                        Timer11.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Cursor = Cursors.Default;
                Interaction.MsgBox("Internet not connected!", Constants.vbExclamation, "Update");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// CheckForUpdates shows its dialogs modally and returns. Only then is the startup folder
        /// written to startup.txt, replacing the file each time. The write happens even when the
        /// check failed.
        /// </summary>
        void Button2_Click(object sender, EventArgs e)
        {
            CheckForUpdates();
            File.WriteAllText(@"C:\ProgramData\Smart-Speed_Optimizer\startup.txt", Application.StartupPath);
        }

        /// <summary>
        /// Shows the SS-Optimizer.exe download in ProgressBar5, Label42 and Button5's text, in MB
        /// with two decimals; for example, 5,242,880 of 20,971,520 bytes reads "5.00 MB / 20.00
        /// MB". The old bar value is read before it is overwritten. That lets the 50 percent step
        /// run only on the first event reporting 50, even when several events in a row report it.
        /// </summary>
        private void wc_DownloadProgressChanged(object Sender,System.Net.DownloadProgressChangedEventArgs e)
        {
            int lastPercentage = ProgressBar5.Value;
            ProgressBar5.Value = e.ProgressPercentage;
            Label42.Text = e.ProgressPercentage.ToString();
            Button5.Text = string.Format("{0} MB / {1} MB", (e.BytesReceived / 1024m / 1024m).ToString("0.00"), (e.TotalBytesToReceive / 1024m / 1024m).ToString("0.00"));
            // DownloadFile is synchronous, so this handler does not return, and no further
            // progress is shown, until SSO-data.zip has arrived.
            if(Conversions.ToDouble(Label42.Text)==50.00 && lastPercentage != 50)
            {
                My.MyProject.Computer.Network.DownloadFile(UpdateServer + "SSO-data.zip", @"C:\ProgramData\Smart-Speed_Optimizer\Update\SSO-data.zip");
            }

            if (Conversions.ToDouble(Label42.Text) == 100.00)
                Timer12.Start();
        }

        /// <summary>
        /// One-shot: subscribes the progress handler to wc and starts the async download, then
        /// stops itself. A new subscription is added on every tick, so the timer must fire only
        /// once per update; otherwise the handler runs twice per event.
        /// </summary>
        void Timer11_Tick(object sender, EventArgs e)
        {
            Button5.Focus();
            try
            {
                wc.DownloadProgressChanged += wc_DownloadProgressChanged;
                wc.DownloadFileAsync(new Uri(UpdateServer + "SS-Optimizer.exe"), @"C:\ProgramData\Smart-Speed_Optimizer\Update\SS-Optimizer.exe");
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Interaction.MsgBox("Internet not connected!", Constants.vbCritical, "Smart Speed Optimizer");
                ProjectData.ClearProjectError();
            }
            Timer11.Stop();
        }

        /// <summary>
        /// Application.Exit asks the forms to close and returns, so the next line still starts the
        /// updater before this handler ends.
        /// </summary>
        void Timer12_Tick(object sender, EventArgs e)
        {
            Application.Exit();
            Process.Start(@"C:\ProgramData\Smart-Speed_Optimizer\Update\SS-Optimizer_updater.exe");
            Timer12.Stop();
        }

        /// <summary>
        /// Timer13 and Timer14 start each other. Together they alternate the update icon between
        /// updt2.png and updt.png, and Button2's text between white and silver. The old image is
        /// disposed after each swap because an Image made by FromFile holds its file open and keeps
        /// GDI resources until disposed.
        /// </summary>
        void Timer13_Tick(object sender, EventArgs e)
        {
            Image oldImage = PictureBox10.Image;
            PictureBox10.Image = Image.FromFile(@"C:\ProgramData\Smart-Speed_Optimizer\icn\updt2.png");
            if (oldImage != null)
                oldImage.Dispose();
            Button2.ForeColor = Color.White;
            Timer14.Start();
            Timer13.Stop();
        }

        void Timer14_Tick(object sender, EventArgs e)
        {
            Image oldImage = PictureBox10.Image;
            PictureBox10.Image = Image.FromFile(@"C:\ProgramData\Smart-Speed_Optimizer\icn\updt.png");
            if (oldImage != null)
                oldImage.Dispose();
            Button2.ForeColor = Color.Silver;
            Timer13.Start();
            Timer14.Stop();
        }

        /// <summary>
        /// Leaves a finish page for TabPage2. Any u-clean and data_XX-user markers are removed;
        /// both branches end with data_XX-user gone. The two buttons swap highlight colours. Both
        /// return countdowns, Timer15 and Timer23, are stopped so they cannot click Button7 later.
        /// </summary>
        void Button6_Click(object sender, EventArgs e)
        {
            bool flag = File.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\u-clean.txt");
            if (flag)
            {
                File.Delete(@"C:\ProgramData\Smart-Speed_Optimizer\u-clean.txt");
                flag = File.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\data_XX-user.txt");
                if (flag)
                    File.Delete(@"C:\ProgramData\Smart-Speed_Optimizer\data_XX-user.txt");
            }
            else
            {
                flag = File.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\data_XX-user.txt");
                if (flag)
                {
                    File.Delete(@"C:\ProgramData\Smart-Speed_Optimizer\data_XX-user.txt");
                }
            }
            Button6.BackColor = Color.Red;
            Button7.BackColor = Color.FromArgb(192, 0, 192);
            TabControl1.SelectedTab = TabPage2;
            Button7.Visible = true;
            Timer15.Stop();
            Timer23.Stop();
        }

        /// <summary>
        /// Returns to TabPage1 and resets flash mode to its defaults: cleaning off, stop-services
        /// and speed on, Button8 back in its idle style, and all four flash markers deleted. Both
        /// countdowns end here through PerformClick. Last, Timer24 is started to refresh the "last
        /// cleaned" text, and Label55 and the check labels are reset for the next check run.
        /// </summary>
        void Button7_Click(object sender, EventArgs e)
        {
            Button6.BackColor = Color.FromArgb(192, 0, 192);
            Button7.BackColor = Color.Red;
            TabControl1.SelectedTab = TabPage1;
            Button7.Visible = false;
            ProgressBar1.Visible = true;
            ProgressBar2.Visible = true;
            Label5.Visible = false;
            Timer15.Stop();
            Timer23.Stop();
            Button1.Enabled = true;
            Button8.Enabled = true;
            // Setting Checked from code raises CheckedChanged, which recolours the boxes. It does
            // not raise the Click handlers that write markers, so the deletions below stay in
            // effect.
            CheckBox2.Checked = false;
            CheckBox3.Checked = true;
            CheckBox4.Checked = true;
            if (File.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\F-cln.txt"))
                File.Delete(@"C:\ProgramData\Smart-Speed_Optimizer\F-cln.txt");

            if (File.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\flsh_cln_on.txt"))
                File.Delete(@"C:\ProgramData\Smart-Speed_Optimizer\flsh_cln_on.txt");

            if (File.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\F-stopS.txt"))
                File.Delete(@"C:\ProgramData\Smart-Speed_Optimizer\F-stopS.txt");

            if (File.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\F-speed.txt"))
                File.Delete(@"C:\ProgramData\Smart-Speed_Optimizer\F-speed.txt");

            PictureBox14.Visible = false;
            Panel3.Visible = false;
            Label49.Visible = true;
            CheckBox2.ForeColor = Color.Gray;
            CheckBox3.ForeColor = Color.Gray;
            CheckBox4.ForeColor = Color.Gray;
            Button8.FlatStyle = FlatStyle.Flat;
            Button8.ForeColor = Color.Silver;
            Button8.TextAlign = ContentAlignment.MiddleCenter;
            Label50.Visible = false;
            PictureBox14.Visible = false;

            // When u-clean exists, it and data_XX-user are both removed. When it does not and
            // data_XX-user exists, Button3 is clicked and the data_XX-user file stays.
            bool flag = File.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\u-clean.txt");
            if (flag)
            {
                File.Delete(@"C:\ProgramData\Smart-Speed_Optimizer\u-clean.txt");
                flag = File.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\data_XX-user.txt");
                if (flag)
                    File.Delete(@"C:\ProgramData\Smart-Speed_Optimizer\data_XX-user.txt");
            }
            else
            {
                flag = File.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\data_XX-user.txt");
                if (flag)
                    Button3.PerformClick();
            }
            Timer24.Start();
            Label55.Text = "Initilizing...";
            Label55.ForeColor = Color.Gray;
            Label55.Visible = true;
            Label54.Visible = false;
            Label58.Visible = false;
            Label57.Visible = false;
            Label56.Visible = false;
        }

        void TabPage5_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Countdown on the cleaning finish page. Label16 is set to "10" before a cleaning run and
        /// drops by one per tick, "10" to "9" and so on. At 0 the timer stops and clicks Button7 to
        /// return to the main page. While the u-clean marker exists, each tick rewrites
        /// cln_LogTime.txt with the current local time, which the "last cleaned" code reads back.
        /// </summary>
        void Timer15_Tick(object sender, EventArgs e)
        {
            bool flag = File.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\u-clean.txt");
            if (flag)
            {
                File.WriteAllText(@"C:\ProgramData\Smart-Speed_Optimizer\cln_LogTime.txt", Conversions.ToString(DateTime.Now));
            }
            // The interval is set to one second on every tick, so only the first tick after Start
            // uses the interval the timer had before.
            Timer15.Interval = 1000;
            flag = (Conversions.ToDouble(Label16.Text) == Conversion.Val(Label16.Text) - 1.0);
            if (!flag)
            {
                flag = (Conversions.ToDouble(Label16.Text) == 0.0);
                if (flag)
                {
                    Timer15.Stop();
                    Button7.PerformClick();
                }
                else
                {
                    Label16.Text = Conversions.ToString(Conversion.Val(Label16.Text) - 1.0);
                }
            }
        }

        void Label16_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// One-shot start of a flash run; Timer18 starts it once the data_on marker exists. It
        /// takes the first selected stage in this order: stop-services (F-stopS: TabPage9 and
        /// Timer17), then cleaning (F-cln), then speed (F-speed: TabPage10 and Timer19). If none of
        /// the three markers exists, nothing further happens.
        /// </summary>
        void Timer16_Tick(object sender, EventArgs e)
        {
            Timer16.Stop();
            bool flag = File.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\F-stopS.txt");
            if (flag)
            {
                TabControl1.SelectedTab = TabPage9;
                PictureBox13.Image = Image.FromFile(@"C:\ProgramData\Smart-Speed_Optimizer\animate\fxxsee.gif");
                PictureBox13.SizeMode = PictureBoxSizeMode.CenterImage;
                PictureBox13.BorderStyle = BorderStyle.None;
                Timer17.Start();
            }
            else
            {
                flag = File.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\F-cln.txt");
                // Cleaning setup. Every counter label is reset to "0" and Label16's countdown to
                // "10", and the step labels are greyed. The close, minimise and navigation
                // controls are hidden. Timer5 starts and Timer6, Timer7 and Timer8 stop. The
                // collecting animation then shows on TabPage3. Timer17_Tick repeats the same
                // block.
                if (flag)
                {
                    string fileName = @"C:\ProgramData\Smart-Speed_Optimizer\snd\cln.wav";
                    System.Media.SoundPlayer snd = new System.Media.SoundPlayer(fileName);
                    snd.Play();
                    ProgressBar3.Value = 20;
                    Timer5.Start();
                    Timer6.Stop();
                    Timer7.Stop();
                    Timer8.Stop();
                    Label1.Text = "0";
                    Label13.Text = "0";
                    Label26.Text = "0";
                    Label27.Text = "0";
                    Label28.Text = "0";
                    Label29.Text = "0";
                    Label31.Text = "0";
                    Label16.Text = "10";
                    Label19.ForeColor = Color.Gray;
                    Label20.ForeColor = Color.Gray;
                    Label33.ForeColor = Color.Gray;
                    Label34.ForeColor = Color.Gray;
                    Label35.ForeColor = Color.Gray;
                    PictureBox7.Visible = false;
                    PictureBox8.Visible = false;
                    Button6.Visible = false;
                    Button7.Visible = false;
                    Button2.Enabled = false;
                    PictureBox9.Visible = true;
                    if (File.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\F-cln.txt"))
                    {
                        Label33.Visible = true;
                        Label29.Visible = true;
                        Label30.Visible = true;
                    }
                    else
                    {
                        Label33.Visible = false;
                        Label29.Visible = false;
                        Label30.Visible = false;
                    }
                    ProgressBar1.Visible = false;
                    ProgressBar2.Visible = false;
                    TabControl1.SelectedTab = TabPage3;
                    PictureBox5.Image = Image.FromFile(@"C:\ProgramData\Smart-Speed_Optimizer\animate\collecting.gif");
                    PictureBox5.SizeMode = PictureBoxSizeMode.CenterImage;
                    PictureBox5.BorderStyle = BorderStyle.None;
                    return;
                }
                flag = File.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\F-speed.txt");
                if (flag)
                {
                    TabControl1.SelectedTab = TabPage10;
                    Timer19.Start();
                    PictureBox15.Image = Image.FromFile(@"C:\ProgramData\Smart-Speed_Optimizer\animate\fxxi1.gif");
                    PictureBox15.SizeMode = PictureBoxSizeMode.CenterImage;
                    PictureBox15.BorderStyle = BorderStyle.None;
                }
            }
        }

        /// <summary>
        /// Sends a stop request to the Windows service named Superfetch unless it is already
        /// stopped or stopping. ServiceController.Stop returns without waiting for the service to
        /// reach Stopped.
        /// </summary>
        void StopSuperfetch()
        {
            System.ServiceProcess.ServiceController sc = new System.ServiceProcess.ServiceController("Superfetch");
            if (sc.Status.Equals(System.ServiceProcess.ServiceControllerStatus.Stopped) | sc.Status.Equals(System.ServiceProcess.ServiceControllerStatus.StopPending))
            {}
            else
            {
                sc.Stop();
            }
        }
        #endregion
    }
}
