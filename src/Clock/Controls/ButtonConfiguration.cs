/*
 * Defines a WPF UserControl whose state is held in dependency properties, so values set in XAML or
 * by data binding are read and written through GetValue and SetValue rather than backing fields.
 * Each CLR property is a thin wrapper that casts the stored object back to its registered type. An
 * attached, inherited ButtonConfig value lets an element carry a ButtonSetting that its
 * descendants pick up without setting it themselves.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Clock.Controls
{
    public class ButtonConfiguration : UserControl
    {
        /// <summary>
        /// The default in PropertyMetadata must match typeof(bool), or registration throws; unset,
        /// IsChecked reads false.
        /// </summary>
        public static DependencyProperty
               IsCheckedProperty =
               DependencyProperty.Register("IsChecked",
               typeof(bool), typeof(ButtonConfiguration),
               new PropertyMetadata(false));

        public bool IsChecked

        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }       

        public static readonly DependencyProperty SourceProperty = 
          DependencyProperty.Register("Source",
            typeof(ImageSource), typeof(ButtonConfiguration));

        public ImageSource Source
        {            
            // The "as" cast means a missing value reads as null instead of throwing, since no
            // default metadata is registered.
            get{ return GetValue(SourceProperty) as ImageSource; }
            set{ SetValue(SourceProperty,value); }
        }

        public static readonly DependencyProperty DescriptionProperty = 
          DependencyProperty.Register("Description",
            typeof(string), typeof(ButtonConfiguration));

        public string Description
        {
            // Registered without metadata, so an unset Description reads as null.
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        public static readonly DependencyProperty ParameterProperty = 
          DependencyProperty.Register("Parameter",
            typeof(string), typeof(ButtonConfiguration));

        public string Parameter
        {
            get { return (string)GetValue(ParameterProperty); }
            set { SetValue(ParameterProperty, value); }
        }

        public static readonly DependencyProperty ButtonTextProperty = 
          DependencyProperty.Register("ButtonText",
            typeof(string), typeof(ButtonConfiguration));

        public string ButtonText
        {
            get { return (string)GetValue(ButtonTextProperty); }
            set { SetValue(ButtonTextProperty, value); }

        }

        /// <summary>
        /// Despite its name this holds a Visibility, not a bool, so it can bind directly to an
        /// element's Visibility; it defaults to Visible.
        /// </summary>
        public static DependencyProperty IsChangeVisibleProperty =
           DependencyProperty.Register("IsChangeVisible",
           typeof(Visibility), typeof(ButtonConfiguration),
           new PropertyMetadata(Visibility.Visible));

        public Visibility IsChangeVisible
        {
            get { return (Visibility)GetValue(IsChangeVisibleProperty); }
            set { SetValue(IsChangeVisibleProperty, value); }
        }

        /// <summary>
        /// The Inherits flag makes a value set on an ancestor flow down the element tree to
        /// children; the default is null.
        /// </summary>
        public static readonly DependencyProperty ButtonConfigProperty = 
          DependencyProperty.RegisterAttached("ButtonConfig",
                typeof(ButtonSetting), typeof(ButtonConfiguration),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// XAML attached-property syntax relies on this static Get/Set pair; an unset value returns
        /// null.
        /// </summary>
        public static ButtonSetting GetButtonConfig(DependencyObject obj)
        {
              return (ButtonSetting)obj.GetValue(ButtonConfigProperty);
        }
        
        public static void SetButtonConfig(DependencyObject obj, 
                                          ButtonSetting value)
        {

            obj.SetValue(ButtonConfigProperty, value);

        }
    }
}
