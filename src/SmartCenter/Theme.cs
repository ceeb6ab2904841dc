/*
 * Serializable theme holding the primary and secondary foreground and background colors as
 * strings.
 */
using System;

namespace SmartCenter
{
    [Serializable]
    public class Theme
    {
        public string PrimaryForegroundColor;
        public string PrimaryBackgroundColor;
        public string SecondaryForegroundColor;
        public string SecondaryBackgroundColor;
    }
}
