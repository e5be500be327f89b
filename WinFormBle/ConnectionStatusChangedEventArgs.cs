/*
 * Event data reporting whether the connection is now up or down.
 */
using System;

namespace WinFormBle
{
    public class ConnectionStatusChangedEventArgs : EventArgs
    {
        public bool IsConnected { get; set; }
    }
}
