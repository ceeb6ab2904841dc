/*
 * At startup, hands MainWindow and the command-line arguments to a SingleInstance keyed by a fixed
 * GUID; arguments it reports back are ignored.
 */
using System;
using System.Windows;

namespace Clock
{
    /// <summary>
    /// Interaction logic for TheApp.xaml
    /// </summary>
    public partial class TheApp : Application
    {
        readonly Guid _appGuid = new Guid("{836056E8-ACA1-423A-B46B-60A82C542F71}");
        private SingleInstance si;

        protected override void OnStartup(StartupEventArgs e)
        {
            si = new SingleInstance(_appGuid);
            si.ArgsRecieved += new SingleInstance.ArgsHandler(si_ArgsRecieved);
            // Passed as a lambda, so MainWindow is read when Run calls it rather than now.
            si.Run(() => MainWindow, e.Args);
        }

        void si_ArgsRecieved(string[] args)
        {
        }

        public void setWin()
        {
            si.setWin(MainWindow);
        }
    }
}
