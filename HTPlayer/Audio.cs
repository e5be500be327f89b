using System;
using lanvavik;

namespace HTPlayer
{
	/// <summary>
	/// A value that drives the audio, with its limits. For the pacer Form1 sets the limits to
	/// 0..100 and Training writes the pacer position (0..1) times 100 into fCurVal.
	/// </summary>
	public struct STParam
	{
		public float fAbsMin;		// Absolute limits
		public float fAbsMax;
		public float fCurMin;		// Current variation limits
		public float fCurMax;
		public float fCurVal;		// Current Value
	}

	/// <summary>
	/// MIDI tone of the breath pacer. Each pacer phase has its own instrument: inhale (value
	/// rising) nInstrumentAbove, hold at the top nInstrumentPause100, exhale (value falling)
	/// nInstrumentBelow, hold at the bottom nInstrumentPause0. A note is started through Draws
	/// when the phase changes, its pitch taken from the value between nPitchMin and nPitchMax,
	/// and it sounds until the next note, Pause or CloseAudio.
	/// </summary>
	public class Audio
	{
		public const int PHASE_INHALE	= 0;
		public const int PHASE_HOLD_IN	= 1;
		public const int PHASE_EXHALE	= 2;
		public const int PHASE_HOLD_EX	= 3;

		/// <summary>
		/// Set by Training from the settings; while false UpdateAudio starts no note.
		/// </summary>
		public bool bPacerAudio;

		private STAudio stAudio;
		private bool bOpen;
		private int LastPhase = -1;
		private float LastVal;
		private uint LastTime;
		// The note that sounds, -1 when none does.
		private int LastNote = -1;

		public Audio()
		{
		}

		/// <summary>
		/// Opens the MIDI output device nDevice and takes the settings; no note sounds yet.
		/// </summary>
		public void OpenAudio(STAudio aud, uint nDevice)
		{
			stAudio = aud;
			Draws.SetMIDIDevice((int)nDevice);
			LastPhase = -1;
			LastNote = -1;
			bOpen = true;
		}

		/// <summary>
		/// Makes aud a MIDI tone setting with the four instruments of a pacer sound, given in the
		/// order of the pacer model: inhale, hold after inhale, exhale, hold after exhale. The
		/// other values are those of the program's default configuration.
		/// </summary>
		public void SetAudio(ref STAudio aud, uint Instr1, uint Instr2, uint Instr3, uint Instr4)
		{
			aud.nAudioType			= (int)Config.TAudioType.AUDIO_TONE;
			aud.nInstrumentAbove	= (int)Instr1;
			aud.nInstrumentPause100	= (int)Instr2;
			aud.nInstrumentBelow	= (int)Instr3;
			aud.nInstrumentPause0	= (int)Instr4;
			aud.nVelocity			= (uint)Config.TVelocity.VELOCITY_MED;
			aud.nVariable			= (uint)Config.TVariableType.VAR_PITCH;
			aud.nPitchMin			= 50;
			aud.nPitchMax			= 80;
			aud.nIntervalMin		= 100;
			aud.nIntervalMax		= 500;
			aud.sFileAbove			= "";
			aud.sFileBelow			= "";
			aud.bLoop				= false;
			aud.nDelay				= 0;
			aud.nChannel			= 0;
		}

		/// <summary>
		/// Takes new settings; they apply from the next note.
		/// </summary>
		public void UpdateStAudio(STAudio aud)
		{
			stAudio = aud;
		}

		/// <summary>
		/// Called on every pacer tick with the pacer value and the time in ms. The phase follows
		/// from the value: at fCurMax or above the top hold, at fCurMin or below the bottom hold,
		/// else rising is inhale and falling is exhale (an unchanged value keeps the phase). A
		/// change of phase starts that phase's note, but not sooner than nIntervalMin ms after the
		/// last note, so a jittering value does not chatter; the change is then taken on a later
		/// tick.
		/// </summary>
		public void UpdateAudio(STParam Par, uint Time)
		{
			float Val = Par.fCurVal;
			int Phase = LastPhase;
			if (Val >= Par.fCurMax)		Phase = PHASE_HOLD_IN;
			else if (Val <= Par.fCurMin)	Phase = PHASE_HOLD_EX;
			else if (Val > LastVal)		Phase = PHASE_INHALE;
			else if (Val < LastVal)		Phase = PHASE_EXHALE;
			LastVal = Val;

			if (!bOpen || !bPacerAudio || Phase == LastPhase)
				return;
			if (LastNote >= 0 && (Time - LastTime) < stAudio.nIntervalMin)
				return;

			NoteOff();
			int Chan = (int)stAudio.nChannel;
			Draws.SetInstrument(Chan, Instrument(Phase));
			int Note = Pitch(Par);
			Draws.NoteOn(Chan, Note, Velocity());
			LastNote = Note;
			LastTime = Time;
			LastPhase = Phase;
		}

		/// <summary>
		/// Silences the note that sounds; the next phase change starts a new one.
		/// </summary>
		public void Pause()
		{
			NoteOff();
			LastPhase = -1;
		}

		public void CloseAudio()
		{
			NoteOff();
			LastPhase = -1;
			bOpen = false;
		}

		// A note-on with velocity 0 ends the note.
		private void NoteOff()
		{
			if (LastNote >= 0)
				Draws.NoteOn((int)stAudio.nChannel, LastNote, 0);
			LastNote = -1;
		}

		private int Instrument(int Phase)
		{
			switch (Phase)
			{
				case PHASE_INHALE:	return stAudio.nInstrumentAbove;
				case PHASE_HOLD_IN:	return stAudio.nInstrumentPause100;
				case PHASE_EXHALE:	return stAudio.nInstrumentBelow;
				default:			return stAudio.nInstrumentPause0;
			}
		}

		/// <summary>
		/// The value's place between fCurMin and fCurMax, on the pitch range: with 50..80, a value
		/// of 40 on 0..100 gives 62.
		/// </summary>
		private int Pitch(STParam Par)
		{
			float Part = 0;
			if (Par.fCurMax > Par.fCurMin)
				Part = (Par.fCurVal - Par.fCurMin) / (Par.fCurMax - Par.fCurMin);
			if (Part < 0) Part = 0;
			if (Part > 1) Part = 1;
			return (int)(stAudio.nPitchMin + Part * ((float)stAudio.nPitchMax - stAudio.nPitchMin) + 0.5f);
		}

		// VELOCITY_LO, _MED and _HI give 40, 80 and 120.
		private int Velocity()
		{
			return ((int)stAudio.nVelocity + 1) * 40;
		}
	}
}
