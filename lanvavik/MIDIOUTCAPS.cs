/*
 * Mirrors the Windows multimedia MIDIOUTCAPS structure, field for field in sequential order, so a
 * MIDI output device's capabilities can be marshaled from native code.
 */
using System;
using System.Runtime.InteropServices;

namespace lanvavik {
public partial class MIDI {

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct MIDIOUTCAPS {
        public ushort wMid;
        public ushort wPid;
        public UInt32 vDriverVersion;
        /// <summary>
        /// The device name is held inline as a fixed 32-character buffer, with character width
        /// chosen by CharSet.Auto.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public ushort wTechnology;
        public ushort wVoices;
        public ushort wNotes;
        public ushort wChannelMask;
        public uint dwSupport;
    }
}
}
