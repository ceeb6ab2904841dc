/*
 * Event arguments carrying one RequestClass under a property named Message. Each instance starts
 * with a new, empty request.
 */
using System;

namespace SmartCenter
{
    public class RequestEventArgs : EventArgs
    {
        // private instance members

        private RequestClass _message;

        // public constructors

        public RequestEventArgs()
        {
            _message = new RequestClass();
        }

        // public instance properties

        public RequestClass Message
        {
            get
            {
                return _message;
            }

            set
            {
                _message = value;
            }
        }
    }
}
