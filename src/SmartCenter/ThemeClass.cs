/*
 * Holds a theme as four WPF colors plus a validity flag, with value equality across all five.
 */
using System.Windows.Media;

namespace SmartCenter
{
    public class ThemeClass
    {
        // private instance members

        private bool _valid;
        private Color _primaryforegroundcolor;
        private Color _primarybackgroundcolor;
        private Color _secondaryforegroundcolor;
        private Color _secondarybackgroundcolor;

        // public constructor

        public ThemeClass()
        {
            // Color is a struct, so all four colors start with every channel at zero, including
            // the two not assigned here. Valid starts false.
            _primaryforegroundcolor = new Color();
            _primarybackgroundcolor = new Color();
        }

        // public instance properties

        public bool Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        public Color PrimaryForegroundColor
        {
            get { return _primaryforegroundcolor; }
            set { _primaryforegroundcolor = value; }
        }

        public Color PrimaryBackgroundColor
        {
            get { return _primarybackgroundcolor; }
            set { _primarybackgroundcolor = value; }
        }

        public Color SecondaryForegroundColor
        {
            get { return _secondaryforegroundcolor; }
            set { _secondaryforegroundcolor = value; }
        }

        public Color SecondaryBackgroundColor
        {
            get { return _secondarybackgroundcolor; }
            set { _secondarybackgroundcolor = value; }
        }

        // public instance methods

        public override int GetHashCode()
        {
            // XORs the flag and four color hashes. Equal themes hash alike, though unequal themes
            // can still collide.
            return (_valid.GetHashCode() ^ _primaryforegroundcolor.GetHashCode() ^ _primarybackgroundcolor.GetHashCode()
                ^ _secondaryforegroundcolor.GetHashCode() ^ _secondarybackgroundcolor.GetHashCode());
        }

        /// <summary>
        /// Equal only for the exact ThemeClass type, with the flag and all four colors matching.
        /// </summary>
        public override bool Equals(object obj)
        {
            if ((null == obj) || (GetType() != obj.GetType()))
            {
                return false;
            }

            ThemeClass t = (ThemeClass)obj;
            // Color == compares channel values, so themes built separately from the same colors
            // are equal.
            return (_valid == t.Valid) && (_primaryforegroundcolor == t.PrimaryForegroundColor) && (_primarybackgroundcolor == t.PrimaryBackgroundColor)
                && (_secondaryforegroundcolor == t.SecondaryForegroundColor) && (_secondarybackgroundcolor == t.SecondaryBackgroundColor);
        }
    }
}
