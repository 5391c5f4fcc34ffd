/*
 * Main window of a disk cleaner and tuner. All of its controls are built in code, and buttons and
 * timers move the user between pages. Choices made on the home page are saved as marker files
 * under ProgramData, and later steps check whether those files exist. A clean run is driven by a
 * chain of timers: Timer5 measures junk in stages, and Timer6 moves to the cleaning page and
 * starts Timer7. JunkSize carries the byte total between the measuring stages.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace SS_Optimizer
{
    public partial class Form1 : Form
    {
        private IContainer components;
        internal System.Net.WebClient wc = new System.Net.WebClient();
        /// <summary>
        /// Holds the byte total for one measuring run. Timer5 overwrites it at its first stage and
        /// adds to it at later stages.
        /// </summary>
        private long JunkSize;

        /// <summary>
        /// Read from the application config on every access. It is null when the key is absent.
        /// </summary>
        private static string UpdateServer => ConfigurationManager.AppSettings["UpdateServer"];

        public Form1()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tab control uses flat buttons with a one-pixel item height. This leaves its headers
        /// effectively hidden, so pages change only when code sets SelectedTab.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            Color Dark = Color.FromArgb(30, 30, 30);
            Color Purple = Color.FromArgb(192, 0, 192);
            TabControl1 = new TabControl { Location = new Point(160, 32), Size = new Size(640, 448), Appearance = TabAppearance.FlatButtons, ItemSize = new Size(0, 1), SizeMode = TabSizeMode.Fixed };
            TabPage1 = new TabPage { BackColor = Dark };
            TabPage2 = new TabPage { BackColor = Dark };
            TabPage3 = new TabPage { BackColor = Dark };
            TabPage4 = new TabPage { BackColor = Dark };
            TabPage5 = new TabPage { BackColor = Dark };
            TabPage7 = new TabPage { BackColor = Dark };
            TabPage8 = new TabPage { BackColor = Dark };
            TabPage9 = new TabPage { BackColor = Dark };
            TabPage10 = new TabPage { BackColor = Dark };
            TabPage11 = new TabPage { BackColor = Dark };
            TabPage12 = new TabPage { BackColor = Dark };
            TabControl1.TabPages.AddRange(new[] { TabPage1, TabPage2, TabPage3, TabPage4, TabPage5, TabPage7, TabPage8, TabPage9, TabPage10, TabPage11, TabPage12 });

            // Form: close and minimize boxes, title strip, side bar
            PictureBox7 = new PictureBox { Location = new Point(770, 4), Size = new Size(24, 24), BackColor = Color.Red, Cursor = Cursors.Hand };
            PictureBox8 = new PictureBox { Location = new Point(742, 4), Size = new Size(24, 24), BackColor = Color.Gray, Cursor = Cursors.Hand };
            PictureBox9 = new PictureBox { Location = new Point(742, 4), Size = new Size(24, 24), BackColor = Color.Gray, Cursor = Cursors.Hand, Visible = false };
            Panel2 = new Panel { Location = new Point(0, 0), Size = new Size(800, 32), BackColor = Color.Black };
            PictureBox3 = new PictureBox { Location = new Point(10, 10), Size = new Size(12, 12), BackColor = Color.Lime };
            Panel2.Controls.Add(PictureBox3);
            Panel1 = new Panel { Location = new Point(0, 32), Size = new Size(160, 448), BackColor = Color.FromArgb(45, 45, 45) };
            Button7 = new Button { Location = new Point(10, 20), Size = new Size(140, 36), Text = "Home", FlatStyle = FlatStyle.Flat, BackColor = Color.Red, Visible = false };
            Button6 = new Button { Location = new Point(10, 64), Size = new Size(140, 36), Text = "Cleaner", FlatStyle = FlatStyle.Flat, BackColor = Purple };
            PictureBox10 = new PictureBox { Location = new Point(10, 390), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom };
            Button2 = new Button { Location = new Point(46, 388), Size = new Size(104, 36), Text = "Check for updates", FlatStyle = FlatStyle.Flat, ForeColor = Color.Silver };
            Panel1.Controls.AddRange(new Control[] { Button7, Button6, PictureBox10, Button2 });

            // TabPage1: home, flash mode, data speed, last cleaned
            Button1 = new Button { Location = new Point(30, 30), Size = new Size(200, 50), Text = "Flash mode", FlatStyle = FlatStyle.Flat };
            Panel3 = new Panel { Location = new Point(250, 20), Size = new Size(360, 200), BorderStyle = BorderStyle.FixedSingle, Visible = false };
            CheckBox2 = new CheckBox { Location = new Point(15, 15), AutoSize = true, Text = "Cleaning", ForeColor = Color.Gray };
            CheckBox3 = new CheckBox { Location = new Point(15, 45), AutoSize = true, Text = "Stop background services", Checked = true, ForeColor = Color.Gray };
            CheckBox4 = new CheckBox { Location = new Point(15, 75), AutoSize = true, Text = "Speed up", Checked = true, ForeColor = Color.Gray };
            Button8 = new Button { Location = new Point(15, 120), Size = new Size(150, 36), Text = "FLASH", FlatStyle = FlatStyle.Flat, ForeColor = Color.Silver };
            Label49 = new Label { Location = new Point(200, 130), AutoSize = true, Text = "Cancel", Cursor = Cursors.Hand };
            Label50 = new Label { Location = new Point(15, 165), AutoSize = true, Text = "Flash mode is starting...", Visible = false };
            PictureBox14 = new PictureBox { Location = new Point(180, 120), Size = new Size(36, 36), Visible = false };
            Panel3.Controls.AddRange(new Control[] { CheckBox2, CheckBox3, CheckBox4, Button8, Label49, Label50, PictureBox14 });
            Button3 = new Button { Location = new Point(30, 100), Size = new Size(200, 40), Text = "Data speed", FlatStyle = FlatStyle.Flat };
            Label64 = new Label { Location = new Point(30, 250), AutoSize = true, ForeColor = Color.Gray, Visible = false };
            Button9 = new Button { Location = new Point(30, 275), Size = new Size(90, 28), Text = "Refresh", FlatStyle = FlatStyle.Flat };
            ProgressBar1 = new ProgressBar { Location = new Point(30, 330), Size = new Size(580, 12) };
            ProgressBar2 = new ProgressBar { Location = new Point(30, 352), Size = new Size(580, 12) };
            Label5 = new Label { Location = new Point(30, 390), AutoSize = true, Text = "Cleaning...", Visible = false };
            Label65 = new Label { Visible = false };
            Label66 = new Label { Visible = false };
            Label67 = new Label { Visible = false };
            DateTimePicker1 = new DateTimePicker { Visible = false };
            DateTimePicker2 = new DateTimePicker { Visible = false };
            TabPage1.Controls.AddRange(new Control[] { Button1, Panel3, Button3, Label64, Button9, ProgressBar1, ProgressBar2, Label5, Label65, Label66, Label67, DateTimePicker1, DateTimePicker2 });

            // TabPage2: cleaner
            Button4 = new Button { Location = new Point(220, 180), Size = new Size(200, 50), Text = "Clean now", FlatStyle = FlatStyle.Flat, BackColor = Purple };
            TabPage2.Controls.Add(Button4);

            // TabPage3: collecting
            PictureBox5 = new PictureBox { Location = new Point(20, 20), Size = new Size(600, 120) };
            ProgressBar3 = new ProgressBar { Location = new Point(20, 150), Size = new Size(600, 16) };
            Label1 = new Label { Location = new Point(20, 175), AutoSize = true, Text = "0" };
            Label19 = new Label { Location = new Point(40, 210), AutoSize = true, Text = "Temp files", ForeColor = Color.Gray };
            Label26 = new Label { Location = new Point(300, 210), AutoSize = true, Text = "0" };
            Label20 = new Label { Location = new Point(40, 240), AutoSize = true, Text = "Temp folders", ForeColor = Color.Gray };
            Label27 = new Label { Location = new Point(300, 240), AutoSize = true, Text = "0" };
            Label33 = new Label { Location = new Point(40, 270), AutoSize = true, Text = "Update cache", ForeColor = Color.Gray };
            Label29 = new Label { Location = new Point(300, 270), AutoSize = true, Text = "0" };
            Label30 = new Label { Location = new Point(420, 270), AutoSize = true, Text = "(Windows Update)", ForeColor = Color.Gray };
            Label34 = new Label { Location = new Point(40, 300), AutoSize = true, Text = "Recycle bin", ForeColor = Color.Gray };
            Label28 = new Label { Location = new Point(300, 300), AutoSize = true, Text = "0" };
            Label35 = new Label { Location = new Point(40, 330), AutoSize = true, Text = "Total", ForeColor = Color.Gray };
            Label31 = new Label { Location = new Point(300, 330), AutoSize = true, Text = "0" };
            TabPage3.Controls.AddRange(new Control[] { PictureBox5, ProgressBar3, Label1, Label19, Label26, Label20, Label27, Label33, Label29, Label30, Label34, Label28, Label35, Label31 });

            // TabPage4: cleaning; TabPage5: done
            ProgressBar4 = new ProgressBar { Location = new Point(20, 200), Size = new Size(600, 20) };
            Label13 = new Label { Location = new Point(300, 230), AutoSize = true, Text = "0" };
            TabPage4.Controls.AddRange(new Control[] { ProgressBar4, Label13 });
            PictureBox11 = new PictureBox { Location = new Point(20, 20), Size = new Size(600, 300) };
            Label16 = new Label { Location = new Point(300, 340), AutoSize = true, Text = "10" };
            TabPage5.Controls.AddRange(new Control[] { PictureBox11, Label16 });

            // TabPage7: update download
            Label37 = new Label { Location = new Point(20, 20), AutoSize = true };
            Label39 = new Label { Location = new Point(20, 45), AutoSize = true };
            RichTextBox1 = new RichTextBox { Location = new Point(20, 75), Size = new Size(600, 220), ReadOnly = true };
            ProgressBar5 = new ProgressBar { Location = new Point(20, 310), Size = new Size(600, 16) };
            Label42 = new Label { Location = new Point(20, 335), AutoSize = true, Text = "0" };
            Button5 = new Button { Location = new Point(20, 360), Size = new Size(250, 36), FlatStyle = FlatStyle.Flat };
            TabPage7.Controls.AddRange(new Control[] { Label37, Label39, RichTextBox1, ProgressBar5, Label42, Button5 });

            // TabPage8 - TabPage12: flash mode
            PictureBox12 = new PictureBox { Location = new Point(20, 20), Size = new Size(600, 400) };
            TabPage8.Controls.Add(PictureBox12);
            PictureBox13 = new PictureBox { Location = new Point(20, 20), Size = new Size(600, 300) };
            Label46 = new Label { Location = new Point(300, 340), AutoSize = true, Text = "0" };
            Label47 = new Label { Location = new Point(300, 370), AutoSize = true, Text = "(1/6)" };
            TabPage9.Controls.AddRange(new Control[] { PictureBox13, Label46, Label47 });
            PictureBox15 = new PictureBox { Location = new Point(20, 20), Size = new Size(600, 300) };
            Panel4 = new Panel { Location = new Point(20, 330), Size = new Size(600, 80), Visible = false };
            PictureBox16 = new PictureBox { Dock = DockStyle.Fill };
            Panel4.Controls.Add(PictureBox16);
            TabPage10.Controls.AddRange(new Control[] { PictureBox15, Panel4 });
            PictureBox17 = new PictureBox { Location = new Point(20, 20), Size = new Size(600, 200) };
            Label55 = new Label { Location = new Point(40, 230), AutoSize = true, Text = "Initilizing...", ForeColor = Color.Gray };
            Label54 = new Label { Location = new Point(40, 260), AutoSize = true, Text = "Checking system settings", Visible = false };
            Label58 = new Label { Location = new Point(40, 290), AutoSize = true, Text = "Fixing system settings", Visible = false };
            Label57 = new Label { Location = new Point(40, 320), AutoSize = true, Text = "Problems found", Visible = false };
            Label56 = new Label { Location = new Point(40, 350), AutoSize = true, Text = "All problems fixed", Visible = false };
            Label59 = new Label { Location = new Point(560, 230), AutoSize = true, Text = "0" };
            TabPage11.Controls.AddRange(new Control[] { PictureBox17, Label55, Label54, Label58, Label57, Label56, Label59 });
            PictureBox18 = new PictureBox { Location = new Point(20, 20), Size = new Size(600, 300) };
            Label63 = new Label { Location = new Point(200, 340), AutoSize = true, Text = "Going home in", Visible = false };
            Label62 = new Label { Location = new Point(320, 340), AutoSize = true, Text = "6", Visible = false };
            TabPage12.Controls.AddRange(new Control[] { PictureBox18, Label63, Label62 });

            // Timers: the counting ones tick fast, Timer13 and Timer24 run from the start
            Timer3 = new Timer(components) { Interval = 1000 };
            Timer5 = new Timer(components) { Interval = 50 };
            Timer6 = new Timer(components) { Interval = 500 };
            Timer7 = new Timer(components) { Interval = 50 };
            Timer8 = new Timer(components) { Interval = 500 };
            Timer9 = new Timer(components) { Interval = 500 };
            Timer10 = new Timer(components) { Interval = 500 };
            Timer11 = new Timer(components) { Interval = 500 };
            Timer12 = new Timer(components) { Interval = 1000 };
            Timer13 = new Timer(components) { Interval = 500, Enabled = true };
            Timer14 = new Timer(components) { Interval = 500 };
            Timer15 = new Timer(components) { Interval = 500 };
            Timer16 = new Timer(components) { Interval = 1000 };
            Timer17 = new Timer(components) { Interval = 50 };
            Timer18 = new Timer(components) { Interval = 500 };
            Timer19 = new Timer(components) { Interval = 1500 };
            Timer20 = new Timer(components) { Interval = 1500 };
            Timer21 = new Timer(components) { Interval = 50 };
            Timer22 = new Timer(components) { Interval = 1000 };
            Timer23 = new Timer(components) { Interval = 500 };
            Timer24 = new Timer(components) { Interval = 100, Enabled = true };

            // Handlers
            PictureBox7.Click += PictureBox7_Click;
            PictureBox8.Click += PictureBox8_Click;
            PictureBox9.Click += PictureBox9_Click;
            Button1.Click += Button1_Click;
            Button2.Click += Button2_Click;
            Button3.Click += Button3_Click;
            Button4.Click += Button4_Click;
            Button6.Click += Button6_Click;
            Button7.Click += Button7_Click;
            Button8.Click += Button8_Click;
            Button9.Click += Button9_Click;
            CheckBox2.Click += CheckBox2_Click;
            CheckBox3.Click += CheckBox3_Click;
            CheckBox4.Click += CheckBox4_Click;
            CheckBox2.CheckedChanged += CheckBox2_CheckedChanged;
            CheckBox3.CheckedChanged += CheckBox3_CheckedChanged;
            CheckBox4.CheckedChanged += CheckBox4_CheckedChanged;
            Panel3.Paint += Panel3_Paint;
            Label49.Click += Label49_Click;
            Label16.Click += Label16_Click;
            Label54.Click += Label54_Click;
            Label55.Click += Label55_Click;
            Label56.Click += Label56_Click;
            Label57.Click += Label57_Click;
            Label58.Click += Label58_Click;
            TabPage5.Click += TabPage5_Click;
            TabPage11.Click += TabPage11_Click;
            Timer5.Tick += Timer5_Tick;
            Timer6.Tick += Timer6_Tick;
            Timer7.Tick += Timer7_Tick;
            Timer8.Tick += Timer8_Tick;
            Timer9.Tick += Timer9_Tick;
            Timer10.Tick += Timer10_Tick;
            Timer11.Tick += Timer11_Tick;
            Timer12.Tick += Timer12_Tick;
            Timer13.Tick += Timer13_Tick;
            Timer14.Tick += Timer14_Tick;
            Timer15.Tick += Timer15_Tick;
            Timer16.Tick += Timer16_Tick;
            Timer17.Tick += Timer17_Tick;
            Timer18.Tick += Timer18_Tick;
            Timer19.Tick += Timer19_Tick;
            Timer20.Tick += Timer20_Tick;
            Timer21.Tick += Timer21_Tick;
            Timer22.Tick += Timer22_Tick;
            Timer23.Tick += Timer23_Tick;
            Timer24.Tick += Timer24_Tick;
            FormClosing += Form1_FormClosing;

            // Form1: borderless, dark
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(800, 480);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = Dark;
            ForeColor = Color.White;
            Text = "Smart Speed Optimizer";
            Controls.AddRange(new Control[] { PictureBox7, PictureBox8, PictureBox9, Panel2, Panel1, TabControl1 });
            TabControl1.SelectedTab = TabPage1;
        }

        [DllImport("shell32.dll")]
        private static extern int SHEmptyRecycleBin(IntPtr hwnd, string pszRootPath, uint dwFlags);

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern int SHQueryRecycleBin(string pszRootPath, ref SHQUERYRBINFO pSHQueryRBInfo);

        /// <summary>
        /// cbSize is filled in before the query so the shell knows which struct size the caller
        /// passed.
        /// </summary>
        private struct SHQUERYRBINFO
        {
            public int cbSize;
            public long i64Size;
            public long i64NumItems;
        }

        private void EmptyRecycleBin()
        {
            // SHERB_NOCONFIRMATION | SHERB_NOPROGRESSUI | SHERB_NOSOUND
            SHEmptyRecycleBin(IntPtr.Zero, null, 7);
        }

        /// <summary>
        /// Writes one marker file for each ticked box, then shows the confirmation panel. Disabling
        /// Button1 first stops further clicks from repeating the writes.
        /// </summary>
        void Button1_Click(object sender, EventArgs e)
        {
            Button1.Enabled = false;
            File.WriteAllText(@"C:\ProgramData\Smart-Speed_Optimizer\flsh_cln_on.txt", "Flash-Cleaning_on");
            // Button4_Click and Timer5_Tick read F-cln.txt later to decide whether to include the
            // update cache row.
            if (CheckBox2.Checked)
                File.WriteAllText(@"C:\ProgramData\Smart-Speed_Optimizer\F-cln.txt", "Flash-Cleaning_cleaning");
            if (CheckBox3.Checked)
                File.WriteAllText(@"C:\ProgramData\Smart-Speed_Optimizer\F-stopS.txt", "Flash-Cleaning_Stop-services");
            if (CheckBox4.Checked)
                File.WriteAllText(@"C:\ProgramData\Smart-Speed_Optimizer\F-speed.txt", "Flash-Cleaning_cleaning");
            Panel3.Visible = true;
        }

        void Button3_Click(object sender, EventArgs e)
        {
            // The file's presence is the only state. One click creates it, the next deletes it,
            // and the button text follows.
            if (File.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\data_on.txt"))
            {
                File.Delete(@"C:\ProgramData\Smart-Speed_Optimizer\data_on.txt");
                Button3.Text = "Data speed: OFF";
            }
            else
            {
                File.WriteAllText(@"C:\ProgramData\Smart-Speed_Optimizer\data_on.txt", "DataSpeedON");
                Button3.Text = "Data speed: ON";
            }
        }

        /// <summary>
        /// Resets every counter label so Timer5 counts from zero. While the run is going, it hides
        /// the close, minimize and navigation controls, then shows the collecting page.
        /// </summary>
        void Button4_Click(object sender, EventArgs e)
        {
            File.WriteAllText(@"C:\ProgramData\Smart-Speed_Optimizer\u-clean.txt", "Cleaning by user");
            string fileName = @"C:\ProgramData\Smart-Speed_Optimizer\snd\cln.wav";
            System.Media.SoundPlayer snd = new System.Media.SoundPlayer(fileName);
            snd.Play();
            ProgressBar3.Value = 20;
            // Timer6 to Timer8 are stopped so a timer left from an earlier run cannot switch pages
            // during this one. Starting Timer5 before Label1 is reset is harmless, because its
            // first tick cannot run until this handler returns on the UI thread.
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
        }

        /// <summary>
        /// Label1's text serves as the tick counter. At a 50 ms interval, stages fire at ticks 10,
        /// 20, 30, 40 and 50, about every half second, and the run ends after about 2.5 s.
        /// </summary>
        void Timer5_Tick(object sender, EventArgs e)
        {
            // Collecting what Timer7 will clean
            Label1.Text = Conversions.ToString(Conversions.ToDouble(Label1.Text) + 1);
            DirectoryInfo di = new DirectoryInfo(My.MyProject.Computer.FileSystem.SpecialDirectories.Temp);
            if (Conversions.ToDouble(Label1.Text) == 10.0)
            {
                // Counts only files directly in the temp folder. Assigning here, rather than
                // adding, drops any total left from an earlier run.
                JunkSize = di.GetFiles().Sum(fi => fi.Length);
                Label26.Text = roundObjectSize(Conversions.ToString(JunkSize));
                Label19.ForeColor = Color.White;
                ProgressBar3.Value = 40;
            }
            if (Conversions.ToDouble(Label1.Text) == 20.0)
            {
                // Each subfolder is summed recursively. For example, with 3 MB of loose temp files
                // and 5 MB inside subfolders, JunkSize is 8 MB after this stage.
                long size = di.GetDirectories().Sum(d => d.GetFiles("*", SearchOption.AllDirectories).Sum(fi => fi.Length));
                JunkSize += size;
                Label27.Text = roundObjectSize(Conversions.ToString(size));
                Label20.ForeColor = Color.White;
                ProgressBar3.Value = 55;
            }
            if (Conversions.ToDouble(Label1.Text) == 30.0)
            {
                if (File.Exists(@"C:\ProgramData\Smart-Speed_Optimizer\F-cln.txt"))
                {
                    // The update cache is measured only when its marker exists. Otherwise this
                    // stage just moves the bar.
                    long size = new DirectoryInfo(@"C:\Windows\SoftwareDistribution\Download").GetFiles("*", SearchOption.AllDirectories).Sum(fi => fi.Length);
                    JunkSize += size;
                    Label29.Text = roundObjectSize(Conversions.ToString(size));
                    Label33.ForeColor = Color.White;
                }
                ProgressBar3.Value = 70;
            }
            if (Conversions.ToDouble(Label1.Text) == 40.0)
            {
                SHQUERYRBINFO info = new SHQUERYRBINFO();
                info.cbSize = Marshal.SizeOf(info);
                // A null root queries the bins of all drives. The return code is ignored, so if
                // the call fails, i64Size stays 0 and adds nothing.
                SHQueryRecycleBin(null, ref info);
                JunkSize += info.i64Size;
                Label28.Text = roundObjectSize(Conversions.ToString(info.i64Size));
                Label34.ForeColor = Color.White;
                ProgressBar3.Value = 85;
            }
            if (Conversions.ToDouble(Label1.Text) == 50.0)
            {
                Label31.Text = roundObjectSize(Conversions.ToString(JunkSize));
                Label35.ForeColor = Color.White;
                ProgressBar3.Value = 100;
                Timer5.Stop();
                Timer6.Start();
            }
        }

        void Timer6_Tick(object sender, EventArgs e)
        {
            // Stopping first makes this a one-shot, about half a second after collecting ends.
            Timer6.Stop();
            TabControl1.SelectedTab = TabPage4;
            Timer7.Start();
        }
    }
}
