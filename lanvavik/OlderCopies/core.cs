using System;
using System.Security.Cryptography;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace lanvavik {
public class Core {

  #region Wave

  /// <summary>
  /// The ANSI entry point matches this declaration's default ANSI string marshalling, so the path
  /// is passed as an ANSI string.
  /// </summary>
  [DllImport("winmm.DLL",EntryPoint="sndPlaySoundA",SetLastError=true)]
  private static extern int sndPlaySound(string szSound,int flags);

  [Flags]
  private enum  Flags
  {
    SND_ASYNC      = 0x0001,   /* play asynchronously */
    SND_FILENAME   = 0x00020000,/* name is file name */
    SND_SYNC       = 0x0000,   /* play synchronously (default) */
    SND_NODEFAULT  = 0x0002,   /* silence not default, if sound not found */
    SND_MEMORY     = 0x0004,   /* name is a memory file name */
    SND_LOOP       = 0x0008,   /* loop the sound until next sndPlaySound */
    SND_NOSTOP     = 0x0010,   /* don't stop any currently playing sound */
    SND_NOWAIT     = 0x00002000,/* don't wait if the driver is busy */
    SND_ALIAS      = 0x00010000,/* name is a name ID in registry */
    SND_ALIAS_ID   = 0x00110000 /* name is a name ID in registry */
  }

  public static void PlaySound(String Sound, bool bLoop) {
    int bStart = 0;

    if (bLoop) {
      // Looping must be asynchronous: the sound repeats until the next sndPlaySound call, which is
      // the only way to stop it.
      bStart = (int)Flags.SND_LOOP | (int)Flags.SND_FILENAME | (int)Flags.SND_ASYNC;
    }
    else {
      bStart = (int)Flags.SND_FILENAME | (int)Flags.SND_ASYNC;
    }

    // The result is ignored, and since SND_NODEFAULT is unset, a missing file plays the system
    // default sound.
    sndPlaySound(Sound, bStart);
  }

  #endregion
}
}
