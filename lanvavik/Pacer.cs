/*
 * Keeps the breathing pacer rate and pushes it to the pacer display. Set derives a rate from the
 * configured inhale and exhale times, SetPacerRate clamps it to the allowed range and resets the
 * pacer through Draws.ResetPacer, and the increment and decrement methods step by 0.5 and snap
 * before calling SetPacerRate. SetPacerAudio applies the configured sound's four instruments to
 * the MIDI pacer.
 */
namespace lanvavik
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
    public class Pacer
    {
		float MinPacerRate = 4.0f;
		float MaxPacerRate = 9.0f;
		public float PacerRate = 6.0f;
		float PacerRateStep = 0.5f;
		public Pacer()
		{
			LogFile.Append("Start Pacer");
			Set();
			LogFile.Append("Start Pacer 21");
		}

		public void Set()
		{
			// BioBalance mode lowers the floor from 4 to 1 and keeps the unrounded rate.
			if (CSH.bBioBalance) 
			{
				MinPacerRate = 1.0f;
			}
			uint  Inh  = CSH.MainConfig.stSettings.nInhale;
			int  Exh  = (int)CSH.MainConfig.stSettings.nExhale;
			float NeedBR = (float)CSH.MainConfig.stSettings.nNeedBR;
			HeartTracker.Logger.LogInfo($"Set pacer to: Inhale: {CSH.MainConfig.stSettings.nInhale}");
			HeartTracker.Logger.LogInfo($"Set pacer to: Exhale: {CSH.MainConfig.stSettings.nExhale}");
			HeartTracker.Logger.LogInfo($"Set pacer to: HoldIn: {CSH.MainConfig.stSettings.nHoldInhale}");
			HeartTracker.Logger.LogInfo($"Set pacer to: HoldEx: {CSH.MainConfig.stSettings.nHoldExhale} ");
			HeartTracker.Logger.LogInfo($"Set pacer to: NeedBR: {CSH.MainConfig.stSettings.nNeedBR}");
			// Example: inhale 4 and exhale 6 give Tact 10 and rate 6.0; outside BioBalance the
			// rate is then set to NeedBR. If Tact is 0 the previous rate is kept.
			float Tact = (((int)Inh + Exh));
			if (Tact > 0)
			{
				PacerRate = 60.0f/Tact;
				if (!CSH.bBioBalance) 
				{
					int  R = (int)(PacerRate/PacerRateStep);
					PacerRate = (float)(R*PacerRateStep);
				}

				if (!CSH.bBioBalance)
				{
					PacerRate = NeedBR;
				}
			}
		}

		public string SetPacerRate()
		{
			if (PacerRate >= MaxPacerRate) 
			{
				PacerRate = MaxPacerRate;
			}
			if (PacerRate <= MinPacerRate) 
			{
				PacerRate = MinPacerRate;
			}
			if (PacerRate < 1.0f)
			{
				return "";
			}
			int  Inh  = (int)CSH.MainConfig.stSettings.nInhale;
			int  Exh  = (int)CSH.MainConfig.stSettings.nExhale;
			int  InH  = (int)CSH.MainConfig.stSettings.nHoldInhale;
			int  ExH  = (int)CSH.MainConfig.stSettings.nHoldExhale;
			
			float Tact = 60 / (float)PacerRate;
			float NeedBR = (float)PacerRate;
			if ((Tact > 0) && (NeedBR > 0))
			{
				Draws.ResetPacer(PacerRate, Inh, Exh, InH, ExH);
			}
			return GetPacerRate();
		}

		string PacerText(float V)
		{
			// Formats with one decimal in the current culture, so 6.5 may appear as 6,5.
			string S = string.Format("{0:f1}",V);
			return S;
		}

		public string GetPacerRate()
		{
			string S = PacerText(PacerRate);
			return S;
		}

		public string PacerRateIncr()
		{
			// After the step the rate snaps to the nearest of its whole part, +0.5 and +1.0, ties
			// going to the lower: 6.3 becomes 6.8 and then 7. SetPacerRate then clamps, so 9.0
			// rises to 9.5 and returns to 9.0.
			PacerRate += PacerRateStep;
			float Il = (int)PacerRate;
			float Iu = (int)PacerRate + PacerRateStep;
			float Id = (int)PacerRate + PacerRateStep + PacerRateStep;
			float DL = Math.Abs(PacerRate - Il);
			float DU = Math.Abs(PacerRate - Iu);
			float DD = Math.Abs(PacerRate - Id);
			if ((DL <= DU) && (DL <= DD)) 
			{
				PacerRate = Il;
			}
			else if ((DU <= DL) && (DU <= DD)) 
			{
				PacerRate = Iu;
			}
			else if ((DD <= DL) && (DD <= DU)) 
			{
				PacerRate = Id;
			}
			return SetPacerRate();
		}

		public string PacerRateDecr()
		{
			// Same snapping as PacerRateIncr; at the floor, 4.0 goes to 3.5 and is clamped back to
			// 4.0.
			PacerRate -= PacerRateStep;
			float Il = (int)PacerRate;
			float Iu = (int)PacerRate + PacerRateStep;
			float Id = (int)PacerRate + PacerRateStep + PacerRateStep;
			float DL = Math.Abs(PacerRate - Il);
			float DU = Math.Abs(PacerRate - Iu);
			float DD = Math.Abs(PacerRate - Id);
			if ((DL <= DU) && (DL <= DD)) 
			{
				PacerRate = Il;
			}
			else if ((DU <= DL) && (DU <= DD)) 
			{
				PacerRate = Iu;
			}
			else if ((DD <= DL) && (DD <= DU)) 
			{
				PacerRate = Id;
			}
			return SetPacerRate();
		}

		public void SetPacerAudio(int Id) 
		{
			try
			{
				ArrayList	Lst = new ArrayList();
				PacerSndDB PSnd = new PacerSndDB();
				PSnd.GetList(ref Lst);
				for (int i = 0; i < Lst.Count;i++) 
				{
					PacerSndDB.stPacerSnd PS = (PacerSndDB.stPacerSnd)Lst[i];
					// The first sound whose ID matches the configured PacerAudio is applied; any
					// exception in the lookup or the MIDI calls is swallowed.
					if (CSH.MainConfig.stSettings.PacerAudio == PS.PacerSndID)
					{
						Form1.PacerMidi.SetAudio(ref Form1.aud, (uint)PS.Instr1, (uint)PS.Instr2, (uint)PS.Instr3, (uint)PS.Instr4);
						Form1.PacerMidi.UpdateStAudio(Form1.aud);
						break;
					}
				}
				Lst = null;
			}
			catch
			{
			}
		}
	}
}
