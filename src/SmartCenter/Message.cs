/*
 * Serializable message with expiration, icon, title and text string fields.
 */
using System;
using System.Drawing;

namespace SmartCenter
{
    [Serializable]
    public class Message
    {
        public string Expiration;
        public string Icon;
        public string Title;
        public string Text;
    }
}
