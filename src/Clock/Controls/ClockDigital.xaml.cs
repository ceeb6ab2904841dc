using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using Clock.Lib;

namespace Clock.Controls
{
    /// <summary>
    /// One digital clock: the time of one entry of the "extraClocks" settings.
    /// </summary>
    public partial class ClockDigital : UserControl
    {
        private DateTime clockTime = DateTime.Now;

        public static readonly RoutedEvent MinuteChangedEvent = EventManager.RegisterRoutedEvent("MinuteChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ClockDigital));
        public static readonly RoutedEvent HourChangedEvent = EventManager.RegisterRoutedEvent("HourChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ClockDigital));
        public static DependencyProperty dayofWeekProperty = DependencyProperty.Register("dayofWeek", typeof(string), typeof(ClockDigital), new PropertyMetadata(""));
        public static DependencyProperty dayofWeekVisProperty = DependencyProperty.Register("dayofWeekVis", typeof(Visibility), typeof(ClockDigital), new PropertyMetadata(Visibility.Collapsed));

        public event RoutedEventHandler MinuteChanged
        {
            add { AddHandler(MinuteChangedEvent, value); }
            remove { RemoveHandler(MinuteChangedEvent, value); }
        }

        public event RoutedEventHandler HourChanged
        {
            add { AddHandler(HourChangedEvent, value); }
            remove { RemoveHandler(HourChangedEvent, value); }
        }

        public string dayofWeek
        {
            get { return (string)GetValue(dayofWeekProperty); }
            set { SetValue(dayofWeekProperty, value); }
        }

        public Visibility dayofWeekVis
        {
            get { return (Visibility)GetValue(dayofWeekVisProperty); }
            set { SetValue(dayofWeekVisProperty, value); }
        }

        public ClockDigital()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the time of settings entry index: Parameter is its UTC offset in minutes, unset
        /// means local time; Military shows 24 hours, otherwise hours as the culture shows them.
        /// </summary>
        public void updateClockDisplay(int index)
        {
            MoreClocksSettings clocks = Application.Current.Properties["extraClocks"] as MoreClocksSettings;
            if (clocks == null)
            {
                clocks = new MoreClocksSettings();
                Application.Current.Properties["extraClocks"] = clocks;
            }
            ButtonSetting setting = clocks.Coll.ClockDigitalSettings[index];

            if (string.IsNullOrEmpty(setting.Parameter))
                clockTime = DateTime.Now;
            else
                clockTime = DateTime.UtcNow.AddMinutes(int.Parse(setting.Parameter));

            // A culture whose short time pattern has no 12-hour "h" (quoted text aside) shows 24
            // hours, as Military does.
            DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
            if (setting.Military || !Regex.Replace(format.ShortTimePattern, "'[^']*'", "").Contains("h"))
            {
                hourText.Text = clockTime.ToString("HH");
                ampmText.Text = "";
            }
            else
            {
                hourText.Text = clockTime.ToString("%h");
                ampmText.Text = clockTime.Hour < 12 ? format.AMDesignator : format.PMDesignator;
            }
            minuteText.Text = clockTime.ToString("mm");
            dayofWeek = clockTime.DayOfWeek.ToString();
        }

        public void RaiseMinuteChangedEvent()
        {
            RaiseEvent(new RoutedEventArgs(MinuteChangedEvent));
        }

        public void RaiseHourChangedEvent()
        {
            RaiseEvent(new RoutedEventArgs(HourChangedEvent));
        }

        /// <summary>
        /// The date of the time shown last.
        /// </summary>
        public string updateMainDate()
        {
            return clockTime.ToLongDateString();
        }

        /// <summary>
        /// The display name of the system time zone with that standard name.
        /// </summary>
        public string GetTimeZoneName(string standardName)
        {
            foreach (TimeZoneInfo zone in TimeZoneInfo.GetSystemTimeZones())
            {
                if (zone.StandardName == standardName)
                    return zone.DisplayName;
            }
            return null;
        }
    }
}
