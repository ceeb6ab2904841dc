/*
 * Checks the text clocks: two digit renderers must draw fixed five-row block glyphs, and the
 * console clock, started under a pseudo-terminal, must draw its dial and end on a key press.
 */
using System.Diagnostics;
using System.Threading;
using Xunit;

public class ConsoleClockTests
{
    private static string[] Rows(string glyphs)
    {
        // Glyph rows are joined by CRLF; keeping empty entries makes a stray trailing break show
        // up as an extra row.
        return glyphs.Split(new[] { "\r\n" }, System.StringSplitOptions.None);
    }

    [Fact]
    public void ConsoleClockDigitsDrawBlockGlyphs()
    {
        Assert.Equal(new[] { " *      ***", "**   *  *  ", " *      ***", " *   *    *", "***     ***" },
            Rows(new Clock.TextRenderer.Digits().Generate("1:5")));
    }

    [Fact]
    public void ConsoleApplication1DigitsDrawBlockGlyphs()
    {
        Assert.Equal(new[] { "***     ***", "* *  *  * *", "* *     ***", "* *  *    *", "***     ***" },
            Rows(new ConsoleApplication1.Clock.Digits().Generate("0:9")));
    }

    [Fact]
    public void ConsoleClockDrawsItsDialInATerminalSmallerThanItsWindow()
    {
        // An 80x24 terminal, as a console starts before the clock sizes it; a key ends the clock.
        string exe = typeof(Clock.TextRenderer).Assembly.Location;
        // script gives the program a terminal whose size stty sets to 80 by 24 and writes its own
        // typescript to /dev/null, while the program's output still reaches the redirected stream.
        var start = new ProcessStartInfo("script", "-qfc \"stty rows 24 cols 80; mono '" + exe + "'\" /dev/null")
        {
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        using (Process clock = Process.Start(start))
        {
            Thread.Sleep(2000);
            Assert.False(clock.HasExited, "the clock runs until a key is pressed");
            clock.StandardInput.Write('x');
            clock.StandardInput.Flush();
            Assert.True(clock.WaitForExit(10000), "a key ends the clock");
            string screen = clock.StandardOutput.ReadToEnd();

            Assert.DoesNotContain("Exception", screen);
            // A full block character in the output shows the dial was drawn.
            Assert.Contains("\u2588", screen);
        }
    }
}
