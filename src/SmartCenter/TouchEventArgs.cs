/*
 * Event arguments wrapping one TouchClass, built either empty or from a touch state and two packed
 * coordinate words.
 */
using System;
using System.Windows;

namespace SmartCenter
{
    public class TouchEventArgs : EventArgs
    {
        // private instance members

        private TouchClass _touch;

        // public constructors

        public TouchEventArgs()
        {
            _touch = new TouchClass();
        }

        public TouchEventArgs(TouchState msgtouch, IntPtr wparampoint, IntPtr lparampoint)
        {
            _touch = new TouchClass();
            _touch.State = msgtouch;
            // Each IntPtr packs X in its low 16 bits and Y in its high 16 bits. Shifting left then
            // right sign-extends the low word, and the arithmetic right shift sign-extends the
            // high word. For 0x006400C8, X is 200 and Y is 100, and a low word of 0xFFFF gives X
            // as -1.
            _touch.FirstPoint = new Point(((int)wparampoint << 16) >> 16, ((int)wparampoint >> 16));
            _touch.SecondPoint = new Point(((int)lparampoint << 16) >> 16, ((int)lparampoint >> 16));
            _touch.Valid = true;
        }

        // public instance properties

        public TouchClass Touch
        {
            get
            {
                return _touch;
            }

            set
            {
                _touch = value;
            }
        }
    }
}
