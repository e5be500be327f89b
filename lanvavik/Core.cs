/*
 * Plays a sound file through the winmm sndPlaySoundA export. The sound is always requested by file
 * name and returns at once, and it can optionally loop.
 */
using System;
using System.Runtime.InteropServices;

namespace lanvavik
{
    public class Core
    {
        [DllImport("winmm.DLL", EntryPoint = "sndPlaySoundA", SetLastError = true)]
        private static extern int sndPlaySound(string szSound, int flags);

        private enum Flags : int
        {
            SND_ASYNC = 0x0001,
            SND_FILENAME = 0x00020000,
            SND_SYNC = 0x0000,
            SND_NODEFAULT = 0x0002,
            SND_MEMORY = 0x0004,
            SND_LOOP = 0x0008,
            SND_NOSTOP = 0x0010,
            SND_NOWAIT = 0x00002000,
            SND_ALIAS = 0x00010000,
            SND_ALIAS_ID = 0x00110000
        }

        public static void PlaySound(string Sound, bool bLoop)
        {
            int nFlags = 0;

            if (bLoop)
            {
                // SND_LOOP is combined with SND_ASYNC, so the call returns at once while the file
                // keeps repeating in the background.
                nFlags = (int)Flags.SND_ASYNC | (int)Flags.SND_FILENAME | (int)Flags.SND_LOOP;
            }
            else
            {
                nFlags = (int)Flags.SND_ASYNC | (int)Flags.SND_FILENAME;
            }

            sndPlaySound(Sound, nFlags);
        }
    }
}
