/*
 * Holds two sets of band values; IsPoint is true only when all four f-prefixed bands, fTime
 * excluded, are non-negative.
 */
using System.Windows.Forms;

namespace lanvavik
{
    public struct tBandTrend
    {
        public float fSuperb, fHigh, fMedium, fLow, fTime;
        public float Superb, High, Medium, Low, Time;
        public bool IsPoint()
        {
            return fSuperb >= 0 && fHigh >= 0 && fMedium >= 0 && fLow >= 0;
        }
    }
}
