/* Stand-in for winmm.dll (Windows multimedia): the sound and MIDI calls of the trainer
 * (Core.sndPlaySound, Player.PlaySound, MIDI.midiOutGetNumDevs/midiOutGetDevCaps). There is no
 * sound device behind it: the calls succeed and keep what they were given, nothing is played.
 * One MIDI output is reported, the stand-in's own (silent) synthesizer. */
#include <stdio.h>
#include <string.h>
#include <stdint.h>
#include <pthread.h>
#include "htdraws.h"

#define SND_MEMORY 0x0004
#define MMSYSERR_NOERROR 0
#define MMSYSERR_BADDEVICEID 2
#define MMSYSERR_INVALPARAM 11
#define MOD_SWSYNTH 7
#define MIDICAPS_VOLUME 1

static const char MIDI_NAME[] = "Stand-in MIDI synthesizer";

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static char last_sound[1024];
static int last_flags;

static void keep(const char *name, int flags)
{
	pthread_mutex_lock(&lock);
	snprintf(last_sound, sizeof(last_sound), "%s", name ? name : "");
	last_flags = flags;
	pthread_mutex_unlock(&lock);
}

/* Plays a wave file (Core.PlaySound): TRUE, as a played sound gives. */
EXPORT int sndPlaySoundA(const char *szSound, int flags)
{
	keep(szSound, flags);
	return 1;
}

/* Player's two declarations share this export: a file name, or with SND_MEMORY a whole sound
 * image in memory; a null sound stops playing. */
EXPORT int PlaySound(const void *pszSound, void *hmod, int fdwSound)
{
	(void)hmod;
	keep(pszSound && !(fdwSound & SND_MEMORY) ? (const char *)pszSound : "", fdwSound);
	return 1;
}

EXPORT unsigned midiOutGetNumDevs(void)
{
	return 1;
}

static void put16(unsigned char *p, uint16_t v) { memcpy(p, &v, 2); }
static void put32(unsigned char *p, uint32_t v) { memcpy(p, &v, 4); }

/* Fills MIDIOUTCAPS. Its name field holds 32 characters: one byte each as Mono marshals
 * CharSet.Auto on this system (52 bytes in all), two bytes each in the Windows wide form (84). */
EXPORT unsigned midiOutGetDevCaps(unsigned uDeviceID, void *lpMidiOutCaps, int cbMidiOutCaps)
{
	if (uDeviceID >= midiOutGetNumDevs())
		return MMSYSERR_BADDEVICEID;
	int cs = cbMidiOutCaps == 52 ? 1 : cbMidiOutCaps == 84 ? 2 : 0;
	if (!lpMidiOutCaps || cs == 0)
		return MMSYSERR_INVALPARAM;
	unsigned char *p = lpMidiOutCaps;
	memset(p, 0, cbMidiOutCaps);
	put16(p + 0, 0xFFFF);         /* wMid: no registered maker */
	put16(p + 2, 0xFFFF);         /* wPid */
	put32(p + 4, 0x0100);         /* vDriverVersion 1.0 */
	for (int i = 0; MIDI_NAME[i] && i < 31; i++) {
		if (cs == 1)
			p[8 + i] = (unsigned char)MIDI_NAME[i];
		else
			put16(p + 8 + 2 * i, (uint16_t)MIDI_NAME[i]);
	}
	unsigned char *q = p + 8 + 32 * cs;
	put16(q + 0, MOD_SWSYNTH);    /* wTechnology */
	put16(q + 2, 32);             /* wVoices */
	put16(q + 4, 32);             /* wNotes */
	put16(q + 6, 0xFFFF);         /* wChannelMask: all 16 channels */
	put32(q + 8, MIDICAPS_VOLUME);
	return MMSYSERR_NOERROR;
}
