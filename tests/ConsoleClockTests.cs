using Xunit;

public class ConsoleClockTests
{
    private static string[] Rows(string glyphs)
    {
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
}
