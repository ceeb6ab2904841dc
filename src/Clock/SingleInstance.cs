/*
 * Keeps one running copy per user: Run claims a named mutex, and a later start that finds it taken
 * writes its arguments, one per line, to a pipe of the same name and shuts its application down.
 * The first copy starts a background listener that reads each client's lines and posts them to the
 * UI dispatcher, where ArgsRecieved fires and the window is restored and activated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Windows;

namespace Clock
{
    /// <summary>
    /// One gadget per user: a second start hands its arguments to the first and ends.
    /// </summary>
    public class SingleInstance
    {
        public delegate void ArgsHandler(string[] args);

        public event ArgsHandler ArgsRecieved;

        private readonly string _name;
        private Mutex _mutex;
        private Func<Window> _getWindow;
        private Window _win;

        public SingleInstance(Guid appGuid)
        {
            // Adding the user name gives each user a separate mutex and pipe; the same string
            // names both.
            _name = appGuid.ToString() + "-" + Environment.UserName;
        }

        public void Run(Func<Window> getWindow, string[] args)
        {
            bool first;
            // Kept in a field so the mutex lives as long as this object does.
            _mutex = new Mutex(true, _name, out first);
            if (!first)
            {
                using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", _name, PipeDirection.Out))
                {
                    // Waits up to 5 seconds for the listener; if none appears, Connect throws a
                    // TimeoutException.
                    pipe.Connect(5000);
                    using (StreamWriter writer = new StreamWriter(pipe))
                    {
                        foreach (string arg in args)
                            writer.WriteLine(arg);
                    }
                }
                // WPF only queues the shutdown; without a StartupUri it builds no window first.
                Application.Current.StartupUri = null;
                Application.Current.Shutdown();
                return;
            }

            _getWindow = getWindow;
            Thread listener = new Thread(Listen);
            // A background thread does not keep the process alive after the window closes.
            listener.IsBackground = true;
            listener.Start();
        }

        public void setWin(Window win)
        {
            _win = win;
        }

        private void Listen()
        {
            while (true)
            {
                using (NamedPipeServerStream pipe = new NamedPipeServerStream(_name, PipeDirection.In))
                {
                    pipe.WaitForConnection();
                    List<string> args = new List<string>();
                    using (StreamReader reader = new StreamReader(pipe))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                            args.Add(line);
                    }
                    // The handlers and the window belong to the UI thread, so the arguments are
                    // handed to its dispatcher rather than used on the listener thread.
                    Application.Current.Dispatcher.BeginInvoke((Action)(() => OnArgsRecieved(args.ToArray())));
                }
            }
        }

        private void OnArgsRecieved(string[] args)
        {
            if (ArgsRecieved != null)
                ArgsRecieved(args);

            // A window given to setWin takes precedence; otherwise getWindow is asked again on
            // every message.
            Window win = _win ?? _getWindow();
            if (win != null)
            {
                if (win.WindowState == WindowState.Minimized)
                    win.WindowState = WindowState.Normal;
                win.Activate();
            }
        }
    }
}
