/*
 * Holds the session record being viewed or recorded, and moves it in and out of the native Draws
 * engine. Recalc resets Draws to offline mode, feeds it the RR, filtered respiration, BR and QRS
 * series, runs OfflineRecalc and copies the 3D spectrum into Spectr. SetCurrentSession either
 * loads a stored session (local DataDB or remote DataService) or, when ID is 0 or less, snapshots
 * the live Draws buffers; both paths end in Recalc, so the Get* metric methods read results for
 * tData. GetProgress reuses tData and Recalc for every session of a client to build ProgressArr.
 * StartRecord and SaveData store a recording along with its events.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices ;
using System.Text;
using System.IO;
using HeartTracker;
using System.Collections.Generic;

namespace lanvavik
{
	/// <summary>
	/// Summary of one session as gathered by GetProgress. The constructor argument is ignored; the
	/// defaults are Consistancy 50, RegPower 10 and HRT 60, with the rest 0 and Date set to now.
	/// </summary>
	public struct tProgress
	{
		public float HRT;
		public float RSA;
		public float BPR;

		public float Low;
		public float Med;
		public float High;
		public float Super;

		public float Consistancy;

		public DateTime Date;
		public int Difficulty;
		public float RegPower;
		public float RealBrRate;
		public float Comodulation;

		public float Capability;
		public float Sustainability;

		public tProgress(int V)
			{
			Consistancy = 50;
			RegPower = 10;
			HRT = 60;
			RSA=0;
			BPR=0;
			Low=0;
			Med=0;
			High=0;
			Super=0;
			Date = DateTime.Now;
			Difficulty = 0;
			RealBrRate = 0;
			Comodulation  = 0;
			Capability = 0;
			Sustainability = 0;
			}
	}

	public class CurrentSession
	{
		/// <summary>
		/// The session record that Recalc feeds to Draws. GetProgress overwrites it while it
		/// iterates.
		/// </summary>
		public DataDB.stData tData = new DataDB.stData(0);
		/// <summary>
		/// Boxed tProgress values, in the reverse of the order the list query returns.
		/// </summary>
		public ArrayList ProgressArr = new ArrayList();
		/// <summary>
		/// Boxed int session IDs.
		/// </summary>
		public ArrayList SelectedSessionsArr = new ArrayList();
		public Object3D Spectr = new Object3D();
		public DateTime	StartSession = DateTime.Now;

		public List<EventDB.stEvent> EventArr = new List<EventDB.stEvent>();

		/// <summary>
		/// True from StartRecord until SaveData stores the record successfully. While it is false,
		/// SaveData stores nothing.
		/// </summary>
		public bool bIsData = false;
		/// <summary>
		/// Spectrum points per row, taken from the last row Recalc reads.
		/// </summary>
		public int SpS = 0; 
		/// <summary>
		/// Set by GetProgress and not reset in this class. While it is true, SetCurrentSession
		/// reloads even the same ID, because GetProgress has replaced tData and the Draws state.
		/// </summary>
		public bool bProgress = false;

		public CurrentSession()
			{
			LogFile.Append("Start Current Session");
			EventArr.Clear();
			}


		/// <summary>
		/// A positive ID reloads only if it differs from the current DataID, after GetProgress, or
		/// when bForce is set. Only the local path loads events. Returns true when Recalc was run.
		/// </summary>
		public bool SetCurrentSession(int ID, bool bForce)
		{
			bool bRecalc = false;
      
			if (ID > 0)
			{
				if ((tData.DataID != ID || bProgress) | bForce)
				{
					DataDB C = new DataDB();
					DataService S = new DataService();
					if (!CSH.MainConfig.stSettings.bAWS)
						{
							if (C.GetRecord(ID, ref tData))
							{
								GetEvents(tData.DataID);
								Recalc(false);
								bRecalc = true;
							}
						}
					else
					{
						if (S.GetSession(ID, ref tData))
							{
								Recalc(false);
								bRecalc = true;
							}
					}
					C = null;
					S = null;
				}
			}
			else
			{
				// For ID 0 or less, builds an unsaved record from the live Draws buffers. This
				// matches SaveData except that DateCreate is now rather than StartSession.
				tData.ClientID = Form1.Current_Client.tClient.ClientID;
				tData.DateCreate = DateTime.Now;
				if (Form1.ST.ECG())
				{
					tData.DeviceType = 11; 
				}
				else
				{
					tData.DeviceType = 3; 
				}
				tData.SampleRate = Draws.GetSampleRate();
				tData.Note = "";
				tData.PartType = CSH.MainConfig.stSettings.PlayerLevel;
				tData.TestType = 1;
				tData.Time = Draws.GetSessionTime();
				tData.Window = Draws.GetSpectrWindow();
				// Takes channel 0 of the heart-rate buffer, truncated to short.
				tData.RR = new short[Draws.GetHRTSize()];
				for (int i=0; i<tData.RR.GetLongLength(0); i++)
				{
					tData.RR[i] = (short)Draws.GetHRT(i, 0);
				}

				tData.ECG = new float[Draws.GetBRSize()];
				for (int i=0; i<tData.ECG.GetLongLength(0); i++)
				{
					tData.ECG[i] = Draws.GetBR(i);
				}

				tData.QRS = new int[Draws.GetTickSize()];
				for (int i=0; i<tData.QRS.GetLongLength(0); i++)
				{
					tData.QRS[i] = (int)Draws.GetTick(i);
				}

				tData.bRespExist = false;
				if (Form1.bUseBreath)
				{
					tData.Resp = new float[Draws.GetRespSize()];
					int i=0;
					for (i=0; i<tData.Resp.GetLongLength(0); i++)
					{
						float X = 0; Draws.GetRespData(i, ref X); tData.Resp[i] = X;
					}
					// After the loop i equals the array length, so the flag is true only for more
					// than 2 samples.
					tData.bRespExist = i > 2;
				}

				if (Form1.bUseRaw)
				{
					tData.Raw = new float[Draws.GetECGSize()];
					int i=0;
					for (i=0; i<tData.Raw.GetLongLength(0); i++)
					{
						tData.Raw[i] = Draws.GetECG(i);
					}
					// Same rule as bRespExist: more than 2 raw samples.
					tData.bRawExist = i > 2;
				}
				else
				{
					tData.Raw = new float[1];
					tData.bRawExist = false;
				}

				Recalc(false);
				bRecalc = true;
			}
			return bRecalc;
		}

		public float	GetMHRT()
		{
			// The metric getters round Draws results up to whole numbers.
			return (float)Math.Ceiling( Draws.GetMHRT() );
		}
		public  float	GetAchScore()
		{
			return (float)Math.Ceiling( Draws.GetAchScore() );
		}
		public float	GetConsistency()
		{
			return (float)Math.Ceiling( Draws.GetConsistency() );
		}
		public float	GetRegPower()
		{
			return (float)Math.Ceiling( Draws.GetRegPower() );
		}
		public float	GetBreathRate()
		{
			// Rounds up to one decimal: 12.31 becomes Ceiling(123.1) = 124, which gives 12.4.
			return ((float)Math.Ceiling(Draws.GetBreathRate()*10))/10 ;
		}
		public float	GetComodulation()
		{
			float fRate = Draws.GetComodulation();
			return (float)Math.Ceiling(fRate);
		}
		public float	GetPacerRate()
		{
			return (float)Math.Ceiling( Draws.GetPacerRate() );
		}

		/// <summary>
		/// The window runs from Ind-Cnt to Ind+Cnt-1 and is clipped to the array. It is sorted in
		/// descending order and the element at index Sz/2 is returned. For Cnt=5 and Ind=0 the
		/// indices are 0..4, Sz is 5, and the third-largest value is returned. An empty window
		/// gives 0.
		/// </summary>
		public float Median(float [] fpS, int Ind, int Cnt)
		{
			float [] fTempS;
			int Wgh = Cnt * 2 + 1;
			fTempS = new float[Wgh];
			int Sz = 0;
			for (int i=Ind-Cnt; i<Ind+Cnt; i++)
			{
				
				if ( (i >= 0) & (i < fpS.GetLongLength(0)) )
				{
					fTempS[Sz++] = fpS[i];
				}
			}
			Wgh = Sz;
			// the bobble sort
			for (int j=0; j<(Wgh-1); j++)
			{ 
				for (int i=0; i<(Wgh-1); i++) 
				{ 
					if (fTempS[i] < fTempS[i+1]) 
					{ 
						float fTemp = fTempS[i];
						fTempS[i] = fTempS[i+1]; 
						fTempS[i+1] = fTemp; 
					} 
				} 
			} 

			if (Wgh>0)
			{
				return fTempS[Wgh/2];
			}
			else
			{
				return 0;
			}
		}
		/// <summary>
		/// Mean over the same clipped window as Median. For Ind=0 and Cnt=32, indices 0..31 give a
		/// mean of 32 values.
		/// </summary>
		public float Avr(float [] fpS, int Ind, int Cnt)
		{
			int Wgh = Cnt * 2 + 1;
			int Sz = 0;
			float fS = 0;
			for (int i=Ind-Cnt; i<Ind+Cnt; i++)
			{
				
				if ( (i >= 0) & (i < fpS.GetLongLength(0)) )
				{
					fS += fpS[i];
					Sz ++;
				}
			}
			Wgh = Sz;
			if (Wgh>0)
			{
				return (fS / Wgh);
			}
			else
			{
				return 0;
			}
		}

		public void MinMaxArr(float [] ArrL, ref float Min, ref float Max)
		{
			// Sentinels assume values within ±10000. An empty array leaves Min at 10000 and Max at
			// -10000.
			Max = -10000;
			Min =  10000;
			for (int i=0; i<ArrL.GetLongLength(0); i++)
				{
					float rr = ArrL[i];
					if (rr > Max) {Max = rr;}
					if (rr < Min) {Min = rr;}
				}
		}
		
		/// <summary>
		/// Arrays shorter than 10 are left untouched. Medians are written to a temporary array
		/// first, so each one reads unfiltered neighbours. The window has half-width 5.
		/// </summary>
		public void MedianFilter(ref float [] Arr)
		{
			if (Arr == null) {return;}
			if (Arr.GetLongLength(0) < 10) {return;}
      
			float [] fTempS = new float[Arr.GetLongLength(0)];
			float Min = 0, Max = 0;
			MinMaxArr(Arr, ref Min, ref Max);
			
			if (fTempS != null)
			{
				for (int j=0; j<Arr.GetLongLength(0); j++)
				{
					fTempS[j] = Median(Arr, j, 5);
				}
				for (int j=0; j<Arr.GetLongLength(0); j++)
				{
					Arr[j] = fTempS[j];
				}
				MinMaxArr(Arr, ref Min, ref Max);
				fTempS = null;
			}
		}

		/// <summary>
		/// Buffers like MedianFilter so that every mean uses the original values. Arrays under 10
		/// are unchanged.
		/// </summary>
		public void AvrFilter(ref float [] Arr, int HalfWidth)
		{
			if (Arr == null) {return;}
			if (Arr.GetLongLength(0) < 10) {return;}
			
			float [] fTempS = new float[Arr.GetLongLength(0)]; 
			if (fTempS != null)
			{
				for (int j=0; j<Arr.GetLongLength(0); j++)
				{
					fTempS[j] = Avr(Arr, j, HalfWidth);
				}
				for (int j=0; j<Arr.GetLongLength(0); j++)
				{
					Arr[j] = fTempS[j];
				}
				fTempS = null;
			}
		}

		/// <summary>
		/// The parameter hides the bProgress field; when it is true, the spectrum copy is skipped.
		/// Des records the last stage reached, so the log shows where an exception came from.
		/// Exceptions are logged and not rethrown.
		/// </summary>
		public void Recalc(bool bProgress)
		{
			string Des = "E1 ";
			try
			{
				Logger.LogInfo("");
				Draws.SetHRTFiltr((CSH.MainConfig.stSettings.HRTFiltr) ? 1 : 0);

				Draws.InitOffline();
				Des = "E2 ";
				for (int i=0; i<tData.RR.GetLongLength(0); i++)
				{
					Draws.SendRR((int)tData.RR[i]);
				}

				if (Form1.bUseBreath)
				{
					if (tData.Resp != null)
					{
						if (tData.bRespExist)
						{
							// Filtering writes back into tData.Resp, so every Recalc on the same
							// record smooths the stored array again.
							MedianFilter(ref tData.Resp);
							AvrFilter(ref tData.Resp, 32);
							for (int i=0; i<tData.Resp.GetLongLength(0); i++)
							{
								Draws.SendResp(tData.Resp[i]);
							}
						}
					}
				}
				Des = "E3 ";

				for (int i=0; i<tData.ECG.GetLongLength(0); i++)
				{
					Draws.SendBR(tData.ECG[i]);
				}
				Des = "E4 ";
				for (int i=0; i<tData.QRS.GetLongLength(0); i++)
				{
					Draws.SendTm(tData.QRS[i]);
				}
				Des = "E5 ";
				Draws.OfflineRecalc(tData.Window, tData.PartType);

				Des = "E6 ";
				// Only the last row's point count is kept, and Spectr.Set uses it for every row.
				int LL = Draws.GetSpectr3DLng();
				SpS = 0;
				for (int j=0; j<LL; j++)
				{
					SpS = Draws.GetSpectr3DPts(j);
				}
				Des = "E7 ";
				if (!bProgress)
				{
					Spectr.Set(LL, SpS);
					for (int i=0; i<LL; i++)
						{
							for (int j=0; j<SpS; j++)
								{
									float fSpectr = Draws.GetSpectr3D(i, j);
									Spectr.SetVal(i, j, fSpectr);
								}
						}
				}
				Des = "E8 ";

			}
			catch (Exception Ex)
			{
				LogFile.Append(" Exc:"+ Des + Ex.Message); 
			}
		}
	

		public void GetProgress(int ClientID, bool bOutProgressBar)
		{
			int Ind;
			// Marks Draws and tData as no longer holding the viewed session.
			bProgress = true;
			ProgressArr.Clear();
			DataDB C = new DataDB();
			DataService S = new DataService();
			System.Collections.ArrayList AL = new System.Collections.ArrayList();
				if (!CSH.MainConfig.stSettings.bAWS)
					{
						C.GetList(ClientID, ref AL, false);
					}
				else
					{
						S.GetAllSessions(ClientID, ref AL, bOutProgressBar);
					}


			tProgress tP = new tProgress(0);
			for (Ind=0; Ind<AL.Count; Ind++) 
				{
					// Walks the list from the end. Afterwards tData holds the record at AL[0], or
					// the last one fetched for it.
					int TInd = AL.Count-Ind-1;
					tData = (DataDB.stData)AL[TInd];
					bool bOk = false;
					if (!CSH.MainConfig.stSettings.bAWS)
						{
							if (C.GetRecord((int)tData.DataID, ref tData)) {Recalc(true); bOk = true;}
						}
					else
						{
							if (S.GetSession((int)tData.DataID, ref tData)) {Recalc(true); bOk = true;}
						}

					if (bOk)
					{
						// These reads return the results of the Recalc(true) call just above for
						// this session.
						Draws.GetValues(ref tP.HRT, ref tP.RSA, ref tP.BPR);
						Draws.GetTimes(ref tP.Low, ref tP.Med, ref tP.High, ref tP.Super);
						tP.Consistancy = Draws.GetConsistency();
						tP.RegPower = Draws.GetRegPower();
						tP.Date = tData.DateCreate;
						tP.Difficulty = tData.PartType;
						tP.Comodulation = GetComodulation();
						tP.RealBrRate = GetBreathRate();

						tP.Capability = Draws.Capability();
						tP.Sustainability = Draws.Sustainability();
						// tP is a struct, so Add boxes a copy, and reusing tP on the next pass
						// leaves stored entries unchanged.
						ProgressArr.Add(tP);
					}
				}
			C = null;
			S = null;
		}

        public string GetDates()
        {
            if (ProgressArr.Count > 0)
                {
                    tProgress tP1 = (tProgress)ProgressArr[0];
                    tProgress tP2 = (tProgress)ProgressArr[(ProgressArr.Count - 1)];
                    // The first and last entries are taken as the ends of the range. An empty list
                    // gives "***".
                    return tP1.Date.Date.ToShortDateString() + " - " + tP2.Date.Date.ToShortDateString();
                }
            else
            {
                return "***";
            }
        }

        /// <summary>
        /// Joins the names of the difficulty levels present (0, 1, 2) with " - ". With levels 0 and
        /// 2 present, cnt is 2, so the result is LevelName(0) + " - " + LevelName(2).
        /// </summary>
        public string GetLevelNames()
        {
            if (ProgressArr.Count > 0)
                {
                    int cntEasy = 0;
                    int cntMedium = 0;
                    int cntHard = 0;

                    for (int i=0; i<ProgressArr.Count; i++)
                    {
                        tProgress tP = (tProgress)ProgressArr[i];
                        switch (tP.Difficulty)
                        {
                            case 0: cntEasy = 1; break;
                            case 1: cntMedium = 1; break;
                            case 2: cntHard = 1; break;
                        }
                    }

                    int cnt = cntEasy + cntMedium + cntHard;
                    string s = "";
                    if (cntEasy > 0)
                    {
                        s = Score.LevelName(0);
                        s += cnt > 1 ? " - " : "";
                    }

                    if (cntMedium > 0)
                    {
                        s += Score.LevelName(1);
                        s += cntHard > 0 ? " - " : "";
                    }

                    if (cntHard > 0)
                    {
                        s += Score.LevelName(2);
                    }
                    return s;
            }
            else
            {
                return "***";
            }
        }

        public string GetSessions()
        {
            return ProgressArr.Count.ToString();
        }
				

		public bool SaveData(string Str)
			{
				// When nothing is being recorded, returns true without storing anything.
				if (bIsData)
				{
				DataDB DB = new DataDB();
				tData.ClientID = Form1.Current_Client.tClient.ClientID;
				tData.DateCreate = StartSession;
				tData.Note = Str;
				tData.PartType = CSH.MainConfig.stSettings.PlayerLevel;
				if (Form1.ST.ECG())
				{
					tData.DeviceType = 11; 
				}
				else
				{
					tData.DeviceType = 3; 
				}
				tData.SampleRate = Draws.GetSampleRate();
				tData.TestType = 1;
				tData.Time = Draws.GetSessionTime();
				tData.Window = Draws.GetSpectrWindow();
				tData.RR = new short[Draws.GetHRTSize()];
				for (int i=0; i<tData.RR.GetLongLength(0); i++)
				{
					tData.RR[i] = (short)Draws.GetHRT(i, 0);
				}

				tData.ECG = new float[Draws.GetBRSize()];
				for (int i=0; i<tData.ECG.GetLongLength(0); i++)
				{
					tData.ECG[i] = Draws.GetBR(i);
				}

				tData.QRS = new int[Draws.GetTickSize()];
				for (int i=0; i<tData.QRS.GetLongLength(0); i++)
				{
					tData.QRS[i] = (int)Draws.GetTick(i);
				}
				if (Form1.bUseBreath)
				{
					tData.Resp = new float[Draws.GetRespSize()];
					for (int i=0; i<tData.Resp.GetLongLength(0); i++)
					{
						float X = 0; Draws.GetRespData(i, ref X); tData.Resp[i] = X;
					}
				}
				else
				{
					tData.Resp = new float[1];
				}

				if (Form1.bUseRaw)
				{
					tData.Raw = new float[Draws.GetECGSize()];
					int i=0;
					for (i=0; i<tData.Raw.GetLongLength(0); i++)
					{
						tData.Raw[i] = Draws.GetECG(i);
					}
					tData.bRawExist = i > 2;
				}
				else
				{
					tData.Raw = new float[1];
					tData.bRawExist = false;
				}

					long ID = 0;
					// A record is stored only with more than 40 RR values. Otherwise false is
					// returned and bIsData stays true.
					if (tData.RR.Length > 40)
						{
							bool bOk = DB.AddRecord(ref tData, ref ID);
							if (bOk)
								{
									// Events are saved under the new record ID.
									SaveEvents(ID);
									bIsData = false;

									if (CSH.MainConfig.stSettings.bAutoExport)
										{
											AutoExport("", ID, true);
										}
								}
							DB = null;
							return bOk;
						}
					return false;
				}
				return true;
			}

		public void StartRecord()
			{
				bIsData = true;
				StartSession = DateTime.Now;
			}
		public bool IsData()
			{
				return bIsData;
			}

		public void ClearSelection()
			{
				SelectedSessionsArr.Clear();
			}
		public void AddSelection(int ID)
			{
				SelectedSessionsArr.Add(ID);
			}
		public int Selected()
			{
				return SelectedSessionsArr.Count;
			}
		/// <summary>
		/// Loads the chosen session without forcing, so an already loaded ID is not reloaded unless
		/// GetProgress has run.
		/// </summary>
		public bool SetSelection(int Ind)
			{
				if ((Ind >= 0) & (Ind < SelectedSessionsArr.Count))
				{
					SetCurrentSession((int)SelectedSessionsArr[Ind], false);
					return true;
				}
				else
				{
					return false;
				}
			}
		/// <summary>
		/// Out of range gives 0.
		/// </summary>
		public int GetSelection(int Ind)
			{
				if ((Ind >= 0) & (Ind < SelectedSessionsArr.Count))
				{
					return (int)SelectedSessionsArr[Ind];
				}
				else
				{
					return 0;
				}
			}
		public bool IsSelected(int ID)
			{
				for	(int i=0; i<SelectedSessionsArr.Count; i++)
				{
					if ((int)SelectedSessionsArr[i] == ID)
					{
						return true;
					}
				}
				return false;
			}


		public string GetBreathRateRef() 
			{
				return "3 - 25"; //The normal breathing rate ranges between 3 and 25 breaths per minute
			}
		public string GetComodulationRef() 
			{
				return "0 - 100"; 
			}
		public string GetAchScoreRef() 
			{
				return "0 - 100"; 
			}
		public string GetConsistencyRef() 
			{
				return "0 - 100"; 
			}
		public string GetRegPowerRef()
			{
				return "***"; 
			}
		public string GetPacerRateRef()
			{
				return "5 - 9"; 
			}

		/// <summary>
		/// At 55 seconds or more, the minute goes up and the seconds go to 0. At 5 seconds or less,
		/// with at least one minute, the seconds are dropped. Hours is not recomputed: for 3599
		/// with rounding, Min becomes 60 and the result is "60:00".
		/// </summary>
		private void RoundTime(ref int Hours, ref int Min, ref int Sec)
			{
				if (Sec >= 55)
				{
					Min ++; 
					Sec=0;
				}

				if ((Sec <= 5) && (Min > 0))
				{
					Sec =0;
				}
			}

		/// <summary>
		/// For 3725 seconds: Min 62, Sec 5, Hours 1. Rounding sets Sec to 0, then Min %= 60 gives
		/// "1:02:00". For 125 the result is "2:05", and 0 or less gives "**:**".
		/// </summary>
		public string GetSessionLength(int Time, bool bRound)
			{
				int Min, Sec, Hours;

				Min = Time / 60;
				Sec = Time % 60;
				Hours = Min / 60;
				if (bRound)
					{
						RoundTime(ref Hours, ref Min, ref Sec);
					}
				if (Time >= 3600)
				{
					Min %= 60;
					return String.Format("{0}:{1:00}:{2:00}", Hours, Min, Sec);
				}
				else
				{
					if (Time > 0)
					{
						return String.Format("{0}:{1:00}", Min, Sec);
					}
					else
					{
						return "**:**";
					}
				}
			}

		public string GetSessionLength(DataDB.stData tData, bool bRound)
			{
				return GetSessionLength(tData.Time, bRound);
			}

		/// <summary>
		/// Local mode only. A stored session of the client with the same DateCreate, PartType and
		/// Time counts as a duplicate, and its IDs are copied into Data. In remote mode it always
		/// returns false.
		/// </summary>
		public bool TestImportData(int ClientID, ref DataDB.stData Data)
		{
			if (!CSH.MainConfig.stSettings.bAWS)
				{
				DataDB.stData S = new DataDB.stData(0);
				DataDB C = new DataDB();
				ArrayList AL = new ArrayList();
				C.GetList(ClientID, ref AL, false);

				for (int i=0; i<AL.Count; i++)
					{
						S = (DataDB.stData)AL[i];
						if ( 
							 (S.DateCreate == Data.DateCreate) &&
							 (S.PartType == Data.PartType) &&
							 (S.Time == Data.Time) 
							)
							{

								Data.DataID = S.DataID;
								Data.ClientID = S.ClientID;
								return true;
							}
					}
					AL = null;
				}
			return false;
		}

		string CodeName(DateTime Date, long ID, bool bMale)
		{
			int Man = 1000000;
			// For ID 123 and male: 1000000 - 1230 + 1 = 998771. {7:0000} pads to at least four
			// digits.
			int Rr = (int)(Man - (ID%Man)*10 + (bMale ? 1 : 0));

			return String.Format("{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}{6:000}{7:0000}", Date.Year, Date.Month, Date.Day, Date.Hour, Date.Minute, Date.Second, Date.Millisecond, Rr);
		}

		/// <summary>
		/// Exports the current session without any message box, and only when CSH.bRTI is set.
		/// </summary>
		public bool AutoExport(string Dir)
		{
			if (!CSH.bRTI) { return false; }
			return AutoExport(Dir, Form1.Current_Session.tData.DataID, false);
		}

		/// <summary>
		/// Reads the record and names through Form1.Current_Session and Form1.Current_Client;
		/// SessionID only feeds the code. Dir is prefixed as is, so it needs a trailing separator.
		/// Failures are swallowed and return false.
		/// </summary>
		bool AutoExport(string Dir, long SessionID, bool bShowMessage)
		{
			if (!CSH.bRTI) { return false; }
			bool bOK = false;

			string Code = CodeName(Form1.Current_Session.tData.DateCreate, SessionID, (Form1.Current_Client.tClient.Sex > 0));

			string SFileName = Dir + "ht_" + Form1.Current_Client.tClient.LastName + "_" + Form1.Current_Client.tClient.FirstName + "_" + Code + ".asc";

			string Col = ",";
			
			try
			{
				using (StreamWriter sw = File.CreateText(SFileName))
				{
					// One line per beat, up to the shorter of RR and QRS.
					for (int i = 0; i < Form1.Current_Session.tData.RR.Length && i < Form1.Current_Session.tData.QRS.Length; i++)
					{
						string s = Form1.Current_Client.tClient.LastName;
						s += Col;
						s += Form1.Current_Client.tClient.FirstName;
						s += Col;
						s += Code;
						s += Col;

						// Each beat time is DateCreate plus its QRS offset from the first QRS,
						// added as milliseconds.
						double PartMs = Form1.Current_Session.tData.QRS[i] - (Form1.Current_Session.tData.QRS[0]);
						DateTime NewDate = Form1.Current_Session.tData.DateCreate.AddMilliseconds(PartMs);
						
						s += NewDate.Year;
						s += Col;
						s += NewDate.Month; 
						s += Col;
						s += NewDate.Day;
						s += Col;
						s += NewDate.Hour; 
						s += Col;
						s += NewDate.Minute; 
						s += Col;
						s += NewDate.Second; 
						s += Col;
						s += NewDate.Millisecond;
						s += Col;
						s += Form1.Current_Session.tData.RR[i];
						sw.WriteLine(s);
					}
				}
				bOK = true;
				if (bShowMessage)
				{
					System.Windows.Forms.MessageBox.Show(StringRS.GetString(StringID.SavedCSV), "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1 );
				}
			}
			catch
			{
				if (bShowMessage)
				{
					System.Windows.Forms.MessageBox.Show(StringRS.GetString(StringID.BadCSV), "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1 );
				}
			}
			return bOK;
		}

		/// <summary>
		/// Stamps each event with DataID before adding it. A failed record shows its message and
		/// the loop continues.
		/// </summary>
		public void SaveEvents(long DataID)
		{
			try
			{
			EventDB DB = new EventDB();
			for (int i=0; i<EventArr.Count; i++)
			{
				EventDB.stEvent E = EventArr[i];
				E.DataID = DataID;
				long ID = 0;
				try
				{
				DB.AddRecord(ref E, ref ID);
				}
				catch (Exception Ex)
				{
					System.Windows.Forms.MessageBox.Show(Ex.Message); 
				}
			}
			DB = null;
			}
			catch (Exception Ex)
			{
				System.Windows.Forms.MessageBox.Show(Ex.Message); 
			}
		}

		public void GetEvents(long DataID)
		{
			EventDB DB = new EventDB();
			// The list is passed by ref, so EventDB fills or replaces EventArr.
			DB.GetList(DataID, ref EventArr, false);
		}

		public void UpdateNotes()
		{
			EventDB DB = new EventDB();
			for (int i=0; i<EventArr.Count; i++)
			{
				EventDB.stEvent E = EventArr[i];
				// A marker of a session not stored yet (DataID 0) is saved with the session.
				if (E.bUpdated && E.DataID != 0)
				{
					DB.UpdateRecord(ref E);
				}
			}
			DB = null;
		}
	}
}
