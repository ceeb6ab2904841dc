/*
 * Describes a layout as a validity flag plus a LayoutState, compared by value over both.
 */
namespace SmartCenter
{
    public class LayoutClass
    {
        private bool _valid;
        private LayoutState _state;

        public LayoutClass()
        {
            // A new layout starts Idle, and Valid keeps its default of false.
            _state = LayoutState.Idle;
        }

        public bool Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        public LayoutState State
        {
            get { return _state; }
            set { _state = value; }
        }

        public override int GetHashCode()
        {
            // XORs the two field hashes. Equal layouts share both fields, so their hashes match.
            return (_valid.GetHashCode() ^ _state.GetHashCode());
        }

        public override bool Equals(object obj)
        {
            // Requires the exact runtime type, so a subclass instance never equals a LayoutClass.
            if ((null == obj) || (GetType() != obj.GetType()))
            {
                return false;
            }

            LayoutClass t = (LayoutClass)obj;
            return (_valid == t.Valid) && (_state == t.State);
        }
    }
}
