/*
 * Keeps a fixed-size window of plotted points and, when bAllTrendSave is set, a full history in
 * AllTr. Add sends each raw sample, converted to a rate if bRR is set, through MB. A point is
 * stored only when MB.Add returns true, and it is then either appended, scrolled in at the end, or
 * starts a new sweep. Shift, ChangeSweep, ChangeSize and Avr rebuild Arr from AllTr. AutoScale,
 * RoundScale and Normalize derive the vertical Beg/Gain range from the stored points.
 */
using System;
using System.Collections;

namespace lanvavik
{
//массив данных для графиков, работает по принципу фильтра FIFO
public class Trend
	{
	/// <summary>
	/// Only the first Fill entries hold data; entries past Fill may be stale after a rebuild.
	/// </summary>
	public float[] Arr;
	public int ASize;
	public int Portion = 8;
	public bool bOut = false;
	public int PortionInd;
	public bool bReady = false;
	public int Fill;
	public int TimeShift;
	public int TrendFreq;
	public float Beg;
	public float Gain;
	public float Update;
	public float TotalTime;
	public float EventTime;
	public float DevTime;
	public float PointUpdate;
	public MailBox MB = new MailBox();
	public bool bScroll;
	public bool bRoundScale = true;
	public float AutoGainStep = 2;
	public bool bNewSweep;
	public int LastOutPoint;
	public int LastX;
	public float LeftTime;
	public float LastVal;
	public int AvrFreq;
	public int ArrFilled;
	public int Sec = 1;
	public float SweepTime = 10;
	public float MinGain = 10;
	public float MaxGain = 100;
	public float MaxValue = 1000000;
	public float BegTime;

    public bool bRR;
    public bool bAncor; //lower border allways start from 0
    public bool bAutoScale;
    public bool bAllTrendSave;
    public bool bCheckLimits = true;
    public bool bOffline;
    public float MinBeg = 0;
    /// <summary>
    /// Boxed float history, appended only while bAllTrendSave is set; cleared by Reset.
    /// </summary>
    public ArrayList AllTr = new ArrayList();

    //конструктор по размеру
    public Trend (int Sz, int Freq, int Port, int InpFreq, float B, float G, bool bR)
		{
		// Example: Sz=600, Freq=4, InpFreq=100 gives Sec=25, Update=0.01 s per raw sample,
		// PointUpdate=0.04 s per stored point and SweepTime=24 s. Freq must be nonzero because of
		// the integer division.
		bRR = bR;
		bScroll = true;
		DevTime = 0;
		Beg = B;
		Gain = G;
		TrendFreq = InpFreq;
		Sec = InpFreq / Freq;
		Update = 1.0f / InpFreq;
		PointUpdate = Freq * Update;
		Portion = Port;
		AvrFreq = Freq;
		MB.Set(Freq);
		ASize = Sz;
		Arr = new float[ASize];
		SweepTime = ASize * PointUpdate;
		EventTime = 0;
		bNewSweep = true;
		LastOutPoint = 0;
		LastX = 0;
		LeftTime = 0;
		ArrFilled = 0;
		}

