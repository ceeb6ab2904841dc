/*
 * Writes five Resources strings to the console, with the three button labels sharing one line
 * joined by " / ".
 */
using System;
using Photos.Properties;

// Prints a few of the library's strings.
static class Program
{
    static void Main()
    {
        Console.WriteLine(Resources.OptionsTitle);
        Console.WriteLine(Resources.OptionsOkButton + " / " + Resources.OptionsCancelButton + " / " + Resources.OptionsApplyButton);
        Console.WriteLine(Resources.SetAsWallpaperItem);
        Console.WriteLine(Resources.CloseItem);
    }
}
