/*
 * Event arguments carrying one MessageClass. Each instance starts with a new, empty message that
 * the Message property can replace.
 */
using System;
using System.Windows;

namespace SmartCenter
{
    public class MessageEventArgs : EventArgs
    {
        // private instance members

        private MessageClass _message;

        // public constructors

        public MessageEventArgs()
        {
            _message = new MessageClass();
        }

        // public instance properties

        public MessageClass Message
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