		//задать степень осреднения
	public void ChangeAvr (int Fr)
	    {
	    MB.Set(Fr);
	    PointUpdate = Fr * Update;
	    }
	/// <summary>
	/// Pos is a percentage (0-100) of the history beyond one window. With 1000 saved points,
	/// ASize=600 and Pos=50: Shift=400, FirstInd=200, and points 200..799 are copied. It does
	/// nothing unless the history is longer than the window.
	/// </summary>
	public void Shift (int Pos)
	{
		if (SweepTime > 0)
		{
		if (bAllTrendSave && bOffline)
		{

		int Shift = AllTr.Count - ASize;

		if (Shift > 0)
			{

			int FirstInd = Shift * Pos / 100;

				//(0-100%)

			Fill = 0;

			BegTime = FirstInd * PointUpdate;

			for (int i = 0; i + FirstInd < AllTr.Count; i++)
				{
				if (i < ASize)
					{
					LastVal = (float)AllTr[i + FirstInd];

					Arr[Fill] = LastVal;
					Fill++;
					}
				}

			}

		}

			}
	    }
		//изменить отрезок времени, который занимает массив
		public void ChangeSweep (float Sweep)
		{
			if (SweepTime > 0)
			{
			// Scales the point count to the new duration, e.g. ASize=600, SweepTime=24, Sweep=12
			// gives 300.
			int NSize = (int)(Sweep*ASize/SweepTime);
			ASize = NSize;
			Arr = new float[ASize];
			SweepTime = ASize * PointUpdate;
			Fill = 0;
			if (bAllTrendSave)
			{
				if (bOffline)
				{
					// Offline, the window is reloaded from the start of the history.
					BegTime = 0;
						for (int i = 0; i < AllTr.Count; i++)
							if (i < ASize)
							{
								LastVal = (float)AllTr[i];

								Arr[Fill] = LastVal;
								Fill++;
							}
							else
								break;
					}
				else
					{
						// Online, the whole history is replayed through the same
						// append/scroll/new-sweep rules as Add, so a scrolling trend ends holding
						// the latest points.
						SetStartTime();
						for (int i = 0; i < AllTr.Count; i++)
						{
						LastVal = (float)AllTr[i];

						if (Fill < ASize)
							{
							Arr[Fill] = LastVal;
							Fill++;
							if (PortionInd >= Portion)
								{
								bReady = true;
								PortionInd = 0;
								}
							}
						else
							{
							if (bScroll)
								{
								for (int j = 0; j < Fill - 1; j++) Arr[j] = Arr[j + 1];

								if (Fill - 1 >= 0 && Fill - 1 < ASize)
									{
									Arr[Fill - 1] = LastVal;
									}

								if (PortionInd >= Portion)
									{
									bReady = true;
									PortionInd = 0;
									}
								}
							else
								{
								bNewSweep = true;
								LastX = 0;
								Fill = 0;
								PortionInd = 0;
								LastOutPoint = 0;

								if (Fill >= 0 && Fill < ASize)
									{
									Arr[Fill] = LastVal;
									}
								Fill++;
								}
							}
						}
					}
				}
			}
		}
		//задать размер массива
	public void ChangeSize (int Size)
	    {
	    // Reloads only the first ASize saved points, so the window shows the beginning of the
	    // history.
	    ASize = Size;
	    Arr = new float[ASize];
	    SweepTime = ASize * PointUpdate;
	    Fill = 0;
	    if (bAllTrendSave)
		    {
		    for (int i = 0; i < AllTr.Count; i++)
				    if (i < ASize)
					    {
					    Arr[i] = (float)AllTr[i];
					    Fill = i + 1;
					    }
		    }
	    }

		//размер пространства
		public int Size ()
		{
			return (ASize);
		}
		 //добавить точку
	public bool Add (float Val)
	    {
	    if (bRR)
		    {
		    Val=ConvertRR(Val);
		    }
	    // LastVal is written and stored only when MB.Add returns true; all other raw samples
	    // change nothing here.
	    if (MB.Add(Val, ref LastVal))
		    {
		    if (bAllTrendSave)
			    AllTr.Add(LastVal);

		    TotalTime += PointUpdate;
		    SetStartTime();
		    PortionInd++;
		    if (ArrFilled < ASize) ArrFilled++;
		    // Three cases: room left, so append; full and scrolling, so drop the oldest and put
		    // LastVal last; full and not scrolling, so restart at index 0 and advance LeftTime by
		    // one sweep. bReady is raised after every Portion stored points.
		    if (Fill < ASize)
			    {
			    Arr[Fill] = LastVal;
			    Fill++;
			    if (PortionInd >= Portion)
				    {
				    bReady = true;
				    PortionInd = 0;
				    }
			    }
		    else
			    {
                if (bScroll)
				    {
				    TimeShift++;

				    for (int i = 0; i < Fill - 1; i++) Arr[i] = Arr[i + 1];

				    if (Fill - 1 >= 0 && Fill - 1 < ASize)
					    Arr[Fill - 1] = LastVal;
                    if (PortionInd >= Portion)
					    {
					    bReady = true;
					    PortionInd = 0;
					    }
				    }
			    else
				    {
				    bNewSweep = true;

				    LastX = 0;

				    Fill = 0;

				    PortionInd = 0;

				    LastOutPoint = 0;

				    if (Fill >= 0 && Fill < ASize)
					    Arr[Fill] = LastVal;

				    Fill++;

                    LeftTime += ASize * PointUpdate;

                    }

                }

            }
		return (bReady);
		}

		//сброс в стартовое состояние
	public void Reset ()
	    {
	    AllTr.Clear();
	    Fill = 0;
	    ArrFilled = 0;
	    TimeShift = 0;
	    PortionInd = 0;
	    TotalTime = 0;
	    // SetStartTime must follow clearing TotalTime so BegTime becomes 0.
	    SetStartTime();
	    bNewSweep = true;
	    LastOutPoint = 0;
	    LastX = 0;
	    }

		//последняя точка
		public float Last ()
		{
			// Returns 0 for an empty window.
			if (Fill - 1 >= 0 && Fill - 1 < ASize)
				return (Arr[Fill - 1]);
			else
				return (0);
		}

