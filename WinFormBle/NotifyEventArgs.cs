/*
 * Event data pairing a message text with its NotifyType, which is stored as an int.
 */
using System;

namespace WinFormBle
{
    public class NotifyEventArgs : EventArgs
    {
        public string Message { get; set; }

        public int Type { get; set; }

        public NotifyEventArgs(string message, NotifyType type)
        {
            Message = message;
            Type = (int)type;
        }
    }
}
