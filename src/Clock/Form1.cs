/*
 * Shows the local or UTC weekday and date/time in a borderless, topmost window that the user drags
 * by its label, and keeps the user's appearance choices in the application settings. The
 * constructor hooks Load before InitializeComponent builds the controls. Load copies font, colors
 * and menu checks from the settings, then starts the one-second timer. Each tick rewrites the
 * label text, fits the form to the label and reapplies the background. Menu handlers run the font
 * and color dialogs, toggle glass mode and UTC display, and write each choice back to the
 * settings.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.VisualBasic.CompilerServices;
using Clock.My;

namespace Clock
{
    public partial class Form1
    {
        public Form1()
        {
            Load += Form1_Load;
            Resize += Form1_Resize;
            // InitializeComponent assigns the controls through their properties, and those setters
            // attach the mouse, tick and click handlers.
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            Label1.Font = MySettings.Default.Font;
            Label1.ForeColor = MySettings.Default.Forecolor;
            ShowDateTimeInUTCToolStripMenuItem.Checked = MySettings.Default.ShowUTC;
            ToolStripMenuItem2.Checked = MySettings.Default.Glassform;
            // Glass mode replaces the saved background with gray, which is the form's transparency
            // key, so the label background becomes see-through.
            if (ToolStripMenuItem2.Checked)
                Label1.BackColor = Color.Gray;
            else
            {
                Label1.BackColor = MySettings.Default.Backcolor;
            }

            // The timer starts only after the settings are applied; its 1000 ms interval is set in
            // the designer.
            Timer1.Enabled = true;
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            // DayOfWeek is turned into its number as a string and mapped to a name, so Wednesday
            // gives "3" and then "Wednesday".
            string t = Conversions.ToString(DateTime.Now);
            string w = Conversions.ToString((int)DateTime.Now.DayOfWeek);
            switch (w ?? "")
            {
                case "0":
                    {
                        w = "Sunday";
                        break;
                    }

                case "1":
                    {
                        w = "Monday";
                        break;
                    }

                case "2":
                    {
                        w = "Tuesday";
                        break;
                    }

                case "3":
                    {
                        w = "Wednesday";
                        break;
                    }

                case "4":
                    {
                        w = "Thursday";
                        break;
                    }

                case "5":
                    {
                        w = "Friday";
                        break;
                    }

                case "6":
                    {
                        w = "Saturday";
                        break;
                    }
            }

            // The same mapping runs for UTC, which can fall on a different weekday than local time
            // near midnight.
            string tg = Conversions.ToString(DateTime.UtcNow);
            string wg = Conversions.ToString((int)DateTime.UtcNow.DayOfWeek);
            switch (wg ?? "")
            {
                case "0":
                    {
                        wg = "Sunday";
                        break;
                    }

                case "1":
                    {
                        wg = "Monday";
                        break;
                    }

                case "2":
                    {
                        wg = "Tuesday";
                        break;
                    }

                case "3":
                    {
                        wg = "Wednesday";
                        break;
                    }

                case "4":
                    {
                        wg = "Thursday";
                        break;
                    }

                case "5":
                    {
                        wg = "Friday";
                        break;
                    }

                case "6":
                    {
                        wg = "Saturday";
                        break;
                    }
            }

            // The menu check is read on every tick, so toggling UTC shows within a second even
            // though its click handler only saves the flag.
            if (ShowDateTimeInUTCToolStripMenuItem.Checked)
                Label1.Text = "UTC " + wg + "\r\n" + tg;
            else
            {
                Label1.Text = w + "\r\n" + t;
            }

            // The label autosizes to the new text, so the form is resized after it and stays as
            // large as the label.
            SizeAdjust();
            if (ToolStripMenuItem2.Checked)
                Label1.BackColor = Color.Gray;
            else
            {
                // Outside glass mode each tick repaints from Tempcolor, which the background
                // dialog updates, rather than from Backcolor, which Load uses.
                Label1.BackColor = MySettings.Default.Tempcolor;
            }
        }

        private void FontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FontDialog1.ShowColor = true;
            FontDialog1.Font = Label1.Font;
            FontDialog1.Color = Label1.ForeColor;
            if (FontDialog1.ShowDialog() != DialogResult.Cancel)
            {
                Label1.Font = FontDialog1.Font;
                Label1.ForeColor = FontDialog1.Color;
            }

            // The settings take what the label shows: the picks after OK, the old values after
            // Cancel (the dialog may still hold the picks then).
            MySettings.Default.Font = Label1.Font;
            MySettings.Default.Forecolor = Label1.ForeColor;
            SizeAdjust();
        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Label1_MouseDown(object sender, MouseEventArgs e)
        {
            // Keeps the grab point in label coordinates, so later moves can hold it under the
            // cursor.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                mousePoint = new Point(e.X, e.Y);
        }

        private void Label1_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves the form by the cursor's offset from the grab point, so a grab at (10,5), a
            // move to (14,5) and a form at (100,100) give (104,100); checked throws
            // OverflowException on int overflow.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                Location = new Point(checked(Location.X + e.X - mousePoint.X), checked(Location.Y + e.Y - mousePoint.Y));
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Relies on Label1.AutoSize having already sized the label to its text or font.
        /// </summary>
        private void SizeAdjust()
        {
            Height = Label1.Height;
            Width = Label1.Width;
        }

        private void BackcolorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Glass mode is turned off and saved first; otherwise the next tick would paint the
            // picked color over with gray.
            if (ToolStripMenuItem2.Checked)
            {
                ToolStripMenuItem2.Checked = false;
                MySettings.Default.Glassform = ToolStripMenuItem2.Checked;
            }

            ColorDialog1.Color = Label1.BackColor;
            ColorDialog1.FullOpen = true;
            // On Cancel both the label and Tempcolor keep their values.
            if (ColorDialog1.ShowDialog() != DialogResult.Cancel)
            {
                Label1.BackColor = ColorDialog1.Color;
                MySettings.Default.Tempcolor = ColorDialog1.Color;
            }
        }

        private void ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            tempColor = Label1.BackColor;
            // CheckOnClick has already flipped Checked when Click fires, so this branch sees the
            // new state.
            if (ToolStripMenuItem2.Checked)
                Label1.BackColor = Color.Gray;
            else
            {
                Label1.BackColor = MySettings.Default.Tempcolor;
            }

            MySettings.Default.Glassform = ToolStripMenuItem2.Checked;
        }

        private void ShowDateTimeInUTCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checked already holds the state after the click, and each tick reads it from the
            // menu item.
            MySettings.Default.ShowUTC = ShowDateTimeInUTCToolStripMenuItem.Checked;
        }
    }
}
