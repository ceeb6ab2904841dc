/*
 * Tests the analog clock control by rendering it to bitmaps and calling its private handlers and
 * fields through reflection. Pixel checks assume the face centre at half the size, red for the
 * second hand and its text, and dark rim pixels at the top. Timing tests start the control's clock
 * thread and pump the test thread's messages, since ticks are delivered there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.PelleDor;
using Xunit;
using AnalogClock = System.Windows.Forms.PelleDor.Clock;

[Collection("Forms")]
public class PelleDorClockTests
{
    private static object Call(AnalogClock clock, string name, params object[] args)
    {
        return typeof(AnalogClock).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(clock, args);
    }

    private static object Field(AnalogClock clock, string name)
    {
        return typeof(AnalogClock).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(clock);
    }

    private static Bitmap Draw(AnalogClock clock)
    {
        var bmp = new Bitmap(clock.Width, clock.Height);
        // DrawToBitmap renders the control without showing it on screen.
        clock.DrawToBitmap(bmp, new Rectangle(0, 0, clock.Width, clock.Height));
        return bmp;
    }

    private static bool IsRed(Color c)
    {
        return c.R > 150 && c.G < 100 && c.B < 100;
    }

    private static int RedPixels(Bitmap bmp)
    {
        int count = 0;
        for (int x = 0; x < bmp.Width; x++)
            for (int y = 0; y < bmp.Height; y++)
                if (IsRed(bmp.GetPixel(x, y)))
                    count++;
        return count;
    }

    [Fact]
    public void FaceAndHandsAreDrawnAtTheGivenTime()
    {
        var clock = new AnalogClock { Size = new Size(201, 201) };
        // At 3:00:30 the hour hand points right of the centre (100, 100) and the second hand, at
        // 30 seconds, straight down.
        Call(clock, "FreshClockTime", new DateTime(2026, 1, 1, 3, 0, 30));
        Bitmap bmp = Draw(clock);

        Assert.True(bmp.GetPixel(100, 1).R < 200, "rim at the top");
        Color hourHand = bmp.GetPixel(135, 100);
        // A dark grey with equal red and blue marks the hour hand rather than the red second hand.
        Assert.True(hourHand.R < 100 && hourHand.R == hourHand.B, "hour hand towards three");
        Assert.True(IsRed(bmp.GetPixel(100, 160)), "second hand towards six");
        Assert.False(IsRed(bmp.GetPixel(100, 40)), "no second hand towards twelve");
    }

    // The clock hands its ticks to the thread of its window, so the test thread keeps its messages moving.
    private static void Pump(int milliseconds)
    {
        // Runs in 50 ms steps, so 1500 ms is 30 rounds of message handling.
        for (int i = 0; i < milliseconds / 50; i++)
        {
            Application.DoEvents();
            Thread.Sleep(50);
        }
    }

    [Fact]
    public void StartTicksOnceASecondWithTheTimeAndStopHalts()
    {
        var clock = new AnalogClock { Size = new Size(100, 100) };
        var ticks = new System.Collections.Concurrent.ConcurrentQueue<DateTime>();
        clock.ClockTick += (sender, e) => ticks.Enqueue(e.CurrentDateTime);

        clock.Start();
        Pump(1500);
        clock.Stop();
        int count = ticks.Count;
        Pump(1200);

        Assert.False(clock.Running);
        // 1.5 seconds of running gives 2 or 3 ticks; the 1.2 seconds after Stop must add none.
        Assert.InRange(count, 2, 3);
        Assert.Equal(count, ticks.Count);
        ticks.TryPeek(out DateTime first);
        Assert.InRange((DateTime.Now - first).TotalSeconds, 2, 3.5);
    }

    [Fact]
    public void OnAFormTheClockTicksOnTheFormsThreadAndItsThreadEndsWithTheForm()
    {
        var form = new Form { ClientSize = new Size(201, 201) };
        var clock = new AnalogClock { Dock = DockStyle.Fill };
        form.Controls.Add(clock);
        form.Show();
        var tickThreads = new List<int>();
        clock.ClockTick += (sender, e) => tickThreads.Add(Thread.CurrentThread.ManagedThreadId);

        clock.Start();
        Pump(1500);
        // The thread lives in a private field; joining it shows that closing the form ends it even
        // though Stop was never called.
        var clockThread = (Thread)Field(clock, "clockThread");
        form.Close();

        Assert.True(clockThread.Join(2000), "the clock thread ends when its form is closed without Stop");
        Assert.NotEmpty(tickThreads);
        // Every tick arrived on the test thread, the one that created the form.
        Assert.All(tickThreads, id => Assert.Equal(Thread.CurrentThread.ManagedThreadId, id));
    }

    private static RectangleF TextBounds(Graphics g, string text)
    {
        // A 401 by 401 face with text along the second hand; only the width of the text path's
        // bounds is used.
        var hand = new SecondHand(new Rectangle(0, 0, 401, 401), Color.Red, text, new FontFamily("Arial"), FontStyle.Bold, Color.Red, g);
        return hand.SecondHandTextGraphicsPath.GetBounds();
    }

    [Fact]
    public void TextAlongTheSecondHandSetsGlyphsSideBySideAndLeavesTheCallersGraphicsOpen()
    {
        using (var bmp = new Bitmap(10, 10))
        using (Graphics g = Graphics.FromImage(bmp))
        {
            float one = TextBounds(g, "M").Width;
            float two = TextBounds(g, "MM").Width;
            // Two M glyphs must be nearly twice as wide as one, so they sit side by side rather
            // than on top of each other.
            Assert.True(two > 1.9 * one, one + " " + two);
            // Using g afterwards fails if building the hand had disposed the caller's Graphics.
            g.MeasureString("M", SystemFonts.DefaultFont);
        }
    }

    [Fact]
    public void ResizingRedrawsTheFaceAtTheNewSize()
    {
        var clock = new AnalogClock { Size = new Size(101, 101) };
        // The window's message path hands an exception in OnResize to ThreadException.
        Exception thrown = null;
        ThreadExceptionEventHandler record = (sender, e) => thrown = e.Exception;
        Application.ThreadException += record;
        // Sizes 0 to 6 are too small for a face; none may raise an exception.
        for (int size = 0; size < 7; size++)
            clock.Size = new Size(size, size);
        Application.ThreadException -= record;
        Assert.Null(thrown);
        clock.Size = new Size(301, 301);
        Bitmap bmp = Draw(clock);
        Assert.True(bmp.GetPixel(150, 2).R < 200, "rim at the top of the larger face");
        Assert.True(bmp.GetPixel(150, 298).A > 0, "face reaches the bottom");

        int redWithText = RedPixels(bmp);
        clock.ClockText = "";
        // Clearing ClockText must remove over 100 red pixels, the ones its text drew.
        Assert.True(RedPixels(Draw(clock)) < redWithText - 100, "text along the second hand is gone");
    }

    [Fact]
    public void AClockSizedWhileHiddenDrawsAFaceOfItsSizeOnceShown()
    {
        using (var form = new Form { ClientSize = new Size(301, 301) })
        {
            var clock = new AnalogClock { Dock = DockStyle.Fill };
            form.Controls.Add(clock);
            form.Show();
            // The docked clock got its size before the form was shown, yet the face fills 301
            // pixels.
            Bitmap bmp = Draw(clock);
            Assert.True(bmp.GetPixel(150, 2).R < 200, "rim at the top of a face of the clock's size");
        }
    }

    [Fact]
    public void TipFadesInOverTheFaceAndItsClickOpensTheWebAddress()
    {
        var clock = new AnalogClock { Size = new Size(201, 201), ShowAdvertisementTip = true, WebAddress = "example.test/daq" };
        Call(clock, "Clock_MouseMove", clock, new MouseEventArgs(MouseButtons.None, 0, 100, 100, 0));
        for (int i = 0; i < 13; i++)
            Call(clock, "showPageTimer_Tick", clock, EventArgs.Empty);
        // Thirteen show ticks raise the tip's opacity to 180.
        Assert.Equal(180, Field(clock, "advTipOpacity"));

        Draw(clock);
        var tip = (Rectangle)Field(clock, "advTipRectangle");
        // After drawing, the tip's rectangle covers (100, 140), 40 pixels below the centre.
        Assert.True(tip.Contains(100, 140), tip.ToString());
        Call(clock, "Clock_MouseMove", clock, new MouseEventArgs(MouseButtons.None, 0, tip.X + 2, tip.Y + 2, 0));
        Assert.Equal(Cursors.Hand, clock.Cursor);

        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        string browser = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(new Uri(typeof(AnalogClock).Assembly.CodeBase).LocalPath), "../../../../stubs/browser"));
        // The stubs/browser folder goes first on PATH and the working directory moves to a fresh
        // folder, so clicking the tip starts that program, which records the address it got in a
        // log there.
        Environment.SetEnvironmentVariable("PATH", browser + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        Directory.SetCurrentDirectory(folder);
        Call(clock, "Clock_MouseDown", clock, new MouseEventArgs(MouseButtons.Left, 1, tip.X + 2, tip.Y + 2, 0));
        string log = Path.Combine(folder, "IExplore.log");
        // The log appears only once the started program has run, so it is polled for up to 5
        // seconds.
        for (int i = 0; i < 50 && !File.Exists(log); i++)
            Thread.Sleep(100);
        Assert.Equal("example.test/daq", File.ReadAllText(log).Trim());

        Call(clock, "Clock_MouseLeave", clock, EventArgs.Empty);
        for (int i = 0; i < 13; i++)
            Call(clock, "hidePageTimer_Tick", clock, EventArgs.Empty);
        // Leaving the control and 13 hide ticks fade the tip back to 0.
        Assert.Equal(0, Field(clock, "advTipOpacity"));
    }
}
