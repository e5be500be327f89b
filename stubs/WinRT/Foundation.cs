// STAND-IN, not the Windows Runtime. Managed replacement of the few WinRT members that
// WinFormBle calls outside Bluetooth (event delegate, buffer, buffer copy), so the program builds
// and runs under Mono. The Bluetooth members are in Bluetooth.cs and Enumeration.cs, and the one
// device they reach is the simulated BC3500 pulse sensor in SimulatedBC3500.cs.
using System;

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}

namespace Windows.Storage.Streams
{
    public interface IBuffer
    {
        uint Length { get; }
    }

    /// <summary>
    /// A byte buffer; the value of a GATT notification arrives in one.
    /// </summary>
    internal sealed class Buffer : IBuffer
    {
        internal readonly byte[] Bytes;

        internal Buffer(byte[] data)
        {
            Bytes = (byte[])data.Clone();
        }

        public uint Length { get { return (uint)Bytes.Length; } }
    }
}

namespace Windows.Security.Cryptography
{
    using Windows.Storage.Streams;

    public static class CryptographicBuffer
    {
        /// <summary>
        /// Copies the first Length bytes of the buffer into a new array; a null buffer gives null.
        /// </summary>
        public static void CopyToByteArray(IBuffer buffer, out byte[] value)
        {
            if (buffer == null)
            {
                value = null;
                return;
            }
            value = new byte[buffer.Length];
            Array.Copy(((Buffer)buffer).Bytes, value, value.Length);
        }
    }
}