		public float PointTime (int Ind)
		{
			// Counts in raw-sample time (Update), offset by the number of scroll steps. PointTime2
			// instead counts in stored-point time.
			return ((TimeShift + Ind) * Update);
		}

	    public void SetEvent ()
	    {
	    EventTime = TotalTime;
	    }

        public void SetEvent(float Time)
        {
        EventTime=Time;
        }

        public void ClearEvent()
	    {
	    EventTime = 0;
	    }

		//массив заполнен
		public bool Filled ()
		{
			return (Fill >= ASize);
		}

	    //ликвидация массива
	    public void Free()
	    {
	    Arr=null;
	    }

		//преобразования в сердечный ритм
		private float ConvertRR (float Val)
		{
			// Turns a millisecond interval into a per-minute rate, e.g. 800 becomes 75. Zero and
			// negative values pass through unchanged.
			if (Val > 0)
				{
				return (60000.0f / (float)Val);
				}
			return (Val);
		}

	    //округление чтобы значения по вертикали были кратны
	    public void RoundScale (int Base, int Grids)
	    {
	    // Rounds Gain up to a multiple of Base*Grids. Example with Gain=37, Base=5, Grids=4:
	    // 37/4=9, 9/5=1, 1+1=2, then 2*5*4=40. An exact multiple such as 40 still grows, to 60.
	    // Beg is floored to a multiple of Base, e.g. 12.3 becomes 10.
	    int LGain = (int)Gain;

	    LGain /= Grids;

	    LGain /= Base;

	    LGain++;

	    LGain *= Base;

	    LGain *= Grids;

	    Gain = LGain;

	    int LBeg = (int)Math.Floor(Beg / Base);
	    LBeg *= Base;

	    if (bAncor)
		    Beg = LBeg;
	    else
		    {
		    LBeg = (int)Math.Floor(Beg / Base);
		    LBeg *= Base;
		    Beg = LBeg;
		    }

		    // Clamps are applied after rounding, so Gain may end up not being a multiple.
		    if (Gain > MaxGain) Gain = MaxGain;
		    if (Gain < MinGain) Gain = MinGain;
		    if (Beg < MinBeg) Beg = MinBeg;
		    if ((Beg + Gain) > MaxValue)
			    Beg = MaxValue - Gain;
	    }

        /// <summary>
        /// Rounds up only when there is a remainder. 37 gives xx=1.85, which is more than 1, so the
        /// result is 40. 40 gives xx=2, which is not more than 2, so it stays 40.
        /// </summary>
        public void RoundScale(ref float _Beg, ref float _Gain, int Base, int Grids)
        {
            if (_Beg < MinBeg) _Beg = MinBeg;

            int LGain = (int)_Gain;
            float FGain = _Gain;
            LGain /= Grids;
            LGain /= Base;

            float xx = FGain / Grids;
            xx /= Base;
            if (xx > LGain) LGain++;

            LGain *= Base;
            LGain *= Grids;

            _Gain = LGain;

            int LBeg = (int)Math.Floor(_Beg / Base);

            LBeg *= Base;

            _Beg = LBeg;
        }

        //авторасчет границ по тренду
        public bool AutoScale (float Min, float Max)
		{
		if (!bAutoScale) return false;
			
		return (_AutoScale(Min, Max));
		}
		public bool AutoScale ()
		{
		if (!bAutoScale) return false;

        // Sentinels: with Fill=0, Max stays below Min and _AutoScale returns false.
        float Max = -10000;
        float Min = 10000;
		for (int I = 0; I < Fill; I++)
			{
			float V = Arr[I];
			if (V > Max) Max = V;
			if (V < Min) Min = V;
			}
		return (_AutoScale(Min, Max));
		}

		public bool _AutoScale (float Min, float Max)
		{
			float OldGain = Gain;
			float OldBeg = Beg;

			if (Max > Min)
			{
				// Example: Min=10, Max=20, AutoGainStep=2 gives Gain=20 and a centred Beg=15-10=5.
				Gain = (Max - Min) * AutoGainStep;
				if (bAncor)
					Beg = 0;
				else
					if (bCheckLimits)
				    {
					Beg = (Min + Max) / 2 - Gain / 2;
					if (Beg < MinBeg)
						{
						Beg = MinBeg;
                        if (Beg + Gain < Max) Gain = (Max - Beg) * AutoGainStep;
						}
				    }
				else Beg = (Max + Min) / 2 - Gain / 2;

                // Returns true only when the range actually changed, so callers can skip
                // redrawing.
                if (MaxGain >= 20 && bRoundScale) RoundScale(5, 4);

                if (Gain != OldGain || Beg!= OldBeg)
                    return (true);
			}

		return (false);
		}

