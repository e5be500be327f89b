namespace lanvavik
{
    /// <summary>
    /// MIDI output devices, through the midiOut wrappers of Draws.
    /// </summary>
    public partial class MIDI
    {
        public static uint midiOutGetNumDevs()
        {
            return Draws.midiOutGetNumDevs();
        }

        public static uint midiOutGetDevCaps(uint uDeviceID, out MIDIOUTCAPS lpMidiOutCaps, int cbMidiOutCaps)
        {
            return Draws.midiOutGetDevCaps(uDeviceID, out lpMidiOutCaps, cbMidiOutCaps);
        }

        /// <summary>
        /// The first output device (0), the one the settings start with. Called while CSH's
        /// static fields are set up, so it asks no device.
        /// </summary>
        public static int GetDefaultDevice()
        {
            return 0;
        }
    }
}
