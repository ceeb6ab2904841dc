/*
 * Holds the display options of one clock as mutable properties, where each setter stores the new
 * value in its backing field and then raises PropertyChanged with the property's public name so
 * bound views can refresh. The copy constructor duplicates all eight backing fields. The
 * parameterless constructor leaves strings null, the flags false and Column zero.
 */
using System;
using System.ComponentModel;

namespace Clock.Controls
{
    /// <summary>
    /// Each instance holds the display options of one digital clock.
    /// </summary>
    [Serializable()]
    public class ButtonSetting : INotifyPropertyChanged
    {
        public ButtonSetting() { }
        /// <summary>
        /// Copies every field, so a clock built from the shared template can be changed without
        /// touching the template. Throws if org is null.
        /// </summary>
        public ButtonSetting(ButtonSetting org)
        {
            // Only the backing fields are assigned, so the copy starts with no PropertyChanged
            // subscribers and raises no events while being filled.
            column = org.column;
            parameter = org.parameter;
            parameterDisplay = org.parameterDisplay;
            buttonTitle = org.buttonTitle;
            helpText = org.helpText;
            visible = org.visible;
            military = org.military;
            isSet = org.isSet;

        }
        
        #region Properties
        public const string NOT_SETTABLE = "not settable";
        
        private bool military;
        public bool Military
        {
            get { return military; }
            // Raises the event on every assignment, even when the value is unchanged, so listeners
            // may be notified twice for the same value.
            set { military = value; NotifyPropertyChanged("Military"); }
        }
        
        /// <summary>
        /// CreateClocks sets this to false on every default clock it creates.
        /// </summary>
        private bool isSet;

        public bool IsSet
        {
            get { return isSet; }
            set { isSet = value; NotifyPropertyChanged("IsSet"); }
        }

        private int column;

        public int Column
        {
            get { return column;}
            set { column = value; NotifyPropertyChanged("Column"); }
        }

        private string parameter;
        public string Parameter
        {
            get { return parameter;}
            set { parameter = value; NotifyPropertyChanged("Parameter"); }
        }

        private string parameterDisplay;
        public string ParameterDisplay
        {
            get { return parameterDisplay; }
            set { parameterDisplay = value; NotifyPropertyChanged("ParameterDisplay"); }
        }

        private string buttonTitle;
        public string Title
        {
            // The backing field is named buttonTitle, but the setter raises "Title", the property
            // name that bindings look up.
            get { return buttonTitle; }
            set { buttonTitle = value; NotifyPropertyChanged("Title"); }
        }

        private string helpText;
        public string HelpText
        {
            get { return helpText; }
            set { helpText = value; NotifyPropertyChanged("HelpText"); }
        }

        private bool visible;
        public bool Visible
        {
            get { return visible; }
            set { visible = value; NotifyPropertyChanged("Visible"); }
        }

        #endregion
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Takes the public property name and does nothing when no handler is attached; otherwise
        /// it invokes the handlers with this instance as sender.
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
