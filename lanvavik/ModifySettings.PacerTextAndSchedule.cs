/*
 * Handles the settings form's pacer-text and schedule controls. Most handlers only call
 * ChangedData so the form registers an edit. The size and opacity handlers parse, clamp and write
 * back pairs of text boxes. SetScheduleData loads the schedule page from RegistrData and
 * GetScheduleData writes it back; both pick device slot 0 for the home edition and 1 otherwise.
 * Message position is stored as one int holding a horizontal bit (1, 2, 4) and a vertical bit (8,
 * 16, 32).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;

namespace lanvavik
{
	public partial class ModifySettings :BaseForm
	{
        private void chbTextPacer_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the text pacer unchecks the standard, expanding and fading options;
            // unchecking it leaves the others as they are.
            if (chbTextPacer.Checked)
            {
                cbStandardPacer.Checked = !chbTextPacer.Checked;
                chbExpandingText.Checked = !chbTextPacer.Checked;
                chbFadingTextImage.Checked = !chbTextPacer.Checked;
            }
            ChangedData();
        }

        /// <summary>
        /// Parses both sizes, falling back to 100 (max) and 0 (min) when parsing fails, clamps max
        /// to at most 100 and min to at least 0, then raises max to min. Example: max "30", min
        /// "50" gives max 50, min 50; max "abc", min "-5" gives 100 and 0.
        /// </summary>
        void GetExpandingTextSize()
        {
            try
            {
                ExpandingTextMaximizeSize = Convert.ToInt32(tbExpandingTextMaximizeSize.Text);
            }
            catch
            {
                ExpandingTextMaximizeSize = 100;
            }

            try
            {
                ExpandingTextMinimizeSize = Convert.ToInt32(tbExpandingTextMinimizeSize.Text);
            }
            catch
            {
                ExpandingTextMinimizeSize = 0;
            }
            if (ExpandingTextMaximizeSize > 100)
            {
                ExpandingTextMaximizeSize = 100;
            }
            if (ExpandingTextMinimizeSize < 0)
            {
                ExpandingTextMinimizeSize = 0;
            }
            if (ExpandingTextMaximizeSize < ExpandingTextMinimizeSize)
            {
                ExpandingTextMaximizeSize = ExpandingTextMinimizeSize;
            }
        }

        private void tbExpandingTextMaximizeSize_Leave(object sender, EventArgs e)
        {
            GetExpandingTextSize();
            if (ExpandingTextMaximizeSize < ExpandingTextMinimizeSize)
            {
                ExpandingTextMaximizeSize = ExpandingTextMinimizeSize;
            }
            if (ExpandingTextMaximizeSize > 100)
            {
                ExpandingTextMaximizeSize = 100;
            }
            // Writes the normalized values back, so a box the user left invalid shows the value
            // actually used.
            tbExpandingTextMaximizeSize.Text = ExpandingTextMaximizeSize.ToString();
            tbExpandingTextMinimizeSize.Text = ExpandingTextMinimizeSize.ToString();
        }
        private void tbExpandingTextMinimizeSize_Leave(object sender, EventArgs e)
        {
            // Example: min "abc" becomes 0 through the parse fallback, and both boxes are
            // rewritten with the final pair.
            GetExpandingTextSize();
            if (ExpandingTextMaximizeSize < ExpandingTextMinimizeSize)
            {
                ExpandingTextMinimizeSize = ExpandingTextMaximizeSize;
            }
            if (ExpandingTextMinimizeSize < 0)
            {
                ExpandingTextMinimizeSize = 0;
            }
            tbExpandingTextMaximizeSize.Text = ExpandingTextMaximizeSize.ToString();
            tbExpandingTextMinimizeSize.Text = ExpandingTextMinimizeSize.ToString();
        }

        /// <summary>
        /// Parses both opacities, falling back to 0 (min) and 100 (max) when parsing fails, and
        /// clamps them to 0..100. Unlike the expanding sizes, a crossed pair lowers the minimum:
        /// min 80, max 40 gives min 40, max 40.
        /// </summary>
        void GetFadingOpacity()
        {
            try
            {
                FadingMinimalOpacity = Convert.ToInt32(tbFadingMinimalOpacity.Text);
            }
            catch
            {
                FadingMinimalOpacity = 0;
            }
            try
            {
                FadingMaximalOpacity = Convert.ToInt32(tbFadingMaximalOpacity.Text);
            }
            catch
            {
                FadingMaximalOpacity = 100;
            }
            if (FadingMinimalOpacity < 0)
            {
                FadingMinimalOpacity = 0;
            }
            if (FadingMaximalOpacity > 100)
            {
                FadingMaximalOpacity = 100;
            }
            if (FadingMaximalOpacity < FadingMinimalOpacity)
            {
                FadingMinimalOpacity = FadingMaximalOpacity;
            }
        }
        private void tbFadingMinimalOpacity_Leave(object sender, EventArgs e)
        {
            GetFadingOpacity();
            if (FadingMaximalOpacity < FadingMinimalOpacity)
            {
                FadingMinimalOpacity = FadingMaximalOpacity;
            }
            if (FadingMinimalOpacity < 0)
            {
                FadingMinimalOpacity = 0;
            }
            tbFadingMinimalOpacity.Text = FadingMinimalOpacity.ToString();
            tbFadingMaximalOpacity.Text = FadingMaximalOpacity.ToString();
        }

        private void tbFadingMaximalOpacity_TextChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void tbFadingMaximalOpacity_Leave(object sender, EventArgs e)
        {
            // Both boxes are rewritten, so a minimum changed by GetFadingOpacity also shows in the
            // minimum box.
            GetFadingOpacity();
            if (FadingMaximalOpacity < FadingMinimalOpacity)
            {
                FadingMaximalOpacity = FadingMinimalOpacity;
            }
            if (FadingMaximalOpacity > 100)
            {
                FadingMaximalOpacity = 100;
            }
            tbFadingMinimalOpacity.Text = FadingMinimalOpacity.ToString();
            tbFadingMaximalOpacity.Text = FadingMaximalOpacity.ToString();
        }

        private void ExpandingColorVal_Click(object sender, System.EventArgs e)
        {
            // The dialog starts at the swatch's current color. The swatch changes only on OK, but
            // ChangedData is called even when the dialog is cancelled.
            ColorDialog MyDialog = new ColorDialog();
            MyDialog.Color = ExpandingColorVal.BackColor;
            if (MyDialog.ShowDialog() == DialogResult.OK)
            { 
                ExpandingColorVal.BackColor = MyDialog.Color;
            }
            ChangedData();
        }

        private void FadingColorVal_Click(object sender, System.EventArgs e)
        {
            ColorDialog MyDialog = new ColorDialog();
            MyDialog.Color = FadingColorVal.BackColor;
            if (MyDialog.ShowDialog() == DialogResult.OK)
            {
                FadingColorVal.BackColor = MyDialog.Color;
            }
            ChangedData();
        }
        private void PacerPanel1_Paint(object sender, PaintEventArgs e)
        {
        }

        private void MovingColorVal_Click(object sender, System.EventArgs e)
        {
            ColorDialog MyDialog = new ColorDialog();
            MyDialog.Color = MovingColorVal.BackColor;
            if (MyDialog.ShowDialog() == DialogResult.OK)
            {
                MovingColorVal.BackColor = MyDialog.Color;
            }
            ChangedData();
        }

        /// <summary>
        /// Wraps a repeat interval in minutes so the combo box can show it as text through
        /// ToString.
        /// </summary>
        public class Interval
        {
            public int IntervalVal;
            public override string ToString()
            {
                string Res;

                // Values of 60 or more are shown in whole hours with integer division: 120 shows
                // "2" plus the hours word, and 90 would show "1". Below 60 the value is shown in
                // minutes.
                if (IntervalVal >= 60)
                {
                    Res = (IntervalVal / 60).ToString();
                    Res = Res + " " + StringRS.GetString(StringID.Hours);
                }
                else
                {
                    Res = IntervalVal.ToString();
                    Res = Res + " " + StringRS.GetString(StringID.Minutes);
                }
                return Res;
            }

            public Interval(int Val)
            {
                IntervalVal = Val;
            }
        }

        /// <summary>
        /// Fills the repeat list with 30 minutes and 1 to 6 hours, all stored as minutes.
        /// </summary>
        void FillIntervalCB()
        {
            RepeatInterval.Items.Clear();
            RepeatInterval.Items.Add(new Interval(30));
            RepeatInterval.Items.Add(new Interval(60));
            RepeatInterval.Items.Add(new Interval(120));
            RepeatInterval.Items.Add(new Interval(180));
            RepeatInterval.Items.Add(new Interval(240));
            RepeatInterval.Items.Add(new Interval(300));
            RepeatInterval.Items.Add(new Interval(360));
        }

        /// <summary>
        /// Selects the entry whose minute value equals Val. Any other value, including 0 meaning no
        /// repeat, falls back to the first entry (30 minutes).
        /// </summary>
        void SetInterval(int Val)
        {
            for (int i = 0; i < RepeatInterval.Items.Count; i++)
            {
                if (((Interval)RepeatInterval.Items[i]).IntervalVal == Val)
                {
                    RepeatInterval.SelectedIndex = i;
                    return;
                }
            }
            if (RepeatInterval.Items.Count > 0)
            {
                RepeatInterval.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Returns the minutes of the selected entry, or 0 when the index is at or beyond the item
        /// count.
        /// </summary>
        int GetInterval()
        {
            if (RepeatInterval.SelectedIndex < RepeatInterval.Items.Count)
            {
                return ((Interval)RepeatInterval.Items[RepeatInterval.SelectedIndex]).IntervalVal;
            }
            else
            {
                return 0;
            }
        }

        void SetScheduleData()
        {
            // Slot 0 is used for the home edition and 1 otherwise; GetScheduleData and
            // Preview_Click pick the slot the same way.
            int DevNmb = CSH.bStressSweeperHomeEdition ? 0 : 1;
            // If any RegistrData call throws, the exception is swallowed and the controls after
            // that point keep their previous values.
            try
            {
                EnableSchedule.Checked = RegistrData.GetEnableSchedule(DevNmb);
                // The stored repeat value serves as both the on/off flag (greater than 0) and the
                // interval in minutes.
                int Val = RegistrData.GetRepeat(DevNmb);
                RepeatAction.Checked = (Val > 0);
                TimeStr ts = RegistrData.GetFirstStart(DevNmb);
                // Only the stored hour, minute and second are kept; they are combined with today's
                // date because the picker needs a full DateTime.
                StartTime.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, ts.Hour, ts.Min, ts.Sec);
                SetInterval(Val);
                RegistrData.GetBkImageFile(DevNmb, ref ScheduleBkImageFile);
                ScheduleBk.ImageCB(ScheduleBkImageFile, false);
                // Each local holds a default that stays in use if the matching RegistrData getter
                // leaves it unchanged.
                int fontsize = 10;
                RegistrData.GetMessageFontSize(DevNmb, ref fontsize);
                MessageFontSize.Text = fontsize.ToString();
                string Message = "";
                RegistrData.GetMessage(DevNmb, ref Message);
                this.Message.Text = Message;
                int MessageFontColor = 0;
                RegistrData.GetMessageFontColor(DevNmb, ref MessageFontColor);
                ScheduleTextColor.BackColor = System.Drawing.Color.FromArgb(MessageFontColor);
                int dur = 1;
                RegistrData.GetMessageDuration(DevNmb, ref dur);
                MessageDuration.Text = dur. ToString();
                int pos = 0;
                RegistrData.GetMessagePosition(DevNmb, ref pos);
                // Each radio button is set from its own bit. Example: a stored value of 34 (2 +
                // 32) checks HCenter and Bottom.
                MessagePositionLeft.Checked = ((pos & 1) > 0);
                MessagePositionHCenter.Checked = ((pos & 2) > 0);
                MessagePositionRight.Checked = ((pos & 4) > 0);
                MessagePositionTop.Checked = ((pos & 8) > 0);
                MessagePositionVCenter.Checked = ((pos & 16) > 0);
                MessagePositionBottom.Checked = ((pos & 32) > 0);
            }
            catch
            {
            }

        }

        void GetScheduleData()
        {
            int DevNmb = CSH.bStressSweeperHomeEdition ? 0 : 1;
            try
            {
                RegistrData.SetEnableSchedule(DevNmb, EnableSchedule.Checked);
                int Val = GetInterval();
                // An unchecked repeat box saves 0, whatever interval is selected.
                if (!RepeatAction.Checked)
                {
                    Val = 0;
                }
                RegistrData.SetRepeat(DevNmb, Val);
                TimeStr FirstStart = new TimeStr(true);
                FirstStart.Hour = StartTime.Value.Hour;
                FirstStart.Min = StartTime.Value.Minute;
                FirstStart.Sec = StartTime.Value.Second;
                RegistrData.SetFirstStart(DevNmb, FirstStart);
                ScheduleBk.GetImageCB(ref ScheduleBkImageFile);
                RegistrData.SetBkImageFile(DevNmb, ref ScheduleBkImageFile);
                // Failed parses keep the defaults of 10 for font size and 1 for duration instead
                // of aborting the save.
                int fontsize = 10;
                try
                {
                    fontsize = Convert.ToInt32(MessageFontSize.Text);
                }
                catch
                {
                }
                RegistrData.SetMessageFontSize(DevNmb, fontsize);
                RegistrData.SetMessage(DevNmb, this.Message.Text);
                RegistrData.SetMessageFontColor(DevNmb, ScheduleTextColor.BackColor.ToArgb());
                int dur = 1;
                try
                {
                    dur = Convert.ToInt32(MessageDuration.Text);
                }
                catch
                {
                }
                RegistrData.SetMessageDuration(DevNmb, dur);
                int pos = 0;
                // Only the first checked button in each group is counted, so pos holds at most one
                // horizontal and one vertical bit. Example: HCenter with Bottom saves 2 + 32 = 34;
                // with no button checked, 0 is saved.
                if (MessagePositionLeft.Checked)
                {
                    pos = 1;
                }
                else if (MessagePositionHCenter.Checked)
                {
                    pos = 2;
                }
                else if (MessagePositionRight.Checked)
                {
                    pos = 4;
                }
                if (MessagePositionTop.Checked)
                {
                    pos += 8;
                }
                else if (MessagePositionVCenter.Checked)
                {
                    pos += 16;
                }
                else if (MessagePositionBottom.Checked)
                {
                    pos += 32;
                }
                RegistrData.SetMessagePosition(DevNmb, pos);
            }
            catch
            {
            }
        }

        private void EnableSchedule_CheckedChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void RepeatAction_CheckedChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void StartTime_ValueChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void RepeatInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void MovingDirecton_CheckedChanged(object sender, EventArgs e)
        {
            // MovingDirecton and Horizontal are kept opposite. Setting one fires the other's
            // handler, which sets the first to the value it already has, so the exchange stops
            // after one round.
            if (MovingDirecton.Checked)
            {
                Horizontal.Checked = false;
            }
            else
            {
                Horizontal.Checked = true;
            }
            ChangedData();
        }

        private void Horizontal_CheckedChanged(object sender, EventArgs e)
        {
            if (Horizontal.Checked)
            {
                MovingDirecton.Checked = false;
            }
            else
            {
                MovingDirecton.Checked = true;
            }
            ChangedData();
        }

        private void myLabel9_Click(object sender, EventArgs e)
        {

        }

        private void AddScheduleBkImage_Click(object sender, EventArgs e)
        {
            string Res = "";
            if (GetImageFile(ref Res))
            {
                ScheduleBk.ImageCB(Res, false);
            }
            ChangedData();
        }

        private void Message_TextChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void ScheduleTextColor_Click(object sender, EventArgs e)
        {
            ColorDialog cdlg = new ColorDialog();
            cdlg.Color = ScheduleTextColor.BackColor;
            // Every result except Cancel applies the color.
            if (cdlg.ShowDialog() != DialogResult.Cancel)
            {
                ScheduleTextColor.BackColor = cdlg.Color;
                ChangedData();
            }
            ChangedData();
        }

        private void SchedulePanel_Paint(object sender, PaintEventArgs e)
        {
            ChangedData();
        }

        private void chbTextInBall_CheckedChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void tbMovingTextExhale_TextChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void MessageDuration_TextChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void chbFontChangeColor_CheckedChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void InhalePauseText_TextChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void InhaleText_TextChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void ExhalePauseText_TextChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void ExhaleText_TextChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void MovingFontSizeVal_TextChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void chbExpandingTextRandom_CheckedChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void FadingFontSizeVal_TextChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void BkSoundCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void FBImageCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void ATime30S_CheckedChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void ScheduleBk_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void MessageFontSize_TextChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        /// <summary>
        /// An empty SL text unchecks and disables UseSLText, so that option cannot stay on with no
        /// text; any text enables it again.
        /// </summary>
        void CheckSLTextTB()
        {
            if (SLTextTB.Text.Length == 0)
            {
                UseSLText.Checked = false;
                UseSLText.Enabled = false;
            }
            else
            {
                UseSLText.Enabled = true;
            }
        }

        private void SLTextTB_TextChanged(object sender, EventArgs e)
        {
            CheckSLTextTB();
            ChangedData();
        }

        private void tbOpacity_TextChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void MessagePositionLeft_CheckedChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void MessagePositionHCenter_CheckedChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void MessagePositionRight_CheckedChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void MessagePositionTop_CheckedChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void MessagePositionVCenter_CheckedChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void MessagePositionBottom_CheckedChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        private void Preview_Click(object sender, EventArgs e)
        {
            // Saves the current schedule settings first, then sets the update flag for the same
            // device slot, so the preview reflects the form as it stands.
            int DevNmb = CSH.bStressSweeperHomeEdition ? 0 : 1;
            GetScheduleData();
            RegistrData.SetUpdate(DevNmb, 1);
        }

        private void AddPacerSoundFile_Click(object sender, EventArgs e)
        {
            string Res = "";
            // The call passes both bWavOnly and bAWS as true, and in ScoreSoundCB the bAWS mask
            // overrides the wav one, so only *.aws files are listed.
            if (GetFile(ref Res, true))
            {
                cbPacerSoundFile.ScoreSoundCB(Res, false, true, true);
            }

            ChangedData();
        }

        private void cbPacerSoundFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        /// <summary>
        /// Pairs a display name with an integer ID; ToString returns the name so a list control
        /// shows it.
        /// </summary>
        public class USState
        {
            private string myName;
            private int myID;

            public USState(string Name, int ID)
            {
                myName = Name;
                myID = ID;
            }

            public string Name
            {
                get { return myName; }
            }
            public int ID
            {
                get { return myID; }
            }
            public override string ToString()
            {
                return Name;
            }
        }

	}
}
