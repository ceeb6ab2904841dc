/*
 * Draws an analog clock face with second, minute and hour hands, plus a digital readout, in the
 * console, and refreshes it every half second on a background thread. Main sizes the window and
 * builds one TextRenderer, which DrawClock and RenderDigitalClock share through a static field.
 * The static last* fields remember what was drawn, so each pass erases only what changed.
 * TextRenderer works in logical coordinates, and DrawPixel scales x (or y) by AspectRatio onto a
 * grid of Pixel objects, one per console cell, each of which moves the cursor and writes its
 * glyph. Text goes through Digits.Generate, which turns a string into five rows of '*' and spaces
 * that DrawText plots cell by cell.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Clock
{
    static class Clock
    {
        /// <summary>
        /// Shared by Main, which builds it, and the drawing thread, which does all console output
        /// through it.
        /// </summary>
        private static TextRenderer renderer;

        [STAThread]
        public static void Main()
        {
            // If the console refuses 74 rows, the exception is swallowed and the current height
            // stays; the width below is still derived from whatever height is in effect.
            try
            {
                Console.WindowHeight = 74;
            }
            catch (Exception)
            { }

            // The width is twice the height because DrawPixel maps each logical x to column
            // round(x*2). The square logical area of the face then fills the window.
            Console.WindowWidth = Console.WindowHeight * 2;
            // The buffer matches the window, so every cell the renderer addresses is a visible
            // cell.
            Console.BufferWidth = Console.WindowWidth;
            Console.BufferHeight = Console.WindowHeight;
            Console.CursorVisible = false;
            Console.Title = "Clock";

            // Built once the window has its size, so its grid of cells covers the whole window.
            renderer = new TextRenderer();
            renderer.AspectRatio = 2;
            renderer.CompensateAspectRatio = true;

            // The drawing loop runs on its own thread so that the main thread can block on
            // ReadKey; the loop has no exit of its own.
            Thread renderThread = new Thread(DrawClock);
            renderThread.Start();

            Console.ReadKey();
            renderThread.Abort();
        }

        /// <summary>
        /// Draws the face once and then loops forever: it reads the local time, moves each hand
        /// whose angle changed, redraws all hands and updates the digital text, then sleeps.
        /// Example with a 148x74 window: maxSize = min(146,72)/2 = 36, so the centre is logical
        /// (36,36) and the face radius is 36.
        /// </summary>
        private static void DrawClock()
        {
            int maxSize = Math.Min(Console.WindowWidth - 2, Console.WindowHeight - 2) / 2;
            // This overrides the true set in Main, so each logical point lights one column
            // round(x*2) rather than a run of three.
            renderer.CompensateAspectRatio = false;
            // maxSize is computed once before the loop, so the face is drawn only on the first
            // pass, when lastMaxSize is still -1.
            if (maxSize != lastMaxSize)
            {
                lastMaxSize = maxSize;
                renderer.DrawCircle(maxSize, maxSize, maxSize, TextRenderer.RenderModeConstants.Draw, TextRenderer.DotTypeConstants.VeryDark, ConsoleColor.DarkYellow);
            }

            // Angles are in degrees, counter-clockwise from the right, as DrawLine expects. The
            // +90 puts zero at the top, and counting down from 60 (or 12) turns it clockwise.
            // Example: second 15 gives 45/60*360+90 = 360, pointing right; second 0 gives 450,
            // pointing up.
            while (true)
            {
                DateTime time = new Microsoft.VisualBasic.Devices.Clock().LocalTime;

                //Seconds
                int secondsPoint = (int)Math.Round((60 - time.Second) / 60.0 * 360 + 90);
                // The old hand is erased before the field is updated, because the erase must
                // retrace the previous angle.
                if (secondsPoint != lastSecondsPoint)
                {
                    renderer.DrawLine(maxSize, maxSize, maxSize - 2, lastSecondsPoint, TextRenderer.RenderModeConstants.Erase, TextRenderer.DotTypeConstants.Light, ConsoleColor.White);
                    lastSecondsPoint = secondsPoint;
                }
                // Each hand is redrawn on every pass. This restores cells near the shared centre
                // that another hand's erase blanked.
                renderer.DrawLine(maxSize, maxSize, maxSize - 2, lastSecondsPoint, TextRenderer.RenderModeConstants.Draw, TextRenderer.DotTypeConstants.Light, ConsoleColor.Blue);

                //Minutes
                int minutesPoint = (int)Math.Round((60 - time.Minute) / 60.0 * 360 + 90);
                if (minutesPoint != lastMinutesPoint)
                {
                    renderer.DrawLine(maxSize, maxSize, maxSize - 5, lastMinutesPoint, TextRenderer.RenderModeConstants.Erase, TextRenderer.DotTypeConstants.Medium, ConsoleColor.White);
                    lastMinutesPoint = minutesPoint;
                }
                renderer.DrawLine(maxSize, maxSize, maxSize - 5, lastMinutesPoint, TextRenderer.RenderModeConstants.Draw, TextRenderer.DotTypeConstants.Medium, ConsoleColor.Magenta);

                //Hours
                int hourPoint = (int)Math.Round((12 - time.Hour) / 12.0 * 360 + 90);
                if (hourPoint != lastHourPoint)
                {
                    renderer.DrawLine(maxSize, maxSize, maxSize / 2 + 1, lastHourPoint, TextRenderer.RenderModeConstants.Erase, TextRenderer.DotTypeConstants.Dark, ConsoleColor.White);
                    lastHourPoint = hourPoint;
                }
                renderer.DrawLine(maxSize, maxSize, maxSize / 2 + 1, lastHourPoint, TextRenderer.RenderModeConstants.Draw, TextRenderer.DotTypeConstants.Dark, ConsoleColor.Yellow);

                RenderDigitalClock(time, maxSize);
                
                // Half a second between passes means a change of second is picked up within 500
                // ms.
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// lastTime starts empty, so the first call skips the per-character pass and only does the
        /// full draw below.
        /// </summary>
        private static string lastTime = "";
        /// <summary>
        /// Text starts at logical x = (maxSize*2 - 31)/2 + 1 and y = maxSize + maxSize/2 + 2. The
        /// 31 is the width Generate gives eight characters (8*4-1). Example: maxSize 36 gives x =
        /// 21 and y = 56, so the text is centred under the face at 21+15 = 36.
        /// </summary>
        private static void RenderDigitalClock(DateTime time, int maxSize)
        {
            string nextTime = String.Format("{0:00}:{1:00}:{2:00}", time.Hour, time.Minute, time.Second);
            if (lastTime != "")
            {
                // Each character is four logical columns wide including its gap. A changed
                // character is erased using the old text's pattern, then drawn new at x + i*4.
                for (int i = 0; i <= nextTime.Length - 1; i++)
                {
                    if (nextTime.Substring(i, 1) != lastTime.Substring(i, 1))
                    {
                        renderer.DrawText(lastTime.Substring(i, 1), (maxSize * 2 - 31) / 2 + 1 + i * 4, maxSize + maxSize / 2 + 2, TextRenderer.RenderModeConstants.Erase, TextRenderer.DotTypeConstants.VeryDark);
                        renderer.DrawText(nextTime.Substring(i, 1), (maxSize * 2 - 31) / 2 + 1 + i * 4, maxSize + maxSize / 2 + 2, TextRenderer.RenderModeConstants.Draw, TextRenderer.DotTypeConstants.VeryDark, ConsoleColor.Green);
                    }
                }
            }
            lastTime = nextTime;
            // The erase clears only the cells that this text's glyphs light, because DrawText
            // skips blank cells.
            renderer.DrawText(lastTime, (maxSize * 2 - 31) / 2 + 1, maxSize + maxSize / 2 + 2, TextRenderer.RenderModeConstants.Erase, TextRenderer.DotTypeConstants.Medium);

            // Hours from 1 to 23 keep their value and 0 becomes 12. Example: 00:05:09 gives
            // "12:05:09" and 15:05:09 stays "15:05:09". lastTime keeps this form, so the next call
            // compares the new 24-hour text with it.
            lastTime = String.Format("{0}:{1}:{2}",
                            PadNumber(time.Hour > 12 ?
                                time.Hour :
                            (time.Hour == 0 ?
                                12 :
                                time.Hour)), PadNumber(time.Minute), PadNumber(time.Second));
            renderer.DrawText(lastTime, (maxSize * 2 - 31) / 2 + 1, maxSize + maxSize / 2 + 2, TextRenderer.RenderModeConstants.Draw, TextRenderer.DotTypeConstants.VeryDark, ConsoleColor.Green);
        }

        /// <summary>
        /// -1 can never equal a computed angle: hour angles are 90 plus multiples of 30, and minute
        /// and second angles are 90 plus multiples of 6. The first pass therefore always takes each
        /// erase-and-update branch, and the first check of lastMaxSize always draws the face.
        /// </summary>
        private static int lastHourPoint = -1, lastMinutesPoint = -1, lastSecondsPoint = -1, lastMaxSize = -1;
        /// <summary>
        /// Left-pads with spaces and then turns every space into '0'. Example: 7 gives " 7" and
        /// then "07". Numbers that already have at least places characters come back unchanged.
        /// </summary>
        private static string PadNumber(int number, int places = 2)
        {
            return number.ToString().PadLeft(places).Replace(" ", "0");
        }
    }

    /// <summary>
    /// Plots lines, circles and block-digit text in logical coordinates onto a grid of Pixel
    /// objects that covers the console window as it was sized at construction.
    /// </summary>
    public class TextRenderer
    {
        /// <summary>
        /// Pixel.Draw writes a space for Erase, its glyph for Draw, and nothing for OR.
        /// </summary>
        public enum RenderModeConstants
        {
            Erase,
            Draw,
            OR,
            AND,
            XOR
        }

        /// <summary>
        /// Chooses the glyph a Pixel writes, from the lightest to the densest character.
        /// </summary>
        public enum DotTypeConstants
        {
            Light,
            Medium,
            Dark,
            VeryDark
        }

        /// <summary>
        /// Indexed [column, row] in screen cells. The array is one larger each way than the window
        /// at construction, and only indices below the window size hold Pixel objects.
        /// </summary>
        Pixel[,] pixels;
        Digits digitGenerator;
        private const double Rad2Deg = 180.0 / Math.PI;
        private const double Deg2Rad = Math.PI / 180.0;

        private float mAspectRatio;
        /// <summary>
        /// Horizontal scale used by DrawPixel: above 1 it multiplies x, below 1 it multiplies y
        /// instead, and exactly 1 leaves both as they are.
        /// </summary>
        public float AspectRatio
        {
            get
            {
                return mAspectRatio;
            }
            set
            {
                mAspectRatio = value;
            }
        }


        private bool mCompensateAspectRatio;
        /// <summary>
        /// When true, DrawPixel fills the whole span of scaled cells for a logical point instead of
        /// a single cell.
        /// </summary>
        public bool CompensateAspectRatio
        {
            get
            {
                return mCompensateAspectRatio;
            }
            set
            {
                mCompensateAspectRatio = value;
            }
        }

        /// <summary>
        /// Reads the window size once, so the grid does not follow later window resizes.
        /// </summary>
        public TextRenderer()
        {
            mAspectRatio = 1;
            mCompensateAspectRatio = false;

            digitGenerator = new Digits();

            pixels = new Pixel[Console.WindowWidth + 1, Console.WindowHeight + 1];
            for (int x = 0; x <= Console.WindowWidth - 1; x++)
            {
                for (int y = 0; y <= Console.WindowHeight - 1; y++)
                {
                    pixels[x, y] = new Pixel(x, y);
                }
            }
        }

        /// <summary>
        /// Indexes screen cells directly, with no aspect-ratio mapping.
        /// </summary>
        public Pixel ReadPixel(int x, int y)
        {
            return pixels[x, y];
        }

        /// <summary>
        /// Plots length+1 points from (x,y) along angle. The y term negates the angle because
        /// console rows grow downward, so positive angles turn counter-clockwise on screen.
        /// Example: angle 90 and length 3 from (36,36) plot (36,36), (36,35), (36,34), (36,33).
        /// </summary>
        public void DrawLine(int x, int y, int length, int angle, RenderModeConstants renderMode, DotTypeConstants dotType, ConsoleColor color = ConsoleColor.White)
        {
            for (int i = 0; i <= length; i++)
            {
                int xPos = (int)Math.Round(i * Math.Cos(angle * Deg2Rad) + x);
                int yPos = (int)Math.Round((i) * Math.Sin((0 - angle) * Deg2Rad) + y);

                DrawPixel(xPos, yPos, renderMode, dotType, color);
            }
        }

        /// <summary>
        /// Samples 361 points at one-degree steps, so angles 0 and 360 both land on the same cell.
        /// Example: radius 36 means successive samples are about 0.63 logical cells apart and often
        /// share a cell.
        /// </summary>
        public void DrawCircle(int x, int y, int radius, TextRenderer.RenderModeConstants renderMode, TextRenderer.DotTypeConstants dotType, ConsoleColor color = ConsoleColor.White)
        {
            for (int i = 0; i <= 360; i++)
            {
                int xPos = (int)Math.Round(radius * Math.Cos(i * Deg2Rad) + x);
                int yPos = (int)Math.Round((radius) * Math.Sin((0 - i) * Deg2Rad) + y);

                DrawPixel(xPos, yPos, renderMode, dotType, color);
            }
        }

        /// <summary>
        /// Converts text into five rows of '*' and spaces, then plots one logical cell per
        /// character, moving down one row per line. Spaces are skipped, so Draw leaves the
        /// background alone and Erase blanks only cells that this same text lights.
        /// </summary>
        public void DrawText(string text, int x, int y, TextRenderer.RenderModeConstants renderMode, TextRenderer.DotTypeConstants dotType, ConsoleColor color = ConsoleColor.White)
        {
            string digitized = digitGenerator.Generate(text);

            // The separator must match the one Generate joins its rows with.
            foreach (string lineText in digitized.Split(new string[] { "\r\n" }, StringSplitOptions.None))
            {
                for (int i = 0; i <= lineText.Length - 1; i++)
                {
                    if (lineText.Substring(i, 1) == " ")
                        continue;

                    switch (renderMode)
                    {
                        case RenderModeConstants.Draw:
                            DrawPixel(x + i, y, renderMode, dotType, color);
                            break;
                        case RenderModeConstants.Erase:
                            DrawPixel(x + i, y, renderMode, dotType, ConsoleColor.White);
                            break;
                    }
                }
                y++;
            }
        }

        /// <summary>
        /// Maps a logical point to screen cells through AspectRatio. Example with ratio 2: x = 5
        /// maps to column 10; with compensation on, it maps to columns 10 through 12, overlapping
        /// the next point's first column.
        /// </summary>
        public void DrawPixel(int x, int y, RenderModeConstants renderMode, DotTypeConstants dotType, ConsoleColor color = ConsoleColor.White)
        {
            if (mAspectRatio == 1)
                pixels[(int)Math.Round(x * mAspectRatio), y].Draw(renderMode, dotType, color);
            else if (mAspectRatio > 1)
            {
                if (mCompensateAspectRatio)
                {
                    int min = (int)Math.Round(x * mAspectRatio);
                    int max = (int)Math.Round(x * mAspectRatio + mAspectRatio);
                    for (int innerX = min; innerX <= max; innerX++)
                    {
                        pixels[innerX, y].Draw(renderMode, dotType, color);
                    }
                }
                else
                    pixels[(int)Math.Round(x * mAspectRatio), y].Draw(renderMode, dotType, color);
            }
            else
            {
                // With a ratio below 1, rows are scaled and x passes through unchanged. Example
                // with ratio 0.5: y = 6 maps to row 3; with compensation on, it maps to rows 3
                // through round(3.5) = 4.
                if (mCompensateAspectRatio)
                {
                    int min = (int)Math.Round(y * mAspectRatio);
                    int max = (int)Math.Round(y * mAspectRatio + mAspectRatio);
                    for (int innerY = min; innerY <= max; innerY++)
                    {
                        pixels[x, innerY].Draw(renderMode, dotType, color);
                    }
                }
                else
                    pixels[x, (int)Math.Round(y * mAspectRatio)].Draw(renderMode, dotType, color);
            }

        }

        /// <summary>
        /// Holds a 3-wide, 5-tall bitmap font in which '1' marks a lit cell and '0' a blank one.
        /// </summary>
        public class Digits
        {
            /// <summary>
            /// Each table is five strings of three characters, one string per row from top to
            /// bottom.
            /// </summary>
            private string[] space = new string[] { "000",
                                                "000",
                                                "000",
                                                "000",
                                                "000" };

            private string[] colon = new string[] { "000",
                                                "010",
                                                "000",
                                                "010",
                                                "000" };

            private string[] a = new string[] { "000",
                                                "111",
                                                "101",
                                                "111",
                                                "101" };

            private string[] p = new string[] { "000",
                                                "111",
                                                "101",
                                                "111",
                                                "100" };

            private string[] m = new string[] { "000",
                                                "101",
                                                "111",
                                                "101",
                                                "101" };

            private string[] zero = new string[] { "111",
                                                "101",
                                                "101",
                                                "101",
                                                "111" };

            private string[] one = new string[] {   "010",
                                                    "110",
                                                    "010",
                                                    "010",
                                                    "111" };

            private string[] two = new string[] {   "111",
                                                    "001",
                                                    "111",
                                                    "100",
                                                    "111" };

            private string[] three = new string[] { "111",
                                                    "001",
                                                    "111",
                                                    "001",
                                                    "111" };

            private string[] four = new string[] {  "101",
                                                    "101",
                                                    "111",
                                                    "001",
                                                    "001" };

            private string[] five = new string[] {  "111",
                                                    "100",
                                                    "111",
                                                    "001",
                                                    "111" };

            private string[] six = new string[] {   "111",
                                                    "100",
                                                    "111",
                                                    "101",
                                                    "111" };

            private string[] seven = new string[] { "111",
                                                    "001",
                                                    "001",
                                                    "001",
                                                    "001" };

            private string[] eight = new string[] { "111",
                                                    "101",
                                                    "111",
                                                    "101",
                                                    "111" };

            private string[] nine = new string[] {  "111",
                                                    "101",
                                                    "111",
                                                    "001",
                                                    "111" };

            /// <summary>
            /// Lays the glyphs out side by side, four columns apart, in a grid, then flattens the
            /// grid into rows joined by "\r\n". Example: "12:00:00" yields five rows of 31
            /// characters.
            /// </summary>
            public string Generate(string value)
            {
                int x = 0;
                // The grid has 4*length columns and 6 rows, and only rows 0 to 4 are filled. Each
                // character's fourth column is never written and stays null.
                string[,] display = new string[(value.Length * 3) + value.Length - 1 + 1, 5 + 1];

                for (int i = 0; i <= value.Length - 1; i++)
                {
                    string item = value.Substring(i, 1);
                    string[] toDisplay;
                    // Any character without a table, including upper-case letters, falls back to
                    // the blank pattern.
                    if (item == "0")
                        toDisplay = zero;
                    else if (item == "1")
                        toDisplay = one;
                    else if (item == "2")
                        toDisplay = two;
                    else if (item == "3")
                        toDisplay = three;
                    else if (item == "4")
                        toDisplay = four;
                    else if (item == "5")
                        toDisplay = five;
                    else if (item == "6")
                        toDisplay = six;
                    else if (item == "7")
                        toDisplay = seven;
                    else if (item == "8")
                        toDisplay = eight;
                    else if (item == "9")
                        toDisplay = nine;
                    else if (item == ":")
                        toDisplay = colon;
                    else if (item == " ")
                        toDisplay = space;
                    else if (item == "a")
                        toDisplay = a;
                    else if (item == "p")
                        toDisplay = p;
                    else if (item == "m")
                        toDisplay = m;
                    else
                        toDisplay = space;

                    for (int y = 0; y <= 4; y++)
                    {
                        for (int innerX = 0; innerX <= 2; innerX++)
                        {
                            string renderThis = toDisplay[y].Substring(innerX, 1);
                            if (renderThis == "0")
                                display[innerX + x, y] = " ";
                            else if (renderThis == "1")
                                display[innerX + x, y] = "*";
                        }
                    }
                    x += 4; //Number + space
                }

                string ret = "";
                for (int y = 0; y <= 4; y++)
                {
                    // The bound works out to x-2, so each row has 4*length-1 characters and the
                    // last character's trailing gap column is dropped.
                    for (int innerX = 0; innerX <= 3 + x - 4 - 1; innerX++)
                    {
                        // Null cells are the gap columns between characters and come out as
                        // spaces.
                        if (display[innerX, y] == null)
                            ret += " ";
                        else
                        {
                            ret += display[innerX, y];
                        }
                    }
                    ret += "\r\n";
                }

                // Removes the final "\r\n". Example: an empty string yields four "\r\n" pairs,
                // which DrawText splits into five empty lines.
                return ret.Substring(0, ret.Length - 2);
            }
        }

        /// <summary>
        /// One console cell at a fixed position, holding the dot type and colour it last drew with
        /// and the glyph derived from that dot type.
        /// </summary>
        public class Pixel
        {
            private int mX;
            private int mY;

            public int X
            {
                get
                {
                    return mX;
                }
            }

            public int Y
            {
                get
                {
                    return mY;
                }
            }

            private DotTypeConstants mDotType = DotTypeConstants.Medium;
            /// <summary>
            /// The glyph is recomputed only when the dot type actually changes.
            /// </summary>
            public DotTypeConstants DotType
            {
                get
                {
                    return mDotType;
                }
                set
                {
                    if (mDotType != value)
                    {
                        mDotType = value;
                        SetGlyph();
                    }
                }
            }

            private ConsoleColor mColor = ConsoleColor.Black;
            public ConsoleColor Color
            {
                get
                {
                    return mColor;
                }
                set
                {
                    mColor = value;
                }
            }

            /// <summary>
            /// IndexerName makes the indexer appear as "Glyph" in metadata. The indexer returns a
            /// space for Erase and the current glyph for every other mode.
            /// </summary>
            [IndexerName("Glyph")]
            public string this[RenderModeConstants renderMode]
            {
                get
                {
                    switch (renderMode)
                    {
                        case RenderModeConstants.Erase:
                            return " ";
                        default:
                            return mGlyph.ToString();
                    }
                }
            }

            private char mGlyph;

            /// <summary>
            /// A new pixel starts as Medium in black, so its glyph is set before any Draw call.
            /// </summary>
            public Pixel(int x, int y)
            {
                mX = x;
                mY = y;

                mDotType = DotTypeConstants.Medium;
                mColor = ConsoleColor.Black;

                SetGlyph();
            }

            /// <summary>
            /// Checks the position against the current window size, which can differ from the size
            /// the grid was built for. The dot type is set before writing so that mGlyph matches
            /// the requested type. Console.ForegroundColor is process-wide and stays set after the
            /// write. Any exception from the console calls is swallowed, so a failing cell does not
            /// end the drawing thread.
            /// </summary>
            public void Draw(RenderModeConstants renderMode, DotTypeConstants dotType, ConsoleColor color = ConsoleColor.White)
            {
                try
                {
                    if (X >= 0 && Y >= 0 && X < Console.WindowWidth && Y < Console.WindowHeight)
                    {
                        DotType = dotType;
                        Color = color;
                        Console.ForegroundColor = color;
                        Console.SetCursorPosition(X, Y);
                        switch (renderMode)
                        {
                            case RenderModeConstants.Erase:
                                Console.Write(' ');
                                break;
                            case RenderModeConstants.Draw:
                                Console.Write(mGlyph);
                                break;
                            // The cursor and colour change, but nothing is written.
                            case RenderModeConstants.OR:
                                break;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }


            /// <summary>
            /// Maps each dot type to its character in mGlyph, which Draw writes and the Glyph
            /// indexer returns.
            /// </summary>
            private void SetGlyph()
            {
                switch (DotType)
                {
                    case DotTypeConstants.Light:
                        mGlyph = '·';
                        break;
                    case DotTypeConstants.Medium:
                        mGlyph = '♦';
                        break;
                    case DotTypeConstants.Dark:
                        mGlyph = '■';
                        break;
                    case DotTypeConstants.VeryDark:
                        mGlyph = '█';
                        break;
                }
            }
        }
    }
}
