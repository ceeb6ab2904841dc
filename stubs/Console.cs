// Stand-in for the Windows console window, compiled into the two console clocks only.
// A Windows console lets a program size its window and buffer; a terminal under Mono cannot be
// sized by the program and throws NotSupportedException. This class keeps the size the program
// sets (the terminal's own size until then) and hands everything else on to System.Console.
internal static class Console
{
    private static int? windowWidth, windowHeight;

    public static int WindowWidth
    {
        get { return windowWidth ?? System.Console.WindowWidth; }
        set { windowWidth = value; }
    }

    public static int WindowHeight
    {
        get { return windowHeight ?? System.Console.WindowHeight; }
        set { windowHeight = value; }
    }

    public static int BufferWidth { get; set; }

    public static int BufferHeight { get; set; }

    public static bool CursorVisible
    {
        set { System.Console.CursorVisible = value; }
    }

    public static string Title
    {
        set { System.Console.Title = value; }
    }

    public static System.ConsoleColor ForegroundColor
    {
        set { System.Console.ForegroundColor = value; }
    }

    public static System.ConsoleKeyInfo ReadKey()
    {
        return System.Console.ReadKey();
    }

    public static void SetCursorPosition(int left, int top)
    {
        System.Console.SetCursorPosition(left, top);
    }

    public static void Write(char value)
    {
        System.Console.Write(value);
    }

    public static void Write(string value)
    {
        System.Console.Write(value);
    }
}
