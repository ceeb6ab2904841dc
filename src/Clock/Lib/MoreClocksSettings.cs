/*
 * Keeps a per-user list of digital clock button settings in .NET application settings. The
 * constructor calls CreateClocks. CreateClocks first upgrades values from an earlier version when
 * the CallUpgrade flag in the default settings is true, and otherwise reloads the stored values.
 * If no list was stored, it seeds three buttons from a template, then saves whenever anything
 * changed.
 */
using System.Configuration;
using System.ComponentModel;
using Clock.Controls;
using System.Collections.Generic;
using Clock.Properties;

namespace Clock.Lib
{
    public class MoreClocksSettings : ApplicationSettingsBase, INotifyPropertyChanged
    {
        public class CollectionsWorkaround
        {
            // The only reason I do this mess-up with Collection.. is because you can't bind the settings
            // for toolbar.Items[0].IsChecked etc...
            private List<ButtonSetting> clockDigitalSettings;
            public List<ButtonSetting> ClockDigitalSettings
            {
                get { return clockDigitalSettings; }
                set { clockDigitalSettings = value; }
            }
            /// <summary>
            /// The field is always null at this point, so every new wrapper starts with an empty
            /// list, and a deserializer that finds no list data leaves it empty rather than null.
            /// </summary>
            public CollectionsWorkaround()
            { // This is needed to deserialize missing list
                if (clockDigitalSettings == null)
                {
                    clockDigitalSettings = new List<ButtonSetting>();
                }
            }
        }

        [UserScopedSetting]
        public CollectionsWorkaround Coll
        {
            // No default value is declared for this setting, so this reads null until a wrapper
            // has been assigned; CreateClocks treats null as needing the initial buttons.
            get { return (CollectionsWorkaround)this["Coll"]; }
            set { this["Coll"] = value; }
        }

        public MoreClocksSettings()
        {
            CreateClocks();
        }

        public void CreateClocks()
        {
            bool save = false;
            if (Clock.Properties.Settings.Default.CallUpgrade == true)
            {
                try
                {
                    // If Upgrade throws, the catch reloads instead and CallUpgrade stays true, so
                    // the upgrade is tried again on the next construction.
                    Upgrade();
                    Clock.Properties.Settings.Default.CallUpgrade = false;
                    save = true;
                }
                catch
                { // First run or new version, don't have userscoped settings - create them!
                    this.Reload();
                }
            }
            else
            {
                this.Reload();
            }
            // Position 0 (second location) and position 2 (third location) start hidden, and
            // position 1 (time) starts visible; each button's title comes from the application's
            // resources.
            if (Coll == null)
            {
                Coll = new CollectionsWorkaround();
                ButtonSetting template;

                template = Clock.Properties.Settings.Default.ClockDigitalButton;
                ButtonSetting newButton = new ButtonSetting(template);
                newButton.Visible = false;
                // The resource must exist under this key, and if it is not a string the title
                // becomes null.
                newButton.Title = System.Windows.Application.Current.FindResource("strLocation2") as string;
                newButton.IsSet = false;
                Coll.ClockDigitalSettings.Add(newButton);

                newButton = new ButtonSetting(template);
                newButton.Visible = true;
                newButton.Title = System.Windows.Application.Current.FindResource("strTime") as string;
                newButton.IsSet = false;
                Coll.ClockDigitalSettings.Add(newButton);
                save = true;

                newButton = new ButtonSetting(template);
                newButton.Visible = false;
                newButton.Title = System.Windows.Application.Current.FindResource("strLocation3") as string;
                newButton.IsSet = false;
                Coll.ClockDigitalSettings.Add(newButton);
                save = true;
                
            } // Need this; else every time it's loaded -- it'll show default settings for some reason.....
            // Saves only after a successful upgrade or after seeding the list.
            if (save == true) { this.Save(); }
        }


        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The null check lets the event be raised when no handler is attached.
        /// </summary>
        private void NotifyPropertyChanged(string property)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        #endregion

    }
}
