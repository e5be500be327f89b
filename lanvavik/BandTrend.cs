using System;
using System.Collections;
using System.Drawing;

namespace lanvavik
{
    /// <summary>
    /// Score band levels that change over the session (the accumulated score target), one
    /// tBandTrend point per Interval, taken from the engine by SetBands.
    /// </summary>
    public class BandTrend
    {
        public ArrayList Arr = new ArrayList();
        /// <summary>
        /// Seconds between two points.
        /// </summary>
        public float Interval = 0.5f;

        public BandTrend()
        {
        }

        public void Init()
        {
            Arr.Clear();
        }

        /// <summary>
        /// Lets the engine work out the band trends, then reads point after point until the
        /// engine has none left. Interval is in milliseconds.
        /// </summary>
        public void SetBands(int wBaseline, int Time, int _Interval, int Level)
        {
            Arr.Clear();
            Interval = _Interval / 1000.0f;
            Draws.CalcBandTrends(wBaseline, Time, _Interval, Level);

            float Superb = 0, High = 0, Medium = 0, Low = 0;
            for (int i = 0; Draws.GetSuperb(i, 0, ref Superb) > 0; i++)
            {
                Draws.GetHigh(i, 0, ref High);
                Draws.GetMed(i, 0, ref Medium);
                Draws.GetLow(i, 0, ref Low);

                tBandTrend P = new tBandTrend();
                P.fSuperb = Superb;
                P.fHigh = High;
                P.fMedium = Medium;
                P.fLow = Low;
                P.fTime = i * Interval;
                Arr.Add(P);
            }
        }

        /// <summary>
        /// Band levels at Time, or false when there is no point there.
        /// </summary>
        public bool GetBands(float Time, ref float Low, ref float Medium, ref float High)
        {
            if (Arr.Count < 1 || Interval <= 0)
                return false;
            int Ind = (int)(Time / Interval);
            if (Ind < 0) Ind = 0;
            if (Ind >= Arr.Count) Ind = Arr.Count - 1;
            tBandTrend P = (tBandTrend)Arr[Ind];
            if (!P.IsPoint())
                return false;
            Low = P.fLow;
            Medium = P.fMedium;
            High = P.fHigh;
            return true;
        }

        int YScaling(float Val, int by, int dy, float Beg, float Gain)
        {
            int y = (int)(by + dy - (Val - Beg) * dy / Gain);
            if (y > by + dy) y = by + dy;
            if (y < by) y = by;
            return y;
        }

        /// <summary>
        /// Fills the time window BegTime..BegTime + SweepTime of the area x, y, dx, dy with one
        /// column per point: superb above High, high down to Medium, medium down to Low and low
        /// to the bottom. Points that are not points (IsPoint false) are left empty.
        /// </summary>
        public void Draw(Graphics g, float BegTime, float SweepTime, int x, int y, int dx, int dy,
            float Beg, float Dim, Brush brSuper, Brush brHigh, Brush brMed, Brush brLow)
        {
            if (SweepTime <= 0 || Dim == 0)
                return;
            for (int i = 0; i < Arr.Count; i++)
            {
                tBandTrend P = (tBandTrend)Arr[i];
                if (!P.IsPoint())
                    continue;
                float T1 = P.fTime - BegTime;
                float T2 = T1 + Interval;
                if (T2 < 0 || T1 > SweepTime)
                    continue;
                int x1 = x + (int)(T1 * dx / SweepTime);
                int x2 = x + (int)(T2 * dx / SweepTime);
                if (x1 < x) x1 = x;
                if (x2 > x + dx) x2 = x + dx;
                if (x2 <= x1)
                    continue;

                int YHigh = YScaling(P.fHigh, y, dy, Beg, Dim);
                int YMed = YScaling(P.fMedium, y, dy, Beg, Dim);
                int YLow = YScaling(P.fLow, y, dy, Beg, Dim);
                g.FillRectangle(brSuper, x1, y, x2 - x1, YHigh - y);
                g.FillRectangle(brHigh, x1, YHigh, x2 - x1, YMed - YHigh);
                g.FillRectangle(brMed, x1, YMed, x2 - x1, YLow - YMed);
                g.FillRectangle(brLow, x1, YLow, x2 - x1, y + dy - YLow);
            }
        }
    }
}
