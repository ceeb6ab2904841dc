/*
 * Event arguments carrying one ThemeClass. Each instance starts with a new theme, which the Theme
 * setter can replace.
 */
using System;

namespace SmartCenter
{
    public class ThemeChangedArgs : EventArgs
    {
        // private instance members

        private ThemeClass _theme;

        // public constructor

        public ThemeChangedArgs()
        {
            _theme = new ThemeClass();
        }

        // public instance properties

        public ThemeClass Theme
        {
            get
            {
                return _theme;
            }

            set
            {
                _theme = value;
            }
        }
    }
}
