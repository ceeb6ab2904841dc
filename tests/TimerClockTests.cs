/*
 * Tests the clock, timer and stopwatch modes of the clock program, whose state lives in static
 * fields on Program and is shared by every test. The static constructor runs the program's setup
 * once, in the order runtime setup, fields, init, form load, and each test that starts counting
 * clears isStart at its end so the next one starts idle.
 */
using System;
using System.IO;
using System.Windows.Forms;
using clock;
using Xunit;

[Collection("Forms")]
public class TimerClockTests
{
    static TimerClockTests()
    {
        // The program reads its icons from the working directory: the folder the build copied them to.
        Directory.SetCurrentDirectory(Path.GetDirectoryName(new Uri(typeof(Program).Assembly.CodeBase).LocalPath));
        Program.EnsureRuntimeSetup();
        Program.InitFields();
        Program.Init();
        Program.OnFormLoad(Program.mainForm, EventArgs.Empty);
    }

    [Fact]
    public void ClockModeShowsTheCurrentTimeWithHandsFromTwelveOClock()
    {
        Program.ChangeClock(null, EventArgs.Empty);
        Program.Draw();

        Assert.Equal("Clock (Clock mode)", Program.mainForm.Text);
        Assert.Equal("12", Program.h.NullBasedArray[11]);
        // Value 15 with 'o' is a quarter turn, the full length 100 to the right of (250, 250);
        // hour value 21 with 'h' lands 100 to the left, at nine.
        ArrowPosition quarter = Program.arrowpos(250, 250, 100, 15, 'o');
        Assert.Equal(new[] { 350, 250 }, new[] { quarter.x, quarter.y });
        ArrowPosition nine = Program.arrowpos(250, 250, 100, 21, 'h');
        Assert.Equal(new[] { 150, 250 }, new[] { nine.x, nine.y });
    }

    [Fact]
    public void TimerCountsDownFromTheThreeBoxesAndPauses()
    {
        Program.ChangeTimer(null, EventArgs.Empty);
        Program.changeNum.NullBasedArray[0].Value = 3;
        Program.changeNum.NullBasedArray[1].Value = 2;
        Program.changeNum.NullBasedArray[2].Value = 1;
        Program.StartT(null, EventArgs.Empty);
        // 3 hours, 2 minutes and 1 second: 3 × 3600 + 2 × 60 + 1 = 3723.
        Assert.Equal(3723, Program.secondT);

        Program.Draw();
        Program.Draw();
        // Each Draw while running takes one second off: two draws give 3721.
        Assert.Equal(3721, Program.secondT);
        Assert.Equal("Clock (Timer mode)", Program.mainForm.Text);

        Program.PauseT(null, EventArgs.Empty);
        Program.Draw();
        Assert.Equal(3721, Program.secondT);
        // PauseT toggles: the first call freezes the count, the second resumes it, so the next
        // Draw gives 3720.
        Program.PauseT(null, EventArgs.Empty);
        Program.Draw();
        Assert.Equal(3720, Program.secondT);
        Program.isStart = false;
    }

    [Fact]
    public void StopwatchCountsUpAndPauses()
    {
        Program.ChangeStopwatch(null, EventArgs.Empty);
        Program.StartS(null, EventArgs.Empty);
        Program.Draw();
        Program.Draw();
        Program.PauseS(null, EventArgs.Empty);
        Program.Draw();

        Assert.Equal(2, Program.secondT);
        Assert.Equal("Clock (Stopwatch mode)", Program.mainForm.Text);
        Program.isStart = false;
    }

    [Fact]
    public void TimerModeHaltsARunningStopwatch()
    {
        Program.ChangeStopwatch(null, EventArgs.Empty);
        Program.StartS(null, EventArgs.Empty);
        Program.Draw();
        Program.Draw();
        Program.Draw();
        Program.ChangeTimer(null, EventArgs.Empty);
        Program.Draw();
        Program.Draw();

        // The three stopwatch draws reach 3; switching to timer mode stops counting, so later
        // draws leave it there.
        Assert.Equal(3, Program.secondT);
        Assert.False(Program.isStart);
    }

    [Fact]
    public void TrayIconClickMinimisesAndRestoresAndItsMenuCloses()
    {
        Program.mainForm.WindowState = FormWindowState.Normal;
        // A left click on the tray icon toggles between minimised and normal.
        Program.notIcon_Click(null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        Assert.Equal(FormWindowState.Minimized, Program.mainForm.WindowState);
        Program.notIcon_Click(null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        Assert.Equal(FormWindowState.Normal, Program.mainForm.WindowState);

        Assert.Equal("Close", Program.notIcon.ContextMenuStrip.Items[0].Text);
    }
}
