/*
 * Provides a WPF settings control for three digital clocks (a main clock, a left one and a right
 * one): each gets a time zone, a title and a 12/24-hour choice, all kept in the MoreClocksSettings
 * object stored under Application.Current.Properties["extraClocks"]. The constructor hooks Loaded
 * and IsVisibleChanged. OnLoaded fills three sorted zone lists, restores stored selections and
 * names, and wires the buttons and checkboxes. Showing the control opens the panel chosen by
 * ButtonSetting.Column. The enable checkboxes switch the left and right clocks between a
 * placeholder combo and a live zone list. Apply writes a panel back and calls Save; Cancel reloads
 * that panel from storage.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;
using System.Collections;

using Clock.Lib;

namespace Clock.Controls
{
    /// <summary>
    /// Interaction logic for SettingsTimeZone.xaml
    /// </summary>
    public partial class SettingsTimeZone : UserControl
    {
        /// <summary>
        /// Culture read from the current thread by setGridByCulture; only that method reads it.
        /// </summary>
        private CultureInfo _curCul;
        /// <summary>
        /// True once the left zone list has been rebuilt after the left clock was switched on.
        /// enable_Checked runs both the left and right branches on every toggle of either checkbox.
        /// This flag stops a toggle of the right checkbox from rebuilding the left list and
        /// resetting sel_left. Unchecking the left clock clears it.
        /// </summary>
        private bool enable1_sel;
        /// <summary>
        /// Right-side counterpart of enable1_sel, guarding the right list rebuild in
        /// enable_Checked.
        /// </summary>
        private bool enable3_sel;
        #region zone Control
        /// <summary>
        /// The default comes from the strTime resource and is looked up when the type's static
        /// fields initialize, so Application.Current must already hold that resource by then.
        /// applyButton_Click falls back to the same resource when the name is empty.
        /// </summary>
        public static DependencyProperty mainCityNameProperty = DependencyProperty.Register("mainCityName", typeof(string),
             typeof(SettingsTimeZone), new PropertyMetadata(Application.Current.FindResource("strTime").ToString()));
        public string mainCityName
        {
            get { return (string)GetValue(mainCityNameProperty); }
            set { SetValue(mainCityNameProperty, value); }
        }

        /// <summary>
        /// The default is the strLocation2 resource, the same value that applyButtonLeft_Click,
        /// cancelButtonLeft_Click and enable_Checked restore when the left clock has no stored
        /// title.
        /// </summary>
        public static DependencyProperty leftCityNameProperty = DependencyProperty.Register("leftCityName", typeof(string),
             typeof(SettingsTimeZone), new PropertyMetadata(Application.Current.FindResource("strLocation2").ToString()));

        public string leftCityName
        {
            get { return (string)GetValue(leftCityNameProperty); }
            set { SetValue(leftCityNameProperty, value); }
        }

        /// <summary>
        /// The default is the strLocation3 resource, which the right-side apply, cancel and enable
        /// paths also fall back to.
        /// </summary>
        public static DependencyProperty rightCityNameProperty = DependencyProperty.Register("rightCityName", typeof(string),
             typeof(SettingsTimeZone), new PropertyMetadata(Application.Current.FindResource("strLocation3").ToString()));
        public string rightCityName
        {
            get { return (string)GetValue(rightCityNameProperty); }
            set { SetValue(rightCityNameProperty, value); }
        }

        /// <summary>
        /// DisplayName of the main clock's zone. OnLoaded copies it into mainList.SelectedValue,
        /// which matches it against each item's DisplayName through SelectedValuePath.
        /// </summary>
        public static DependencyProperty sel_mainProperty = DependencyProperty.Register("sel_main", typeof(string),
             typeof(SettingsTimeZone), new PropertyMetadata(""));

        public string sel_main
        {
            get { return (string)GetValue(sel_mainProperty); }
            set { SetValue(sel_mainProperty, value); }
        }

        /// <summary>
        /// DisplayName of the left clock's zone, taken from the stored ParameterDisplay on enable
        /// and cancel. When applyButtonLeft_Click runs with the left clock off, this becomes the
        /// local zone name.
        /// </summary>
        public static DependencyProperty sel_leftProperty = DependencyProperty.Register("sel_left", typeof(string),
             typeof(SettingsTimeZone), new PropertyMetadata(""));

        public string sel_left
        {
            get { return (string)GetValue(sel_leftProperty); }
            set { SetValue(sel_leftProperty, value); }
        }

        public static DependencyProperty sel_rightProperty = DependencyProperty.Register("sel_right", typeof(string),
             typeof(SettingsTimeZone), new PropertyMetadata(""));

        public string sel_right
        {
            get { return (string)GetValue(sel_rightProperty); }
            set { SetValue(sel_rightProperty, value); }
        }

        /// <summary>
        /// String flag for the left clock being on: "True" or "False". applyButtonLeft_Click
        /// compares it to the exact text "True". Cancel assigns bool.ToString(), which yields the
        /// same two spellings.
        /// </summary>
        public static DependencyProperty check_leftProperty = DependencyProperty.Register("check_left", typeof(string), typeof(SettingsTimeZone),
            new PropertyMetadata("False"));

        public string check_left
        {
            get { return (string)GetValue(check_leftProperty); }
            set { SetValue(check_leftProperty, value); }
        }

        /// <summary>
        /// String flag for the right clock being on, used the same way as check_left by the
        /// right-side handlers.
        /// </summary>
        public static DependencyProperty check_rightProperty = DependencyProperty.Register("check_right", typeof(string), typeof(SettingsTimeZone),
            new PropertyMetadata("False"));

        public string check_right
        {
            get { return (string)GetValue(check_rightProperty); }
            set { SetValue(check_rightProperty, value); }
        }

        /// <summary>
        /// Set to 1 when the right clock is enabled and to 0.3 when it is disabled; 0.3 is also the
        /// starting value.
        /// </summary>
        public static DependencyProperty show_rightProperty = DependencyProperty.Register("show_right", typeof(double), typeof(SettingsTimeZone),
            new PropertyMetadata(0.3));

        public double show_right
        {
            get { return (double)GetValue(show_rightProperty); }
            set { SetValue(show_rightProperty, value); }
        }

        /// <summary>
        /// Set to 1 when the left clock is enabled and to 0.3 when it is disabled, mirroring
        /// show_right.
        /// </summary>
        public static DependencyProperty show_leftProperty = DependencyProperty.Register("show_left", typeof(double), typeof(SettingsTimeZone),
            new PropertyMetadata(0.3));

        public double show_left
        {
            get { return (double)GetValue(show_leftProperty); }
            set { SetValue(show_leftProperty, value); }
        }

        /// <summary>
        /// "True" while the left clock is on, either from stored Visible in OnLoaded or from the
        /// checkbox in enable_Checked.
        /// </summary>
        public static DependencyProperty viewLeftCityProperty = DependencyProperty.Register("viewLeftCity", typeof(string), typeof(SettingsTimeZone),
            new PropertyMetadata("False"));

        public string viewLeftCity
        {
            get { return (string)GetValue(viewLeftCityProperty); }
            set { SetValue(viewLeftCityProperty, value); }
        }
        /// <summary>
        /// "True" while the right clock is on, set the same way as viewLeftCity.
        /// </summary>
        public static DependencyProperty viewRightCityProperty = DependencyProperty.Register("viewRightCity", typeof(string), typeof(SettingsTimeZone),
            new PropertyMetadata("False"));

        public string viewRightCity
        {
            get { return (string)GetValue(viewRightCityProperty); }
            set { SetValue(viewRightCityProperty, value); }
        }

        /// <summary>
        /// Visibility of the left placeholder combo. The code always sets it opposite to
        /// zoneLeftList, so only one of the two shows.
        /// </summary>
        public static DependencyProperty zoneLeftProperty = DependencyProperty.Register("zoneLeft", typeof(Visibility), typeof(SettingsTimeZone),
            new PropertyMetadata(Visibility.Hidden));

        public Visibility zoneLeft
        {
            get { return (Visibility)GetValue(zoneLeftProperty); }
            set { SetValue(zoneLeftProperty, value); }
        }

        /// <summary>
        /// Visibility of the left zone list. It is Visible when the left clock is set or enabled,
        /// and otherwise Hidden.
        /// </summary>
        public static DependencyProperty zoneLeftListProperty = DependencyProperty.Register("zoneLeftList", typeof(Visibility), typeof(SettingsTimeZone),
            new PropertyMetadata(Visibility.Hidden));

        public Visibility zoneLeftList
        {
            get { return (Visibility)GetValue(zoneLeftListProperty); }
            set { SetValue(zoneLeftListProperty, value); }
        }

        /// <summary>
        /// Visibility of the right placeholder combo, always set opposite to zoneRightList.
        /// </summary>
        public static DependencyProperty zoneRightProperty = DependencyProperty.Register("zoneRight", typeof(Visibility), typeof(SettingsTimeZone),
            new PropertyMetadata(Visibility.Hidden));
        public Visibility zoneRight
        {
            get { return (Visibility)GetValue(zoneRightProperty); }
            set { SetValue(zoneRightProperty, value); }
        }
        /// <summary>
        /// Visibility of the right zone list, the counterpart of zoneLeftList.
        /// </summary>
        public static DependencyProperty zoneRightListProperty = DependencyProperty.Register("zoneRightList", typeof(Visibility), typeof(SettingsTimeZone),
            new PropertyMetadata(Visibility.Hidden));
        public Visibility zoneRightList
        {
            get { return (Visibility)GetValue(zoneRightListProperty); }
            set { SetValue(zoneRightListProperty, value); }
        }
        /// <summary>
        /// Text value "1" while the left clock is enabled and "0.3" otherwise; enable_Checked
        /// resets it to "0.3" before each evaluation.
        /// </summary>
        public static DependencyProperty timeLabelLeftProperty = DependencyProperty.Register("timeLabelLeft", typeof(string), typeof(SettingsTimeZone),
            new PropertyMetadata("0.3"));
        public string timeLabelLeft
        {
            get { return (string)GetValue(timeLabelLeftProperty); }
            set { SetValue(timeLabelLeftProperty, value); }
        }
        /// <summary>
        /// Text value "1" while the right clock is enabled and "0.3" otherwise, reset the same way.
        /// </summary>
        public static DependencyProperty timeLabelRightProperty = DependencyProperty.Register("timeLabelRight", typeof(string), typeof(SettingsTimeZone),
            new PropertyMetadata("0.3"));
        public string timeLabelRight
        {
            get { return (string)GetValue(timeLabelRightProperty); }
            set { SetValue(timeLabelRightProperty, value); }
        }
        /// <summary>
        /// Visible when the current culture shows AM/PM (see setGridByCulture); otherwise
        /// Collapsed.
        /// </summary>
        public static DependencyProperty left12_24ChoiceProperty = DependencyProperty.Register("left12_24Choice", typeof(Visibility), typeof(SettingsTimeZone),
            new PropertyMetadata(Visibility.Collapsed));
        public Visibility left12_24Choice
        {
            get { return (Visibility)GetValue(left12_24ChoiceProperty); }
            set { SetValue(left12_24ChoiceProperty, value); }
        }
        /// <summary>
        /// Star-sized length text: "0*" when the 12/24 choice is collapsed and "1.5*" when it is
        /// shown.
        /// </summary>
        public static DependencyProperty row12_24Property = DependencyProperty.Register("row12_24", typeof(string), typeof(SettingsTimeZone),
            new PropertyMetadata("*"));
        public string row12_24
        {
            get { return (string)GetValue(row12_24Property); }
            set { SetValue(row12_24Property, value); }
        }
        #endregion

        /// <summary>
        /// A one-element array holding the strChooseTimezone prompt. It is the item source of the
        /// left and right combos while a clock is off, and zone[0] is the item those combos select.
        /// </summary>
        private string[] zone = { Application.Current.FindResource("strChooseTimezone").ToString() };
        /// <summary>
        /// System time zones read once per instance. Each list wraps this collection in its own
        /// ListCollectionView, so the three lists keep separate sorting and current items.
        /// </summary>
        private ReadOnlyCollection<TimeZoneInfo> timeZones = TimeZoneInfo.GetSystemTimeZones();

        public SettingsTimeZone()
        {
            InitializeComponent();
            // Loaded does the one-time setup that needs the named child controls to exist: filling
            // lists and attaching click and check handlers.
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(SettingsTimeZone_IsVisibleChanged);
        }

        /// <summary>
        /// Runs on every visibility change. When the control is Collapsed it does nothing.
        /// Otherwise it restores the 24-hour radios and opens the panel for the clicked clock: for
        /// example, a Column equal to (int)Panels.Right makes the right grid visible and sets
        /// check_right to "True".
        /// </summary>
        private void SettingsTimeZone_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only Collapsed returns early; a change to Hidden still runs the rest of the handler.
            if (this.Visibility == Visibility.Collapsed)
            {
                return;
            }

            // The settings object is created and stored when absent, so every handler here works
            // on one shared instance.
            MoreClocksSettings clockSettings = Application.Current.Properties["extraClocks"] as MoreClocksSettings;
            if (clockSettings == null)
            {
                clockSettings = new MoreClocksSettings();
                Application.Current.Properties["extraClocks"] = clockSettings;
            }
            // This only moves the radios to 24-hour; when Military is false, the radios keep
            // whatever state they already had.
            if (clockSettings.Coll.ClockDigitalSettings[1].Military)
            {
                twelveRadio.IsChecked = false;
                twentyFourRadio.IsChecked = true;
            }
            if (clockSettings.Coll.ClockDigitalSettings[0].Military)
            {
                twelveRadioLeft.IsChecked = false;
                twentyFourRadioLeft.IsChecked = true;
            }
            if (clockSettings.Coll.ClockDigitalSettings[2].Military)
            {
                twelveRadioRight.IsChecked = false;
                twentyFourRadioRight.IsChecked = true;
            }
            // The buttonSetting entry must hold a ButtonSetting before the control becomes
            // visible, because its Column is read directly.
            ButtonSetting buttonSetting = Application.Current.Properties["buttonSetting"] as ButtonSetting;
            switch (buttonSetting.Column)// choice SettingTimeZone for zone UC
            {
                case (int)Panels.Left:
                    leftClockGrid.Visibility = Visibility.Visible;
                    leftClockCC.Visibility = Visibility.Visible;
                    // Opening the left panel marks the left clock as on, so Apply from this panel
                    // saves it as visible.
                    check_left = "True";
                    break;
                case (int)Panels.Main:
                    mainClockGrid.Visibility = Visibility.Visible;
                    mainClockCC.Visibility = Visibility.Visible;
                    break;
                case (int)Panels.Right:
                    rightClockGrid.Visibility = Visibility.Visible;
                    rightClockCC.Visibility = Visibility.Visible;
                    check_right = "True";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Hides the 12/24 choice for cultures whose time format has no AM/PM and shows it
        /// otherwise. For example, a short time pattern "HH:mm" or an empty PMDesignator gives
        /// Collapsed and "0*", while "h:mm tt" gives Visible and "1.5*". Three named cultures are
        /// then forced to show it.
        /// </summary>
        private void setGridByCulture()
        {
            //ko-KR, zh-SG, zh-TW supports unause AM/PM cultures for korean, chinese like asian people, but problem is untill level 3 joint culture not inherite
            //var seting to avoid AM/PM unuse cultures
            _curCul = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Lower-casing lets the name match the lower-case literals below; for example, "ko-KR"
            // becomes "ko-kr".
            string cultureIndicator = _curCul.Name.ToLower();
            // Each condition marks a culture that writes time without a leading hour-for-AM/PM
            // form or has no PM text at all.
            if (_curCul.DateTimeFormat.PMDesignator == "" //de-DE
                || _curCul.DateTimeFormat.ShortTimePattern.StartsWith("H")//HH:mm
                || _curCul.DateTimeFormat.ShortTimePattern.StartsWith("HH")//HH:mm
                || _curCul.DateTimeFormat.ShortTimePattern.StartsWith("tt")//tttt h:mm
                )
            {
                left12_24Choice = Visibility.Collapsed;
                row12_24 = "0*";

            }
            else
            {
                left12_24Choice = Visibility.Visible;
                row12_24 = "1.5*";
            }
            // This test runs after the first one, so for these three culture names it wins
            // whatever the pattern test decided.
            if (cultureIndicator == "ko-kr" || cultureIndicator == "zh-sg" || cultureIndicator == "zh-tw")
            {
                left12_24Choice = Visibility.Visible;
                row12_24 = "1.5*";
            }
        }

        public void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The culture decides the 12/24 row before any lists are filled.
            setGridByCulture();
            // The array is replaced by a fresh one-element array with the same prompt; the
            // placeholder views below wrap this new array.
            zone = new string[] { zone[0] };
            // When no settings are stored yet they are created here, as the other handlers do,
            // since the code further down reads them.
            MoreClocksSettings clockSettings = Application.Current.Properties["extraClocks"] as MoreClocksSettings;
            if (clockSettings == null)
            {
                clockSettings = new MoreClocksSettings();
                Application.Current.Properties["extraClocks"] = clockSettings;
            }
            // This is always true after the fallback above; the blocks copy the stored titles.
            // Index 1 is the main clock, 0 the left and 2 the right, and every handler here uses
            // that mapping.
            if (clockSettings != null)
            {
                {
                    mainCityName = clockSettings.Coll.ClockDigitalSettings[1].Title;

                }
                {
                    leftCityName = clockSettings.Coll.ClockDigitalSettings[0].Title;

                }
                {

                    rightCityName = clockSettings.Coll.ClockDigitalSettings[2].Title;
                }
            }
            // One view is shared by both placeholder combos.
            ListCollectionView firstEmptyItems = new ListCollectionView(zone); // Zone
            // Each zone list gets its own view over timeZones, sorted by current UTC offset
            // through TimeZoneSorter.
            ListCollectionView timeZonesList = new ListCollectionView(timeZones);
            timeZonesList.CustomSort = new TimeZoneSorter();
            mainList.ItemsSource = timeZonesList;
            // Selecting by DisplayName lets a stored ParameterDisplay string pick the matching
            // TimeZoneInfo item.
            mainList.SelectedValuePath = "DisplayName";
            // The main zone is restored by assigning the stored DisplayName straight to
            // SelectedValue.
            sel_main = clockSettings.Coll.ClockDigitalSettings[1].ParameterDisplay;
            mainList.SelectedValue = sel_main;
            ListCollectionView timeZonesList2 = new ListCollectionView(timeZones);
            timeZonesList2.CustomSort = new TimeZoneSorter();
            rightList.ItemsSource = timeZonesList2;
            rightList.SelectedValuePath = "DisplayName";
            {
                // A stored right clock shows the zone list with its saved zone; an unset one shows
                // the placeholder combo instead.
                if (clockSettings.Coll.ClockDigitalSettings[2].IsSet) // Grid for right TC is set. Display choice list 
                {
                    sel_right = clockSettings.Coll.ClockDigitalSettings[2].ParameterDisplay;
                    zoneRight = Visibility.Hidden;
                    zoneRightList = Visibility.Visible;
                }
                else // empty setting Right TC. Display Zone list.
                {
                    zoneRight = Visibility.Visible;
                    rightCombo.ItemsSource = firstEmptyItems;
                    // Selecting zone[0] makes the combo display the prompt text.
                    rightCombo.SelectedItem = zone[0];
                    zoneRightList = Visibility.Hidden;
                }
            }
            {
                ListCollectionView timeZonesList3 = new ListCollectionView(timeZones);
                timeZonesList3.CustomSort = new TimeZoneSorter();
                leftList.ItemsSource = timeZonesList3;
                leftList.SelectedValuePath = "DisplayName";
            }
            {
                // Same choice for the left clock: stored settings show the list, otherwise the
                // placeholder combo.
                if (clockSettings.Coll.ClockDigitalSettings[0].IsSet)
                {
                    sel_left = clockSettings.Coll.ClockDigitalSettings[0].ParameterDisplay;
                    zoneLeft = Visibility.Hidden;
                    zoneLeftList = Visibility.Visible;
                }
                else
                {
                    zoneLeft = Visibility.Visible;
                    leftCombo.ItemsSource = firstEmptyItems;
                    leftCombo.SelectedItem = zone[0];
                    zoneLeftList = Visibility.Hidden;
                }
            }
            // The handlers are attached only after the lists are filled, so enable_Checked and the
            // buttons find populated lists.
            applyButton.Click += new RoutedEventHandler(applyButton_Click);
            cancelButton.Click += new RoutedEventHandler(cancelButton_Click);
            applyButtonLeft.Click += new RoutedEventHandler(applyButtonLeft_Click);
            cancelButtonLeft.Click += new RoutedEventHandler(cancelButtonLeft_Click);
            applyButtonRight.Click += new RoutedEventHandler(applyButtonRight_Click);
            cancelButtonRight.Click += new RoutedEventHandler(cancelButtonRight_Click);
            // Checked and Unchecked of both checkboxes share one handler, which re-evaluates both
            // sides from the checkboxes' current states.
            enable1.Checked += new RoutedEventHandler(enable_Checked);
            enable1.Unchecked += new RoutedEventHandler(enable_Checked);
            enable3.Checked += new RoutedEventHandler(enable_Checked);
            enable3.Unchecked += new RoutedEventHandler(enable_Checked);
            // The flags are cleared and then raised from the stored Visible values, so they
            // reflect the saved state.
            check_left = "False";
            check_right = "False";
            viewRightCity = "False";
            viewLeftCity = "False";
            if (clockSettings.Coll.ClockDigitalSettings[0].Visible == true)
            {
                check_left = "True";
                viewLeftCity = "True";
            }
            if (clockSettings.Coll.ClockDigitalSettings[2].Visible == true)
            {
                check_right = "True";
                viewRightCity = "True";
            }
            // A side with no stored settings gets the strTypeName prompt in its city textbox.
            if (!clockSettings.Coll.ClockDigitalSettings[0].IsSet) // not isSet, set typename
            {
                leftCity.Text = Application.Current.FindResource("strTypeName").ToString();
            }
            if (!clockSettings.Coll.ClockDigitalSettings[2].IsSet) // not isSet, set typename
            {
                rightCity.Text = Application.Current.FindResource("strTypeName").ToString();
            }
            // Focusing any of the three name boxes empties it (see clear_textbox).
            leftCity.GotFocus += new RoutedEventHandler(clear_textbox);
            rightCity.GotFocus += new RoutedEventHandler(clear_textbox);
            mainCity.GotFocus += new RoutedEventHandler(clear_textbox);
        }
        // removing MapTC's default value when focused
        private void clear_textbox(object sender, RoutedEventArgs e)
        {
            if (leftCity.IsFocused)
            {
                leftCity.Text = "";
            }
            if (rightCity.IsFocused)
            {
                rightCity.Text = "";
            }
            if (mainCity.IsFocused)
            {
                mainCity.Text = "";
            }
        }
        //Event catched when Left, Right "on"/"off"(checkbox chcekd/unchecked) between Zoneinfo list and typename textbox
        private void enable_Checked(object sender, RoutedEventArgs e)
        {
            // A fresh view over zone is made for the placeholder combos of any side being switched
            // off.
            ListCollectionView firstEmptyItems = new ListCollectionView(zone); //initialze 
            MoreClocksSettings clockSettings = Application.Current.Properties["extraClocks"] as MoreClocksSettings;
            if (clockSettings == null)
            {
                clockSettings = new MoreClocksSettings();
                Application.Current.Properties["extraClocks"] = clockSettings;
            }
            //12 or 24 choice disabled make when left, right is disabled
            twelveRadioLeft.IsEnabled = false;
            twelveRadioRight.IsEnabled = false;
            twentyFourRadioLeft.IsEnabled = false;
            twentyFourRadioRight.IsEnabled = false;
            timeLabelLeft = "0.3"; // transparency Level of label
            timeLabelRight = "0.3"; // transparency Level of label
            if (enable1.IsChecked == true)// controlling left
            {
                check_left = "True";
                viewLeftCity = "True"; // show city name from the textbox
                show_left = 1; // not opacity transparency
                zoneLeft = Visibility.Hidden;
                zoneLeftList = Visibility.Visible;
                twelveRadioLeft.IsEnabled = true;
                twentyFourRadioLeft.IsEnabled = true;
                timeLabelLeft = "1"; // opacity level transparency set 1
                // check textbox is empty or not and db is isSet or not
                if (clockSettings.Coll.ClockDigitalSettings[0].IsSet) // exist db then show stored name
                {
                    leftCityName = clockSettings.Coll.ClockDigitalSettings[0].Title;
                    leftCity.Text = leftCityName;
                }
                else if (leftCity.Text != null && enable1_sel)
                {
                }
                else // not db then typename
                {
                    leftCityName = Application.Current.FindResource("strLocation2").ToString();
                    leftCity.Text = Application.Current.FindResource("strTypeName").ToString();
                }
                // Only the first call after enabling rebuilds the list and restores sel_left;
                // later calls skip it, so the user's current selection survives.
                if (!enable1_sel)
                {
                    //re assignment for left ZoneList for adding , because if not reassigned StandardNAME is attached at the list.
                    ListCollectionView timeZonesList3 = new ListCollectionView(timeZones);
                    timeZonesList3.CustomSort = new TimeZoneSorter();
                    leftList.ItemsSource = timeZonesList3;
                    leftList.SelectedValuePath = "DisplayName";
                    // The last saved zone is restored after the new ItemsSource is in place.
                    sel_left = clockSettings.Coll.ClockDigitalSettings[0].ParameterDisplay; // bind Zonelist for left UC remebering the last saved zone info.
                    enable1_sel = true;
                }
            }
            else // controlling left
            {
                check_left = "False";
                viewLeftCity = "False";
                enable1_sel = false;
                show_left = 0.3;
                zoneLeft = Visibility.Visible;
                leftCombo.ItemsSource = firstEmptyItems;
                leftCombo.SelectedItem = zone[0];
                zoneLeftList = Visibility.Hidden;
                // enable1_sel is cleared just above, so this block runs on every uncheck,
                // restoring the prompt text and the 12-hour radio.
                if (!enable1_sel)
                {
                    leftCity.Text = Application.Current.FindResource("strTypeName").ToString();
                    twelveRadioLeft.IsChecked = true;
                    twentyFourRadioLeft.IsChecked = false;
                }
            }
            // The right clock follows the same steps as the left, using index 2 and enable3_sel.
            if (enable3.IsChecked == true)
            {
                check_right = "True";
                viewRightCity = "True";
                show_right = 1;
                zoneRight = Visibility.Hidden;
                zoneRightList = Visibility.Visible;
                twelveRadioRight.IsEnabled = true;
                twentyFourRadioRight.IsEnabled = true;
                timeLabelRight = "1";
                if (clockSettings.Coll.ClockDigitalSettings[2].IsSet)
                {
                    rightCityName = clockSettings.Coll.ClockDigitalSettings[2].Title;
                    rightCity.Text = rightCityName;
                }
                else if (rightCity.Text != null && enable3_sel)
                {

                }
                else
                {
                    rightCityName = Application.Current.FindResource("strLocation3").ToString();
                    rightCity.Text = Application.Current.FindResource("strTypeName").ToString();
                }
                // Only the first call after enabling the right clock rebuilds its list and
                // restores sel_right.
                if (!enable3_sel)
                {
                    ListCollectionView timeZonesList3 = new ListCollectionView(timeZones);
                    timeZonesList3.CustomSort = new TimeZoneSorter();
                    rightList.ItemsSource = timeZonesList3;
                    rightList.SelectedValuePath = "DisplayName";
                    sel_right = clockSettings.Coll.ClockDigitalSettings[2].ParameterDisplay;
                    enable3_sel = true;
                }
            }
            else
            {
                check_right = "False";
                viewRightCity = "False";
                enable3_sel = false;
                show_right = 0.3;
                zoneRight = Visibility.Visible;
                rightCombo.ItemsSource = firstEmptyItems;
                rightCombo.SelectedItem = zone[0];
                zoneRightList = Visibility.Hidden;
                // enable3_sel was just cleared, so this reset runs on every uncheck of the right
                // clock.
                if (!enable3_sel)
                {
                    rightCity.Text = Application.Current.FindResource("strTypeName").ToString();
                    twelveRadioRight.IsChecked = true;
                    twentyFourRadioRight.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Saves the main clock (index 1). The chosen zone's current UTC offset is stored in whole
        /// minutes as Parameter and its DisplayName as ParameterDisplay. An empty name is replaced
        /// by strTime, Military comes from the 24-hour radio, and then the settings are saved and
        /// the main panel hidden.
        /// </summary>
        private void applyButton_Click(object sender, RoutedEventArgs e)
        {
            MoreClocksSettings clockSettings = Application.Current.Properties["extraClocks"] as MoreClocksSettings;
            if (clockSettings == null)
            {
                clockSettings = new MoreClocksSettings();
                Application.Current.Properties["extraClocks"] = clockSettings;
            }

            TimeZoneInfo z_main = mainList.SelectedItem as TimeZoneInfo;

            if (z_main != null)
            {
                // The offset is taken at the current instant, so whatever daylight saving is in
                // effect now is stored. The cast to int drops fractional minutes; for example,
                // +05:30 gives "330" and -04:00 gives "-240".
                clockSettings.Coll.ClockDigitalSettings[1].Parameter = ((int)z_main.GetUtcOffset(DateTime.Now.ToUniversalTime()).TotalMinutes).ToString();
                clockSettings.Coll.ClockDigitalSettings[1].ParameterDisplay = z_main.DisplayName;
            }
            // An empty title falls back to the strTime resource, which is also the property's
            // default.
            if (mainCityName == "")
            {
                mainCityName = Application.Current.FindResource("strTime").ToString();
            }
            clockSettings.Coll.ClockDigitalSettings[1].Title = mainCityName;
            clockSettings.Coll.ClockDigitalSettings[1].Visible = true;
            // IsChecked is bool?, so the cast needs the radio to be in a checked or unchecked
            // state rather than null.
            clockSettings.Coll.ClockDigitalSettings[1].Military = (bool)twentyFourRadio.IsChecked;

            if (clockSettings != null) clockSettings.Save();
            mainClockGrid.Visibility = Visibility.Hidden;
            mainClockCC.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Saves the left clock (index 0) and also any pending main zone selection. When check_left
        /// is "True", the clock is marked visible and set, with its title. Otherwise it is reset:
        /// hidden, unset, default title, and the local zone's name and offset. Military is saved in
        /// both cases, then the settings are saved and the left panel hidden.
        /// </summary>
        private void applyButtonLeft_Click(object sender, RoutedEventArgs e)
        {
            MoreClocksSettings clockSettings = Application.Current.Properties["extraClocks"] as MoreClocksSettings;
            if (clockSettings == null)
            {
                clockSettings = new MoreClocksSettings();
                Application.Current.Properties["extraClocks"] = clockSettings;
            }

            // The local zone's offset in minutes at this moment, used only when the left clock is
            // switched off; for example, UTC+01:00 gives 60.
            int defaultOffset = (int)(TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now)).TotalMinutes;
            TimeZoneInfo z_main = mainList.SelectedItem as TimeZoneInfo;

            // The main zone is written here too, so a selection made in the main list is stored by
            // the left Apply as well.
            if (z_main != null)
            {
                clockSettings.Coll.ClockDigitalSettings[1].Parameter = ((int)z_main.GetUtcOffset(DateTime.Now.ToUniversalTime()).TotalMinutes).ToString();
                clockSettings.Coll.ClockDigitalSettings[1].ParameterDisplay = z_main.DisplayName;
            }
            TimeZoneInfo z_left = leftList.SelectedItem as TimeZoneInfo;

            if (z_left != null)
            {
                // The left zone's offset is computed at the current moment and stored in whole
                // minutes, like the main clock's.
                clockSettings.Coll.ClockDigitalSettings[0].Parameter = ((int)z_left.GetUtcOffset(DateTime.Now).TotalMinutes).ToString();
                clockSettings.Coll.ClockDigitalSettings[0].ParameterDisplay = z_left.DisplayName;
            }
            // An exact string compare; check_left holds either "True" or "False".
            if (check_left == "True") // left = on
            {
                clockSettings.Coll.ClockDigitalSettings[0].Visible = true;
                clockSettings.Coll.ClockDigitalSettings[0].IsSet = true;
                // An empty name falls back to the strLocation2 resource before it is stored and
                // shown.
                if (leftCityName == "")
                {
                    leftCityName = Application.Current.FindResource("strLocation2").ToString();
                }
                clockSettings.Coll.ClockDigitalSettings[0].Title = leftCityName;
                leftCity.Text = leftCityName;
            }
            else // left = off - initializeState
            {
                // Switching off resets the stored entry to defaults, so the next OnLoaded shows
                // the placeholder combo and the prompt text for this side.
                clockSettings.Coll.ClockDigitalSettings[0].IsSet = false;
                clockSettings.Coll.ClockDigitalSettings[0].Visible = false;
                clockSettings.Coll.ClockDigitalSettings[0].Title = Application.Current.FindResource("strLocation2").ToString();
                leftCityName = Application.Current.FindResource("strLocation2").ToString();
                leftCity.Text = Application.Current.FindResource("strTypeName").ToString();
                // A ClockDigital instance is made only to turn the local standard zone name into
                // the stored display name. That name is mirrored into sel_left so the list shows
                // it.
                ClockDigital cda = new ClockDigital();
                clockSettings.Coll.ClockDigitalSettings[0].ParameterDisplay = cda.GetTimeZoneName(TimeZone.CurrentTimeZone.StandardName);
                sel_left = clockSettings.Coll.ClockDigitalSettings[0].ParameterDisplay;
                clockSettings.Coll.ClockDigitalSettings[0].Parameter = defaultOffset.ToString();

            }
            // The 12/24 choice is saved even when the clock is switched off.
            clockSettings.Coll.ClockDigitalSettings[0].Military = (bool)twentyFourRadioLeft.IsChecked;
            if (clockSettings != null) clockSettings.Save();
            leftClockGrid.Visibility = Visibility.Hidden;
            leftClockCC.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Saves the right clock (index 2) and any pending main zone, with the same on/off branches
        /// as applyButtonLeft_Click: on keeps the chosen zone and title, off resets to the local
        /// zone and default title.
        /// </summary>
        private void applyButtonRight_Click(object sender, RoutedEventArgs e)
        {
            MoreClocksSettings clockSettings = Application.Current.Properties["extraClocks"] as MoreClocksSettings;
            if (clockSettings == null)
            {
                clockSettings = new MoreClocksSettings();
                Application.Current.Properties["extraClocks"] = clockSettings;
            }

            // The local offset in minutes now, stored only when the right clock is switched off.
            int defaultOffset = (int)(TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now)).TotalMinutes;
            TimeZoneInfo z_main = mainList.SelectedItem as TimeZoneInfo;

            if (z_main != null)
            {
                clockSettings.Coll.ClockDigitalSettings[1].Parameter = ((int)z_main.GetUtcOffset(DateTime.Now.ToUniversalTime()).TotalMinutes).ToString();
                clockSettings.Coll.ClockDigitalSettings[1].ParameterDisplay = z_main.DisplayName;
            }
            TimeZoneInfo z_right = rightList.SelectedItem as TimeZoneInfo;

            if (z_right != null)
            {
                // The right zone's current offset in whole minutes, plus its DisplayName.
                clockSettings.Coll.ClockDigitalSettings[2].Parameter = ((int)z_right.GetUtcOffset(DateTime.Now).TotalMinutes).ToString();
                clockSettings.Coll.ClockDigitalSettings[2].ParameterDisplay = z_right.DisplayName;
            }
            // An exact string compare against "True", as on the left side.
            if (check_right == "True") // right = on
            {
                clockSettings.Coll.ClockDigitalSettings[2].Visible = true;
                clockSettings.Coll.ClockDigitalSettings[2].IsSet = true;
                if (rightCityName == "")
                {
                    rightCityName = Application.Current.FindResource("strLocation3").ToString();
                }
                clockSettings.Coll.ClockDigitalSettings[2].Title = rightCityName;
                rightCity.Text = rightCityName;
            }
            else
            {
                // The off branch resets the right entry to hidden, unset, the strLocation3 title
                // and the local zone.
                clockSettings.Coll.ClockDigitalSettings[2].IsSet = false;
                clockSettings.Coll.ClockDigitalSettings[2].Visible = false;
                clockSettings.Coll.ClockDigitalSettings[2].Title = Application.Current.FindResource("strLocation3").ToString();
                rightCityName = Application.Current.FindResource("strLocation3").ToString();
                rightCity.Text = Application.Current.FindResource("strTypeName").ToString();
                // The local standard zone name is converted through ClockDigital and mirrored into
                // sel_right.
                ClockDigital cda = new ClockDigital();
                clockSettings.Coll.ClockDigitalSettings[2].ParameterDisplay = cda.GetTimeZoneName(TimeZone.CurrentTimeZone.StandardName);
                sel_right = clockSettings.Coll.ClockDigitalSettings[2].ParameterDisplay;
                clockSettings.Coll.ClockDigitalSettings[2].Parameter = defaultOffset.ToString();
            }
            // The right clock's 12/24 choice is stored in both branches.
            clockSettings.Coll.ClockDigitalSettings[2].Military = (bool)twentyFourRadioRight.IsChecked;

            if (clockSettings != null) clockSettings.Save();
            rightClockGrid.Visibility = Visibility.Hidden;
            rightClockCC.Visibility = Visibility.Hidden;

        }
       
        /// <summary>
        /// Discards edits to the main clock: hides its panel and reloads title, zone and 12/24
        /// radios from storage. Nothing is saved.
        /// </summary>
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            mainClockGrid.Visibility = Visibility.Hidden;
            mainClockCC.Visibility = Visibility.Hidden;
            MoreClocksSettings clockSettings = Application.Current.Properties["extraClocks"] as MoreClocksSettings;
            if (clockSettings == null)
            {
                clockSettings = new MoreClocksSettings();
                Application.Current.Properties["extraClocks"] = clockSettings;
            }
            mainCityName = clockSettings.Coll.ClockDigitalSettings[1].Title;
            sel_main = clockSettings.Coll.ClockDigitalSettings[1].ParameterDisplay;
            // The radios are reset to 12-hour first, then switched to 24-hour only when the stored
            // setting is Military.
            twelveRadio.IsChecked = true;
            twentyFourRadio.IsChecked = false;
            if (clockSettings.Coll.ClockDigitalSettings[1].Military)
            {
                twelveRadio.IsChecked = false;
                twentyFourRadio.IsChecked = true;
            }
        }
        /// <summary>
        /// Discards left-clock edits: hides the panel and restores check_left, name, zone and
        /// radios from storage. The enable1 checkbox itself is left as it is.
        /// </summary>
        private void cancelButtonLeft_Click(object sender, RoutedEventArgs e)
        {
            leftClockGrid.Visibility = Visibility.Hidden;
            leftClockCC.Visibility = Visibility.Hidden;
            MoreClocksSettings clockSettings = Application.Current.Properties["extraClocks"] as MoreClocksSettings;
            if (clockSettings == null)
            {
                clockSettings = new MoreClocksSettings();
                Application.Current.Properties["extraClocks"] = clockSettings;
            }
            // bool.ToString() gives "True" or "False", the same spellings applyButtonLeft_Click
            // compares against.
            check_left = clockSettings.Coll.ClockDigitalSettings[0].Visible.ToString();
            // An unset left clock gets the default title and prompt text; a set one gets its
            // stored title and zone back.
            if (!clockSettings.Coll.ClockDigitalSettings[0].IsSet)
            {
                leftCityName = Application.Current.FindResource("strLocation2").ToString();

                leftCity.Text = Application.Current.FindResource("strTypeName").ToString();
            }
            else
            {
                leftCityName = clockSettings.Coll.ClockDigitalSettings[0].Title;
                sel_left = clockSettings.Coll.ClockDigitalSettings[0].ParameterDisplay;
            }
            // Reset to 12-hour, then switched to 24-hour when the stored setting says Military.
            twelveRadioLeft.IsChecked = true;
            twentyFourRadioLeft.IsChecked = false;
            if (clockSettings.Coll.ClockDigitalSettings[0].Military)
            {
                twelveRadioLeft.IsChecked = false;
                twentyFourRadioLeft.IsChecked = true;
            }
        }

        /// <summary>
        /// Discards right-clock edits the same way cancelButtonLeft_Click does for the left, using
        /// index 2.
        /// </summary>
        private void cancelButtonRight_Click(object sender, RoutedEventArgs e)
        {
            rightClockGrid.Visibility = Visibility.Hidden;
            rightClockCC.Visibility = Visibility.Hidden;
            MoreClocksSettings clockSettings = Application.Current.Properties["extraClocks"] as MoreClocksSettings;
            if (clockSettings == null)
            {
                clockSettings = new MoreClocksSettings();
                Application.Current.Properties["extraClocks"] = clockSettings;
            }
            // Visible.ToString() restores the "True"/"False" flag that the right Apply checks.
            check_right = clockSettings.Coll.ClockDigitalSettings[2].Visible.ToString();
            // An unset right clock shows the defaults; a set one restores its stored title and
            // zone.
            if (!clockSettings.Coll.ClockDigitalSettings[2].IsSet)
            {
                rightCityName = Application.Current.FindResource("strLocation3").ToString();

                rightCity.Text = Application.Current.FindResource("strTypeName").ToString();
            }
            else
            {
                rightCityName = clockSettings.Coll.ClockDigitalSettings[2].Title;
                sel_right = clockSettings.Coll.ClockDigitalSettings[2].ParameterDisplay;
            }
            // The radios are reset to 12-hour, then moved to 24-hour when Military is stored.
            twelveRadioRight.IsChecked = true;
            twentyFourRadioRight.IsChecked = false;
            if (clockSettings.Coll.ClockDigitalSettings[2].Military)
            {
                twelveRadioRight.IsChecked = false;
                twentyFourRadioRight.IsChecked = true;
            }
        }
        /// <summary>
        /// Orders time zones by their UTC offset at the current moment: for example, a zone at
        /// -05:00 sorts before one at +01:00, and zones with equal offsets compare as 0. The three
        /// zone lists use it as their CustomSort.
        /// </summary>
        public class TimeZoneSorter : IComparer
        {
            #region IComparer Members
            public int Compare(object x, object y)
            {
                TimeZoneInfo a = x as TimeZoneInfo;
                TimeZoneInfo b = y as TimeZoneInfo;
                // Both zones are measured at the same instant within one comparison, so a
                // daylight-saving shift applies to both equally.
                DateTime now = DateTime.Now;
                if (a.GetUtcOffset(now) < b.GetUtcOffset(now))
                    return -1;
                if (a.GetUtcOffset(now) > b.GetUtcOffset(now))
                    return 1;
                else
                    return 0;
            }
            #endregion
        }
       
    }
   
}
