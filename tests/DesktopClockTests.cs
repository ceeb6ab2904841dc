/*
 * Drives the digital desktop clock form through its private handlers and menu items, checking what
 * it shows and what it stores in MySettings.Default. That settings object is one shared instance,
 * so each test sets the values it relies on first and some put them back; the Forms collection
 * keeps these tests from running alongside the other window tests.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Clock;
using Clock.My;
using Xunit;

[Collection("Forms")]
public class DesktopClockTests
{
    private static void Raise(Form1 form, string handler, EventArgs e)
    {
        // The handlers are private, so they are found by reflection and called with Label1 as
        // sender, as the label's own events would.
        typeof(Form1).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form.Label1, e });
    }

    [Fact]
    public void TickShowsLocalWeekdayAndTimeThenUtcFromTheMenu()
    {
        MySettings.Default.ShowUTC = false;
        using (var form = new Form1())
        {
            Raise(form, "Timer1_Tick", EventArgs.Empty);
            Assert.StartsWith(DateTime.Now.DayOfWeek + "\r\n" + DateTime.Now.ToString("d"), form.Label1.Text);
            Assert.Equal(form.Label1.Size, form.Size);

            // The menu item toggles UTC and writes the choice to ShowUTC; the second click at the
            // end restores local time for later tests.
            form.ShowDateTimeInUTCToolStripMenuItem.PerformClick();
            Raise(form, "Timer1_Tick", EventArgs.Empty);
            Assert.StartsWith("UTC " + DateTime.UtcNow.DayOfWeek + "\r\n" + DateTime.UtcNow.ToString("d"), form.Label1.Text);
            Assert.True(MySettings.Default.ShowUTC);
            form.ShowDateTimeInUTCToolStripMenuItem.PerformClick();
        }
    }

    [Fact]
    public void GlassFormMakesTheLabelSeeThroughAndBack()
    {
        MySettings.Default.Glassform = false;
        MySettings.Default.Tempcolor = Color.Khaki;
        using (var form = new Form1())
        {
            // Glass mode paints the label with the form's transparency key, Gray, so it shows
            // through; turning it off brings back the colour held in Tempcolor.
            form.ToolStripMenuItem2.PerformClick();
            Assert.Equal(Color.Gray, form.Label1.BackColor);
            Assert.Equal(form.TransparencyKey, form.Label1.BackColor);
            Assert.True(MySettings.Default.Glassform);

            form.ToolStripMenuItem2.PerformClick();
            Assert.Equal(Color.Khaki, form.Label1.BackColor);
            Assert.False(MySettings.Default.Glassform);
        }
    }

    [Fact]
    public void DraggingWithTheLeftButtonMovesTheWindow()
    {
        using (var form = new Form1())
        {
            form.Location = new Point(100, 100);
            Raise(form, "Label1_MouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            Raise(form, "Label1_MouseMove", new MouseEventArgs(MouseButtons.Left, 0, 40, 25, 0));
            // Pressing at (10, 10) and moving to (40, 25) shifts the window by (30, 15): 100 + 30
            // = 130 and 100 + 15 = 115; a move with no button held leaves it there.
            Assert.Equal(new Point(130, 115), form.Location);
            Raise(form, "Label1_MouseMove", new MouseEventArgs(MouseButtons.None, 0, 90, 90, 0));
            Assert.Equal(new Point(130, 115), form.Location);
        }
    }

    [Fact]
    public void CancelInTheFontDialogSavesTheFontAndColourTheLabelShows()
    {
        using (var form = new Form1())
        {
            Font shown = form.Label1.Font;
            Color shownColor = form.Label1.ForeColor;
            // PerformClick returns only when the dialog closes, so a timer on the same thread
            // plays the user from inside the dialog's message loop.
            var user = new System.Windows.Forms.Timer { Interval = 100 };
            user.Tick += (sender, e) =>
            {
                // The user picks bold blue in the open dialog, then presses Cancel.
                user.Stop();
                form.FontDialog1.Font = new Font(shown, FontStyle.Bold);
                form.FontDialog1.Color = Color.Blue;
                Application.OpenForms[Application.OpenForms.Count - 1].DialogResult = DialogResult.Cancel;
            };
            user.Start();
            form.FontToolStripMenuItem.PerformClick();

            // After Cancel the settings hold what the label showed before, not the dialog's
            // choices.
            Assert.Equal(shown, MySettings.Default.Font);
            Assert.Equal(shownColor, MySettings.Default.Forecolor);
            Assert.Equal(shown, form.Label1.Font);
        }
    }

    [Fact]
    public void ChoicesAreSavedWhenTheProgramCloses()
    {
        MySettings.Default.ShowUTC = false;
        // Windows Forms needs a single-threaded apartment, so Main runs on its own STA thread and
        // the clicks are invoked onto that thread.
        var program = new Thread(MyApplication.Main);
        program.SetApartmentState(ApartmentState.STA);
        program.Start();
        while (Application.OpenForms.Count == 0)
            Thread.Sleep(50);
        Form1 form = (Form1)Application.OpenForms[0];
        form.Invoke((Action)(() =>
        {
            form.ShowDateTimeInUTCToolStripMenuItem.PerformClick();
            form.ExitToolStripMenuItem.PerformClick();
        }));
        program.Join();

        MySettings.Default.ShowUTC = false;
        // Clearing ShowUTC in memory and reloading shows the true value came back from the saved
        // settings.
        MySettings.Default.Reload();
        Assert.True(MySettings.Default.ShowUTC);
        Assert.Equal(Color.Black, MySettings.Default.Forecolor);
    }

    [Fact]
    public void TickMarksLandAtTwelveAndThreeOClock()
    {
        var face = new Bitmap(400, 400);
        var mark = new Bitmap(4, 4);
        using (Graphics g = Graphics.FromImage(mark))
            g.Clear(Color.Red);

        new TickMarks().drawHourMarkers(face, mark);

        // Both marks lie 160 pixels from the centre (200, 200): up to y 40 for twelve and right to
        // x 360 for three, while the untouched centre stays fully transparent.
        Assert.Equal(Color.Red.ToArgb(), face.GetPixel(200, 40).ToArgb());
        Assert.Equal(Color.Red.ToArgb(), face.GetPixel(360, 200).ToArgb());
        Assert.Equal(0, face.GetPixel(200, 200).A);
    }
}