		//переключение режимов РР/ЧСС
		public void RR_HRT (bool bFlag)
		{
		bRR = bFlag;
		// ConvertRR is its own inverse (60000/(60000/x)=x), so the same call converts in either
		// direction whatever bFlag is.
		for (int i = 0; i < Fill; i++) Arr[i] = ConvertRR(Arr[i]);
		}

		//нормировка тренда
		public void Normalize (float NGain, float NBeg)
		{
		float Min = 10000;

		//standart scaling of HRT signal

		float Max = -10000;
		for (int I = 0; I < Fill; I++)
			{
			float V = Arr[I];
			if (V > Max) Max = V;
			if (V < Min) Min = V;
			}

		if (Max > Min)
			{
			// First maps the data linearly onto NBeg..NBeg+NGain. Then it subtracts a moving mean
			// over a window of Fill/6 points, read from an unmodified clone. Example: Fill=60
			// gives Win=10, and i=0 averages indices 0..4.
			for (int i = 0; i < Fill; i++) Arr[i] = NBeg + (Arr[i] - Min) * NGain / (Max - Min);
			Gain = NGain;
			Beg = NBeg;

			int Win = Fill / 6;
			if (Win > 0)
				{
				float[] NewArr = (float[])Arr.Clone();

				for (int i = 0; i < Fill; i++)
					{
					int Beg_Ind = i - Win / 2;
					int End_Ind = i + Win / 2;
					if (Beg_Ind < 0) Beg_Ind = 0;
					if (End_Ind > Fill) End_Ind = Fill;

					float Sum = 0;
					int Cnt = 0;

					for (int j = Beg_Ind; j < End_Ind; j++)
						{
						Sum += NewArr[j];
						Cnt++;
						}
					if (Cnt > 0) Sum /= Cnt;
					Arr[i] -= Sum;
					}
				}
			}

		}

        //вернуть значение по индексу в массиве
        public float GetVal (int Ind)
		{
		// Checks against the array length, not Fill, so unfilled slots can be returned.
		// Out-of-range indexes give 0.
		if (Ind >= 0 && Ind < Arr.GetLongLength(0))
			return (Arr[Ind]);
		else
			return (0);
		}

		//осредненное значение тренда
		public float GetMeanValue (ref float Min, ref float Max)
		{
		float Mean = 0;

		Max = -10000;
		Min = 10000;

		for (int i = 0; i < Fill; i++)
			{
			float Val = Arr[i];
			if (Val > Max) Max = Val;
			if (Val < Min) Min = Val;
			Mean += Val;
			}

		if (Fill > 0) Mean /= Fill;

		// Sq is the root mean square of the values, not their deviation. The returned mean uses
		// only values strictly inside Mean±2*Sq, and it is 0 when none qualify.
		double Sq = 0;
		for (int i=0; i < Fill; i++) Sq += Math.Pow(Arr[i], 2);

		if (Fill > 0) Sq = Math.Sqrt(Sq / Fill);

		float MeanV = 0;
		int Cnt = 0;

		for (int i = 0; i < Fill; i++)
			{
			float Val = Arr[i];
			if ((Val > Mean - Sq * 2) && (Val < Mean + Sq * 2))
				{
				MeanV += Val;
				Cnt++;
				}
			}

		if (Cnt > 0) MeanV /= Cnt;

		return (MeanV);
		}

		//установить стартовое время
		public void SetStartTime ()
		{
		// BegTime is the time of the window's left edge, never below 0.
		float Swp = TotalTime - SweepTime;
		if (Swp < 0) Swp = 0;
		BegTime = Swp;
		}

		//найти время точки
		public float PointTime2 (int Ind)
		{
			return (PointUpdate * Ind);
		}

		//прочитан ли весь файл
		public bool IsComplete ()
		{
			// True once the window has reached within one point of the end of the saved history.
			return (bAllTrendSave && (Fill + 1 >= AllTr.Count));
		}

		//дополнительное сглаживание
		public void Avr (int HalfWidth)
		{
		// Needs both the HRTFiltr setting and a saved history.
		if (!CSH.MainConfig.stSettings.HRTFiltr || !bAllTrendSave) return;

        float[] cArr = (float[])AllTr.ToArray(typeof(float));

			Form1.Current_Session.AvrFilter(ref cArr, HalfWidth);

			AllTr.Clear();

			for (int i = 0; i < cArr.GetLongLength(0); i++) AllTr.Add(cArr[i]);

			// After the history is replaced, the window is reloaded from the start of the filtered
			// history.
			ChangeSize(ASize);

			cArr=null;

		}
	}
}
