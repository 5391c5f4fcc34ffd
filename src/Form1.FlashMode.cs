/*
 * Implements flash mode, a chained run of up to three stages chosen by checkboxes, plus the final
 * check animation and the "last cleaned" display on Form1. Clicking an option checkbox writes or
 * deletes a marker file (F-cln, F-stopS, F-speed), and later handlers pick the next stage only by
 * testing those files. Button8 starts Timer18, which waits for data_on.txt; then Timer16 and the
 * stage timers (Timer17 for services, the cleaning timers, Timer19 and Timer20 for speed) lead to
 * Timer21's scripted check. Timer22 then chooses the finish page and its countdown back to
 * Button7. Counters are numeric text in labels that step at fixed values per tick.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;

namespace SS_Optimizer
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Controls and timers of the form as settable properties. The handlers in both files reach
        /// every control through these and use TabControl1's pages as the screens of each run.
        /// </summary>
        internal virtual Button Button1 { get; set; }
        internal virtual Button Button3 { get; set; }
        internal virtual TabControl TabControl1 { get; set; }
        internal virtual ProgressBar ProgressBar1 { get; set; }
        internal virtual ProgressBar ProgressBar2 { get; set; }
        internal virtual TabPage TabPage3 { get; set; }
        internal virtual ProgressBar ProgressBar3 { get; set; }
        internal virtual TabPage TabPage5 { get; set; }
        internal virtual PictureBox PictureBox5 { get; set; }
        internal virtual Label Label1 { get; set; }
        internal virtual Timer Timer5 { get; set; }
        internal virtual Timer Timer6 { get; set; }
        internal virtual Label Label13 { get; set; }
        internal virtual Timer Timer7 { get; set; }
        internal virtual Timer Timer8 { get; set; }
        internal virtual Label Label20 { get; set; }
        internal virtual Label Label19 { get; set; }
        internal virtual PictureBox PictureBox7 { get; set; }
        internal virtual PictureBox PictureBox8 { get; set; }
        internal virtual Timer Timer9 { get; set; }
        internal virtual Label Label28 { get; set; }
        internal virtual Label Label27 { get; set; }
        internal virtual Label Label26 { get; set; }
        internal virtual Label Label29 { get; set; }
        internal virtual Label Label30 { get; set; }
        internal virtual Label Label31 { get; set; }
        internal virtual Label Label34 { get; set; }
        internal virtual Label Label33 { get; set; }
        internal virtual Label Label35 { get; set; }
        internal virtual PictureBox PictureBox9 { get; set; }
        internal virtual Button Button2 { get; set; }
        internal virtual PictureBox PictureBox11 { get; set; }
        internal virtual Button Button6 { get; set; }
        internal virtual Button Button7 { get; set; }
        internal virtual Label Label16 { get; set; }
        internal virtual Timer Timer15 { get; set; }
        internal virtual TabPage TabPage8 { get; set; }
        internal virtual PictureBox PictureBox12 { get; set; }
        internal virtual Timer Timer16 { get; set; }
        internal virtual Timer Timer17 { get; set; }
        internal virtual Label Label46 { get; set; }
        internal virtual Label Label47 { get; set; }
        internal virtual Panel Panel3 { get; set; }
        internal virtual CheckBox CheckBox4 { get; set; }
        internal virtual CheckBox CheckBox3 { get; set; }
        internal virtual CheckBox CheckBox2 { get; set; }
        internal virtual Button Button8 { get; set; }
        internal virtual Label Label49 { get; set; }
        internal virtual PictureBox PictureBox14 { get; set; }
        internal virtual Label Label50 { get; set; }
        internal virtual Timer Timer18 { get; set; }
        internal virtual TabPage TabPage10 { get; set; }
        internal virtual TabPage TabPage11 { get; set; }
        internal virtual PictureBox PictureBox15 { get; set; }
        internal virtual Timer Timer19 { get; set; }
        internal virtual Panel Panel4 { get; set; }
        internal virtual PictureBox PictureBox16 { get; set; }
        internal virtual Timer Timer20 { get; set; }
        internal virtual PictureBox PictureBox17 { get; set; }
        internal virtual Label Label56 { get; set; }
        internal virtual Label Label55 { get; set; }
        internal virtual Label Label58 { get; set; }
        internal virtual Label Label57 { get; set; }
        internal virtual Label Label54 { get; set; }
        internal virtual Label Label59 { get; set; }
        internal virtual Timer Timer21 { get; set; }
        internal virtual TabPage TabPage12 { get; set; }
        internal virtual PictureBox PictureBox18 { get; set; }
        internal virtual Timer Timer22 { get; set; }
        internal virtual Timer Timer23 { get; set; }
        internal virtual Label Label62 { get; set; }
        internal virtual Label Label63 { get; set; }
        internal virtual Label Label64 { get; set; }
        /// <summary>
        /// DateTimePicker1 and DateTimePicker2 hold the logged cleaning time and the current time
        /// for Button9_Click and Timer24_Tick.
        /// </summary>
        private DateTimePicker DateTimePicker1 { get; set; }
        private DateTimePicker DateTimePicker2 { get; set; }
        internal virtual Label Label65 { get; set; }
        internal virtual Label Label66 { get; set; }
        internal virtual Label Label67 { get; set; }
        internal virtual Timer Timer24 { get; set; }
        internal virtual TabPage TabPage1 { get; set; }
        internal virtual TabPage TabPage2 { get; set; }
        internal virtual TabPage TabPage4 { get; set; }
        internal virtual TabPage TabPage7 { get; set; }
        internal virtual TabPage TabPage9 { get; set; }
        internal virtual Panel Panel1 { get; set; }
        internal virtual Panel Panel2 { get; set; }
        internal virtual PictureBox PictureBox3 { get; set; }
        internal virtual PictureBox PictureBox10 { get; set; }
        internal virtual PictureBox PictureBox13 { get; set; }
        internal virtual ProgressBar ProgressBar4 { get; set; }
        internal virtual ProgressBar ProgressBar5 { get; set; }
        internal virtual RichTextBox RichTextBox1 { get; set; }
        internal virtual Label Label5 { get; set; }
        internal virtual Label Label37 { get; set; }
        internal virtual Label Label39 { get; set; }
        internal virtual Label Label42 { get; set; }
        internal virtual Button Button4 { get; set; }
        internal virtual Button Button5 { get; set; }
        internal virtual Button Button9 { get; set; }
        internal virtual Timer Timer3 { get; set; }
        internal virtual Timer Timer10 { get; set; }
        internal virtual Timer Timer11 { get; set; }
        internal virtual Timer Timer12 { get; set; }
        internal virtual Timer Timer13 { get; set; }
        internal virtual Timer Timer14 { get; set; }
        /// <summary>
        /// Stop-services stage. Label46 counts up by one per tick from the "0" set by Timer18, and
        /// Label47 shows the step, for example "(4/6)" at 75. Superfetch is stopped once, at 30. At
        /// 100 the timer stops and the next stage is chosen: cleaning if F-cln exists, otherwise
        /// speed if F-speed exists, otherwise the final check on TabPage11 through Timer21.
        /// </summary>
        private void Timer17_Tick(object sender, EventArgs e)
        {
            Label46.Text = Conversions.ToString(Conversions.ToDouble(Label46.Text) + 1.0);
            if (Conversions.ToDouble(Label46.Text) == 30.0)
            {
                StopSuperfetch();
                Label47.Text = "(2/6)";
            }

            if (Conversions.ToDouble(Label46.Text) == 50.0)
                Label47.Text = "(3/6)";
            if (Conversions.ToDouble(Label46.Text) == 75.0)
                Label47.Text = "(4/6)";
            if (Conversions.ToDouble(Label46.Text) == 80.0)
                Label47.Text = "(5/6)";
            if (Conversions.ToDouble(Label46.Text) == 90.0)
                Label47.Text = "(6/6)";
            if (Conversions.ToDouble(Label46.Text) == 100.0)
            {
                Label46.Text = "100";
                Timer17.Stop();
                // This block repeats the cleaning setup in Timer16_Tick, so a change to one needs
                // the same change in the other.
                if (File.Exists("C:\\ProgramData\\Smart-Speed_Optimizer\\F-cln.txt"))
                {
                    string path = "C:\\ProgramData\\Smart-Speed_Optimizer\\snd\\cln.wav";
                    var soundPlayer = new SoundPlayer(path);
                    soundPlayer.Play();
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
                    if (File.Exists("C:\\ProgramData\\Smart-Speed_Optimizer\\F-cln.txt"))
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
                    PictureBox5.Image = Image.FromFile("C:\\ProgramData\\Smart-Speed_Optimizer\\animate\\collecting.gif");
                    PictureBox5.SizeMode = PictureBoxSizeMode.CenterImage;
                    PictureBox5.BorderStyle = BorderStyle.None;
                }
                else if (File.Exists("C:\\ProgramData\\Smart-Speed_Optimizer\\F-speed.txt"))
                {
                    TabControl1.SelectedTab = TabPage10;
                    Timer19.Start();
                    PictureBox15.Image = Image.FromFile("C:\\ProgramData\\Smart-Speed_Optimizer\\animate\\fxxi1.gif");
                    PictureBox15.SizeMode = PictureBoxSizeMode.CenterImage;
                    PictureBox15.BorderStyle = BorderStyle.None;
                }
                else
                {
                    TabControl1.SelectedTab = TabPage11;
                    Label59.Text = "0";
                    PictureBox17.Image = Image.FromFile("C:\\ProgramData\\Smart-Speed_Optimizer\\animate\\fxxCF.gif");
                    PictureBox17.SizeMode = PictureBoxSizeMode.CenterImage;
                    PictureBox17.BorderStyle = BorderStyle.None;
                    Timer21.Start();
                }
            }
        }
        private void Panel3_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// The three CheckedChanged handlers share one rule. A checked box turns white and lights
        /// Button8; an unchecked box turns grey; Button8 returns to silver only when all three are
        /// unchecked. The colour is only a cue, because Button8_Click checks the boxes itself.
        /// </summary>
        private void CheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox2.Checked)
            {
                CheckBox2.ForeColor = Color.White;
                Button8.ForeColor = Color.White;
            }
            else
            {
                CheckBox2.ForeColor = Color.Gray;
            }

            if (!CheckBox2.Checked & !CheckBox3.Checked & !CheckBox4.Checked)
                Button8.ForeColor = Color.Silver;
        }

        /// <summary>
        /// Same rule as CheckBox2_CheckedChanged, applied to CheckBox3.
        /// </summary>
        private void CheckBox3_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox3.Checked)
            {
                CheckBox3.ForeColor = Color.White;
                Button8.ForeColor = Color.White;
            }
            else
            {
                CheckBox3.ForeColor = Color.Gray;
            }

            if (!CheckBox2.Checked & !CheckBox3.Checked & !CheckBox4.Checked)
                Button8.ForeColor = Color.Silver;
        }

        /// <summary>
        /// Same rule as CheckBox2_CheckedChanged, applied to CheckBox4.
        /// </summary>
        private void CheckBox4_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox4.Checked)
            {
                CheckBox4.ForeColor = Color.White;
                Button8.ForeColor = Color.White;
            }
            else
            {
                CheckBox4.ForeColor = Color.Gray;
            }

            if (!CheckBox2.Checked & !CheckBox3.Checked & !CheckBox4.Checked)
                Button8.ForeColor = Color.Silver;
        }

        /// <summary>
        /// Starts flash mode when at least one option is checked. It removes data_XX-user and
        /// switches to the busy look: options greyed, Button8 red and left-aligned, Label50 and
        /// PictureBox14 shown. It then starts Timer18, which waits for data_on.txt before the run
        /// begins. With nothing checked, only a message appears.
        /// </summary>
        private void Button8_Click(object sender, EventArgs e)
        {
            if (CheckBox2.Checked | CheckBox3.Checked | CheckBox4.Checked)
            {
                if (File.Exists("C:\\ProgramData\\Smart-Speed_Optimizer\\data_XX-user.txt"))
                    File.Delete("C:\\ProgramData\\Smart-Speed_Optimizer\\data_XX-user.txt");
                Label49.Visible = false;
                CheckBox2.ForeColor = Color.Gray;
                CheckBox3.ForeColor = Color.Gray;
                CheckBox4.ForeColor = Color.Gray;
                Button8.FlatStyle = FlatStyle.Popup;
                Button8.ForeColor = Color.Red;
                Button8.TextAlign = ContentAlignment.MiddleLeft;
                Label50.Visible = true;
                PictureBox14.Visible = true;
                Timer18.Start();
            }
            else
            {
                Interaction.MsgBox("Please select minimum one option!", MsgBoxStyle.Information, "Confirm to FLASH MODE");
            }
        }

        private void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Click fires after the box has toggled, so Checked already holds the new state. Checking
        /// writes the F-cln marker and lists what cleaning covers. Unchecking deletes the marker;
        /// File.Delete does nothing if the file is absent. The handlers here test only whether the
        /// file exists, never its text.
        /// </summary>
        private void CheckBox2_Click(object sender, EventArgs e)
        {
            if (CheckBox2.Checked)
            {
                string destinationFileName = "C:\\ProgramData\\Smart-Speed_Optimizer\\F-cln.txt";
                string contents = "Flash-Cleaning_cleaning";
                File.WriteAllText(destinationFileName, contents);
                Interaction.MsgBox("Cleaning the --> Update cache\r\nTemp, Junk files, PC History also Recycle bin", MsgBoxStyle.Information, "Cleaning mode selected");
            }
            else
            {
                File.Delete("C:\\ProgramData\\Smart-Speed_Optimizer\\F-cln.txt");
            }
        }

        /// <summary>
        /// Restores the option defaults, removes all four flash markers and hides Panel3. Unlike
        /// Button7_Click, it leaves Button8's style, Label50 and PictureBox14 as they are.
        /// </summary>
        private void Label49_Click(object sender, EventArgs e)
        {
            Button1.Enabled = true;
            CheckBox2.Checked = false;
            CheckBox3.Checked = true;
            CheckBox4.Checked = true;
            if (File.Exists("C:\\ProgramData\\Smart-Speed_Optimizer\\F-cln.txt"))
                File.Delete("C:\\ProgramData\\Smart-Speed_Optimizer\\F-cln.txt");
            if (File.Exists("C:\\ProgramData\\Smart-Speed_Optimizer\\flsh_cln_on.txt"))
                File.Delete("C:\\ProgramData\\Smart-Speed_Optimizer\\flsh_cln_on.txt");
            if (File.Exists("C:\\ProgramData\\Smart-Speed_Optimizer\\F-stopS.txt"))
                File.Delete("C:\\ProgramData\\Smart-Speed_Optimizer\\F-stopS.txt");
            if (File.Exists("C:\\ProgramData\\Smart-Speed_Optimizer\\F-speed.txt"))
                File.Delete("C:\\ProgramData\\Smart-Speed_Optimizer\\F-speed.txt");
            Panel3.Visible = false;
        }

        /// <summary>
        /// Polls for data_on.txt. While the file is missing, each tick clicks Button3, writes the
        /// data_XX-user marker and checks again 2.5 s later. Once the file exists the timer stops
        /// for good and Button8 is disabled until Button7_Click enables it. The flash sound plays
        /// and the window controls are hidden. The TabPage8 animation then appears with Label46 at
        /// "0" and Label47 at "(1/6)", and Timer16 picks the first stage.
        /// </summary>
        private void Timer18_Tick(object sender, EventArgs e)
        {
            if (File.Exists("C:\\ProgramData\\Smart-Speed_Optimizer\\data_on.txt"))
            {
                Timer18.Stop();
                Button8.Enabled = false;
                string path = "C:\\ProgramData\\Smart-Speed_Optimizer\\snd\\flsh.wav";
                var soundPlayer = new SoundPlayer(path);
                soundPlayer.Play();
                PictureBox7.Visible = false;
                PictureBox8.Visible = false;
                Button6.Visible = false;
                Button7.Visible = false;
                Button2.Enabled = false;
                PictureBox9.Visible = true;
                ProgressBar1.Visible = false;
                ProgressBar2.Visible = false;
                TabControl1.SelectedTab = TabPage8;
                PictureBox12.Image = Image.FromFile("C:\\ProgramData\\Smart-Speed_Optimizer\\animate\\fxx.gif");
                PictureBox12.SizeMode = PictureBoxSizeMode.CenterImage;
                PictureBox12.BorderStyle = BorderStyle.None;
                Label46.Text = "0";
                Label47.Text = "(1/6)";
                Timer16.Start();
            }
            else
            {
                Button3.PerformClick();
                string destinationFileName = "C:\\ProgramData\\Smart-Speed_Optimizer\\data_XX-user.txt";
                string contents = "DataSpeedON by user";
                File.WriteAllText(destinationFileName, contents);
                Timer18.Interval = 2500;
                Timer18.Start();
            }
        }

        /// <summary>
        /// One-shot after the first speed animation: restarts the Timer9 blink loop, shows Panel4
        /// with the second speed animation and starts Timer20 to move on.
        /// </summary>
        private void Timer19_Tick(object sender, EventArgs e)
        {
            Timer19.Stop();
            Timer9.Start();
            Panel4.Visible = true;
            PictureBox16.Image = Image.FromFile("C:\\ProgramData\\Smart-Speed_Optimizer\\animate\\fxxi2.gif");
            PictureBox16.SizeMode = PictureBoxSizeMode.CenterImage;
            PictureBox16.BorderStyle = BorderStyle.None;
            Timer20.Start();
        }

        /// <summary>
        /// Same pattern as CheckBox2_Click, for the F-stopS marker that selects the stop-services
        /// stage; the message lists the disk, memory and CPU problems shown to the user.
        /// </summary>
        private void CheckBox3_Click(object sender, EventArgs e)
        {
            if (CheckBox3.Checked)
            {
                string destinationFileName = "C:\\ProgramData\\Smart-Speed_Optimizer\\F-stopS.txt";
                string contents = "Flash-Cleaning_Stop-services";
                File.WriteAllText(destinationFileName, contents);
                Interaction.MsgBox("Stop some background services and free > \r\n--------------\r\nHigh Disk usage problem\r\nHigh Ram usage problem\r\nHigh Cpu usage problem", MsgBoxStyle.Information, "Stop Background Services");
            }
            else
            {
                File.Delete("C:\\ProgramData\\Smart-Speed_Optimizer\\F-stopS.txt");
            }
        }

        /// <summary>
        /// Same pattern for the F-speed marker that selects the speed stage, with no message.
        /// </summary>
        private void CheckBox4_Click(object sender, EventArgs e)
        {
            if (CheckBox4.Checked)
            {
                string destinationFileName = "C:\\ProgramData\\Smart-Speed_Optimizer\\F-speed.txt";
                string contents = "Flash-Cleaning_cleaning";
                File.WriteAllText(destinationFileName, contents);
            }
            else
            {
                File.Delete("C:\\ProgramData\\Smart-Speed_Optimizer\\F-speed.txt");
            }
        }

        /// <summary>
        /// Closing the form ends the whole application, including any running timers.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// One-shot end of the speed stage. It resets the check counter Label59 to 0, dims the five
        /// status labels to dark grey and starts the TabPage11 check script on Timer21. Timer8 and
        /// Timer17 reach the same page with the same counter reset.
        /// </summary>
        private void Timer20_Tick(object sender, EventArgs e)
        {
            Timer20.Stop();
            Label59.Text = "0";
            Label54.ForeColor = Color.FromArgb(64, 64, 64);
            Label55.ForeColor = Color.FromArgb(64, 64, 64);
            Label56.ForeColor = Color.FromArgb(64, 64, 64);
            Label57.ForeColor = Color.FromArgb(64, 64, 64);
            Label58.ForeColor = Color.FromArgb(64, 64, 64);
            TabControl1.SelectedTab = TabPage11;
            PictureBox17.Image = Image.FromFile("C:\\ProgramData\\Smart-Speed_Optimizer\\animate\\fxxCF.gif");
            PictureBox17.SizeMode = PictureBoxSizeMode.CenterImage;
            PictureBox17.BorderStyle = BorderStyle.None;
            Timer21.Start();
        }

        private void TabPage11_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Scripted check. Label59 counts up by one per tick, and each exact value changes the
        /// status labels. Examples: "Ready!" at 5, "Fixing..." and Label58 at 38, Label57 in red at
        /// 50, "Done!" at 71, all hidden again at 73, and Label56 in green at 75. Label59 must be
        /// "0" when the timer starts, or the script begins part way.
        /// </summary>
        private void Timer21_Tick(object sender, EventArgs e)
        {
            Label59.Text = Conversions.ToString(Conversions.ToDouble(Label59.Text) + 1.0);
            if (Conversions.ToDouble(Label59.Text) == 2.0)
                Label55.ForeColor = Color.Teal;
            if (Conversions.ToDouble(Label59.Text) == 3.0)
                Label55.Text = "Checking...";
            if (Conversions.ToDouble(Label59.Text) == 5.0)
                Label55.Text = "Ready!";
            if (Conversions.ToDouble(Label59.Text) == 12.0)
                Label55.Text = "Checking...";
            if (Conversions.ToDouble(Label59.Text) == 12.0)
            {
                Label54.Visible = true;
                Label54.ForeColor = Color.Gray;
            }

            if (Conversions.ToDouble(Label59.Text) == 30.0)
                Label55.Text = "Checking...";
            if (Conversions.ToDouble(Label59.Text) == 38.0)
                Label55.Text = "Fixing...";
            if (Conversions.ToDouble(Label59.Text) == 38.0)
            {
                Label58.Visible = true;
                Label58.ForeColor = Color.Gray;
            }

            if (Conversions.ToDouble(Label59.Text) == 45.0)
                Label55.Text = "Checking...";
            if (Conversions.ToDouble(Label59.Text) == 50.0)
            {
                Label57.Visible = true;
                Label57.ForeColor = Color.Red;
            }

            if (Conversions.ToDouble(Label59.Text) == 71.0)
            {
                Label55.Text = "Done!";
                Label55.ForeColor = Color.Teal;
            }

            if (Conversions.ToDouble(Label59.Text) == 73.0)
            {
                Label55.Visible = false;
                Label54.Visible = false;
                Label58.Visible = false;
                Label57.Visible = false;
            }

            if (Conversions.ToDouble(Label59.Text) == 75.0)
            {
                // Restarts the PictureBox3 blink loop for the last stretch of the check.
                Timer9.Start();
                Label56.Visible = true;
                Label56.ForeColor = Color.FromArgb(0, 217, 129);
            }

            // At 100 the check ends. TabPage12 shows the finish animation and the close, minimise
            // and navigation controls return. The Label62 and Label63 countdown stays hidden until
            // Timer22 decides whether it is needed.
            if (Conversions.ToDouble(Label59.Text) == 100.0)
            {
                Label59.Text = "100";
                Timer21.Stop();
                TabControl1.SelectedTab = TabPage12;
                PictureBox18.Image = Image.FromFile("C:\\ProgramData\\Smart-Speed_Optimizer\\animate\\fxxFINISH.gif");
                PictureBox18.SizeMode = PictureBoxSizeMode.CenterImage;
                PictureBox18.BorderStyle = BorderStyle.None;
                PictureBox7.Visible = true;
                PictureBox8.Visible = true;
                Button6.Visible = true;
                Button7.Visible = true;
                Button2.Enabled = true;
                PictureBox9.Visible = false;
                Label62.Visible = false;
                Label63.Visible = false;
                Timer22.Start();
            }
        }

        private void Label56_Click(object sender, EventArgs e)
        {
        }

        private void Label57_Click(object sender, EventArgs e)
        {
        }

        private void Label54_Click(object sender, EventArgs e)
        {
        }

        private void Label58_Click(object sender, EventArgs e)
        {
        }

        private void Label55_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// One-shot choice of the end page after a flash run. If cleaning was part of the run
        /// (F-cln exists), TabPage5 is shown with the done sound, and Timer15 counts Label16 down
        /// from the "10" set when cleaning began. Otherwise Label62 counts down from 6 on Timer23.
        /// Both countdowns end by clicking Button7.
        /// </summary>
        private void Timer22_Tick(object sender, EventArgs e)
        {
            Timer22.Stop();
            if (File.Exists("C:\\ProgramData\\Smart-Speed_Optimizer\\F-cln.txt"))
            {
                TabControl1.SelectedTab = TabPage5;
                PictureBox11.Image = Image.FromFile("C:\\ProgramData\\Smart-Speed_Optimizer\\animate\\cf.gif");
                PictureBox11.SizeMode = PictureBoxSizeMode.CenterImage;
                PictureBox11.BorderStyle = BorderStyle.None;
                PictureBox7.Visible = true;
                PictureBox8.Visible = true;
                PictureBox9.Visible = false;
                string path = "C:\\ProgramData\\Smart-Speed_Optimizer\\snd\\done.wav";
                var soundPlayer = new SoundPlayer(path);
                soundPlayer.Play();
                Timer15.Start();
            }
            else
            {
                Label62.Visible = true;
                Label63.Visible = true;
                Label62.Text = "6";
                Timer23.Start();
            }
        }

        /// <summary>
        /// Works like Timer15. It forces a one-second interval, lowers Label62 by one per tick, and
        /// stops and clicks Button7 at 0. Starting from "6" it shows 5, 4, and so on to 0, and the
        /// tick after 0 ends the run.
        /// </summary>
        private void Timer23_Tick(object sender, EventArgs e)
        {
            Timer23.Interval = 1000;
            if (Conversions.ToDouble(Label62.Text) == 0.0)
            {
                Timer23.Stop();
                Button7.PerformClick();
            }
            else
            {
                Label62.Text = Conversions.ToString(Conversion.Val(Label62.Text) - 1.0);
            }
        }

        /// <summary>
        /// Shows how long ago a cleaning was logged. The first line of cln_LogTime.txt, written by
        /// Timer15_Tick in local time, is parsed with Conversions.ToDate under the current culture.
        /// Hours are the absolute difference rounded down; minutes and seconds are the difference's
        /// components. Example: a log 2 h 5 min 30 s old reads "Last cleaned 2 h 5 min 30 sec ago".
        /// Under an hour the hours are dropped, and under a minute the minutes as well. Without the
        /// file the label is hidden.
        /// </summary>
        private void Button9_Click(object sender, EventArgs e)
        {
            if (File.Exists("C:\\ProgramData\\Smart-Speed_Optimizer\\cln_LogTime.txt"))
            {
                var streamReader = My.MyProject.Computer.FileSystem.OpenTextFileReader("C:\\ProgramData\\Smart-Speed_Optimizer\\cln_LogTime.txt");
                string logTime = streamReader.ReadLine();
                streamReader.Close();
                DateTimePicker1.Value = Conversions.ToDate(logTime);
                DateTimePicker2.Value = DateTime.Now;
                // A log later than the clock moves "now" one day ahead. Example: a log at 10:00
                // with the clock at 09:00 the same day treats now as 09:00 the next day, giving 23
                // h 0 min 0 sec.
                if (DateTime.Compare(DateTimePicker2.Value, DateTimePicker1.Value) < 0)
                    DateTimePicker2.Value = DateTimePicker2.Value.AddDays(1.0);

                var now = DateTimePicker2.Value;
                var cleanedAt = Conversions.ToDate(logTime);
                // The difference is negative for a past log, which is why the hours are taken from
                // Duration().
                var sinceCleaned = cleanedAt - now;
                Label65.Text = Conversions.ToString(Math.Floor(sinceCleaned.Duration().TotalHours));
                Label66.Text = sinceCleaned.ToString("%m");
                Label67.Text = sinceCleaned.ToString("%s");
                if (Operators.CompareString(Label65.Text, "0", false) == 0 & Operators.CompareString(Label66.Text, "0", false) == 0)
                    Label64.Text = "Last cleaned " + sinceCleaned.ToString("%s") + " sec ago";
                else if (Operators.CompareString(Label65.Text, "0", false) == 0)
                    Label64.Text = "Last cleaned " + sinceCleaned.ToString("%m") + " min " + sinceCleaned.ToString("%s") + " sec ago";
                else
                {
                    Label64.Text = "Last cleaned " + Label65.Text + " h " + sinceCleaned.ToString("%m") + " min " + sinceCleaned.ToString("%s") + " sec ago";
                }

                Label64.Visible = true;
            }
            else
            {
                Label64.Visible = false;
            }
        }

        /// <summary>
        /// One-shot version of Button9_Click, started by Button7_Click, with two additions. Under
        /// 10 seconds the text reads "just moments ago". The label turns red once more than 10
        /// whole hours have passed (11 h or more) and grey otherwise.
        /// </summary>
        private void Timer24_Tick(object sender, EventArgs e)
        {
            Timer24.Stop();
            if (File.Exists("C:\\ProgramData\\Smart-Speed_Optimizer\\cln_LogTime.txt"))
            {
                var streamReader = My.MyProject.Computer.FileSystem.OpenTextFileReader("C:\\ProgramData\\Smart-Speed_Optimizer\\cln_LogTime.txt");
                string logTime = streamReader.ReadLine();
                streamReader.Close();
                DateTimePicker1.Value = Conversions.ToDate(logTime);
                DateTimePicker2.Value = DateTime.Now;
                if (DateTime.Compare(DateTimePicker2.Value, DateTimePicker1.Value) < 0)
                    DateTimePicker2.Value = DateTimePicker2.Value.AddDays(1.0);

                var now = DateTimePicker2.Value;
                var cleanedAt = Conversions.ToDate(logTime);
                var sinceCleaned = cleanedAt - now;
                Label65.Text = Conversions.ToString(Math.Floor(sinceCleaned.Duration().TotalHours));
                Label66.Text = sinceCleaned.ToString("%m");
                Label67.Text = sinceCleaned.ToString("%s");
                if (Operators.CompareString(Label65.Text, "0", false) == 0 & Operators.CompareString(Label66.Text, "0", false) == 0)
                {
                    // In this branch hours and minutes are both 0, so Label67's seconds value is
                    // the whole age.
                    if (Conversions.ToDouble(Label67.Text) < 10.0)
                        Label64.Text = "Last cleaned just moments ago";
                    else
                    {
                        Label64.Text = "Last cleaned " + sinceCleaned.ToString("%s") + " sec ago";
                    }
                }
                else if (Operators.CompareString(Label65.Text, "0", false) == 0)
                    Label64.Text = "Last cleaned " + sinceCleaned.ToString("%m") + " min " + sinceCleaned.ToString("%s") + " sec ago";
                else
                {
                    Label64.Text = "Last cleaned " + Label65.Text + " h " + sinceCleaned.ToString("%m") + " min " + sinceCleaned.ToString("%s") + " sec ago";
                }

                Label64.Visible = true;
                if (Conversions.ToDouble(Label65.Text) > 10.0)
                    Label64.ForeColor = Color.Red;
                else
                {
                    Label64.ForeColor = Color.Gray;
                }
            }
            else
            {
                Label64.Visible = false;
            }
        }
    }
}
