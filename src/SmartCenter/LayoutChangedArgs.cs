/*
 * Event arguments carrying one LayoutClass. Each instance starts with a fresh layout, which the
 * Layout setter can replace.
 */
using System;

namespace SmartCenter
{
    public class LayoutChangedArgs : EventArgs
    {
        // private instance members

        private LayoutClass _layout;

        // public constructor

        public LayoutChangedArgs()
        {
            _layout = new LayoutClass();
        }

        // public instance properties

        public LayoutClass Layout
        {
            get
            {
                return _layout;
            }

            set
            {
                _layout = value;
            }
        }
    }
}
