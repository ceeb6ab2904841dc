/*
 * Runs a single-clock layout that shows settings slot 1 and refreshes it every second from a
 * DispatcherTimer. Each tick makes sure the shared MoreClocksSettings exists in
 * Application.Current.Properties["extraClocks"], then applies the same minute and hour change
 * rules as the large layout, raising events only when not idle. Loaded restarts the timer if
 * Unloaded stopped it and seeds the previous values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Clock.Lib;

namespace Clock.Controls
{
    public partial class smallLayout : UserControl
    {
        #region Variables

        /// <summary>
        /// Last UTC reading; Loaded seeds previous_minute and previous_hour from it before the
        /// first comparison.
        /// </summary>
        private DateTime now_flip = DateTime.Now.ToUniversalTime();
        private DispatcherTimer dt;
        private int previous_minute;
        private int previous_hour;
        private bool isIdleState;

        #endregion

        #region Methods
        
        public smallLayout()
        {
            dt = new DispatcherTimer();
            dt.Interval = new TimeSpan(0, 0, 1);
            dt.Tick += new EventHandler(dt_Tick);
            dt.Start();

            isIdleState = false;
            InitializeComponent();
            this.Loaded += ClocksDigitalSmall_Loaded;
            this.Unloaded += ClockDigitalSmall_Unloaded;
        }

        private void ClockDigitalSmall_Unloaded(object sender, RoutedEventArgs e)
        {
            this.dt.Tick -= dt_Tick;
            this.dt.Stop();
        }

        private void ClocksDigitalSmall_Loaded(object sender, RoutedEventArgs e)
        {
            if (!dt.IsEnabled)
            {
                dt.Tick += new EventHandler(dt_Tick);
                dt.Start();
            }
            previous_minute = now_flip.Minute;
            previous_hour = now_flip.Hour;
            UpdateClock();
        }
        
        /// <summary>
        /// The display is refreshed before the time is read, and the settings object is created and
        /// stored here if it is still missing. A minute or hour that moves forward, or wraps such
        /// as 59 to 0, raises one event unless idle; a backward move only resyncs.
        /// </summary>
        public void UpdateClock()
        {
            MoreClocksSettings _clocks = Application.Current.Properties["extraClocks"] as MoreClocksSettings;
            if (_clocks == null)
            {
                _clocks = new MoreClocksSettings();
                Application.Current.Properties["extraClocks"] = _clocks;
            }
            smallClock.updateClockDisplay(1);
            now_flip = DateTime.Now.ToUniversalTime();
            if (previous_minute < now_flip.Minute || (previous_minute == 59 && now_flip.Minute == 0))
            {
                if (!isIdleState)
                {
                    smallClock.RaiseMinuteChangedEvent();
                }
                previous_minute = now_flip.Minute;
            }
            if (previous_hour < now_flip.Hour || (previous_hour == 12 && now_flip.Hour == 1) || (previous_hour == 23 && now_flip.Hour == 0))
            {
                if (!isIdleState)
                {
                    smallClock.RaiseHourChangedEvent();
                }
                previous_hour = now_flip.Hour;
            }
            if (previous_minute > now_flip.Minute && !(previous_minute == 59 && now_flip.Minute == 0))
            {
                previous_minute = now_flip.Minute;
            }
            if (previous_hour > now_flip.Hour)
            {
                if (!(previous_hour == 12 && now_flip.Hour == 1) && !(previous_hour == 23 && now_flip.Hour == 0))
                {
                    previous_hour = now_flip.Hour;
                }
            }
        }

        /// <summary>
        /// While idle, the display still refreshes but no minute or hour events are raised.
        /// </summary>
        public void updateIdleState(bool idleState)
        {
            this.isIdleState = idleState;
        }

        private void dt_Tick(object sender, EventArgs e)
        {
            UpdateClock();
        }
        #endregion
    }
}
