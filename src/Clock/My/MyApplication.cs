using System;
using System.Configuration;
using System.Windows.Forms;

namespace Clock.My {
    // The start of the Visual Basic program: runs Form1 and saves My.Settings on exit.
    internal static class MyApplication {
        [STAThread]
        public static void Main() {
            Application.EnableVisualStyles();
            Application.Run(new Form1());
            // Mono writes a setting that was only read as an empty value; setting each one again
            // makes it write the value itself.
            foreach (SettingsProperty property in MySettings.Default.Properties) {
                MySettings.Default[property.Name] = MySettings.Default[property.Name];
            }
            MySettings.Default.Save();
        }
    }
}
