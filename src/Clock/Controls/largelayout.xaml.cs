/*
 * Runs a three-clock layout (main clock in the middle, two extra clocks at left and right) whose
 * names, opacity, check and tap/add states are dependency properties for the XAML to bind. The
 * clocks read a shared MoreClocksSettings object kept in
 * Application.Current.Properties["extraClocks"], fetched on Initialized and indexed 1 for main, 0
 * for left and 2 for right, the same as the clocksGrid column numbers. A one-second
 * DispatcherTimer calls updateClock, which refreshes all three displays and raises minute and hour
 * events unless the layout is idle. Clicking a clock publishes its setting and column, shows
 * zoneSettings and hides that clock's panel. When a settings grid stops being visible, the panel
 * is restored and updateView saves the settings and reapplies every bound value. _clocks must be
 * set by the Initialized handler before Loaded or updateView run, since both dereference it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows.Input;
using Clock.Lib;

namespace Clock.Controls
{
    public partial class LargeLayout : UserControl
    {
        #region Variables

        /// <summary>
        /// Last UTC reading; Loaded seeds previous_minute and previous_hour from it, and
        /// updateClock overwrites it on every tick.
        /// </summary>
        private System.DateTime now = DateTime.Now.ToUniversalTime();
        /// <summary>
        /// Same instance as Application.Current.Properties["extraClocks"]; slots 0, 1 and 2 are the
        /// left, main and right clocks.
        /// </summary>
        private MoreClocksSettings _clocks;
        /// <summary>
        /// Filled only by NavigateToClockSettings, from the settings collection.
        /// </summary>
        private List<ButtonSetting> _clocksOnPage;
        private DispatcherTimer dt;
        /// <summary>
        /// Minute and hour last handled by updateClock; each tick compares the current UTC time
        /// against these to decide whether to raise change events.
        /// </summary>
        private int previous_minute;
        private int previous_hour;
        /// <summary>
        /// When true, updateClock still refreshes displays but raises no minute or hour events.
        /// </summary>
        private bool isIdleState;
        /// <summary>
        /// The default names come from application resources when the static fields initialize, so
        /// Application.Current and the keys strTime, strLocation2 and strLocation3 must exist
        /// before the type is first used.
        /// </summary>
        public static DependencyProperty mainClockNameProperty = DependencyProperty.Register("mainClockName", typeof(string), typeof(LargeLayout), new PropertyMetadata(Application.Current.FindResource("strTime").ToString()));
        public static DependencyProperty extraClk1NameProperty = DependencyProperty.Register("extraClk1Name", typeof(string), typeof(LargeLayout), new PropertyMetadata(Application.Current.FindResource("strLocation2").ToString()));
        public static DependencyProperty extraClk2NameProperty = DependencyProperty.Register("extraClk2Name", typeof(string), typeof(LargeLayout), new PropertyMetadata(Application.Current.FindResource("strLocation3").ToString()));
        /// <summary>
        /// Opacity is kept as the string "0" or "1"; both extra clocks start hidden.
        /// </summary>
        public static DependencyProperty extraClk1OpacityProperty = DependencyProperty.Register("extraClk1Opacity", typeof(string), typeof(LargeLayout), new PropertyMetadata("0"));
        public static DependencyProperty extraClk2OpacityProperty = DependencyProperty.Register("extraClk2Opacity", typeof(string), typeof(LargeLayout), new PropertyMetadata("0"));
        /// <summary>
        /// Loaded sets these to true only for slots marked Visible; nothing in this class sets them
        /// back to false.
        /// </summary>
        public static DependencyProperty check1EnableProperty = DependencyProperty.Register("check1Enable", typeof(bool), typeof(LargeLayout), new PropertyMetadata(false));
        public static DependencyProperty check2EnableProperty = DependencyProperty.Register("check2Enable", typeof(bool), typeof(LargeLayout), new PropertyMetadata(false));
        /// <summary>
        /// Tap and add form two pairs, left and right; after Loaded or updateView exactly one of
        /// each pair is Visible: tap when the slot IsSet, add otherwise.
        /// </summary>
        public static DependencyProperty tapLeftVisProperty = DependencyProperty.Register("tapLeftVis", typeof(Visibility), typeof(LargeLayout), new PropertyMetadata(Visibility.Collapsed));
        public static DependencyProperty addLeftVisProperty = DependencyProperty.Register("addLeftVis", typeof(Visibility), typeof(LargeLayout), new PropertyMetadata(Visibility.Collapsed));
        public static DependencyProperty tapRightVisProperty = DependencyProperty.Register("tapRightVis", typeof(Visibility), typeof(LargeLayout), new PropertyMetadata(Visibility.Collapsed));
        public static DependencyProperty addRightVisProperty = DependencyProperty.Register("addRightVis", typeof(Visibility), typeof(LargeLayout), new PropertyMetadata(Visibility.Collapsed));

        public string mainClockName
        {
            get { return (string)GetValue(mainClockNameProperty); }
            set { SetValue(mainClockNameProperty, value); }
        }

        public string extraClk1Name
        {
            get { return (string)GetValue(extraClk1NameProperty); }
            set { SetValue(extraClk1NameProperty, value); }
        }

        public string extraClk2Name
        {
            get { return (string)GetValue(extraClk2NameProperty); }
            set { SetValue(extraClk2NameProperty, value); }
        }

        public string extraClk1Opacity
        {
            get { return (string)GetValue(extraClk1OpacityProperty); }
            set { SetValue(extraClk1OpacityProperty, value); }
        }

        public string extraClk2Opacity
        {
            get { return (string)GetValue(extraClk2OpacityProperty); }
            set { SetValue(extraClk2OpacityProperty, value); }
        }

        public bool check1Enable
        {
            get { return (bool)GetValue(check1EnableProperty); }
            set { SetValue(check1EnableProperty, value); }
        }

        public bool check2Enable
        {
            get { return (bool)GetValue(check2EnableProperty); }
            set { SetValue(check2EnableProperty, value); }
        }

        public Visibility tapLeftVis
        {
            get { return (Visibility)GetValue(tapLeftVisProperty); }
            set { SetValue(tapLeftVisProperty, value); }
        }

        public Visibility addLeftVis
        {
            get { return (Visibility)GetValue(addLeftVisProperty); }
            set { SetValue(addLeftVisProperty, value); }
        }

        public Visibility tapRightVis
        {
            get { return (Visibility)GetValue(tapRightVisProperty); }
            set { SetValue(tapRightVisProperty, value); }
        }

        public Visibility addRightVis
        {
            get { return (Visibility)GetValue(addRightVisProperty); }
            set { SetValue(addRightVisProperty, value); }
        }

        #endregion

        #region Methods

        public LargeLayout()
        {
            // Attached before InitializeComponent, so the handler is in place whenever Initialized
            // is raised.
            this.Initialized += ClocksDigital_Initialized;

            // DispatcherTimer ticks run on the UI thread, so no tick can run until the constructor
            // has finished.
            dt = new DispatcherTimer();
            dt.Interval = new TimeSpan(0, 0, 1);
            dt.Tick += new EventHandler(dt_Tick);
            dt.Start();

            // Must run before the following lines, which use the named XAML elements clocksGrid,
            // zoneSettings and the panels.
            InitializeComponent();

            this.Loaded += ClocksDigital_Loaded;
            clocksGrid.MouseLeftButtonUp += clocksGrid_MouseLeftButtonUp;
            // One handler serves all three settings grids and checks every panel each time, so it
            // does not matter which grid raised the event.
            zoneSettings.mainClockGrid.IsVisibleChanged += zoneSettings_IsVisibleChanged;
            zoneSettings.leftClockGrid.IsVisibleChanged += zoneSettings_IsVisibleChanged;
            zoneSettings.rightClockGrid.IsVisibleChanged += zoneSettings_IsVisibleChanged;
            isIdleState = false;
            // Unloaded stops the timer and Loaded restarts it, so a layout taken out of the tree
            // does not keep ticking.
            this.Unloaded += LargeLayout_Unloaded;
        }

        /// <summary>
        /// Sets Canvas.ZIndex on the hosting window, clocksGrid and zoneSettings; a higher value
        /// draws on top.
        /// </summary>
        public void setZOrder(int windowZIndex, int clocksGridZIndex, int settingsZIndex)
        {
            Canvas.SetZIndex(Window.GetWindow(this), windowZIndex);
            Canvas.SetZIndex(clocksGrid, clocksGridZIndex);
            Canvas.SetZIndex(zoneSettings, settingsZIndex);
        }

        void clocksGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // With -2, -1 and 0, zoneSettings stays above clocksGrid, which stays above the
            // window.
            setZOrder(-2, -1, 0);
        }

        /// <summary>
        /// For each clock a panel is restored only if its settings grid is no longer Visible and
        /// its panel is Hidden, which is the state NavigateToClockSettings leaves. Example: after
        /// clicking the left clock, leftLargePanel is Hidden; once leftClockGrid hides, only the
        /// left branch runs, shows the panel and its CC, and hides zoneSettings only if all three
        /// panels are now visible.
        /// </summary>
        void zoneSettings_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (zoneSettings.mainClockGrid.Visibility != Visibility.Visible && mainLargePanel.Visibility == Visibility.Hidden)
            {
                clocksGrid.Visibility = Visibility.Visible;
                mainLargePanel.Visibility = Visibility.Visible;
                mainLargeCC.Visibility = Visibility.Visible;
                if (mainLargePanel.Visibility == Visibility.Visible && leftLargePanel.Visibility == Visibility.Visible && rightLargePanel.Visibility == Visibility.Visible)
                {
                    zoneSettings.Visibility = Visibility.Hidden;
                }
                updateView();
            }
            if (zoneSettings.leftClockGrid.Visibility != Visibility.Visible && leftLargePanel.Visibility == Visibility.Hidden)
            {
                clocksGrid.Visibility = Visibility.Visible;
                leftLargePanel.Visibility = Visibility.Visible;
                leftLargeCC.Visibility = Visibility.Visible;
                if (mainLargePanel.Visibility == Visibility.Visible && leftLargePanel.Visibility == Visibility.Visible && rightLargePanel.Visibility == Visibility.Visible)
                {
                    zoneSettings.Visibility = Visibility.Hidden;
                }
                updateView();
            }
            if (zoneSettings.rightClockGrid.Visibility != Visibility.Visible && rightLargePanel.Visibility == Visibility.Hidden)
            {
                clocksGrid.Visibility = Visibility.Visible;
                rightLargePanel.Visibility = Visibility.Visible;
                rightLargeCC.Visibility = Visibility.Visible;
                if (mainLargePanel.Visibility == Visibility.Visible && leftLargePanel.Visibility == Visibility.Visible && rightLargePanel.Visibility == Visibility.Visible)
                {
                    zoneSettings.Visibility = Visibility.Hidden;
                }
                updateView();
            }
        }

        

        /// <summary>
        /// Saves _clocks, republishes it as "extraClocks" and reads it back, creating a new object
        /// if the read gives null. It then sets extra-clock opacity from the Visible flags of slots
        /// 0 and 2, reloads the three titles and displays, recomputes day-of-week visibility and
        /// resets the tap/add pairs from IsSet.
        /// </summary>
        public void updateView()
        {            
            _clocks.Save();
            Application.Current.Properties["extraClocks"] = _clocks;
            MoreClocksSettings clocks = Application.Current.Properties["extraClocks"] as MoreClocksSettings;
            if (clocks == null)
            {
                clocks = new MoreClocksSettings();
                Application.Current.Properties["extraClocks"] = clocks;
            }
            // Unlike Loaded, this sets the opacity both ways, so turning a clock off here hides it
            // again.
            if (clocks.Coll.ClockDigitalSettings[0].Visible)
            {
                extraClk1Opacity = "1";
            }
            else
            {
                extraClk1Opacity = "0";
            }
            if (clocks.Coll.ClockDigitalSettings[2].Visible)
            {
                extraClk2Opacity = "1";
            }

            else
            {
                extraClk2Opacity = "0";
            }
            mainClockName = _clocks.Coll.ClockDigitalSettings[1].Title;
            mainClockCtrl.updateClockDisplay(1);
            extraClk1Name = _clocks.Coll.ClockDigitalSettings[0].Title;
            extraClk1Ctrl.updateClockDisplay(0);
            extraClk2Name = _clocks.Coll.ClockDigitalSettings[2].Title;
            extraClk2Ctrl.updateClockDisplay(2);
            showDayOfWeek();
            // Both pairs start at the add state and only switch to tap for slots whose IsSet is
            // true.
            tapLeftVis = Visibility.Collapsed;
            addLeftVis = Visibility.Visible;
            tapRightVis = Visibility.Collapsed;
            addRightVis = Visibility.Visible;
            if (_clocks.Coll.ClockDigitalSettings[0].IsSet == true)
            {
                tapLeftVis = Visibility.Visible;
                addLeftVis = Visibility.Collapsed;
            }
            if (_clocks.Coll.ClockDigitalSettings[2].IsSet == true)
            {
                tapRightVis = Visibility.Visible;
                addRightVis = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Reuses the shared settings if another part of the app already stored them; otherwise
        /// creates a fresh object and stores it so later readers share the same instance.
        /// </summary>
        private void ClocksDigital_Initialized(object sender, EventArgs e)
        {
            _clocks = Application.Current.Properties["extraClocks"] as MoreClocksSettings;
            if (_clocks == null)
            {
                _clocks = new MoreClocksSettings();
                Application.Current.Properties["extraClocks"] = _clocks;
            }
        }

        /// <summary>
        /// The timer is restarted only if Unloaded stopped it; the constructor already started it
        /// for the first load.
        /// </summary>
        private void ClocksDigital_Loaded(object sender, RoutedEventArgs e)
        {
            if (!dt.IsEnabled)
            {
                dt.Tick += new EventHandler(dt_Tick);
                dt.Start();
            }

            // Seeds from the now field rather than a fresh reading, so the first tick compares
            // against the time of construction or of the last tick.
            previous_minute = now.Minute;
            previous_hour = now.Hour;

            // Clicking any of the three clock panels leads to ClocksSettings_Clicked, which uses
            // the panel's grid column to pick the clock.
            leftLargeCC.MouseLeftButtonUp += ClocksSettings_Clicked;
            rightLargeCC.MouseLeftButtonUp += ClocksSettings_Clicked;
            mainLargeCC.MouseLeftButtonUp += ClocksSettings_Clicked;
            
            this.mainClockName = _clocks.Coll.ClockDigitalSettings[1].Title;
            mainClockCtrl.updateClockDisplay(1);
            this.extraClk1Name = _clocks.Coll.ClockDigitalSettings[0].Title;
            extraClk1Ctrl.updateClockDisplay(0);
            // Opacity and checkbox are set only for Visible slots; a slot that is not Visible
            // keeps its current values, which on a first load are "0" and false.
            if (_clocks.Coll.ClockDigitalSettings[0].Visible)
            {
                this.extraClk1Opacity = "1";
                this.check1Enable = true;
            }
            this.extraClk2Name = _clocks.Coll.ClockDigitalSettings[2].Title;
            extraClk2Ctrl.updateClockDisplay(2);
            if (_clocks.Coll.ClockDigitalSettings[2].Visible)
            {
                this.extraClk2Opacity = "1";
                this.check2Enable = true;
            }
            
            showDayOfWeek();
            tapLeftVis = Visibility.Collapsed;
            addLeftVis = Visibility.Visible;
            tapRightVis = Visibility.Collapsed;
            addRightVis = Visibility.Visible;
            if (_clocks.Coll.ClockDigitalSettings[0].IsSet == true)
            {
                tapLeftVis = Visibility.Visible;
                addLeftVis = Visibility.Collapsed;
            }
            if (_clocks.Coll.ClockDigitalSettings[2].IsSet == true)
            {
                tapRightVis = Visibility.Visible;
                addRightVis = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Both extra day-of-week labels start collapsed. If only the left clock is set, its label
        /// shows when its day differs from the main clock's, and likewise for the right clock
        /// alone. If both are set, both labels show when any two of the three days differ. Example:
        /// main Monday, left Tuesday, right Monday gives both visible. If neither is set, both stay
        /// collapsed.
        /// </summary>
        private void showDayOfWeek()
        {
            extraClk1Ctrl.dayofWeekVis = Visibility.Collapsed;
            extraClk2Ctrl.dayofWeekVis = Visibility.Collapsed;
           
            if (_clocks.Coll.ClockDigitalSettings[0].IsSet && !_clocks.Coll.ClockDigitalSettings[2].IsSet && (this.mainClockCtrl.dayofWeek != this.extraClk1Ctrl.dayofWeek))
	        {
                extraClk1Ctrl.dayofWeekVis = Visibility.Visible;
                extraClk2Ctrl.dayofWeekVis = Visibility.Collapsed;
	        }

            if (_clocks.Coll.ClockDigitalSettings[2].IsSet && !_clocks.Coll.ClockDigitalSettings[0].IsSet && (this.mainClockCtrl.dayofWeek != this.extraClk2Ctrl.dayofWeek))
	        {
		        extraClk2Ctrl.dayofWeekVis = Visibility.Visible;
                extraClk1Ctrl.dayofWeekVis = Visibility.Collapsed;
	        }

            if (_clocks.Coll.ClockDigitalSettings[0].IsSet && _clocks.Coll.ClockDigitalSettings[2].IsSet)
	        {
		        if(this.mainClockCtrl.dayofWeek != this.extraClk1Ctrl.dayofWeek ||this.mainClockCtrl.dayofWeek != this.extraClk2Ctrl.dayofWeek || this.extraClk1Ctrl.dayofWeek != this.extraClk2Ctrl.dayofWeek)
		        {
			        extraClk1Ctrl.dayofWeekVis = Visibility.Visible;
                    extraClk2Ctrl.dayofWeekVis = Visibility.Visible;
		        }
	        }
            if (!_clocks.Coll.ClockDigitalSettings[0].IsSet && !_clocks.Coll.ClockDigitalSettings[2].IsSet)
	        {
                extraClk1Ctrl.dayofWeekVis = Visibility.Collapsed;
                extraClk2Ctrl.dayofWeekVis = Visibility.Collapsed;
	        }
        }

        private void ClocksSettings_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Column 0, 1 or 2 of the clicked element selects the left, main or right clock;
                // any exception on the way, such as a sender that is not a FrameworkElement, is
                // swallowed.
                int column = Grid.GetColumn((FrameworkElement)sender);
                
                NavigateToClockSettings(column);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The checkbox's grid column selects the settings slot. A null IsChecked counts as
        /// unchecked, so Visible becomes false, and each change is saved at once.
        /// </summary>
        void Enable_Clicked(object sender, RoutedEventArgs e)
        {
            CheckBox cb = e.Source as CheckBox;
            if (cb != null)
            {
                int column = Grid.GetColumn(cb);
                if (cb.IsChecked == true && cb.IsChecked != null)
                {
                    _clocks.Coll.ClockDigitalSettings[column].Visible = true;
                    _clocks.Save();
                }
                else
                {
                    _clocks.Coll.ClockDigitalSettings[column].Visible = false;
                    _clocks.Save();
                }
            }
        }

        private void NavigateToClockSettings(int column)
        {
            // Every setting is stored in application properties under "extraClock" plus its index
            // and attached to the column definition with the same index, so clocksGrid needs at
            // least as many column definitions as there are settings.
            this._clocksOnPage = this._clocks.Coll.ClockDigitalSettings;          

            int index = 0;
            foreach (ButtonSetting config in this._clocksOnPage)
            {
                Application.Current.Properties["extraClock" + index] = config;
                this.clocksGrid.ColumnDefinitions[index].SetValue(ButtonConfiguration.ButtonConfigProperty, config);
                index++;
            }

            // Reads back the setting just attached to the clicked column and records that column
            // on it.
            ButtonSetting buttonSetting = this.clocksGrid.ColumnDefinitions[column].GetValue(ButtonConfiguration.ButtonConfigProperty) as ButtonSetting;
            buttonSetting.Column = column;

            if (buttonSetting != null)
            {
                // The chosen setting, the shared settings and the column number are published in
                // application properties, under "buttonSetting", "extraClocks" and "column", for
                // other code to read.
                Application.Current.Properties["buttonSetting"] = buttonSetting;
                Application.Current.Properties["extraClocks"] = _clocks;
                Application.Current.Properties["column"] = column;
                // Hidden then Visible makes zoneSettings pass through a visibility change even if
                // it was already shown.
                this.zoneSettings.Visibility = Visibility.Hidden;
                this.zoneSettings.Visibility = Visibility.Visible;
                // Hides only the clicked clock's panel; zoneSettings_IsVisibleChanged shows it
                // again when the matching settings grid hides.
                switch (column)
                {
                    case 0:
                        this.leftLargePanel.Visibility = Visibility.Hidden;
                        leftLargeCC.Visibility = Visibility.Hidden;
                        break;
                    case 1:
                        this.mainLargePanel.Visibility = Visibility.Hidden;
                        mainLargeCC.Visibility = Visibility.Hidden;
                        break;
                    case 2:
                        this.rightLargePanel.Visibility = Visibility.Hidden;
                        rightLargeCC.Visibility = Visibility.Hidden;
                        break;
                }
            }
        }

        /// <summary>
        /// The minute event fires when the UTC minute increases or wraps from 59 to 0; a jump of
        /// several minutes, such as 10 to 25, raises one event. A backward move other than that
        /// wrap, such as 30 to 10, only resyncs previous_minute without an event. Hours follow the
        /// same pattern, with 23 to 0 and 12 to 1 also counted as forward moves. The three displays
        /// refresh on every tick whatever the idle state.
        /// </summary>
        private void updateClock()
        {
            now = DateTime.Now.ToUniversalTime();
            if (previous_minute < now.Minute || (previous_minute == 59 && now.Minute == 0))
            {
                if (!isIdleState)
                {
                    mainClockCtrl.RaiseMinuteChangedEvent();
                    extraClk1Ctrl.RaiseMinuteChangedEvent();
                    extraClk2Ctrl.RaiseMinuteChangedEvent();
                }
                // Stored even when idle, so leaving the idle state does not replay changes that
                // were skipped.
                previous_minute = now.Minute;
            }
            if (previous_hour < now.Hour || (previous_hour == 12 && now.Hour == 1) || (previous_hour == 23 && now.Hour == 0))
            {
                if (!isIdleState)
                {
                    mainClockCtrl.RaiseHourChangedEvent();
                    extraClk1Ctrl.RaiseHourChangedEvent();
                    extraClk2Ctrl.RaiseHourChangedEvent();
                }
                previous_hour = now.Hour;
            }
            if (previous_minute > now.Minute && !(previous_minute == 59 && now.Minute == 0))
            {
                previous_minute = now.Minute;
            }
            if (previous_hour > now.Hour)
            {
                if (!(previous_hour == 12 && now.Hour == 1) && !(previous_hour == 23 && now.Hour == 0))
                {
                    previous_hour = now.Hour;
                }
            }
            mainClockCtrl.updateClockDisplay(1);
            extraClk1Ctrl.updateClockDisplay(0);
            extraClk2Ctrl.updateClockDisplay(2);
        }

        /// <summary>
        /// Runs once per second while the timer is enabled.
        /// </summary>
        private void dt_Tick(object sender, EventArgs e)
        {
            updateClock();
        }

        /// <summary>
        /// The tick handler is detached and the timer stopped until the control is loaded again.
        /// </summary>
        private void LargeLayout_Unloaded(object sender, RoutedEventArgs e)
        {
            this.dt.Tick -= dt_Tick;
            this.dt.Stop();
        }

        /// <summary>
        /// Returns the date string produced by the main clock control.
        /// </summary>
        public string updateCalenderDate()
        {
            return mainClockCtrl.updateMainDate();
        }

        /// <summary>
        /// Only gates the minute and hour events in updateClock; display refreshes continue.
        /// </summary>
        public void updateIdleState(bool idleState)
        {
            this.isIdleState = idleState;
        }

        #endregion       
    }
}
