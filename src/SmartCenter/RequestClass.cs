/*
 * Pairs an action string with a validity flag and compares requests by both.
 */
using System;

namespace SmartCenter
{
    public class RequestClass
    {
        // private instance members

        private bool _valid;
        private string _action;

        // public constructor

        public RequestClass()
        {
            // Action starts empty, and Valid keeps its default of false.
            _action = string.Empty;
        }

        // public instance properties

        public bool Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        public string Action
        {
            get { return _action; }
            set { _action = value; }
        }

        // public instance methods

        public override int GetHashCode()
        {
            // XORs both hashes. An Action later set to null makes this throw.
            return (_valid.GetHashCode() ^ _action.GetHashCode());
        }

        public override bool Equals(object obj)
        {
            if ((null == obj) || (GetType() != obj.GetType()))
            {
                return false;
            }

            RequestClass t = (RequestClass)obj;
            // Action compares by content, and only the exact RequestClass type can be equal.
            return (_valid == t.Valid) && (_action == t.Action);
        }

    }
}
