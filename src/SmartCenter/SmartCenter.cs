/*
 * Attaches to a WPF window and turns registered touch messages, writes to a theme XML file and
 * window or display size changes into four events and into window and application resources.
 * Construction registers three message ids and waits for SourceInitialized, where the HWND hook, a
 * file watcher and the size handlers are wired, the built-in handlers chosen by ResourceEvents are
 * subscribed, and one theme read and one layout pass run. Each OnPre… step compares the new value
 * with the last one kept in a field and raises its event only when they differ. Message and
 * Request write XML files on thread-pool threads, and closing the window undoes the wiring.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace SmartCenter
{
    #region SmartCenter Class

    /// <summary>
    /// Serves exactly one window: the window passed to a public constructor is the only one whose
    /// resources, HWND and lifetime this instance follows, and its wiring is undone when that
    /// window's Closed event fires.
    /// </summary>
    public class SmartCenter
    {
        #region Constructor

        /// <summary>
        /// Subscribes every built-in handler, since the flags are set to ResourceEvents.All; use
        /// the two-argument constructor to choose a subset.
        /// </summary>
        public SmartCenter(Window window)
        {
            _window = window;
            _flags = ResourceEvents.All;

            // SmartCenterCreate only subscribes to SourceInitialized, so the instance must be
            // built before the window's HWND is created, or the hook, the watcher and the initial
            // theme and layout pass never happen.
            SmartCenterCreate();

            // Loaded comes after the HWND exists, so the extended window style can be changed
            // there.
            window.Loaded += window_Loaded;
        }

        void window_Loaded(object sender, RoutedEventArgs e)
        {
            var w = sender as Window;
            HideFromAltTab(w);
        }        

        /// <summary>
        /// Reads the extended style, ORs in WS_EX_TOOLWINDOW (128, bit 0x80) and writes it back,
        /// leaving every other extended-style bit as it was; Windows keeps tool windows out of the
        /// Alt+Tab list and the taskbar.
        /// </summary>
        private void HideFromAltTab(Window window)
        {
            var helper = new WindowInteropHelper(window);
            // With GWL_EXSTYLE (-20) this returns the current extended-style bits as a 32-bit int.
            int exStyle = AWINDOWPOS.GetWindowLong(helper.Handle, AWINDOWPOS.GWL_EXSTYLE);

            AWINDOWPOS.SetWindowLong(helper.Handle, AWINDOWPOS.GWL_EXSTYLE, exStyle | AWINDOWPOS.WS_EX_TOOLWINDOW);
        }             

        /// <summary>
        /// Private, so no instance can be created without a window.
        /// </summary>
        private SmartCenter()
        {
        }

        /// <summary>
        /// Same wiring as the one-argument constructor, but only the built-in handlers whose bit is
        /// set in flags are subscribed later; ResourceEvents.None still raises the events, with no
        /// handler attached until callers subscribe.
        /// </summary>
        public SmartCenter(Window window, ResourceEvents flags)
        {
            _window = window;
            _flags = flags;

            SmartCenterCreate();

            window.Loaded += window_Loaded;
        }

        /// <summary>
        /// Runs in both public constructors before any HWND exists: it starts logging, obtains the
        /// registered message ids and the baseline objects, then defers the rest to
        /// SourceInitialized.
        /// </summary>
        private void SmartCenterCreate()
        {
            // InitializeLogFile receives the executing assembly's simple name; the log is closed
            // again in _window_Closed.
            TRACE.InitializeLogFile(Assembly.GetExecutingAssembly().GetName().Name);

            try
            {
                // Loads a strong-named assembly into the application domain; any exception is
                // swallowed, so a missing assembly does not stop construction.
                Assembly.Load("WELTAVEX,Version=2.0.0.0,Culture=neutral,PublicKeyToken=5b744bac3e20de8f,processorArchitecture=MSIL");
            }
            catch
            {
            }

            //Touch events handled from C++ code through PostMessage around DirectInput mouse functions
            RM_LBUTTONDOWN = TouchInfo.RegisterWindowMessage("98c417a0-2fef-11dc-a000-001a6b408264");
            // The ids are only known at run time, so they are kept in fields rather than
            // constants; WndProc compares every incoming message against all three.
            RM_LBUTTONUP = TouchInfo.RegisterWindowMessage("98c417a1-2fef-11dc-a000-001a6b408264");
            RM_MOUSEMOVE = TouchInfo.RegisterWindowMessage("98c4179f-2fef-11dc-a000-001a6b408264");

            // These default instances are the baselines the OnPre… methods compare against, so the
            // first touch, theme or layout value that differs from a default raises its event.
            _touchmessage = new TouchClass();
            _thememessage = new ThemeClass();
            _layoutmessage = new LayoutClass();

            // SourceInitialized is the first point at which the window has an HWND, which
            // WindowInteropHelper and HwndSource need.
            _window.SourceInitialized += _window_SourceInitialized;
        }

        /// <summary>
        /// One-time setup once the HWND exists; it ends by reading the theme and computing the
        /// layout so that listeners receive initial values.
        /// </summary>
        private void _window_SourceInitialized(object sender, EventArgs e)
        {
            // Because Closed is hooked only here, teardown runs only for a window whose HWND setup
            // ran, which RemoveHook and the watcher disposal rely on.
            _window.Closed += _window_Closed;

            // Unsubscribing itself makes this setup run at most once per instance.
            _window.SourceInitialized -= _window_SourceInitialized;

            //Instantiate our serializers
            _themeserializer = new XmlSerializer(typeof (Theme));
            _messageserializer = new XmlSerializer(typeof (Message));
            // Each serializer is built once and reused: OnPreThemeChanged reads Theme, while
            // OnMessage and OnRequest write Message and Request on thread-pool threads.
            _requestserializer = new XmlSerializer(typeof (Request));


            //Get the Window's HWND
            _hWnd = new WindowInteropHelper(_window).Handle;
            //HWND -->> HwndSource -->> WPF
            HwndSource source = HwndSource.FromHwnd(_hWnd);
            // The same WndProc is removed in _window_Closed through the HwndSource found again
            // from the stored _hWnd.
            source.AddHook(WndProc); //Receive messages through this custom WndProc function

            //Setup theme file watcher to update theme colors
            var path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                       Path.DirectorySeparatorChar +
                       "MellaDor" +
                       Path.DirectorySeparatorChar +
                       "TouchSmart" +
                       Path.DirectorySeparatorChar +
                       "SmartCenter 2.0" +
                       Path.DirectorySeparatorChar +
                       "Themes";


            //Create the theme directory if needed
            while (!Directory.Exists(path))
            {
                // The folder must exist before the watcher's Path is set, since FileSystemWatcher
                // rejects a missing directory; CreateDirectory also creates missing parent
                // folders.
                Directory.CreateDirectory(path);
            }

            // Only the Changed event is handled, filtered to Theme.xml directly in this folder and
            // to last-write changes; one save can raise it more than once, which the comparison in
            // OnPreThemeChanged absorbs when the parsed content is the same.
            _watcher = new FileSystemWatcher();
            _watcher.Path = path;
            _watcher.IncludeSubdirectories = false;
            _watcher.Filter = "Theme.xml";
            _watcher.NotifyFilter = NotifyFilters.LastWrite;
            _watcher.Changed += _watcher_Changed;
            // Raising starts only after Path, Filter, NotifyFilter and the handler are all set.
            _watcher.EnableRaisingEvents = true;

            // SystemEvents events are static, so this subscription keeps the instance reachable
            // until _window_Closed removes it.
            SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
            // Display changes and window resizes both end in OnPreLayoutChanged.
            _window.SizeChanged += _window_SizeChanged;

            // Each flag bit adds one built-in handler to its event; handlers that callers add
            // themselves do not depend on the flags.
            if ((_flags & ResourceEvents.Touch) == ResourceEvents.Touch)
            {
                TouchEvent += SmartCenter_TouchEvent;
            }
            if ((_flags & ResourceEvents.Theme) == ResourceEvents.Theme)
            {
                ThemeChanged += SmartCenter_ThemeChanged;
            }
            // DictionaryChanged carries the same ThemeChangedArgs as ThemeChanged; its built-in
            // handler rebuilds an application-wide merged dictionary instead of window resources.
            if ((_flags & ResourceEvents.Dictionary) == ResourceEvents.Dictionary)
            {
                DictionaryChanged += SmartCenter_DictionaryChanged;
            }
            if ((_flags & ResourceEvents.Layout) == ResourceEvents.Layout)
            {
                LayoutChanged += SmartCenter_LayoutChanged;
            }

            // The empty names in these args are never read, because OnPreThemeChanged always opens
            // the fixed Theme.xml path.
            OnPreThemeChanged(this, new FileSystemEventArgs(WatcherChangeTypes.Changed, string.Empty, string.Empty));
            // Plain EventArgs here means only the size ratio decides the first state; the Idle and
            // Minimum size checks need SizeChangedEventArgs.
            OnPreLayoutChanged(this, new EventArgs());
        }

        /// <summary>
        /// Teardown order: unsubscribe Closed itself, empty the event lists, detach the window and
        /// system handlers, dispose the watcher, remove the WndProc hook and close the log.
        /// </summary>
        private void _window_Closed(object sender, EventArgs e)
        {
            _window.Closed -= _window_Closed;


            //Remove window layout state changed event handlers
            if (_LayoutChanged != null && _LayoutChanged.GetInvocationList().Length > 0)
            {
                // GetInvocationList returns a separate array, so removing handlers through the
                // accessor while iterating it is allowed; callers' handlers are removed along with
                // the built-in one.
                foreach (var @delegate in _LayoutChanged.GetInvocationList())
                {
                    var handler = (EventHandler<LayoutChangedArgs>) @delegate;
                    LayoutChanged -= handler;
                }
            }

            //Remove theme changed event handlers
            if (_ThemeChanged != null && _ThemeChanged.GetInvocationList().Length > 0)
            {
                // Same removal for ThemeChanged; each element is a single handler, so one
                // Delegate.Remove takes it out.
                foreach (var @delegate in _ThemeChanged.GetInvocationList())
                {
                    var handler = (EventHandler<ThemeChangedArgs>) @delegate;
                    ThemeChanged -= handler;
                }
            }

            //Remove touch event handlers
            if (_TouchEvent != null && _TouchEvent.GetInvocationList().Length > 0)
            {
                // Same removal for TouchEvent, after which OnTouchEvent finds no handler.
                foreach (var @delegate in _TouchEvent.GetInvocationList())
                {
                    var handler = (EventHandler<TouchEventArgs>) @delegate;
                    TouchEvent -= handler;
                }
            }

            // Stops resize notifications reaching OnPreLayoutChanged once the window is gone.
            _window.SizeChanged -= _window_SizeChanged;

            //Remove events
            SystemEvents.DisplaySettingsChanged -= SystemEvents_DisplaySettingsChanged;
            // Detached before Dispose so no further Changed notifications are routed to this
            // instance.
            _watcher.Changed -= _watcher_Changed;
            _watcher.Dispose();

            //Free resources
            var source = HwndSource.FromHwnd(_hWnd);
            // RemoveHook matches the delegate by target and method, so a new delegate for the same
            // WndProc removes the one added earlier.
            source.RemoveHook(WndProc);

            //Dispose logfile
            TRACE.CloseLogFile();
        }

        #endregion

        #region Constants

        /// <summary>
        /// Values for WndProc's tablet gesture query: the message id and the bit flags a window may
        /// return for it.
        /// </summary>
        public class TabletConstants
        {
            /// <summary>
            /// 0x02CC; the answer to it is a bitwise OR of the TABLET_* flags below.
            /// </summary>
            public static readonly uint WM_TABLET_QUERYSYSTEMGESTURESTATUS = 0x02CC;
            public static readonly uint TABLET_DISABLE_PRESSANDHOLD = 0x00000001;
            public static readonly uint TABLET_DISABLE_PENTAPFEEDBACK = 0x00000008;
            public static readonly uint TABLET_DISABLE_PENBARRELFEEDBACK = 0x00000010;
            public static readonly uint TABLET_DISABLE_TOUCHUIFORCEON = 0x00000100;
            public static readonly uint TABLET_DISABLE_TOUCHUIFORCEOFF = 0x00000200;
            public static readonly uint TABLET_DISABLE_TOUCHSWITCH = 0x00008000;
            public static readonly uint TABLET_DISABLE_FLICKS = 0x00010000;
            public static readonly uint TABLET_ENABLE_FLICKSONCONTEXT = 0x00020000;
            public static readonly uint TABLET_ENABLE_FLICKLEARNINGMODE = 0x00040000;
            public static readonly uint TABLET_DISABLE_SMOOTHSCROLLING = 0x00080000;
            public static readonly uint TABLET_DISABLE_FLICKFALLBACKKEYS = 0x00100000;
        }

        /// <summary>
        /// Session-end message ids and the lParam bits that describe why a session ends.
        /// </summary>
        public class RestartManagerConstants
        {
            public static readonly uint WM_QUERYENDSESSION = 0x0011;
            public static readonly uint WM_ENDSESSION = 0x0016;
            public static readonly uint ENDSESSION_CLOSEAPP = 0x00000001;
            /// <summary>
            /// 0x80000000 does not fit in int, which is why these values are uint.
            /// </summary>
            public static readonly uint ENDSESSION_LOGOFF = 0x80000000;
        }

        /// <summary>
        /// Win32 window-style access used by HideFromAltTab: the extended-style index, the
        /// tool-window bit and the user32 entry points.
        /// </summary>
        private class AWINDOWPOS
        {
            // ReSharper disable InconsistentNaming
            public static readonly int GWL_EXSTYLE = -20;

            // ReSharper restore InconsistentNaming
            public static readonly int WS_EX_TOOLWINDOW = 128;

            private const string User32 = "user32.dll";

            /// <summary>
            /// Returns the 32-bit window value at nIndex; with GWL_EXSTYLE that is the extended
            /// style.
            /// </summary>
            [return: MarshalAs(UnmanagedType.I4)]
            [DllImport(User32, EntryPoint = "GetWindowLong")]
            public static extern int GetWindowLong(IntPtr hWnd, int nIndex);


            /// <summary>
            /// Replaces the 32-bit value at nIndex and returns the previous one, which
            /// HideFromAltTab ignores.
            /// </summary>
            [return: MarshalAs(UnmanagedType.I4)]
            [DllImport(User32, EntryPoint = "SetWindowLong")]
            public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        }

        #endregion

        /// <summary>
        /// Bit flags choosing which built-in handlers _window_SourceInitialized subscribes; they
        /// combine with |, and All (0xF) equals Touch|Theme|Layout|Dictionary = 1|2|4|8.
        /// </summary>
        [Flags]
        public enum ResourceEvents
        {
            None = 0x00000000,
            Touch = 0x00000001,
            Theme = 0x00000002,
            Layout = 0x00000004,
            Dictionary = 0x00000008,
            All = 0x0000000F
        }

        #region Class Variables

        
        /// <summary>
        /// Switch named SC with default level 0 (Off), so WndProc's Trace lines write nothing until
        /// the level is raised in configuration; TraceInfo needs level 3 and TraceVerbose level 4.
        /// </summary>
        private static readonly TraceSwitch _traceSwitch = new TraceSwitch("SC", "SmartCenter tracing", "0");

        private readonly Window _window = null;
        /// <summary>
        /// Matches the one-argument constructor; the two-argument constructor overwrites it before
        /// SourceInitialized reads it.
        /// </summary>
        private ResourceEvents _flags = ResourceEvents.All;
        /// <summary>
        /// Captured in SourceInitialized and used again in _window_Closed to find the HwndSource
        /// whose hook is removed.
        /// </summary>
        private IntPtr _hWnd;
        /// <summary>
        /// Created in SourceInitialized and disposed when the window closes.
        /// </summary>
        private FileSystemWatcher _watcher;

        private XmlSerializer _themeserializer;
        private XmlSerializer _messageserializer;
        private XmlSerializer _requestserializer;

        /// <summary>
        /// Set in SmartCenterCreate, before WndProc is hooked, so WndProc always compares against
        /// the registered values.
        /// </summary>
        private uint RM_LBUTTONDOWN;
        private uint RM_LBUTTONUP;
        private uint RM_MOUSEMOVE;

        /// <summary>
        /// Last value raised for each kind of event; the OnPre… methods compare a new value with
        /// these and replace them only on a difference.
        /// </summary>
        private TouchClass _touchmessage;
        private ThemeClass _thememessage;
        private LayoutClass _layoutmessage;

        #endregion

        #region Touch Event

        /// <summary>
        /// Backing list for TouchEvent, read by OnTouchEvent and emptied in _window_Closed.
        /// </summary>
        private EventHandler<TouchEventArgs> _TouchEvent;

        /// <summary>
        /// Add and remove change the backing delegate without a lock: each pass builds a new list
        /// from a snapshot and publishes it with Interlocked.CompareExchange only if the field
        /// still holds that snapshot.
        /// </summary>
        public event EventHandler<TouchEventArgs> TouchEvent
        {
            add
            {
                // Snapshot of the current list; the loop restarts from a fresh snapshot whenever
                // another thread changed the field first.
                EventHandler<TouchEventArgs> hd = _TouchEvent;
                EventHandler<TouchEventArgs> x;
                do
                {
                    x = hd;
                    EventHandler<TouchEventArgs> y = (EventHandler<TouchEventArgs>) Delegate.Combine
                                                                                       (x, value);
                    // CompareExchange returns what the field held; if it no longer equals x, the
                    // loop retries with that newer list. E.g. thread A reads null, thread B stores
                    // handler B, A's exchange returns B, and A retries by combining its handler
                    // with B, so neither is lost.
                    hd = Interlocked.CompareExchange(ref _TouchEvent, y, x);
                } while ((object) hd != (object) x);
            }
            remove
            {
                EventHandler<TouchEventArgs> hd = _TouchEvent;
                EventHandler<TouchEventArgs> x;
                do
                {
                    x = hd;
                    // Delegate.Remove drops the last occurrence of value and returns the list
                    // unchanged when value is absent; the retry loop works as in add.
                    EventHandler<TouchEventArgs> y = (EventHandler<TouchEventArgs>) Delegate.Remove
                                                                                       (x, value);
                    hd = Interlocked.CompareExchange(ref _TouchEvent, y, x);
                } while ((object) hd != (object) x);
            }
        }

        #endregion

        #region Layout Changed

        /// <summary>
        /// Backing list for LayoutChanged, read by OnLayoutChanged.
        /// </summary>
        private EventHandler<LayoutChangedArgs> _LayoutChanged;

        #region SmartCenter Layout Event

        /// <summary>
        /// Same lock-free add and remove loop as TouchEvent, applied to _LayoutChanged.
        /// </summary>
        public event EventHandler<LayoutChangedArgs> LayoutChanged
        {
            add
            {
                EventHandler<LayoutChangedArgs> hd = _LayoutChanged;
                EventHandler<LayoutChangedArgs> x;
                do
                {
                    x = hd;
                    EventHandler<LayoutChangedArgs> y = (EventHandler<LayoutChangedArgs>) Delegate.Combine
                                                                                              (x, value);
                    hd = Interlocked.CompareExchange(ref _LayoutChanged, y, x);
                } while ((object) hd != (object) x);
            }
            remove
            {
                EventHandler<LayoutChangedArgs> hd = _LayoutChanged;
                EventHandler<LayoutChangedArgs> x;
                do
                {
                    x = hd;
                    EventHandler<LayoutChangedArgs> y = (EventHandler<LayoutChangedArgs>) Delegate.Remove
                                                                                              (x, value);
                    hd = Interlocked.CompareExchange(ref _LayoutChanged, y, x);
                } while ((object) hd != (object) x);
            }
        }

        #endregion

        #endregion

        #region Theme Color Changed Event

        /// <summary>
        /// Backing list for ThemeChanged, read by OnThemeChanged.
        /// </summary>
        private EventHandler<ThemeChangedArgs> _ThemeChanged;


        /// <summary>
        /// Same lock-free add and remove loop as TouchEvent, applied to _ThemeChanged.
        /// </summary>
        public event EventHandler<ThemeChangedArgs> ThemeChanged
        {
            add
            {
                EventHandler<ThemeChangedArgs> hd = _ThemeChanged;
                EventHandler<ThemeChangedArgs> x;
                do
                {
                    x = hd;
                    EventHandler<ThemeChangedArgs> y = (EventHandler<ThemeChangedArgs>) Delegate.Combine
                                                                                            (x, value);
                    hd = Interlocked.CompareExchange(ref _ThemeChanged, y, x);
                } while ((object) hd != (object) x);
            }
            remove
            {
                EventHandler<ThemeChangedArgs> hd = _ThemeChanged;
                EventHandler<ThemeChangedArgs> x;
                do
                {
                    x = hd;
                    EventHandler<ThemeChangedArgs> y = (EventHandler<ThemeChangedArgs>) Delegate.Remove
                                                                                            (x, value);
                    hd = Interlocked.CompareExchange(ref _ThemeChanged, y, x);
                } while ((object) hd != (object) x);
            }
        }

        #endregion

        #region Dictionary Changed Event

        /// <summary>
        /// Uses ThemeChangedArgs too, because it is raised from the same theme read as
        /// ThemeChanged.
        /// </summary>
        private EventHandler<ThemeChangedArgs> _DictionaryChanged;

        /// <summary>
        /// Same lock-free add and remove loop as TouchEvent, applied to _DictionaryChanged.
        /// </summary>
        public event EventHandler<ThemeChangedArgs> DictionaryChanged
        {
            add
            {
                EventHandler<ThemeChangedArgs> hd = _DictionaryChanged;
                EventHandler<ThemeChangedArgs> x;
                do
                {
                    x = hd;
                    EventHandler<ThemeChangedArgs> y = (EventHandler<ThemeChangedArgs>) Delegate.Combine
                                                                                            (x, value);
                    hd = Interlocked.CompareExchange(ref _DictionaryChanged, y, x);
                } while ((object) hd != (object) x);
            }
            remove
            {
                EventHandler<ThemeChangedArgs> hd = _DictionaryChanged;
                EventHandler<ThemeChangedArgs> x;
                do
                {
                    x = hd;
                    EventHandler<ThemeChangedArgs> y = (EventHandler<ThemeChangedArgs>) Delegate.Remove
                                                                                            (x, value);
                    hd = Interlocked.CompareExchange(ref _DictionaryChanged, y, x);
                } while ((object) hd != (object) x);
            }
        }

        #endregion

        #region Native Window Stuff

        /// <summary>
        /// Hook on the window's HWND, called for each message before WPF handles it; setting
        /// handled to true stops further processing and makes the returned value the message
        /// result.
        /// </summary>
        private IntPtr WndProc(
            IntPtr hwnd,
            int msg,
            IntPtr wParam,
            IntPtr lParam,
            ref bool handled)
        {
            // Logs each message id only at Verbose level; otherwise the check skips building the
            // string.
            if (_traceSwitch.TraceVerbose)
                System.Diagnostics.Trace.WriteLine("WndProc msg: " + msg);
            
            // By default a message is left to WPF unless a branch below claims it.
            handled = false;


            #region Touch
            //Touch
            if (msg == RM_LBUTTONDOWN)
            {
                //Mouse down send msg
                OnPreTouchEvent(this, new TouchEventArgs(TouchState.Down, wParam, lParam));
                // Marked handled so WPF does not process the message further; the result is the
                // IntPtr.Zero returned at the end of the method.
                handled = true;
            }
            else if (msg == RM_LBUTTONUP)
            {
                //Mouse up send msg
                OnPreTouchEvent(this, new TouchEventArgs(TouchState.Up, wParam, lParam));
                // Up and Move follow the same path: wParam and lParam go into TouchEventArgs
                // unchanged, and OnPreTouchEvent drops repeats.
                handled = true;
            }
            else if (msg == RM_MOUSEMOVE)
            {
                //Mouse move send msg
                OnPreTouchEvent(this, new TouchEventArgs(TouchState.Move, wParam, lParam));
                handled = true;
            }

            #endregion

            #region Touch UI

            //Tablet constants found in winuser.h
            else if (msg == TabletConstants.WM_TABLET_QUERYSYSTEMGESTURESTATUS)
            {
                // The answer is 0x00010201 = TABLET_DISABLE_FLICKS (0x10000) |
                // TABLET_DISABLE_TOUCHUIFORCEOFF (0x200) | TABLET_DISABLE_PRESSANDHOLD (0x1).
                IntPtr intPtr = (IntPtr) (TabletConstants.TABLET_DISABLE_FLICKS
                                          | TabletConstants.TABLET_DISABLE_PRESSANDHOLD
                                          | TabletConstants.TABLET_DISABLE_TOUCHUIFORCEOFF);

                // handled must be true here, or the hook's return value would be ignored and the
                // default answer used.
                handled = true;
                return intPtr;
            }

            #endregion

            #region Windows Shutdown Events

            else if (msg == RestartManagerConstants.WM_QUERYENDSESSION)
            {
                // Logs the raw lParam in hex at Info level.
                if (_traceSwitch.TraceInfo)
                    System.Diagnostics.Trace.WriteLine(string.Format("lParam: 0x{0:x}", lParam));

                // Only a query carrying ENDSESSION_CLOSEAPP (bit 0x1) is answered here; e.g.
                // lParam 0x80000000 masks to 0, so the message falls through to WPF with handled
                // still false.
                if ((((long) lParam & RestartManagerConstants.ENDSESSION_CLOSEAPP)) > 0)
                {
                    if (_traceSwitch.TraceInfo)
                    {
                        string asmname = Assembly.GetExecutingAssembly().GetName().Name;
                        System.Diagnostics.Trace.WriteLine(asmname + ": WM_QUERYENDSESSION, ENDSESSION_CLOSEAPP");
                    }

                    // Returning 1 (TRUE) to WM_QUERYENDSESSION tells Windows this window agrees to
                    // the session ending.
                    IntPtr intPtr = new IntPtr(1);
                    handled = true;
                    return intPtr;
                }
            }
            else if (msg == RestartManagerConstants.WM_ENDSESSION)
            {
                // Logs the end-session lParam in hex at Info level.
                if (_traceSwitch.TraceInfo)
                    System.Diagnostics.Trace.WriteLine(string.Format("lParam: 0x{0:x}", lParam));

                // wParam is zero when the session end was cancelled.
                if (wParam != IntPtr.Zero && (((long) lParam & RestartManagerConstants.ENDSESSION_CLOSEAPP)) > 0)
                {
                    if (_traceSwitch.TraceInfo)
                    {
                        string asmname = Assembly.GetExecutingAssembly().GetName().Name;
                        System.Diagnostics.Trace.WriteLine(asmname + ": WM_ENDSESSION, ENDSESSION_CLOSEAPP");
                    }

                    // Shuts the WPF application down only when the session really ends and
                    // ENDSESSION_CLOSEAPP is set; handled stays false, so WPF also receives the
                    // message.
                    Application.Current.Shutdown();
                }
            }

            #endregion

            // Result for every message not answered above; WPF ignores it whenever handled is
            // false.
            return IntPtr.Zero;
        }

        #endregion

        #region SmartCenter API

        #region Layout

        /// <summary>
        /// Derives a LayoutState from the window size and raises LayoutChanged only when it differs
        /// from _layoutmessage; called from the initial setup, SizeChanged and
        /// DisplaySettingsChanged.
        /// </summary>
        private void OnPreLayoutChanged(object sender, EventArgs e)
        {
            var args = new LayoutChangedArgs();

            //The viewport size remains unchanged in Smart Center during rotations
            //The the long screen edge is used as the layout size reference
            double layoutratio = Math.Max(_window.ActualWidth, _window.ActualHeight)
                                 / Math.Max(SystemParameters.PrimaryScreenWidth, SystemParameters.PrimaryScreenHeight);

            // Both edges are in WPF device-independent units, and the longest edges are used so
            // rotating the screen alone does not change the ratio; e.g. a 960x540 window on a
            // 1920x1080 screen gives 960/1920 = 0.5, a full-screen window 1.0. Large is tested
            // first, then Small, and a ratio strictly between the two LayoutInfo bounds is Medium.
            if (layoutratio >= LayoutInfo.minimumlarge)
            {
                //Large Layout
                args.Layout.State = LayoutState.Large;
                // Each branch sets Valid, so a computed layout is always marked valid.
                args.Layout.Valid = true;
            }
            else if (layoutratio <= LayoutInfo.maximumsmall)
            {
                //Small Layout
                args.Layout.State = LayoutState.Small;
                args.Layout.Valid = true;
            }
            else
            {
                //Medium Layout is default
                args.Layout.State = LayoutState.Medium;
                args.Layout.Valid = true;
            }

            // Size checks apply only to SizeChanged and override the ratio result: under 3 in both
            // dimensions is Idle, 3 to 10 in both is Minimum. E.g. 2x2 is Idle, 8x5 is Minimum,
            // and 2x8 keeps the ratio state because it fits neither rule.
            if (e is SizeChangedEventArgs)
            {
                //Handle minimized and maximized view motes
                var sizechangedeventargs = e as SizeChangedEventArgs;
                if (sizechangedeventargs.NewSize.Height < 3 && sizechangedeventargs.NewSize.Width < 3)
                {
                    args.Layout.State = LayoutState.Idle;
                    args.Layout.Valid = true;
                }
                if (sizechangedeventargs.NewSize.Width >= 3 && sizechangedeventargs.NewSize.Height >= 3
                    && sizechangedeventargs.NewSize.Width <= 10 && sizechangedeventargs.NewSize.Height <= 10)
                {
                    args.Layout.State = LayoutState.Minimum;
                    args.Layout.Valid = true;
                }
            }

            // Equality is decided by LayoutClass.Equals; _layoutmessage is updated before raising,
            // so a handler that causes another layout pass compares against the new value.
            if(!args.Layout.Equals(_layoutmessage))
            {
                _layoutmessage = args.Layout;
                OnLayoutChanged(sender, args);
            }
        }

        /// <summary>
        /// Copies the list to a local first so a concurrent removal between the null check and the
        /// call cannot leave it null; derived classes can override how LayoutChanged is raised.
        /// </summary>
        protected virtual void OnLayoutChanged(object sender, LayoutChangedArgs e)
        {
            EventHandler<LayoutChangedArgs> handler = _LayoutChanged;
            if (handler != null)
                handler(sender, e);
        }

        #region Smart Center Default Code Behind Layout Reaction

        /// <summary>
        /// Built-in layout handler: writes three Visibility resources, exactly one of them Visible,
        /// plus two bool mode flags. E.g. Small gives Visible, Collapsed, Collapsed; Idle and
        /// Minimum keep Medium visible and set IdleMode or MinimumMode to true.
        /// </summary>
        private void SmartCenter_LayoutChanged(object sender, LayoutChangedArgs e)
        {
            //Default widget layouts

            //Define defaults
            Visibility small = Visibility.Collapsed;
            Visibility medium = Visibility.Visible;
            Visibility large = Visibility.Collapsed;

            if (e.Layout.State == LayoutState.Small)
            {
                small = Visibility.Visible;
                medium = Visibility.Collapsed;
            }
            else if (e.Layout.State == LayoutState.Large)
            {
                medium = Visibility.Collapsed;
                large = Visibility.Visible;
            }

            // All three keys are written on every call, so each always holds the value for the
            // latest state.
            _window.Resources["LayoutVisibilitySmall"] = small;
            _window.Resources["LayoutVisibilityMedium"] = medium;
            _window.Resources["LayoutVisibilityLarge"] = large;

            //Idle and minimum modes
            bool idle = false;
            bool minimum = false;
            if (e.Layout.State == LayoutState.Idle)
                idle = true;
            if (e.Layout.State == LayoutState.Minimum)
                minimum = true;

            // Both flags are written every time, so each is false for any state other than its
            // own.
            _window.Resources["IdleMode"] = idle;
            _window.Resources["MinimumMode"] = minimum;
        }

        #endregion

        #endregion

        #region Touch

        /// <summary>
        /// Drops a touch equal to the previous one as judged by TouchClass.Equals, e.g. a repeated
        /// message with the same data; otherwise stores it and raises TouchEvent.
        /// </summary>
        private void OnPreTouchEvent(object sender, TouchEventArgs e)
        {
            if(!e.Touch.Equals(_touchmessage))
            {
                _touchmessage = e.Touch;
                OnTouchEvent(sender, e);
            }
        }

        /// <summary>
        /// Same local-copy pattern as OnLayoutChanged; derived classes can override how TouchEvent
        /// is raised.
        /// </summary>
        protected virtual void OnTouchEvent(object sender, TouchEventArgs e)
        {
            EventHandler<TouchEventArgs> handler = _TouchEvent;
            if (handler != null)
                handler(sender, e);
        }

        #region Smart Center Default Code Behind Touch Reaction

        /// <summary>
        /// Built-in touch handler: TouchVisibility is Visible for any state other than Up and
        /// Collapsed for Up.
        /// </summary>
        private void SmartCenter_TouchEvent(object sender, TouchEventArgs e)
        {
            Visibility visibility = Visibility.Collapsed;
            Point point1 = new Point();
            Point point2 = new Point();

            if (e.Touch.State != TouchState.Up)
            {
                visibility = Visibility.Visible;
            }

            point1 = e.Touch.FirstPoint;
            point2 = e.Touch.SecondPoint;

            // Points are written even on Up, so TouchPoint1 and TouchPoint2 keep the last
            // positions while the visibility is Collapsed.
            _window.Resources["TouchVisibility"] = visibility;
            _window.Resources["TouchPoint1"] = point1;
            _window.Resources["TouchPoint2"] = point2;
        }

        #endregion

        #endregion

        #region Theme Color

        //Inotify Theme Color Change   
        private void _watcher_Changed(object sender, FileSystemEventArgs e)
        {
            // FileSystemWatcher raises Changed on a thread-pool thread; Invoke runs
            // OnPreThemeChanged synchronously on the window's dispatcher thread, where resources
            // may be changed, and blocks the watcher thread until it returns.
            _window.Dispatcher.Invoke(DispatcherPriority.Normal, new EventHandler<FileSystemEventArgs>(OnPreThemeChanged), sender, new object[]{e});
        }

        /// <summary>
        /// Reads Theme.xml into ThemeChangedArgs, then raises ThemeChanged and DictionaryChanged
        /// when the result differs from _thememessage; read or parse failures leave the theme not
        /// marked valid instead of throwing.
        /// </summary>
        private void OnPreThemeChanged(object sender, FileSystemEventArgs e)
        {
            var args = new ThemeChangedArgs();

            //Get the path to the theme file.
            var path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                       Path.DirectorySeparatorChar +
                       "MellaDor" +
                       Path.DirectorySeparatorChar +
                       "TouchSmart" +
                       Path.DirectorySeparatorChar +
                       "SmartCenter 2.0" +
                       Path.DirectorySeparatorChar +
                       "Themes" +
                       Path.DirectorySeparatorChar +
                       "Theme.xml";

            // Only IOException (which covers a missing file or folder), InvalidOperationException
            // from deserializing and FormatException from color parsing are caught; in each case
            // the args keep whatever was assigned so far without Valid being set to true.
            try
            {
                // FileShare.ReadWrite lets the file be opened while another process still holds it
                // open for writing, as can be the case right after a Changed notification.
                using (var reader = new StreamReader(
                           File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    try
                    {
                        // XmlSerializer reports malformed XML as InvalidOperationException, caught
                        // by the handler below.
                        var theme = (Theme) _themeserializer.Deserialize(reader);

                        try
                        {
                            // ConvertFromString takes WPF color text such as #AARRGGBB, #RRGGBB or
                            // a named color; e.g. "#FF0051A9" gives A=0xFF, R=0x00, G=0x51,
                            // B=0xA9. A string it rejects with FormatException stops the sequence,
                            // so later colors stay unassigned.
                            args.Theme.PrimaryForegroundColor =
                                (System.Windows.Media.Color)
                                System.Windows.Media.ColorConverter.ConvertFromString(theme.PrimaryForegroundColor);
                            args.Theme.PrimaryBackgroundColor =
                                (System.Windows.Media.Color)
                                System.Windows.Media.ColorConverter.ConvertFromString(theme.PrimaryBackgroundColor);
                            args.Theme.SecondaryForegroundColor =
                                (System.Windows.Media.Color)
                                System.Windows.Media.ColorConverter.ConvertFromString(theme.SecondaryForegroundColor);
                            args.Theme.SecondaryBackgroundColor =
                                (System.Windows.Media.Color)
                                System.Windows.Media.ColorConverter.ConvertFromString(theme.SecondaryBackgroundColor);
                            // Valid becomes true only after all four colors have parsed.
                            args.Theme.Valid = true;
                        }
                        catch (FormatException)
                        {
                        }
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
            }
            catch (IOException)
            {
            }
            // Equality is decided by ThemeClass.Equals, so repeated Changed notifications for one
            // save raise the events once when the parsed result is the same; a new invalid theme
            // that differs is still raised.
            if (!args.Theme.Equals(_thememessage))
            {
                _thememessage = args.Theme;
                // All ThemeChanged handlers run before any DictionaryChanged handler, and both
                // receive the same args instance.
                OnThemeChanged(sender, args);
                OnDictionaryChanged(sender, args);
            }
        }

        /// <summary>
        /// Same local-copy pattern as OnLayoutChanged; derived classes can override how
        /// ThemeChanged is raised.
        /// </summary>
        protected virtual void OnThemeChanged(object sender, ThemeChangedArgs e)
        {
            var handler = _ThemeChanged;
            if (handler != null)
                handler(sender, e);
        }
        /// <summary>
        /// Same local-copy pattern; derived classes can override how DictionaryChanged is raised.
        /// </summary>
        protected virtual void OnDictionaryChanged(object sender, ThemeChangedArgs e)
        {
            var handler = _DictionaryChanged;
            if (handler != null)
                handler(sender, e);
        }

        #region Smart Center Default Code Behind Theme Reaction

        /// <summary>
        /// Built-in theme handler: stores the four theme colors and a derived palette in the window
        /// resources, replacing each key's previous value.
        /// </summary>
        private void SmartCenter_ThemeChanged(object sender, ThemeChangedArgs e)
        {
            _window.Resources["PrimaryForegroundColor"] = e.Theme.PrimaryForegroundColor;
            _window.Resources["PrimaryBackgroundColor"] = e.Theme.PrimaryBackgroundColor;
            _window.Resources["SecondaryForegroundColor"] = e.Theme.SecondaryForegroundColor;
            _window.Resources["SecondaryBackgroundColor"] = e.Theme.SecondaryBackgroundColor;

            //Define a computed color palette to be used throughout the framework. Foreground colors are used for:
            //images, fonts, iconography. Background colors are generally used for: rectangles, widget page backgrounds, 
            //and HaloBox backgrounds. 

            // gradient base colors 
            _window.Resources["ColorBase00000000"] = ColorUtilities.Fade(e.Theme.PrimaryBackgroundColor, 0);
            // The Fade argument equals the leading byte of the key name, 0 = 0x00 and 51 = 0x33,
            // while ColorBaseFF000000 holds the background color unchanged.
            _window.Resources["ColorBase33000000"] = ColorUtilities.Fade(e.Theme.PrimaryBackgroundColor, 51);
            _window.Resources["ColorBaseFF000000"] = e.Theme.PrimaryBackgroundColor;

            // primary background colors 
            _window.Resources["ColorBaseFF111111"] =
                ColorUtilities.Shade(e.Theme.PrimaryBackgroundColor, e.Theme.PrimaryForegroundColor, 0x11);
            // Shade gets background, foreground and the byte the key name repeats, e.g. 0x11 for
            // ColorBaseFF111111 and 0x99 for ColorBaseFF999999.
            _window.Resources["ColorBaseFF222222"] =
                ColorUtilities.Shade(e.Theme.PrimaryBackgroundColor, e.Theme.PrimaryForegroundColor, 0x22);
            _window.Resources["ColorBaseFF333333"] =
                ColorUtilities.Shade(e.Theme.PrimaryBackgroundColor, e.Theme.PrimaryForegroundColor, 0x33);
            _window.Resources["ColorBaseFF454545"] =
                ColorUtilities.Shade(e.Theme.PrimaryBackgroundColor, e.Theme.PrimaryForegroundColor, 0x45);
            _window.Resources["ColorBaseFF545454"] =
                ColorUtilities.Shade(e.Theme.PrimaryBackgroundColor, e.Theme.PrimaryForegroundColor, 0x54);
            _window.Resources["ColorBaseFF999999"] =
                ColorUtilities.Shade(e.Theme.PrimaryBackgroundColor, e.Theme.PrimaryForegroundColor, 0x99);

            // primary foreground colors 
            _window.Resources["ColorBaseFFFFFFFF"] = e.Theme.PrimaryForegroundColor;
            // Fade arguments again equal the key's leading byte: 102 = 0x66, 68 = 0x44, 38 = 0x26,
            // 22 = 0x16.
            _window.Resources["ColorBase66FFFFFF"] = ColorUtilities.Fade(e.Theme.PrimaryForegroundColor, 102);
            _window.Resources["ColorBase44FFFFFF"] = ColorUtilities.Fade(e.Theme.PrimaryForegroundColor, 68);
            _window.Resources["ColorBase33FFFFFF"] = ColorUtilities.Fade(e.Theme.PrimaryForegroundColor, 51);
            _window.Resources["ColorBase26FFFFFF"] = ColorUtilities.Fade(e.Theme.PrimaryForegroundColor, 38);
            _window.Resources["ColorBase16FFFFFF"] = ColorUtilities.Fade(e.Theme.PrimaryForegroundColor, 22);
            _window.Resources["ColorBase00FFFFFF"] = ColorUtilities.Fade(e.Theme.PrimaryForegroundColor, 0);

            // secondary colors 
            ColorUtilities.HSLColor secondaryBackground = ColorUtilities.ToHSL(e.Theme.SecondaryBackgroundColor);
            // Every secondary color derives from one HSL conversion of the secondary background;
            // the Fade of 38 (0x26) applies to the same Blend result as ColorBaseFF0051A9,
            // matching the key's leading byte.
            _window.Resources["ColorBase260051A9"] =
                ColorUtilities.Fade(ColorUtilities.Blend(secondaryBackground, 0xff, 0x54), 38);
            _window.Resources["ColorBaseFF0051A9"] = ColorUtilities.Blend(secondaryBackground, 0xff, 0x54);
            // Decimal arguments in this list equal hex: 35 = 0x23, 90 = 0x5A, 210 = 0xD2.
            _window.Resources["ColorBaseFF002446"] = ColorUtilities.Blend(secondaryBackground, 0xff, 35);
            _window.Resources["ColorBaseFF004190"] = ColorUtilities.Blend(secondaryBackground, 0xff, 0x48);
            _window.Resources["ColorBaseFF004AAF"] = ColorUtilities.Blend(secondaryBackground, 0xff, 0x58);
            _window.Resources["ColorBaseFF0072FF"] = ColorUtilities.Blend(secondaryBackground, 0xff, 0x80);
            _window.Resources["ColorBaseFF032753"] = ColorUtilities.Blend(secondaryBackground, 0xed, 0x2b);
            _window.Resources["ColorBaseFF0E2B4E"] = ColorUtilities.Blend(secondaryBackground, 0xb1, 0x2e);
            _window.Resources["ColorBaseFF1A549B"] = ColorUtilities.Blend(secondaryBackground, 0xb6, 90);
            _window.Resources["ColorBaseFF3A444E"] = ColorUtilities.Blend(secondaryBackground, 0x25, 0x44);
            _window.Resources["ColorBaseFF3A88D7"] = ColorUtilities.Blend(secondaryBackground, 0xa9, 0x88);
            _window.Resources["ColorBaseFF9DC9F7"] = ColorUtilities.Blend(secondaryBackground, 0xd9, 0xca);
            _window.Resources["ColorBaseFFC0D3E5"] = ColorUtilities.Blend(secondaryBackground, 0x6a, 210);
            _window.Resources["ColorBaseFFE3ECF7"] = ColorUtilities.Blend(secondaryBackground, 0x8e, 0xed);
            _window.Resources["ColorBaseFFBFDEFF"] = ColorUtilities.Blend(secondaryBackground, 0xff, 0xdf);
            _window.Resources["ColorBaseFF0049AD"] = ColorUtilities.Blend(secondaryBackground, 0xff, 0x56);
            _window.Resources["ColorBaseFF041C36"] = ColorUtilities.Blend(secondaryBackground, 0xdc, 0x1d);
            _window.Resources["ColorBaseFF071A2F"] = ColorUtilities.Blend(secondaryBackground, 0xbd, 0x1b);
            _window.Resources["ColorBaseFF204873"] = ColorUtilities.Blend(secondaryBackground, 0x90, 0x4a);
        }

        /// <summary>
        /// Builds a fresh ResourceDictionary of colors, brushes and a focus style from the
        /// secondary background and puts it into Application.Current.Resources.MergedDictionaries,
        /// replacing the one an earlier call added; every element resolving these keys is affected,
        /// not only this window.
        /// </summary>
        private void SmartCenter_DictionaryChanged(object sender, ThemeChangedArgs e)
        {
            //Define a computed color palette to be used by the dictionary to define control style
            //appearances.

            // secondary colors 
            var secondaryBackground = ColorUtilities.ToHSL(e.Theme.SecondaryBackgroundColor);
            // #00000000 is fully transparent black and #FF000000 opaque black; these two do not
            // depend on the theme.
            var colorBaseT = (Color)System.Windows.Media.ColorConverter.ConvertFromString("#00000000");
            var colorBaseB = (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF000000");
            // Blend arguments shared with SmartCenter_ThemeChanged are identical, so matching
            // ColorBase names give the same colors in both places; the volume-control and four
            // list-box colors below exist only in this dictionary.
            var colorBase260051A9 =
                ColorUtilities.Fade(ColorUtilities.Blend(secondaryBackground, 0xff, 0x54), 38);
            var colorBaseFF0051A9 = ColorUtilities.Blend(secondaryBackground, 0xff, 0x54);
            var colorBaseFF002446 = ColorUtilities.Blend(secondaryBackground, 0xff, 35);
            var colorBaseFF004190 = ColorUtilities.Blend(secondaryBackground, 0xff, 0x48);
            var colorBaseFF004AAF = ColorUtilities.Blend(secondaryBackground, 0xff, 0x58);
            var colorBaseFF0072FF = ColorUtilities.Blend(secondaryBackground, 0xff, 0x80);
            var colorBaseFF032753 = ColorUtilities.Blend(secondaryBackground, 0xed, 0x2b);
            var colorBaseFF0E2B4E = ColorUtilities.Blend(secondaryBackground, 0xb1, 0x2e);
            var colorBaseFF1A549B = ColorUtilities.Blend(secondaryBackground, 0xb6, 90);
            var colorBaseFF3A444E = ColorUtilities.Blend(secondaryBackground, 0x25, 0x44);
            var colorBaseFF3A88D7 = ColorUtilities.Blend(secondaryBackground, 0xa9, 0x88);
            var colorBaseFF9DC9F7 = ColorUtilities.Blend(secondaryBackground, 0xd9, 0xca);
            var colorBaseFFC0D3E5 = ColorUtilities.Blend(secondaryBackground, 0x6a, 210);
            var colorBaseFFE3ECF7 = ColorUtilities.Blend(secondaryBackground, 0x8e, 0xed);
            var colorBaseFFBFDEFF = ColorUtilities.Blend(secondaryBackground, 0xff, 0xdf);
            var colorBaseFF0049AD = ColorUtilities.Blend(secondaryBackground, 0xff, 0x56);
            var colorBaseFF041C36 = ColorUtilities.Blend(secondaryBackground, 0xdc, 0x1d);
            var volumeControlButtonBorderFillColor = ColorUtilities.Blend(secondaryBackground, 255, 59);
            var listBoxSelectedStrokeStartColor = ColorUtilities.Blend(secondaryBackground, 157, 70);
            var listBoxSelectedStrokeEndColor = ColorUtilities.Blend(secondaryBackground, 151, 118);
            var listBoxSelectedBackgroundStartColor = ColorUtilities.Blend(secondaryBackground, 250, 50);
            var listBoxSelectedBackgroundEndColor = ColorUtilities.Blend(secondaryBackground, 255, 86);
            var colorBaseFF071A2F = ColorUtilities.Blend(secondaryBackground, 0xbd, 0x1b);
            // 144 and 74 are 0x90 and 0x4A, the same pair used for ColorBaseFF204873 in
            // SmartCenter_ThemeChanged.
            var colorBaseFF204873 = ColorUtilities.Blend(secondaryBackground, 144, 74);

            // build the defines for the dictionary
            var themeDictionaryMerged = new ResourceDictionary();
            // BeginInit and EndInit bracket the bulk additions; EndInit follows only after every
            // entry is added.
            themeDictionaryMerged.BeginInit();

            // Marker key: the search below finds this dictionary by it, so every rebuilt
            // dictionary must carry it.
            themeDictionaryMerged.Add("ThemeDictionaryMerged", true);

            // Each key is added once; ResourceDictionary.Add throws ArgumentException on a
            // duplicate key.
            themeDictionaryMerged.Add("NoirTransparent", colorBaseT);
            themeDictionaryMerged.Add("NoirButtonMouseOverGradientStartColor", colorBaseB);
            themeDictionaryMerged.Add("NoirProgressFillColor2", colorBase260051A9);
            themeDictionaryMerged.Add("NoirProgressFillColor1", colorBaseFF0051A9);
            themeDictionaryMerged.Add("NoirButtonMouseOverGradientEndColor", colorBaseFF002446);
            themeDictionaryMerged.Add("NoirButtonFocusStartColor", colorBaseFF004190);
            themeDictionaryMerged.Add("NoirRadioMouseDownGradientStartColor", colorBaseFF004AAF);
            themeDictionaryMerged.Add("NoirInsertionHintBackgroundColor", colorBaseFF0072FF);
            themeDictionaryMerged.Add("NoirRadioMouseDownGradientEndColor", colorBaseFF032753);
            themeDictionaryMerged.Add("NoirInsertionHintStrokeColor", colorBaseFF0E2B4E);
            themeDictionaryMerged.Add("NoirButtonFocusEndColor", colorBaseFF1A549B);
            themeDictionaryMerged.Add("NoirHaloColor", colorBaseFF3A444E);
            themeDictionaryMerged.Add("NoirControlCheckboxStrokeColor", colorBaseFF3A88D7);
            themeDictionaryMerged.Add("NoirControlCheckboxFillEndColor", colorBaseFF9DC9F7);
            themeDictionaryMerged.Add("NoirToolTipForegroundColor", colorBaseFFC0D3E5);
            themeDictionaryMerged.Add("NoirControlCheckboxFillStartColor", colorBaseFFE3ECF7);
            themeDictionaryMerged.Add("NoirMediaPlateStatusColor", colorBaseFFBFDEFF);
            themeDictionaryMerged.Add("NoirButtonMouseDownGradientStartColor", colorBaseFF0049AD);
            themeDictionaryMerged.Add("NoirButtonMouseDownGradientEndColor", colorBaseFF041C36);
            themeDictionaryMerged.Add("NoirVolumeControlButtonBorderFillColor", volumeControlButtonBorderFillColor);
            themeDictionaryMerged.Add("NoirListBoxSelectedStrokeStartColor", listBoxSelectedStrokeStartColor);
            themeDictionaryMerged.Add("NoirListBoxSelectedStrokeEndColor", listBoxSelectedStrokeEndColor);
            themeDictionaryMerged.Add("NoirListBoxSelectedBackgroundStartColor", listBoxSelectedBackgroundStartColor);
            themeDictionaryMerged.Add("NoirListBoxSelectedBackgroundEndColor", listBoxSelectedBackgroundEndColor);

            // Solid brushes wrap some of the same colors for properties that take a Brush rather
            // than a Color.
            themeDictionaryMerged.Add("NoirHaloBrush", new SolidColorBrush(colorBaseFF3A444E));
            themeDictionaryMerged.Add("NoirMediaPlateStatusBrush", new SolidColorBrush(colorBaseFFBFDEFF));
            themeDictionaryMerged.Add("NoirToolTipForegroundBrush", new SolidColorBrush(colorBaseFFC0D3E5));
            themeDictionaryMerged.Add("NoirControlCheckboxStrokeBrush", new SolidColorBrush(colorBaseFF3A88D7));
            themeDictionaryMerged.Add("NoirInsertionHintStrokeBrush", new SolidColorBrush(colorBaseFF0E2B4E));
            themeDictionaryMerged.Add("NoirInsertionHintBackgroundBrush", new SolidColorBrush(colorBaseFF0072FF));
            themeDictionaryMerged.Add("NoirVolumeControlButtonBorderFillBrush", new SolidColorBrush(volumeControlButtonBorderFillColor));
            // ClockMainBackgroundColor and ClockStrokeBackgroundColor hold SolidColorBrush values,
            // not Color values.
            themeDictionaryMerged.Add("ClockMainBackgroundColor", new SolidColorBrush(colorBaseFF071A2F));
            themeDictionaryMerged.Add("ClockStrokeBackgroundColor", new SolidColorBrush(colorBaseFF204873));

            // Diagonal gradient from (0,0) to (1,1): the first color holds to offset 0.4, blends
            // into the second between 0.4 and 0.6, and the second holds to 1.
            var noirButtonFocusBrushStopGradientStart = new GradientStop(colorBaseFF004190, 0);
            var noirButtonFocusBrushStopGradientMid1 = new GradientStop(colorBaseFF004190, 0.4);
            var noirButtonFocusBrushStopGradientMid2 = new GradientStop(colorBaseFF1A549B, 0.6);
            var noirButtonFocusBrushStopGradientEnd = new GradientStop(colorBaseFF1A549B, 1);
            var noirButtonFocusBrushGradientStopCollection = new GradientStopCollection();
            noirButtonFocusBrushGradientStopCollection.Add(noirButtonFocusBrushStopGradientStart);
            noirButtonFocusBrushGradientStopCollection.Add(noirButtonFocusBrushStopGradientMid1);
            noirButtonFocusBrushGradientStopCollection.Add(noirButtonFocusBrushStopGradientMid2);
            noirButtonFocusBrushGradientStopCollection.Add(noirButtonFocusBrushStopGradientEnd);
            var noirButtonFocusBrush = new LinearGradientBrush(noirButtonFocusBrushGradientStopCollection,
                                                               new Point(0, 0),
                                                               new Point(1, 1));
            themeDictionaryMerged.Add("NoirButtonFocusBrush", noirButtonFocusBrush);

            // Horizontal fill: offsets 0 to 0.7 blend from the solid color to the faded
            // colorBase260051A9, then the two stops at 0.7 make a hard step to transparent for the
            // last 30%.
            var noirProgressFillBrushStopGradientStart = new GradientStop(colorBaseFF0051A9, 0);
            var noirProgressFillBrushStopGradientEnd = new GradientStop(colorBase260051A9, 0.7);
            var noirProgressFillBrushStopGradient = new GradientStop(colorBaseT, 0.7);
            var noirProgressFillBrushGradientStopCollection = new GradientStopCollection();
            noirProgressFillBrushGradientStopCollection.Add(noirProgressFillBrushStopGradientStart);
            noirProgressFillBrushGradientStopCollection.Add(noirProgressFillBrushStopGradientEnd);
            noirProgressFillBrushGradientStopCollection.Add(noirProgressFillBrushStopGradient);
            var noirProgressFillBrush = new LinearGradientBrush(noirProgressFillBrushGradientStopCollection,
                                                                new Point(0, 0),
                                                                new Point(1, 0));
            themeDictionaryMerged.Add("NoirProgressFillBrush", noirProgressFillBrush);

            // Vertical fill from top (0,0) to bottom (0,1).
            var noirControlCheckboxFillBrushStopGradientStart = new GradientStop(colorBaseFFE3ECF7, 0);
            var noirControlCheckboxFillBrushStopGradientEnd = new GradientStop(colorBaseFF9DC9F7, 1);
            var noirControlCheckboxFillBrushGradientStopCollection = new GradientStopCollection();
            noirControlCheckboxFillBrushGradientStopCollection.Add(noirControlCheckboxFillBrushStopGradientStart);
            noirControlCheckboxFillBrushGradientStopCollection.Add(noirControlCheckboxFillBrushStopGradientEnd);
            var noirControlCheckboxFillBrush =
                new LinearGradientBrush(noirControlCheckboxFillBrushGradientStopCollection,
                                        new Point(0, 0),
                                        new Point(0, 1));
            themeDictionaryMerged.Add("NoirControlCheckboxFillBrush", noirControlCheckboxFillBrush);

            // Vertical gradient from opaque black at the top to the theme-derived color at the
            // bottom.
            var noirButtonMouseOverGradientStopGradientStart = new GradientStop(colorBaseB, 0);
            var noirButtonMouseOverGradientStopGradientEnd = new GradientStop(colorBaseFF002446, 1);
            var noirButtonMouseOverGradientGradientStopCollection = new GradientStopCollection();
            noirButtonMouseOverGradientGradientStopCollection.Add(noirButtonMouseOverGradientStopGradientStart);
            noirButtonMouseOverGradientGradientStopCollection.Add(noirButtonMouseOverGradientStopGradientEnd);
            var noirButtonMouseOverGradient = new LinearGradientBrush(
                noirButtonMouseOverGradientGradientStopCollection,
                new Point(0, 0),
                new Point(0, 1));
            themeDictionaryMerged.Add("NoirButtonMouseOverGradient", noirButtonMouseOverGradient);

            // Same vertical direction as the mouse-over gradient, with its own two colors.
            var noirButtonMouseDownGradientStopGradientStart = new GradientStop(colorBaseFF0049AD, 0);
            var noirButtonMouseDownGradientStopGradientEnd = new GradientStop(colorBaseFF041C36, 1);
            var noirButtonMouseDownGradientGradientStopCollection = new GradientStopCollection();
            noirButtonMouseDownGradientGradientStopCollection.Add(noirButtonMouseDownGradientStopGradientStart);
            noirButtonMouseDownGradientGradientStopCollection.Add(noirButtonMouseDownGradientStopGradientEnd);
            var noirButtonMouseDownGradient = new LinearGradientBrush(
                noirButtonMouseDownGradientGradientStopCollection,
                new Point(0, 0),
                new Point(0, 1));
            themeDictionaryMerged.Add("NoirButtonMouseDownGradient", noirButtonMouseDownGradient);

            // Radial gradient with default center and radius; because the first stop is at 0.5,
            // the inner half is the solid first color, which then blends to the second at the rim.
            var noirRadioMouseDownGradientStopGradientStart = new GradientStop(colorBaseFF004AAF, 0.5);
            var noirRadioMouseDownGradientStopGradientEnd = new GradientStop(colorBaseFF032753, 1);
            var noirRadioMouseDownGradientGradientStopCollection = new GradientStopCollection();
            noirRadioMouseDownGradientGradientStopCollection.Add(noirRadioMouseDownGradientStopGradientStart);
            noirRadioMouseDownGradientGradientStopCollection.Add(noirRadioMouseDownGradientStopGradientEnd);
            var noirRadioMouseDownGradient = new RadialGradientBrush(
                noirRadioMouseDownGradientGradientStopCollection);
            themeDictionaryMerged.Add("NoirRadioMouseDownGradient", noirRadioMouseDownGradient);

            // End points at -0.065 and 1.097 lie just outside the element, so its visible part
            // spans slightly less than the full start-to-end color range.
            var noirListBoxSelectedStrokeGradientStopStart = new GradientStop(listBoxSelectedStrokeStartColor, 0);
            var noirListBoxSelectedStrokeGradientStopEnd = new GradientStop(listBoxSelectedStrokeEndColor, 1);
            var noirListBoxSelectedStrokeGradientStopCollection = new GradientStopCollection();
            noirListBoxSelectedStrokeGradientStopCollection.Add(noirListBoxSelectedStrokeGradientStopStart);
            noirListBoxSelectedStrokeGradientStopCollection.Add(noirListBoxSelectedStrokeGradientStopEnd);
            var noirListBoxSelectedStrokeGradient = new LinearGradientBrush(
                noirListBoxSelectedStrokeGradientStopCollection,
                new Point(0.5, -0.065),
                new Point(0.5, 1.097));
            themeDictionaryMerged.Add("NoirListBoxSelectedStrokeGradient", noirListBoxSelectedStrokeGradient);

            // Same stop layout and end points as the stroke gradient, with the background colors.
            var noirListBoxSelectedBackgroundGradientStopStart = new GradientStop(listBoxSelectedBackgroundStartColor, 0);
            var noirListBoxSelectedBackgroundGradientStopEnd = new GradientStop(listBoxSelectedBackgroundEndColor, 1);
            var noirListBoxSelectedBackgroundGradientStopCollection = new GradientStopCollection();
            noirListBoxSelectedBackgroundGradientStopCollection.Add(noirListBoxSelectedBackgroundGradientStopStart);
            noirListBoxSelectedBackgroundGradientStopCollection.Add(noirListBoxSelectedBackgroundGradientStopEnd);
            var noirListBoxSelectedBackgroundGradient = new LinearGradientBrush(
                noirListBoxSelectedBackgroundGradientStopCollection,
                new Point(0.5, -0.065),
                new Point(0.5, 1.097));
            themeDictionaryMerged.Add("NoirListBoxSelectedBackgroundGradient", noirListBoxSelectedBackgroundGradient);

            //Custom control highlight border used as focus visual
            var noirButtonFocusVisualTemplate =
                "<ControlTemplate xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" " +
                "xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" >" +
                "<Border>" +
                "<Rectangle Margin=\"-2\" " +
                "Stroke=\"{DynamicResource NoirButtonFocusBrush}\" StrokeThickness=\"2\" RadiusX=\"7\" RadiusY=\"7\" SnapsToDevicePixels=\"True\"/>" +
                "</Border>" +
                "</ControlTemplate>";

            // The template is parsed from XAML text at run time; its rectangle uses Margin -2 to
            // sit 2 units outside the control's bounds, and its DynamicResource reference to
            // NoirButtonFocusBrush resolves once this dictionary is merged.
            var noirButtonFocusTemplate = (ControlTemplate) XamlReader.Load(new XmlTextReader(new StringReader(noirButtonFocusVisualTemplate)));
            var noirButtonFocusTemplateSetter = new Setter();
            noirButtonFocusTemplateSetter.Property = Control.TemplateProperty;
            noirButtonFocusTemplateSetter.Value = noirButtonFocusTemplate;
            // Style for Control that only sets Template, suitable where a focus visual style is
            // expected.
            Style noirButtonFocusVisual = new Style(typeof(Control));
            noirButtonFocusVisual.Setters.Add(noirButtonFocusTemplateSetter);
            themeDictionaryMerged.Add("NoirButtonFocusVisual", noirButtonFocusVisual);

            // Initialization completes before the dictionary is merged into the application.
            themeDictionaryMerged.EndInit();

            // get the merged dictionary
            int mergedDictionaryIndex = -1;
            // Linear search for the first merged dictionary holding the marker key; -1 means none
            // was found.
            for (int index = 0; index < Application.Current.Resources.MergedDictionaries.Count; index++)
            {
                if (Application.Current.Resources.MergedDictionaries[index].Contains("ThemeDictionaryMerged"))
                {
                    mergedDictionaryIndex = index;
                    break;
                }
            }

            // Replacing at the found index keeps the dictionary's position and so its lookup
            // precedence; otherwise it is appended, and later merged dictionaries win lookups over
            // earlier ones.
            if (mergedDictionaryIndex >= 0)
            {
                // we already have a theme dictionary merged so use it.
                Application.Current.Resources.MergedDictionaries[mergedDictionaryIndex] = themeDictionaryMerged;
            }
            else
            {
                // we didn't find one so create a new one.
                Application.Current.Resources.MergedDictionaries.Add(themeDictionaryMerged);
            }
        }

        #endregion

        #endregion

        #region Layout

        //Window events capture changes in layout and translate them to SmartCenter Layout Changed Events

        private void _window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Passing SizeChangedEventArgs on lets OnPreLayoutChanged apply the Idle and Minimum
            // size checks.
            OnPreLayoutChanged(sender, e);
        }

        /// <summary>
        /// Display changes arrive as plain EventArgs, so only the size ratio is evaluated.
        /// </summary>
        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            OnPreLayoutChanged(sender, e);
        }

        #endregion

        #region Messages

        /// <summary>
        /// Runs on a thread-pool thread via Message and writes the message as a UTF-16 XML file
        /// under a new, unused name in the Messages folder.
        /// </summary>
        private void OnMessage(object sender, MessageEventArgs e)
        {
            //Create the message directory if needed
            string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                          Path.DirectorySeparatorChar +
                          "MellaDor" +
                          Path.DirectorySeparatorChar +
                          "TouchSmart" +
                          Path.DirectorySeparatorChar +
                          "SmartCenter 2.0" +
                          Path.DirectorySeparatorChar +
                          "Messages";

            // CreateDirectory also creates missing parents; the loop ends once the folder exists.
            while (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            //Ensure a random name, available message file
            string newdirectoryname = path + Path.DirectorySeparatorChar;

            // GetRandomFileName gives a random name with an extension, e.g. k3d9f1qz.vbw; only the
            // part before the dot is kept and .xml appended, giving k3d9f1qz.xml.
            string newpathname = newdirectoryname + Path.GetRandomFileName();

            string newfilepathname = newdirectoryname + Path.GetFileNameWithoutExtension(newpathname) + ".xml";
            // Draws new names until one is not already present in the folder.
            while (File.Exists(newfilepathname))
            {
                newpathname = newdirectoryname + Path.GetRandomFileName();
                newfilepathname = newdirectoryname + Path.GetFileNameWithoutExtension(newpathname) + ".xml";
            }

            //Message path and file established

            try
            {
                // append false creates or overwrites the file, and Encoding.Unicode writes UTF-16
                // with a byte-order mark; an IOException from creating or writing is caught below
                // and drops the message silently.
                using (var fs = new StreamWriter(newfilepathname, false, System.Text.Encoding.Unicode))
                {
                    // Only Expiration, Icon, Title and Text are copied from the caller's message
                    // into the serialized object.
                    var message = new Message();
                    message.Expiration = e.Message.Expiration;
                    message.Icon = e.Message.Icon;
                    message.Title = e.Message.Title;
                    message.Text = e.Message.Text;

                    try
                    {
                        // XmlSerializer reports serialization failures as
                        // InvalidOperationException.
                        _messageserializer.Serialize(fs, message);
                    }
                    catch (InvalidOperationException)
                    {
                        // No part of a message is left for readers.
                        fs.Close();
                        // The writer is closed first so the file is no longer open when deleted;
                        // the using block's later Dispose on a closed writer does nothing more.
                        File.Delete(newfilepathname);
                    }
                }
            }
            catch (IOException)
            {
            }
        }


        /// <summary>
        /// Returns at once: BeginInvoke runs OnMessage on a thread-pool thread, and the delegate is
        /// passed as state so MessageCallback can call EndInvoke on it.
        /// </summary>
        public void Message(object sender, MessageEventArgs e)
        {
            var asynccaller = new EventHandler<MessageEventArgs>(OnMessage);
            asynccaller.BeginInvoke(sender, e, MessageCallback, asynccaller);
        }

        /// <summary>
        /// Completes the asynchronous call; EndInvoke rethrows, on the callback's thread, any
        /// exception OnMessage left uncaught.
        /// </summary>
        private static void MessageCallback(IAsyncResult ar)
        {
            var asynccaller = (EventHandler<MessageEventArgs>) ar.AsyncState;
            asynccaller.EndInvoke(ar);
        }

        #endregion

        #region Requests

        /// <summary>
        /// Same file-writing path as OnMessage, into the Requests folder, serializing a Request
        /// that carries only the Action value.
        /// </summary>
        private void OnRequest(object sender, RequestEventArgs e)
        {
            //Create the request directory if needed
            string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                          Path.DirectorySeparatorChar +
                          "MellaDor" +
                          Path.DirectorySeparatorChar +
                          "TouchSmart" +
                          Path.DirectorySeparatorChar +
                          "SmartCenter 2.0" +
                          Path.DirectorySeparatorChar +
                          "Requests";

            // Same folder creation as in OnMessage.
            while (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            //Ensure a random name, available request file
            string newdirectoryname = path + Path.DirectorySeparatorChar;

            // Same random .xml naming and collision loop as in OnMessage.
            string newpathname = newdirectoryname + Path.GetRandomFileName();

            string newfilepathname = newdirectoryname + Path.GetFileNameWithoutExtension(newpathname) + ".xml";
            while (File.Exists(newfilepathname))
            {
                newpathname = newdirectoryname + Path.GetRandomFileName();
                newfilepathname = newdirectoryname + Path.GetFileNameWithoutExtension(newpathname) + ".xml";
            }

            //Request path and file established

            try
            {
                // Creates or overwrites the file as UTF-16; an IOException is caught below and
                // drops the request silently.
                using (var fs = new StreamWriter(newfilepathname, false, System.Text.Encoding.Unicode))
                {
                    var request = new Request();
                    // The Action value is read from the args' Message property.
                    request.Action = e.Message.Action;

                    try
                    {
                        _requestserializer.Serialize(fs, request);
                    }
                    catch (InvalidOperationException)
                    {
                        // No part of a request is left for readers.
                        fs.Close();
                        // Closed before deletion, as in OnMessage, so no partial request file
                        // remains.
                        File.Delete(newfilepathname);
                    }
                }
            }
            catch (IOException)
            {
            }
        }


        /// <summary>
        /// Returns at once; OnRequest runs on a thread-pool thread, with the delegate passed as
        /// state for RequestCallback.
        /// </summary>
        public void Request(object sender, RequestEventArgs e)
        {
            var asynccaller = new EventHandler<RequestEventArgs>(OnRequest);
            asynccaller.BeginInvoke(sender, e, RequestCallback, asynccaller);
        }

        /// <summary>
        /// Completes the asynchronous call; EndInvoke rethrows any exception OnRequest left
        /// uncaught.
        /// </summary>
        private static void RequestCallback(IAsyncResult ar)
        {
            var asynccaller = (EventHandler<RequestEventArgs>) ar.AsyncState;
            asynccaller.EndInvoke(ar);
        }

        #endregion

        #endregion
    }

    #endregion
}
