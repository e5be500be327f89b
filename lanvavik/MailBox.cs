using System;

namespace lanvavik
{
    /// <summary>
    /// Averaging box of a trend: it collects input samples and gives out their mean once a
    /// block of Size samples is full.
    /// </summary>
    public class MailBox
    {
        private int Size = 1;
        private int Cnt = 0;
        private float Sum = 0;

        public MailBox()
        {
        }

        /// <summary>
        /// Sets the block size and drops a block already started.
        /// </summary>
        public void Set(int Sz)
        {
            Size = Sz;
            Cnt = 0;
            Sum = 0;
        }

        /// <summary>
        /// Returns true when Val completes a block; the block mean is then written to Last. For
        /// example, with Size 2 the values 70 and 80 give false, then true with Last 75.
        /// </summary>
        public bool Add(float Val, ref float Last)
        {
            Sum += Val;
            Cnt++;
            if (Cnt >= Size)
            {
                Last = Sum / Cnt;
                Sum = 0;
                Cnt = 0;
                return true;
            }
            return false;
        }
    }
}
