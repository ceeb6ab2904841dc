/*
 * Drives a three-clock digital display whose child clocks (a main clock shown in two variants,
 * plus left and right extra clocks) are refreshed by a one-second DispatcherTimer. Each tick calls
 * UpdateClock. It reads a shared MoreClocksSettings object from Application.Current.Properties and
 * copies titles and visibility into dependency properties that the XAML binds to. It also tells
 * each child which settings slot to show: 0 for left, 1 for main, 2 for right. It tracks the last
 * seen UTC minute and hour to raise change events on the children, decides which clocks show a
 * weekday, and picks widths, columns and spans for the extra clocks. The timer is stopped on
 * Unloaded and restarted on Loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Clock.Lib;

namespace Clock.Controls
{
    /// <summary>
    /// Interaction logic for MediumLayout.xaml
    /// </summary>
    public partial class MediumLayout : UserControl
    {

        // labels inside the clock screen
        public static DependencyProperty medNameProperty =
            DependencyProperty.Register(
                "medName",
                typeof(string),
                typeof(MediumLayout),
                new PropertyMetadata(System.Windows.Application.Current.FindResource("strTime").ToString())
);
        /// <summary>
        /// Bound label text for the main clock, which UpdateClock overwrites every tick with the
        /// title of settings slot 1. The default is read from the application resource "strTime"
        /// when the type is first initialised, so Application.Current must exist and hold that key,
        /// since FindResource throws for a missing key.
        /// </summary>
        public string medName
        {
            get { return (string)GetValue(medNameProperty); }
            set { SetValue(medNameProperty, value); }
        }
        
        /// <summary>
        /// Label for the left extra clock, defaulting to the "strLocation2" resource. UpdateClock
        /// replaces it only while slot 0 is visible, so a hidden clock keeps its last title.
        /// </summary>
        public static DependencyProperty medExtra1NameProperty =
            DependencyProperty.Register(
                "medExtra1Name",
                typeof(string),
                typeof(MediumLayout),
                new PropertyMetadata(System.Windows.Application.Current.FindResource("strLocation2").ToString())
);
        public string medExtra1Name
        {
            get { return (string)GetValue(medExtra1NameProperty); }
            set { SetValue(medExtra1NameProperty, value); }
        }
       
        public static DependencyProperty medExtra2NameProperty =
            DependencyProperty.Register(
                "medExtra2Name",
                typeof(string),
                typeof(MediumLayout),
                new PropertyMetadata(System.Windows.Application.Current.FindResource("strLocation3").ToString())
);
        public string medExtra2Name
        {
            get { return (string)GetValue(medExtra2NameProperty); }
            set { SetValue(medExtra2NameProperty, value); }
        }
               
        /// <summary>
        /// Visibility of the left extra clock. UpdateClock collapses it each tick and makes it
        /// Visible again only when slot 0 is visible; extraClk2 does the same for slot 2.
        /// </summary>
        public static DependencyProperty extraClk1Property =
            DependencyProperty.Register(
                "extraClk1",
                typeof(System.Windows.Visibility),
                typeof(MediumLayout),
                new PropertyMetadata(
                    Visibility.Collapsed)
);

        public Visibility extraClk1
        {
            get { return (Visibility)GetValue(extraClk1Property); }
            set { SetValue(extraClk1Property, value); }
        }
        
        public static DependencyProperty extraClk2Property =
            DependencyProperty.Register(
                "extraClk2",
                typeof(System.Windows.Visibility),
                typeof(MediumLayout),
                new PropertyMetadata(
                    Visibility.Collapsed)
);
        public Visibility extraClk2
        {
            get { return (Visibility)GetValue(extraClk2Property); }
            set { SetValue(extraClk2Property, value); }
        }
                
        /// <summary>
        /// UpdateClock always sets multipleClockVis and oneClockVis as opposites: the multi-clock
        /// view when either extra clock is visible, otherwise the single main clock.
        /// </summary>
        public static DependencyProperty multipleClockVisProperty =
            DependencyProperty.Register(
                "multipleClockVis",
                typeof(System.Windows.Visibility),
                typeof(MediumLayout),
                new PropertyMetadata(Visibility.Collapsed)
);
        public Visibility multipleClockVis
        {
            get { return (Visibility)GetValue(multipleClockVisProperty); }
            set { SetValue(multipleClockVisProperty, value); }
        }
                
        public static DependencyProperty oneClockVisProperty =
            DependencyProperty.Register(
                "oneClockVis",
                typeof(System.Windows.Visibility),
                typeof(MediumLayout),
                new PropertyMetadata(Visibility.Collapsed)
);

        public Visibility oneClockVis
        {
            get { return (Visibility)GetValue(oneClockVisProperty); }
            set { SetValue(oneClockVisProperty, value); }
        }
        
        /// <summary>
        /// The left and right grid visibilities are reset to Visible each tick, and one of them is
        /// collapsed only when exactly one extra clock is visible.
        /// </summary>
        public static DependencyProperty leftClkGridVisProperty =
            DependencyProperty.Register(
                "leftClkGridVis",
                typeof(System.Windows.Visibility),
                typeof(MediumLayout),
                new PropertyMetadata(Visibility.Visible)
);

        public Visibility leftClkGridVis
        {
            get { return (Visibility)GetValue(leftClkGridVisProperty); }
            set { SetValue(leftClkGridVisProperty, value); }
        }
        
        public static DependencyProperty rightClkGridVisProperty =
            DependencyProperty.Register(
                "rightClkGridVis",
                typeof(System.Windows.Visibility),
                typeof(MediumLayout),
                new PropertyMetadata(Visibility.Visible)
);


        public Visibility rightClkGridVis
        {
            get { return (Visibility)GetValue(rightClkGridVisProperty); }
            set { SetValue(rightClkGridVisProperty, value); }
        }

        /// <summary>
        /// Width for the clocks: 350 when both or neither extra clock is visible, and 160 when just
        /// one is.
        /// </summary>
        public static DependencyProperty clkWidthProperty =
            DependencyProperty.Register(
                "clkWidth",
                typeof(int),
                typeof(MediumLayout),
                new PropertyMetadata(350)
);
        public int clkWidth
        {
            get { return (int)GetValue(clkWidthProperty); }
            set { SetValue(clkWidthProperty, value); }
        }
                
        /// <summary>
        /// Grid column of the right clock. It is reset to 2 each tick and moved to 0 only when the
        /// right clock is the sole extra clock, so it takes the left clock's place.
        /// </summary>
        public static DependencyProperty rightClkColNumberProperty =
            DependencyProperty.Register(
                "rightClkColNumber",
                typeof(int),
                typeof(MediumLayout),
                new PropertyMetadata(2)
);
        public int rightClkColNumber
        {
            get { return (int)GetValue(rightClkColNumberProperty); }
            set { SetValue(rightClkColNumberProperty, value); }
        }

        /// <summary>
        /// A column span widens to 3 for whichever extra clock is shown alone, and both spans
        /// return to 1 when both or neither extra clock is visible.
        /// </summary>
        public static DependencyProperty leftClkColSpanProperty =
            DependencyProperty.Register(
                "leftClkColSpan",
                typeof(int),
                typeof(MediumLayout),
                new PropertyMetadata(1)
);
        public int leftClkColSpan
        {
            get { return (int)GetValue(leftClkColSpanProperty); }
            set { SetValue(leftClkColSpanProperty, value); }
        }

        public static DependencyProperty rightClkColSpanProperty =
            DependencyProperty.Register(
                "rightClkColSpan",
                typeof(int),
                typeof(MediumLayout),
                new PropertyMetadata(1)
);
        public int rightClkColSpan
        {
            get { return (int)GetValue(rightClkColSpanProperty); }
            set { SetValue(rightClkColSpanProperty, value); }
        }
        System.Windows.Threading.DispatcherTimer dt;
        /// <summary>
        /// Holds the UTC time sampled by the latest UpdateClock call; the minute and hour checks
        /// compare its fields with the stored previous values.
        /// </summary>
        private DateTime now_flip = DateTime.Now.ToUniversalTime();
        /// <summary>
        /// Last UTC minute and hour for which change handling ran. Both start at 0, so the first
        /// tick raises minute events whenever the current minute is above 0, and hour events
        /// likewise.
        /// </summary>
        int previous_minute;
        int previous_hour;
        /// <summary>
        /// While true, change events are not raised but the stored minute and hour still advance,
        /// so leaving idle does not replay missed flips.
        /// </summary>
        bool isIdleState;

        /// <summary>
        /// DispatcherTimer ticks are queued on this thread's dispatcher, so no tick can run before
        /// this constructor returns and InitializeComponent has created the named child clocks.
        /// </summary>
        public MediumLayout()
        {
            this.dt = new System.Windows.Threading.DispatcherTimer();
            this.dt.Interval = new TimeSpan(0, 0, 1);  // update every second
            this.dt.Tick += new EventHandler(dt_Tick);
            this.dt.Start();
            isIdleState = false;
            InitializeComponent();
            // Loaded and Unloaded pair up so that the timer runs only while the control is in the
            // visual tree.
            this.Loaded += new RoutedEventHandler(ClocksDigitalMedium_Loaded);
            this.Unloaded += new RoutedEventHandler(ClockDigitalMedium_Unloaded);
        }

        void ClockDigitalMedium_Unloaded(object sender, RoutedEventArgs e)
        {
            // A newly built delegate with the same target and method removes the one added in the
            // constructor, and the timer stops until the control is loaded again.
            this.dt.Tick -= new EventHandler(dt_Tick);
            this.dt.Stop();
        }

        private void ClocksDigitalMedium_Loaded(object sender, RoutedEventArgs e)
        {
            // Only Unloaded stops the timer, so this check re-attaches the Tick handler after an
            // unload. On the first load the constructor has already attached one, and the check
            // keeps a second handler from being added.
            if (!this.dt.IsEnabled)
            {
                this.dt.Tick += new EventHandler(dt_Tick);
                this.dt.Start();
            }
            // Creates and stores a default MoreClocksSettings if none is shared yet, then
            // refreshes at once instead of waiting up to a second for the next tick.
            MoreClocksSettings moreClocks = Application.Current.Properties["extraClocks"] as MoreClocksSettings;
            if (moreClocks == null)
            {
                moreClocks = new MoreClocksSettings();
                Application.Current.Properties["extraClocks"] = moreClocks;
            }
            UpdateClock();
        }

        /// <summary>
        /// Recomputes every bound property from the current shared settings on each call, so a
        /// settings change shows within a second; only the minute and hour tracking carries state
        /// between calls.
        /// </summary>
        public void UpdateClock()
        {
            MoreClocksSettings moreClocks = Application.Current.Properties["extraClocks"] as MoreClocksSettings;
            if (moreClocks == null)
            {
                moreClocks = new MoreClocksSettings();
                Application.Current.Properties["extraClocks"] = moreClocks;
            }
            
            
            // now setup main clock
            this.medName = moreClocks.Coll.ClockDigitalSettings[1].Title;
            // Both main clock variants are updated although only one is shown, so whichever view
            // becomes visible already has the current time.
            this.mainClock.updateClockDisplay(1);
            this.singleMainClock.updateClockDisplay(1);
            // The extra clocks are collapsed first and shown again below only for visible slots,
            // so turning a slot off hides it on the next tick.
            this.extraClk1 = System.Windows.Visibility.Collapsed;
            this.extraClk2 = System.Windows.Visibility.Collapsed;
            
            // now setup extra clocks
            if (moreClocks.Coll.ClockDigitalSettings[0].Visible)
            {
                this.medExtra1Name = moreClocks.Coll.ClockDigitalSettings[0].Title;

                this.leftClock.updateClockDisplay(0);
                
                // now setup the time on the extra clock1
                this.extraClk1 = System.Windows.Visibility.Visible;
            }

            // now setup extra clock2
            if (moreClocks.Coll.ClockDigitalSettings[2].Visible)
            {
                this.medExtra2Name = moreClocks.Coll.ClockDigitalSettings[2].Title;
                // now setup the time on the extra clock2
                this.rightClock.updateClockDisplay(2);
                this.extraClk2 = System.Windows.Visibility.Visible;
            }
            
            // A minute counts as passed when the new UTC minute is larger than the stored one or
            // wraps from 59 to 0. For example, stored 10 and now 11 flips, stored 59 and now 0
            // flips, and stored 30 and now 20 does not.
            now_flip = DateTime.Now.ToUniversalTime();

            // flip the minutes when new minute is passed  @!!!
            if (this.previous_minute < now_flip.Minute || (this.previous_minute == 59 && now_flip.Minute == 0)) 
            {
                if (!isIdleState)
                {
                    this.mainClock.RaiseMinuteChangedEvent();
                    singleMainClock.RaiseMinuteChangedEvent();
                    this.leftClock.RaiseMinuteChangedEvent();
                    this.rightClock.RaiseMinuteChangedEvent();
                }
                this.previous_minute = now_flip.Minute;
            }
            // flip the hours when new hour is passed  @!!!
            if (this.previous_hour < now_flip.Hour ||
                (this.previous_hour == 12 && now_flip.Hour == 1) ||
                (this.previous_hour == 23 && now_flip.Hour == 0))
            {
                // The hour check works the same way and also treats 12 to 1 and 23 to 0 as forward
                // steps; for example, stored 23 and now 0 raises the hour events on all four
                // clocks.
                if (!isIdleState)
                {
                    this.mainClock.RaiseHourChangedEvent();
                    singleMainClock.RaiseHourChangedEvent();  // flip
                    this.leftClock.RaiseHourChangedEvent();
                    this.rightClock.RaiseHourChangedEvent();
                }
                this.previous_hour = now_flip.Hour;
            }
            // fix issue when user moves hands backwards  @!!!
            if (this.previous_minute > now_flip.Minute && !(this.previous_minute == 59 && now_flip.Minute == 0))
            {
                // When time moved backwards, such as stored 30 and now 20, the stored minute is
                // lowered without raising events, so the next forward minute (21) flips instead of
                // waiting until 31.
                this.previous_minute = now_flip.Minute;
            }
            if (this.previous_hour > now_flip.Hour)
            {
                // The same backwards reset for hours skips the two wrap pairs, because the forward
                // check above has already stored the new hour for them.
                if (!(this.previous_hour == 12 && now_flip.Hour == 1) &&
                        !(this.previous_hour == 23 && now_flip.Hour == 0))
                {
                    this.previous_hour = now_flip.Hour;
                }
            }
            // compare day of the week for each of the clocks
            // if different then display the day of the week
            this.mainClock.dayofWeekVis = Visibility.Collapsed;
            // Weekday labels start collapsed each tick and are shown only when the set clocks
            // disagree on the day. IsSet, not Visible, decides which extra clocks take part in the
            // comparison.
            this.leftClock.dayofWeekVis = Visibility.Collapsed;
            this.rightClock.dayofWeekVis = Visibility.Collapsed;
            // Only the left extra clock is set: the weekday shows on main and left when their days
            // differ, for example main on Monday while left is already on Tuesday.
            if (moreClocks.Coll.ClockDigitalSettings[0].IsSet && !moreClocks.Coll.ClockDigitalSettings[2].IsSet)
            {  
                if (this.mainClock.dayofWeek != this.leftClock.dayofWeek)
                {
                    this.mainClock.dayofWeekVis = Visibility.Visible;
                    this.leftClock.dayofWeekVis = Visibility.Visible;
                    this.rightClock.dayofWeekVis = Visibility.Collapsed;
                }
            }
            // Only the right extra clock is set: the same comparison, made between main and right.
            if (moreClocks.Coll.ClockDigitalSettings[2].IsSet && !moreClocks.Coll.ClockDigitalSettings[0].IsSet)
            {
                if (this.mainClock.dayofWeek != this.rightClock.dayofWeek)
                {
                    this.mainClock.dayofWeekVis = Visibility.Visible;
                    this.rightClock.dayofWeekVis = Visibility.Visible;
                    this.leftClock.dayofWeekVis = Visibility.Collapsed;
                }
            }
            // Both extra clocks are set: a difference in any one pair shows the weekday on all
            // three clocks.
            if (moreClocks.Coll.ClockDigitalSettings[0].IsSet && moreClocks.Coll.ClockDigitalSettings[2].IsSet)
            {
                if (this.mainClock.dayofWeek != this.leftClock.dayofWeek ||
                    this.mainClock.dayofWeek != this.rightClock.dayofWeek ||
                    this.leftClock.dayofWeek != this.rightClock.dayofWeek)
                {
                    this.mainClock.dayofWeekVis = Visibility.Visible;
                    this.leftClock.dayofWeekVis = Visibility.Visible;
                    this.rightClock.dayofWeekVis = Visibility.Visible;
                }
            }
            // Neither extra clock is set, so every weekday label stays hidden.
            if (!moreClocks.Coll.ClockDigitalSettings[0].IsSet && !moreClocks.Coll.ClockDigitalSettings[2].IsSet)
            {
                this.mainClock.dayofWeekVis = Visibility.Collapsed;
                this.leftClock.dayofWeekVis = Visibility.Collapsed;
                this.rightClock.dayofWeekVis = Visibility.Collapsed;
            }

            // if extra clock visible is set then show as well
            if (moreClocks.Coll.ClockDigitalSettings[0].Visible || moreClocks.Coll.ClockDigitalSettings[2].Visible)
            {
                this.multipleClockVis = Visibility.Visible;
                this.oneClockVis = Visibility.Collapsed;
            }
            else
            {
                this.multipleClockVis = Visibility.Collapsed;
                this.oneClockVis = Visibility.Visible;
            }

            // The layout defaults are restored every tick before the case split, so a layout used
            // earlier for a single extra clock does not linger.
            this.rightClkColNumber = 2;
            this.leftClkGridVis = Visibility.Visible;
            this.rightClkGridVis = Visibility.Visible;
            // Only the left clock is visible: the clocks narrow to 160, the left clock spans 3
            // columns and the right grid collapses.
            if (moreClocks.Coll.ClockDigitalSettings[0].Visible && !moreClocks.Coll.ClockDigitalSettings[2].Visible)
            {
                this.clkWidth = 160;
                this.leftClkColSpan = 3;
                this.leftClkGridVis = Visibility.Visible;
                this.rightClkGridVis = Visibility.Collapsed;

            }
            else if (!moreClocks.Coll.ClockDigitalSettings[0].Visible && moreClocks.Coll.ClockDigitalSettings[2].Visible)
            {
                // Only the right clock is visible: it moves to column 0 and spans 3 columns,
                // mirroring the left-only case.
                this.clkWidth = 160;
                this.rightClkColSpan = 3;
                this.rightClkColNumber = 0;
                this.rightClkGridVis = Visibility.Visible;
                this.leftClkGridVis = Visibility.Collapsed;
            }
            else
            {
                // Both or neither extra clock is visible: full width and single-column spans.
                this.clkWidth = 350;
                this.leftClkColSpan = 1;
                this.rightClkColSpan = 1;
            }


        }
        /// <summary>
        /// Takes effect on the next tick, when the minute and hour checks read the flag.
        /// </summary>
        public void updateIdleState(bool idleState)
        {
            isIdleState = idleState;
        }
        /// <summary>
        /// Runs on the dispatcher thread once a second while the timer is enabled.
        /// </summary>
        private void dt_Tick(object sender, EventArgs e)
        {
            UpdateClock();
        }

      
    }
}
