/*
 * Holds three string identifiers for registering window messages, plus the user32
 * RegisterWindowMessage import. That call returns the same message number to every process that
 * registers the same string, or zero on failure.
 */
using System;
using System.Runtime.InteropServices;

namespace SmartCenter
{
    class TouchInfo
    {
        public const string registerwindowmessage_wm_mousemove = "98c4179f-2fef-11dc-a000-001a6b408264";
        public const string registerwindowmessage_wm_lbuttondown = "98c417a0-2fef-11dc-a000-001a6b408264";
        public const string registerwindowmessage_wm_lbuttonup = "98c417a1-2fef-11dc-a000-001a6b408264";
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern UInt32 RegisterWindowMessage(string lpString);
    }
}
