// Stand-in for the touch host SDK's string loader, which no package registry serves.
// The host merges a gadget's string dictionaries into the application's resources; here the one
// dictionary the gadget ships, Strings.xaml in the gadget's own assembly, is merged.
using System;
using System.Reflection;
using System.Windows;

namespace hp.SmartCenter.Lib
{
    public static class StringResourceLoader
    {
        /// <summary>
        /// hostStrings: the host's own strings, which do not exist without the host.
        /// gadgetStrings: the gadget's Strings.xaml.
        /// </summary>
        public static void LoadStringDictionaries(bool hostStrings, bool gadgetStrings)
        {
            if (!gadgetStrings)
                return;
            string gadget = Assembly.GetEntryAssembly().GetName().Name;
            ResourceDictionary strings = new ResourceDictionary();
            strings.Source = new Uri("/" + gadget + ";component/Strings.xaml", UriKind.Relative);
            Application.Current.Resources.MergedDictionaries.Add(strings);
        }
    }
}
