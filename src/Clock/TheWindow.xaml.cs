/*
 * Hosts the clock's main window. It places and sizes itself from the primary screen size, and
 * rebuilds a bound date string once per second from the large layout. It also reacts to events
 * raised by a SmartCenter object built around this window. Layout changes switch the large, medium
 * and small layouts between idle and active, and touch events publish a text summary and a
 * visibility value into the window resources. Once loaded, the window adds the tool-window
 * extended style, and its buttons minimize, maximize, restore, close and drag the application's
 * main window.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;

namespace Clock
{
    public partial class TheWindow : Window
    {
        // private instance members

        private SmartCenter.SmartCenter TheSmartCenter;
        /// <summary>
        /// Ticks every second on the UI dispatcher so mainClockDate can be rebuilt from the large
        /// layout.
        /// </summary>
        private DispatcherTimer dt;

        // dependency properties

        public static DependencyProperty mainClockDateProperty = DependencyProperty.Register("mainClockDate", typeof(string), typeof(TheWindow), new PropertyMetadata(""));

        /// <summary>
        /// CLR wrapper over mainClockDateProperty. The value keeps its registered default until the
        /// first timer tick, about one second after construction.
        /// </summary>
        public string mainClockDate
        {
            get { return (string)GetValue(mainClockDateProperty); }
            set { SetValue(mainClockDateProperty, value); }
        }

        // public constructor

        public TheWindow()
        {
            // Loads the string dictionaries before InitializeComponent builds the XAML tree. The
            // two flag arguments are passed as they stand.
            hp.SmartCenter.Lib.StringResourceLoader.LoadStringDictionaries(false, true);

            // The timer starts before InitializeComponent, but dt_Tick cannot run early.
            // DispatcherTimer ticks are queued to this thread's dispatcher, which does not process
            // them until the constructor returns, and by then largeLayout exists.
            dt = new DispatcherTimer();
            dt.Interval = new TimeSpan(0, 0, 1);
            dt.Tick += new EventHandler(dt_Tick);
            dt.Start();

            InitializeComponent();

            // Created after InitializeComponent and given this window. The OR'd flags ask for
            // theme, layout and dictionary resource events.
            TheSmartCenter = new SmartCenter.SmartCenter(this, SmartCenter.SmartCenter.ResourceEvents.Theme | SmartCenter.SmartCenter.ResourceEvents.Layout | SmartCenter.SmartCenter.ResourceEvents.Dictionary);
            TheSmartCenter.TouchEvent += new EventHandler<SmartCenter.TouchEventArgs>(TheSmartCenter_TouchEvent);
            TheSmartCenter.LayoutChanged += new EventHandler<SmartCenter.LayoutChangedArgs>(TheSmartCenter_LayoutChanged);
            this.Loaded += new RoutedEventHandler(TheWindow_Loaded);

            // Places the window 5% of the primary screen in from the top and left and sizes it to
            // 70% of each dimension. On a 1920x1080 screen that gives Top 54, Left 96, Width 1344
            // and Height 756.
            Top = SystemParameters.PrimaryScreenHeight * 5d / 100d;
            Left = SystemParameters.PrimaryScreenWidth * 5d / 100d;
            this.Height = SystemParameters.PrimaryScreenHeight * 7d / 10d;
            this.Width = SystemParameters.PrimaryScreenWidth * 7d / 10d;
            this.MaxHeight = SystemParameters.PrimaryScreenHeight;
            // By default the user can only minimize. The size buttons change the window state
            // instead.
            ResizeMode = ResizeMode.CanMinimize;

            // The first element is the executable path. Arguments are compared exactly and
            // case-sensitively, and the loop stops at the first "debug".
            string[] args = Environment.GetCommandLineArgs();
            foreach (string arg in args)
            {
                // The debug argument then sets its own position and resize mode over the defaults.
                if (arg == "debug")
                {
                    Left = 100d;
                    Top = 100d;
                    ResizeMode = ResizeMode.CanResizeWithGrip;
                    ShowInTaskbar = true;
                    break;
                }
            }
        }

        // private instance methods

        private void TheWindow_Loaded(object sender, RoutedEventArgs e)
        {
            ((TheApp)Application.Current).setWin();

            // hide the window from the task switcher

            WindowInteropHelper helper = new WindowInteropHelper(this);
            // Runs in Loaded because the native handle exists by then. Reading the current
            // extended style first and OR-ing in WS_EX_TOOLWINDOW keeps every other extended style
            // bit set.
            int style = AWINDOWPOS.GetWindowLong(helper.Handle, AWINDOWPOS.GWL_EXSTYLE);
            AWINDOWPOS.SetWindowLong(helper.Handle, AWINDOWPOS.GWL_EXSTYLE, style | AWINDOWPOS.WS_EX_TOOLWINDOW);
        }

        private void TheSmartCenter_LayoutChanged(object sender, SmartCenter.LayoutChangedArgs e)
        {
            // Idle puts all three layouts into idle state. Any other state, from Minimum to Large,
            // takes all three out of it.
            if (e.Layout.State == SmartCenter.LayoutState.Idle)
            {
                largeLayout.updateIdleState(true);
                mediumLayout.updateIdleState(true);
                smallLayout.updateIdleState(true);
                return;
            }

            largeLayout.updateIdleState(false);
            mediumLayout.updateIdleState(false);
            smallLayout.updateIdleState(false);
        }

        private void TheSmartCenter_TouchEvent(object sender, SmartCenter.TouchEventArgs e)
        {
            // Writes the touch as "State: first point: second point" text before choosing
            // visibility. When an Up hides the display, the last text is still kept.
            this.Resources["Multitouch"] = e.Touch.State.ToString() + ": " + e.Touch.FirstPoint.ToString() + ": " + e.Touch.SecondPoint.ToString();

            // Up collapses the touch display, while Down and Move show it.
            if (e.Touch.State == SmartCenter.TouchState.Up)
            {
                this.Resources["MultitouchVisibility"] = Visibility.Collapsed;
                return;
            }

            this.Resources["MultitouchVisibility"] = Visibility.Visible;
        }

        private void dt_Tick(object sender, EventArgs e)
        {
            // Called once per second. The shown date is whatever the large layout returns.
            mainClockDate = largeLayout.updateCalenderDate();
        }

        private void ButtonMinimize_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.MainWindow.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Maximizes and swaps which size button is visible. ButtonWideInteractive_Click restores
        /// Normal and swaps the two back.
        /// </summary>
        private void ButtonLarge_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.MainWindow.WindowState = WindowState.Maximized;
            ButtonWideInteractive.Visibility = Visibility.Visible;
            ButtonLarge.Visibility = Visibility.Collapsed;
        }

        private void ButtonWideInteractive_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.MainWindow.WindowState = WindowState.Normal;
            ButtonWideInteractive.Visibility = Visibility.Collapsed;
            ButtonLarge.Visibility = Visibility.Visible;
        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            // Shuts down the whole application rather than only closing this window.
            Application.Current.Shutdown();
        }

        private void MoveWindow(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left mouse button held down and WPF throws otherwise, so this
            // handler belongs on a left-button-down event.
            Application.Current.MainWindow.DragMove();
        }

        // native window style helpers

        private class AWINDOWPOS
        {
            /// <summary>
            /// P/Invoke declarations for reading and writing a window's 32-bit style values.
            /// </summary>
            private const string User32 = "user32.dll";

            [DllImport(User32)]
            [return: MarshalAs(UnmanagedType.I4)]
            public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

            [DllImport(User32)]
            [return: MarshalAs(UnmanagedType.I4)]
            public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

            /// <summary>
            /// GWL_EXSTYLE selects the extended window style. WS_EX_TOOLWINDOW is the bit OR'd in
            /// by TheWindow_Loaded.
            /// </summary>
            public static readonly int GWL_EXSTYLE = -20;
            public static readonly int WS_EX_TOOLWINDOW = 128;
        }
    }
}
