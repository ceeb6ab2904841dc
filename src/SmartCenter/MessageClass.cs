/*
 * Holds a message's validity flag and four strings, with value equality across all five.
 */
using System.Drawing;

namespace SmartCenter
{
    public class MessageClass
    {
        // private instance members

        private bool _valid;
        private string _expiration;
        private string _icon;
        private string _title;
        private string _text;

        // public constructor

        public MessageClass()
        {
            // Every string starts empty and Valid starts false, so a freshly built message can be
            // hashed and compared at once.
            _valid = false;
            _expiration = string.Empty;
            _icon = string.Empty;
            _title = string.Empty;
            _text = string.Empty;
        }

        // public instance properties

        public bool Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        public string Expiration
        {
            get { return _expiration; }
            set { _expiration = value; }
        }

        public string Icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        // public instance methods

        public override int GetHashCode()
        {
            // XORs all five hashes. The setters accept null, but GetHashCode is called on each
            // string directly, so a null string makes this throw NullReferenceException.
            return (_valid.GetHashCode() ^ _expiration.GetHashCode() ^ _icon.GetHashCode() ^ _title.GetHashCode() ^ _text.GetHashCode());
        }

        public override bool Equals(object obj)
        {
            // Only the exact MessageClass type can compare equal.
            if ((null == obj) || (GetType() != obj.GetType()))
            {
                return false;
            }

            MessageClass m = (MessageClass)obj;
            // String == compares contents, so two separately built messages with the same text and
            // flag are equal.
            return (_valid == m.Valid) && (_expiration == m.Expiration) && (_icon == m.Icon) && (_title == m.Title) && (_text == m.Text);
        }
    }
}
