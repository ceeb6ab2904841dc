/*
 * Draws an analog clock face with hour, minute and second hands and a large digital readout in a
 * console window, redrawing about every 0.9 seconds on a background thread until a key is pressed.
 * Main sizes the window and starts DrawClock, which draws the rim once and then loops. Each pass
 * computes each hand's angle, erases the old hand only if its angle changed, redraws it, then
 * erases and redraws the text. Hands, rim and text go through DrawLine, DrawCircle and DrawText,
 * which all end in DrawPoint; it clips to the window and writes one character. The static last*
 * fields remember what is on screen so the next pass can erase it.
 */
using System;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace ConsoleApplication1
{
    sealed class Clock
    {

        /// <summary>
        /// Three-column, five-row bitmaps for the characters the clock prints, where '1' marks a
        /// lit cell; Generate lays them side by side into a block of '*' and spaces.
        /// </summary>
        public class Digits
        {

            /// <summary>
            /// Every glyph must be five strings of exactly three characters, because Generate reads
            /// rows 0 to 4 and columns 0 to 2 without checking; a shorter row would make Substring
            /// throw.
            /// </summary>
            string[] space, colon, a, p, m;
            string[] zero, one, two, three, four, five, six, seven, eight, nine;
            public Digits()
            {
                space = new[] {
                                "000",
                                "000",
                                "000",
                                "000", 
                                "000"
                              };
                colon = new[] {
                                "000",
                                "010",
                                "000",
                                "010", 
                                "000"
                              };
                a = new[] {
                            "000",
                            "111",
                            "101",
                            "111",
                            "101"
                          };
                p = new[] {
                            "000",
                            "111",
                            "101",
                            "111",
                            "100"
                          };
                m = new[] {
                            "000",
                            "101",
                            "111",
                            "101",
                            "101"
                          };
                zero = new[] {
                            "111",
                            "101",
                            "101",
                            "101",
                            "111"
                            };
                one = new[] {
                            "010",
                            "110",
                            "010",
                            "010",
                            "111"
                            };
                two = new[] {
                            "111",
                            "001",
                            "111",
                            "100",
                            "111"
                            };
                three = new[] {
                            "111",
                            "001",
                            "111",
                            "001",
                            "111"
                            };
                four = new[] {
                            "101",
                            "101",
                            "111",
                            "001",
                            "001"
                            };
                five = new[] {
                            "111",
                            "100",
                            "111",
                            "001",
                            "111"
                            };
                six = new[] {
                            "111",
                            "100",
                            "111",
                            "101",
                            "111"
                            };
                seven = new[] {
                            "111",
                            "001",
                            "001",
                            "001",
                            "001"
                            };
                eight = new[] {
                            "111",
                            "101",
                            "111",
                            "101",
                            "111"
                            };
                nine = new[] {
                            "111",
                            "101",
                            "111",
                            "001",
                            "111"
                            };
            }
            /// <summary>
            /// Returns five rows joined by CRLF with no trailing break. Each input character takes
            /// three columns plus one blank gap and the last gap is dropped, so n characters give
            /// 4n-1 columns; "12:34:56" gives 31.
            /// </summary>
            public string Generate(string value)
            {
                int i, rx;                              
                // Sized 4n columns by 6 rows. Only rows 0 to 4 are filled and read, and gap
                // columns are never written, so they stay null.
                string[,] results = new string[value.Length * 3 + value.Length - 1 + 1, 6 ];
                i = 0;
                string[] glyph;
                string p;
                int o, z;

                for (int q = 0, loopTo = value.Length - 1; q <= loopTo; q++)
                {
                    // Only the digits, ':', ' ' and lowercase 'a', 'p' and 'm' have glyphs; any
                    // other character falls through to the blank glyph.
                    if (value.Substring(q, 1) == "0")
                    {
                        glyph = zero;
                    }
                    else if (value.Substring(q, 1) == "1")
                    {                        
                        glyph = one;
                    }
                    else if (value.Substring(q, 1) == "2")
                    {
                        glyph = two;
                    }
                    else if (value.Substring(q, 1) == "3")
                    {
                        glyph = three;
                    }
                    else if (value.Substring(q, 1) == "4")
                    {
                        glyph = four;
                    }
                    else if (value.Substring(q, 1) == "5")
                    {
                        glyph = five;
                    }
                    else if (value.Substring(q, 1) == "6")
                    {
                        glyph = six;
                    }
                    else if (value.Substring(q, 1) == "7")
                    {
                        glyph = seven;
                    }
                    else if (value.Substring(q, 1) == "8")
                    {
                        glyph = eight;
                    }
                    else if (value.Substring(q, 1) == "9")
                    {
                        glyph = nine;
                    }
                    else if (value.Substring(q, 1) == ":")
                    {
                        glyph = colon;
                    }
                    else if (value.Substring(q, 1) == " ")
                    {
                        glyph = space;
                    }
                    else if (value.Substring(q, 1) == "a")
                    {
                        glyph = a;
                    }
                    else if (value.Substring(q, 1) == "p")
                    {
                        // The local string p hides the field, so the field has to be reached
                        // through this.
                        glyph = this.p;
                    }
                    else if (value.Substring(q, 1) == "m")
                    {
                        glyph = m;
                    }
                    else
                    {
                        glyph = space;
                    }
                                        
                    // Copies the glyph into results at column offset i: o walks the three columns
                    // and rx the five rows.
                    rx = 0;
                    do
                    {
                        o = 0;
                        do
                        {
                            p = glyph[rx].Substring(o, 1);
                            if (p == "0")
                            {
                                // A glyph character other than '0' or '1' would leave the cell
                                // null, which the output loop also prints as a space.
                                results[o + i, rx] = " ";
                            }
                            else if (p == "1")
                            {
                                results[o + i, rx] = "*";
                            }
                            o = o + 1;
                        } while (o <= 2);
                        rx = rx + 1;
                    } while (rx <= 4);
                    // Steps past the three glyph columns and the one gap column.
                    i = i + 4;
                }

                p = "";
                z = 0;
                do
                {
                    // After the loop i is 4n, so x runs from 0 to 4n-2, which leaves off the
                    // trailing gap column.
                    for (int x = 0, loopTo1 = 3 + i - 4 - 1; x <= loopTo1; x++)
                    {
                        // Null cells are the gap columns and become spaces.
                        if (ReferenceEquals(results[x, z], null))
                        {
                            p = p + " ";
                        }
                        else
                        {
                            p = p + results[x, z];
                        }
                    }

                    p = p + "\r\n";
                    z = z + 1;
                } while (z <= 4);

                // Removes the final CRLF so the result ends on the last row.
                return p.Substring(0, p.Length - 2);
            }
        }


        /// <summary>
        /// One generator is built once and reused on every pass.
        /// </summary>
        private static Digits DigitGenerator = new Digits();        

        /// <summary>
        /// The fields start at -1 and empty, so the first pass draws the rim and treats every hand
        /// as moved. The first erase of each hand blanks a line at angle -1, and the first text
        /// erase draws nothing.
        /// </summary>
        private static int lastRadius = -1;
        private static int lastHourPoint = -1;
        private static int lastMinutesPoint = -1;
        private static int lastSecondsPoint = -1;
        private static string lastTimeText = "";

        /// <summary>
        /// Erase always writes a space; only Draw looks at the dot type.
        /// </summary>
        private enum RenderModeConstants
        {
            Erase = 0,
            Draw = 1
        }

        /// <summary>
        /// Picks the character DrawPoint writes in Draw mode.
        /// </summary>
        private enum DotTypeConstants
        {
            Light = 0,
            Medium = 1,
            Dark = 2,
            VeryDark = 3
        }

        private const double Rad2Deg = 180.0 / Math.PI;
        /// <summary>
        /// Multiplier that turns the degree angles used here into the radians Math.Cos and Math.Sin
        /// expect.
        /// </summary>
        private const double Deg2Rad = Math.PI / 180.0;
                                                        
        [STAThread]
        public static void Main()
        {                        
            // A 68-row square window gives a clock radius of 33 in DrawClock.
            Console.WindowHeight = 68;
            Console.WindowWidth = Console.WindowHeight;
            // The buffer matches the window, so every position that passes DrawPoint's window
            // check is also a valid cursor position.
            Console.BufferWidth = Console.WindowWidth;
            Console.BufferHeight = Console.WindowHeight;
            Console.CursorVisible = false;
            Console.Title = "Clock";

            // Drawing runs on its own thread so the main thread can block on ReadKey.
            var t = new Thread(DrawClock);
            t.Start();
            
            // Any key press aborts the drawing thread and ends Main.
            Console.ReadKey();            
            t.Abort();
        }

        static void DrawClock()
        {                                                                     
            // The radius is half the smaller window side minus 2; for 68 that is 33. The centre is
            // (r, r), so the rim spans columns and rows 0 to 2r.
            int r = Math.Min(Console.WindowWidth - 2, Console.WindowHeight - 2) / 2;
            // The rim is drawn once, before the loop. Every hand is shorter than r, so no erase
            // reaches it.
            if (lastRadius != r)
            {
                lastRadius = r;
                DrawCircle(r, r, r, RenderModeConstants.Draw, DotTypeConstants.Dark, ConsoleColor.DarkYellow);
            }
                                                        
            while (true)
            {
                int tm;
                int ts;
                int th;                                                               
                
                // Only Hour, Minute and Second are read from this value.
                DateTime t = Microsoft.VisualBasic.DateAndTime.TimeOfDay;
                                                                
                // Angles are in degrees, counterclockwise from the right, with 90 pointing up.
                // Each second subtracts 6, so the hand turns clockwise: second 0 gives 450 (up),
                // 15 gives 360 (right) and 30 gives 270 (down).
                ts = (int)Math.Round((60 - t.Second) / 60.0 * 360 + 90);
                // The old hand is erased at its stored angle before the new angle replaces it; if
                // the angle is unchanged, nothing is erased.
                if (ts != lastSecondsPoint)
                {
                    DrawLine(r, r, r - 2, lastSecondsPoint, RenderModeConstants.Erase, DotTypeConstants.Light, ConsoleColor.White);
                    lastSecondsPoint = ts;
                }
                // The hand is redrawn every pass, so cells blanked when another hand was erased
                // across it come back on a later pass.
                DrawLine(r, r, r - 2, lastSecondsPoint, RenderModeConstants.Draw, DotTypeConstants.Light, ConsoleColor.Gray);


                // Uses the same mapping as the seconds hand, three cells shorter.
                tm = (int)Math.Round((60 - t.Minute) / 60.0 * 360 + 90);
                if (tm != lastMinutesPoint)
                {
                    DrawLine(r, r, r - 5, lastMinutesPoint, RenderModeConstants.Erase, DotTypeConstants.Medium, ConsoleColor.Gray);
                    lastMinutesPoint = tm;
                }
                DrawLine(r, r, r - 5, lastMinutesPoint, RenderModeConstants.Draw, DotTypeConstants.Medium, ConsoleColor.Gray);

                
                // Uses a 12-hour mapping on the 0 to 23 Hour: hour 3 gives 360 and hour 15 gives
                // 0, the same direction. The hand moves only when the hour changes, not with the
                // minutes.
                th = (int)Math.Round((12 - t.Hour) / 12.0 * 360 + 90);
                if (th != lastHourPoint)
                {
                    // The hour hand is r/2+1 long, which is 17 for r = 33.
                    DrawLine(r, r, r / 2 + 1, lastHourPoint, RenderModeConstants.Erase, DotTypeConstants.Dark, ConsoleColor.White);
                    lastHourPoint = th;
                }
                DrawLine(r, r, r / 2 + 1, lastHourPoint, RenderModeConstants.Draw, DotTypeConstants.Dark, ConsoleColor.Gray);

                // The previous text is erased at the same origin. x = (2r-31)/2+1 centres the
                // 31-column readout (18 for r = 33), and y = r+r/2+2 (51) puts it below the
                // centre.
                DrawText(lastTimeText, (r * 2 - 31) / 2 + 1, r + r / 2 + 2, RenderModeConstants.Erase, DotTypeConstants.Medium, ConsoleColor.White);

                // Converts to 12-hour time: 0 becomes 12, 13 to 23 become 1 to 11, and 12 stays
                // 12. The result is always "hh:mm:ss", eight characters, which Generate turns into
                // 31 columns.
                lastTimeText = DigitGenerator.Generate(PadNumber(IIf(t.Hour > 12, t.Hour - 12, IIf(t.Hour == 0, 12, t.Hour)), 2) + ":" + PadNumber(t.Minute, 2) + ":" + PadNumber(t.Second, 2));
                DrawText(lastTimeText, (r * 2 - 31) / 2 + 1, r + r / 2 + 2, RenderModeConstants.Draw, DotTypeConstants.VeryDark, ConsoleColor.Green);

                // The sleep is shorter than a second, so no second is skipped. A second seen twice
                // gives the same angles, so that pass only redraws.
                Thread.Sleep(900);
            }
        }        

        /// <summary>
        /// Both values are computed before the call, unlike the ?: operator; the calls here have no
        /// side effects.
        /// </summary>
        static T IIf<T>(bool condition, T truePart, T falsePart)
        {
            if (condition)
            {
                return truePart;
            }
            
            return falsePart;
        }
                
        static string PadNumber(int number, int places = 2)
        {
            // PadLeft pads with spaces, which are then turned into zeros: 7 becomes " 7" and then
            // "07". A number already longer than places is returned unchanged.
            return number.ToString().PadLeft(places).Replace(" ", "0");
        }

        /// <summary>
        /// Plots length+1 points from (x, y) outward along the angle, where the angle is in degrees
        /// counterclockwise from the right.
        /// </summary>
        static void DrawLine(int x, int y, int length, int angle, RenderModeConstants renderMode, DotTypeConstants dotType, ConsoleColor color = ConsoleColor.White)
        {                      
            for (int l = 0; l <= length; l++) { 
                int px = (int)Math.Round(l * Math.Cos(angle * Deg2Rad) + x);
                // The sine is negated because console rows grow downward, so a positive angle goes
                // up the screen.
                int py = (int)Math.Round(l * Math.Sin(-angle * Deg2Rad) + y);                
                DrawPoint(px, py, renderMode, dotType, color);
            }
        }

        /// <summary>
        /// Takes 361 samples at 1-degree steps, where 0 and 360 land on the same cell. At radius
        /// 33, neighbouring samples often round to the same cell and are simply written twice.
        /// </summary>
        static void DrawCircle(int x, int y, int radius, RenderModeConstants renderMode, DotTypeConstants dotType, ConsoleColor color = ConsoleColor.White)
        {            
            int px, py;
            int i = 0;
            do {          
                px = (int)Math.Round(radius * Math.Cos(i * Deg2Rad) + x);
                py = (int)Math.Round(radius * Math.Sin(-i * Deg2Rad) + y);                
                DrawPoint(px, py, renderMode, dotType, color);
                i = i + 1;
            }
            while (i <= 360);
        }
                       
        /// <summary>
        /// Each non-space character becomes one dot of dotType at (x+column, y+row). The text's own
        /// character is never written, only whether it is blank.
        /// </summary>
        static void DrawText(string text, int x, int y, RenderModeConstants renderMode, DotTypeConstants dotType, ConsoleColor color = ConsoleColor.White)
        {                                                            
            // Splits on CRLF, the row separator Generate produces.
            string[] parts = text.Split(new[] { "\r\n" }, StringSplitOptions.None);                        

            for (int i = 0, loopTo = (parts.Length - 1); i <= loopTo; i++)
            {                                                
                for (int l = 0, loopTo1 = parts[i].Length - 1; l <= loopTo1; l++)
                {
                    if (parts[i].Substring(l, 1) != " ")
                    {                        
                        switch (renderMode)
                        {
                            case RenderModeConstants.Draw:
                                DrawPoint(x + l, y, renderMode, dotType, color);
                                break;                             
                            case RenderModeConstants.Erase:
                                // The color does not matter when erasing, since DrawPoint writes a
                                // space.
                                DrawPoint(x + l, y, renderMode, dotType, ConsoleColor.White);
                                break;
                        }
                    }
                }
                y = y + 1;
            }
        }

        /// <summary>
        /// Writes one character at (x, y) and skips any point outside the window, so hands and text
        /// can never move the cursor off screen.
        /// </summary>
        static void DrawPoint(int x, int y, RenderModeConstants renderMode, DotTypeConstants dotType, ConsoleColor color = ConsoleColor.White)
        {
            string dotChar = "";
            // The color is set before the bounds check, so it changes even when nothing is
            // written.
            Console.ForegroundColor = color;
            if ((x >= 0) && (y >= 0) && (x < Console.WindowWidth) && (y < Console.WindowHeight))
            {
                switch (renderMode)
                {
                    case RenderModeConstants.Draw:
                        switch (dotType)
                        {
                            case DotTypeConstants.Light:
                                dotChar = "·";
                                break;
                            case DotTypeConstants.Medium:
                                dotChar = "■";
                                break;
                            case DotTypeConstants.Dark:
                                dotChar = "♦";
                                break;
                            case DotTypeConstants.VeryDark:
                                dotChar = "█";
                                break;
                        }
                        break;
                    case RenderModeConstants.Erase:
                        dotChar = " ";
                        break;
                }
                Console.SetCursorPosition(x, y);
                Console.Write(dotChar);
            }
        }        
    }
}
