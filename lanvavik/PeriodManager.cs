/*
 * Builds a two-period session plan, a baseline followed by a training period, and records each
 * period start as the session clock reaches it. Load fills Arr and works out each period's start
 * time, duration and share of the session. Tick is then called repeatedly: it reads
 * Draws.SessionTime and appends a Period event to the current session's EventArr the first time
 * the clock reaches each start. Reset clears the completed flags so the same plan can be replayed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization.Json;
using System.Drawing;

namespace lanvavik
{
    class PeriodManager
    {
        /// <summary>
        /// Sum of Trials * TrialLength over all periods, set by Load.
        /// </summary>
        public int SessionTime = 0;
        public int CurrentTime = 0;
        /// <summary>
        /// SessionTime minus CurrentTime. It goes negative once the clock passes the planned end.
        /// </summary>
        public int TimeToFinish = 0;
        public List<PeriodDB.stPeriod> Arr = new List<PeriodDB.stPeriod>();
        public PeriodManager()
        {
        }
        /// <summary>
        /// Builds the plan from the Baseline and Training lengths. For example, Baseline 120 and
        /// Training 300 give SessionTime 420. The baseline then starts at 0 with SessionPart
        /// 120/420 ≈ 0.29, and training starts at 120 with SessionPart ≈ 0.71. The method always
        /// returns true because two periods are added.
        /// </summary>
        public bool Load(int ApplicationID, int Baseline, int Training)
        {
            Arr.Clear();


            PeriodDB.stPeriod Str = new PeriodDB.stPeriod(1, 1, StringRS.GetString(StringID.IDS_BASELINE));
            Str.Trials = 1;
            Str.TrialLength = Baseline;
            Str.PeriodIndex = 0;
            Str.PeriodColor = Color.Yellow.ToArgb();
            
            PeriodDB.stPeriod Str2 = new PeriodDB.stPeriod(2, 1, StringRS.GetString(StringID.IDS_TRAINING));
            Str2.Trials = 1;
            Str2.TrialLength = Training;
            Str2.PeriodIndex = 1;
            Str2.PeriodColor = Color.OrangeRed.ToArgb();


            Arr.Add(Str); 
            Arr.Add(Str2); 

            SessionTime = 0;
            for (int I = 0; I < Arr.Count; I++)
            {
                PeriodDB.stPeriod s = Arr[I];
                SessionTime += s.Trials * s.TrialLength;
            }
            // When SessionTime is not positive this block is skipped, which avoids dividing by
            // zero. StartTime, PeriodTime and SessionPart then stay 0.
            if (SessionTime > 0)
            {
                float SectionTime = 0;
                for (int I = 0; I < Arr.Count; I++)
                {
                    PeriodDB.stPeriod s = Arr[I];
                    s.StartTime = SectionTime;
                    s.PeriodTime = (float)s.Trials * (float)s.TrialLength;
                    s.SessionPart = s.PeriodTime / SessionTime;
                    SectionTime += s.PeriodTime;
                    // Each element is a struct copy, so it must be stored back for the changes to
                    // take effect.
                    Arr[I] = s;
                }
            }
            return (Arr.Count > 0);
        }
        /// <summary>
        /// Clears bCompleted on every period so that Tick logs each start again.
        /// </summary>
        public void Reset()
        {
            for (int I = 0; I < Arr.Count; I++)
            {
                PeriodDB.stPeriod s = Arr[I];
                s.bCompleted = false;
                Arr[I] = s;
            }
        }
        /// <summary>
        /// Records at most one period start per call. Completed periods are skipped. The first
        /// uncompleted period is logged if CurrentTime has reached its StartTime; otherwise the
        /// scan stops, since later periods start no earlier. With the plan above, a tick at time 0
        /// logs the baseline, and the training start is logged on the first tick at or after 120.
        /// </summary>
        public void Tick()
        {
            CurrentTime = Draws.SessionTime();
            TimeToFinish = SessionTime - CurrentTime;
            if (SessionTime > 0)
            {
                for (int I = 0; I < Arr.Count; I++)
                {
                    PeriodDB.stPeriod s = Arr[I];
                    if (!s.bCompleted)
                    {
                        if (CurrentTime >= s.StartTime)
                        {
                            s.bCompleted = true;
                            EventDB.stEvent Event = new EventDB.stEvent(0);
                            Event.DateCreate = DateTime.Now;
                            Event.DataID = 0;
                            // Event IDs are numbered one past the current count of session events.
                            Event.EventID = Form1.Current_Session.EventArr.Count + 1;
                            Event.EventType = (int)EventDB.EventType.Period;
                            Event.Note = s.Name;
                            // The event is stamped with the planned start time, not with
                            // CurrentTime.
                            Event.Time = s.StartTime;
                            Form1.Current_Session.EventArr.Add(Event);
                            Arr[I] = s;
                            break;
                        }
                        else break;
                    }
                }
            }
        }
    }
}
