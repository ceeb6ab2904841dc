/*
 * Names the themes subdirectory, the theme file name and extension, and an assembly-qualified
 * fonts reference.
 */
using System;

namespace SmartCenter
{
    class ThemeInfo
    {
        public const string subdirectory = @"Themes";
        public const string filename = @"Theme";
        public const string extension = @".xml";
        public const string fonts = @"LUZHP,Version=2.0.0.0,Culture=neutral,PublicKeyToken=5b744bac3e20de8f,processorArchitecture=MSIL";
    }
}
