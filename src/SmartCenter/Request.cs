/*
 * Serializable request carrying a single action string.
 */
using System;

namespace SmartCenter
{
    [Serializable]
    public class Request
    {
        public string Action;
    }
}
