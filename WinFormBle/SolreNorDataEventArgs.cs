/*
 * Event data wrapping one SolreNorDataPacket for handlers to decode.
 */
using System;

namespace WinFormBle
{
    public class SolreNorDataEventArgs : EventArgs
    {
        public SolreNorDataPacket Packet;
    }
}
