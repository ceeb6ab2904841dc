/*
 * Records one touch sample as a state and two points, with a validity flag and value equality over
 * all four.
 */
using System.Windows;

namespace SmartCenter
{
    public class TouchClass
    {
        // private instance members

        private bool _valid;
        private TouchState _state;
        private Point _firstpoint;
        private Point _secondpoint;

        // public constructor

        public TouchClass()
        {
            // A new touch is Up, with both points at the origin, and not valid. The TouchEventArgs
            // constructor that decodes message parameters sets Valid to true.
            _state = TouchState.Up;
            _firstpoint = new Point();
            _secondpoint = new Point();
        }

        // public instance properties

        public bool Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        public TouchState State
        {
            get { return _state; }
            set { _state = value; }
        }

        public Point FirstPoint
        {
            get { return _firstpoint; }
            set { _firstpoint = value; }
        }

        public Point SecondPoint
        {
            get { return _secondpoint; }
            set { _secondpoint = value; }
        }

        // public instance methods

        public override int GetHashCode()
        {
            // XORs the four field hashes. Point hashing and equality both go by X and Y.
            return (_valid.GetHashCode() ^ _state.GetHashCode() ^ _firstpoint.GetHashCode() ^ _secondpoint.GetHashCode());
        }

        public override bool Equals(object obj)
        {
            if ((null == obj) || (GetType() != obj.GetType()))
            {
                return false;
            }

            TouchClass t = (TouchClass)obj;
            // Points compare by coordinates, so two samples with the same state and positions are
            // equal.
            return (_valid == t.Valid) && (_state == t.State) && (_firstpoint == t.FirstPoint) && (_secondpoint == t.SecondPoint);
        }
    }
}
