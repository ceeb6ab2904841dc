// Stand-in for the PascalABC.NET runtime library (PABCSystem), which no package registry serves.
// Written from what TimerClock's Program.cs and PABCrtl8.cs call; only those members.
using System;
using System.Collections.Generic;

namespace PABCSystem
{
    public class PABCSystem
    {
        public static Dictionary<string, object> __CONFIG__ = new Dictionary<string, object>();
        public static bool IsConsoleApplication = true;
        public static System.Text.Encoding DefaultEncoding;
        public static string[] CommandLineArgs;
        public static IOStandardSystem CurrentIOSystem;
        public static Text input;
        public static Text output;

        /// <summary>Pascal rounds halves away from zero: Round(2.5) = 3, Round(-2.5) = -3.</summary>
        public static int Round(double x)
        {
            return (int)Math.Round(x, MidpointRounding.AwayFromZero);
        }

        public static double Sin(double x)
        {
            return Math.Sin(x);
        }

        public static double Cos(double x)
        {
            return Math.Cos(x);
        }

        public static double Power(double x, double y)
        {
            return Math.Pow(x, y);
        }

        public static string IntToStr(int x)
        {
            return x.ToString();
        }

        public static unsafe string PointerToString(void* p)
        {
            return "$" + ((long)p).ToString("X");
        }

        /// <summary>Ends the program's module: what was written is flushed.</summary>
        public static void __FinalizeModule__()
        {
            Console.Out.Flush();
        }
    }

    /// <summary>Standard input and output through the console.</summary>
    public class IOStandardSystem
    {
        public int peek()
        {
            return Console.In.Peek();
        }

        public char read_symbol()
        {
            return (char)Console.In.Read();
        }
    }

    /// <summary>A Pascal text file variable.</summary>
    public class Text
    {
    }

    /// <summary>A Pascal set.</summary>
    public class TypedSet
    {
    }
}
