/*
 * Moves training settings between the StartTraining form's controls and the shared
 * CSH.MainConfig.stSettings record, and handles the form's edit events. GetValues reads every
 * control into the record, parsing numeric text boxes with fallback values and clamping sizes and
 * opacities. Save, CloseForm and SaveAfterCheck run GetValues before SaveSettings.
 * FillScoreSounds, SetAvrScore and ResetDefaults go the other way, filling lists and controls from
 * the record. The file pickers copy a chosen sound or image into a folder under the current
 * directory, then re-read and refill the lists so the new name appears, and most change handlers
 * report edits through ChangedData.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace lanvavik
{
    public partial class StartTraining : BaseForm
    {
        /// <summary>
        /// Copies every control's state into CSH.MainConfig.stSettings and returns false only when
        /// the personal subliminal timing check fails. Each option group is first given a default
        /// and then overwritten by whichever box is checked, so if several were checked the last
        /// test wins; for example, Intermidiate and Advanced both checked gives level 2. Text
        /// fields read with Convert fall back to a fixed value when parsing throws, such as on
        /// empty or non-numeric text.
        /// </summary>
        private bool GetValues ()
        {
            // Level 0 stays when neither higher-level box is checked.
            CSH.MainConfig.stSettings.PlayerLevel = 0;
            if ( Intermidiate.Checked )
                CSH.MainConfig.stSettings.PlayerLevel = 1;
            if ( Advanced.Checked )
                CSH.MainConfig.stSettings.PlayerLevel = 2;

            // Each length is the minute count in the box name times 60, so Length10 gives 600.
            // Unlimited stores 14400, and 300 is kept when no box is checked.
            CSH.MainConfig.stSettings.nTrainingLen = 300;
            if ( Length5.Checked )
                CSH.MainConfig.stSettings.nTrainingLen = 300;
            if ( Length10.Checked )
                CSH.MainConfig.stSettings.nTrainingLen = 600;
            if ( Length15.Checked )
                CSH.MainConfig.stSettings.nTrainingLen = 900;
            if ( Unlimited.Checked )
                CSH.MainConfig.stSettings.nTrainingLen = 14400;
            
            // Accumulation time defaults to 300 and is replaced by 30, 60 or 120 for the matching
            // box.
            CSH.MainConfig.stSettings.AccTime = 300;
            if ( ATime30S.Checked )
                CSH.MainConfig.stSettings.AccTime = 30;
            if ( ATime1.Checked )
                CSH.MainConfig.stSettings.AccTime = 60;
            if ( ATime2.Checked )
                CSH.MainConfig.stSettings.AccTime = 120;
            
            // Sound, display and loop flags are copied straight from their check boxes without
            // cross-checks.
            CSH.MainConfig.stSettings.bPacerAudio = UsePacerSound.Checked;
            CSH.MainConfig.stSettings.bScoreAudio = UseScoreSound.Checked;

            CSH.MainConfig.stSettings.bShowPacer = ShowPacer.Checked;
            CSH.MainConfig.stSettings.bAutoSave = AutoSave.Checked;
            CSH.MainConfig.stSettings.bAutoStart = AutoStartRecord.Checked;
            CSH.MainConfig.stSettings.bShowSettings = ShowNextTime.Checked;
            
            CSH.MainConfig.stSettings.bLoopLow = LoopLow.Checked;
            CSH.MainConfig.stSettings.bLoopMed = LoopMed.Checked;
            CSH.MainConfig.stSettings.bLoopHigh = LoopHigh.Checked;
            CSH.MainConfig.stSettings.bLoopSuperb = LoopSuperb.Checked;
            
            CSH.MainConfig.stSettings.bBkAudio = UseBkSound.Checked;
            
            CSH.MainConfig.stSettings.bContinue = Continue.Checked;
            CSH.MainConfig.stSettings.bRandom = Random.Checked;
            CSH.MainConfig.stSettings.HRTFiltr = HRTFiltr.Checked;
            CSH.MainConfig.stSettings.bSLPersonalText = UsePersonalSLText.Checked;
            CSH.MainConfig.stSettings.SLPersonalText = PersonalSLTextTB.Text;
            
            // Empty or non-numeric delay text makes Convert.ToInt32 throw, and the delay becomes
            // 0. The background score below falls back the same way.
            try 
            {
                CSH.MainConfig.stSettings.SLDelay = Convert.ToInt32 (Delay.Text);
            }
            catch 
            {
                CSH.MainConfig.stSettings.SLDelay = 0;
            }
            
            try 
            {
                CSH.MainConfig.stSettings.BkScore = Convert.ToInt32 (BKScore.Text);
            }
            catch 
            {
                CSH.MainConfig.stSettings.BkScore = 0;
            }

            // The averaging lists hold the numbers 0 to 30 in order (see SetAvrScore), so the
            // selected index is itself the chosen count. With nothing selected, -1 is stored.
            CSH.MainConfig.stSettings.ScoreAvrSL = ScoreAvr_SL_CB.SelectedIndex;
            CSH.MainConfig.stSettings.ScoreAvrAT = ScoreAvr_AT_CB.SelectedIndex;
            CSH.MainConfig.stSettings.ScoreAvrFB = ScoreAvr_FB_CB.SelectedIndex;
              
            // Affirmation
            try 
            {
                // Duration falls back to 100 and period to 1000 when their text does not parse.
                // CheckSL below validates these values in personal mode.
                CSH.MainConfig.stSettings.SLDuration = Convert.ToInt32 (Duration.Text);
            }
            catch 
            {
                CSH.MainConfig.stSettings.SLDuration = 100;
            }
            
            try 
            {
                CSH.MainConfig.stSettings.SLPeriod = Convert.ToInt32 (Freq.Text);
            }
            catch 
            {
                CSH.MainConfig.stSettings.SLPeriod = 1000;
            }
            
            try 
            {
                // The box holds a percentage, so "50" becomes 0.5. Unparsable text also gives 0.5.
                CSH.MainConfig.stSettings.SLOpacity = Convert.ToSingle (tbOpacity.Text) / 100;
            }
            catch 
            {
                CSH.MainConfig.stSettings.SLOpacity = 0.5f;
            }

            // The colour is kept as the BackColor of the swatch control named Color, which
            // Color_Click sets, and is stored as a packed ARGB integer.
            CSH.MainConfig.stSettings.SLColor = Color.BackColor.ToArgb ();
            
            // Each sound list writes its current selection into the settings field passed by
            // reference.
            LowSoundCB.GetScoreSoundCB (ref CSH.MainConfig.stSettings.Low);
            MediumSoundCB.GetScoreSoundCB (ref CSH.MainConfig.stSettings.Med);
            HighSoundCB.GetScoreSoundCB (ref CSH.MainConfig.stSettings.High);
            SuperbSoundCB.GetScoreSoundCB (ref CSH.MainConfig.stSettings.Superb);
            cbPacerSoundFile.GetScoreSoundCB (ref CSH.MainConfig.stSettings.PacerSoundFile);
            BkSoundCB.GetScoreSoundCB (ref CSH.MainConfig.stSettings.BkAudio);
            
            CSH.MainConfig.stSettings.bBkAudio = UseBkSound.Checked;
            
            BkSoundCB.GetScoreSoundCB (ref CSH.MainConfig.stSettings.BkAudio);
            // The pacer sound is stored as the list's ID value, unlike the file-name entries
            // above.
            CSH.MainConfig.stSettings.PacerAudio = PacerSoundCB.GetID ();
            
            // Feedback
            CSH.MainConfig.stSettings.bFBImage = UseFBImage.Checked;
            // The feedback image name comes from its list's current selection, as with the sound
            // lists.
            FBImageCB.GetImageCB ( ref CSH.MainConfig.stSettings.FBImage );

            try 
            {
                // The score falls back to 0. While StartFBImageScore is unchecked, the box already
                // holds "0", so 0 is stored either way.
                CSH.MainConfig.stSettings.FBScore = Convert.ToInt32 (FBIScore.Text);
            }
            catch 
            {
                CSH.MainConfig.stSettings.FBScore = 0;
            }
            
            CSH.MainConfig.stSettings.bSLImage = UseSLImage.Checked;
            // The subliminal foreground and background images are read independently; the
            // background has no use flag of its own here.
            SLImageCB.GetImageCB ( ref CSH.MainConfig.stSettings.SLImage );
            SLBkImage.GetImageCB ( ref CSH.MainConfig.stSettings.SLBkImage );
            
            try 
            {
                CSH.MainConfig.stSettings.SLScore = Convert.ToInt32 (SLIScore.Text);
            }
            catch 
            {
                CSH.MainConfig.stSettings.SLScore = 0;
            }
            // The text flag is read as the box currently shows it; UseSLText_CheckedChanged has
            // already unchecked it if the text was empty.
            CSH.MainConfig.stSettings.bSLText = UseSLText.Checked;
            CSH.MainConfig.stSettings.SLText = SLTextTB.Text;

              
            // Ret stays true unless the personal check below runs and fails, and it becomes the
            // method's return value.
            string Msg = "";
            bool Ret = true;
            
            // The subliminal timing check runs only in personal mode. CheckSL receives period,
            // duration, delay and the personal text flag, and a failure shows a warning built from
            // a fixed resource string.
            if(CSH.bPersonal)
            {
                Ret = SettingsDB.stSettings.CheckSL(CSH.MainConfig.stSettings.SLPeriod, CSH.MainConfig.stSettings.SLDuration, CSH.MainConfig.stSettings.SLDelay, CSH.MainConfig.stSettings.bSLPersonalText, ref Msg);
                if (Ret == false && CSH.bPersonal)
                    MessageBox.Show(StringRS.GetString(StringID.IDS_InvalidTimeToShowThisField), "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }

            // MIDI device
            if ( cbMIDIDevices.SelectedIndex >= 0 )
                CSH.MainConfig.stSettings.nMIDIOutDevice = (uint) cbMIDIDevices.GetID ();
            
            // Patient console variables
            CSH.MainConfig.stSettings.PC_StandardPacer = cbStandardPacer.Checked;
            // The patient console values are copied from their controls. Only one of the four
            // pacer styles can be checked at a time, because of the exclusion handlers further
            // down.
            CSH.MainConfig.stSettings.PC_TextPacer = chbTextPacer.Checked;
            CSH.MainConfig.stSettings.PC_MovingText = tbMovingText.Text;
            // The background and fading image names are taken from their lists' current
            // selections.
            cbBackgroundImage.GetImageCB (ref CSH.MainConfig.stSettings.PC_BackgroundImage);
            CSH.MainConfig.stSettings.PC_ExpandingText = chbExpandingText.Checked;
            CSH.MainConfig.stSettings.PC_FadingText = chbFadingTextImage.Checked;
            CSH.MainConfig.stSettings.PC_ExpandingTextRandom = chbExpandingTextRandom.Checked;
            CSH.MainConfig.stSettings.PC_UseFadingImage = chbFadingImage.Checked;
            cbFadingImageFile.GetImageCB(ref CSH.MainConfig.stSettings.PC_FadingImage);

            // GetExpandingTextSize and GetFadingOpacity parse and clamp their text boxes into form
            // fields. They must run before those fields are copied, or stale values would be
            // stored.
            GetExpandingTextSize ();
            CSH.MainConfig.stSettings.PC_ExpandingTextMaximizeSize = ExpandingTextMaximizeSize;
            CSH.MainConfig.stSettings.PC_ExpandingTextMinimizeSize = ExpandingTextMinimizeSize;

            GetFadingOpacity ();
            CSH.MainConfig.stSettings.PC_FadingMinimalOpacity = FadingMinimalOpacity;
            CSH.MainConfig.stSettings.PC_FadingMaximalOpacity = FadingMaximalOpacity;
            // The font colours are read from the swatch controls' BackColor as ARGB, as with the
            // subliminal colour.
            CSH.MainConfig.stSettings.PC_FadingTextRandom = chbFadingTextRandom.Checked;
            CSH.MainConfig.stSettings.PC_MovingFontColor = MovingColorVal.BackColor.ToArgb ();
            
            try 
            {
                CSH.MainConfig.stSettings.PC_MovingFontSize = Convert.ToInt32 (MovingFontSizeVal.Text);
            }
            catch 
            {
                // The moving font size falls back to 10, while the fading font size below falls
                // back to 0.
                CSH.MainConfig.stSettings.PC_MovingFontSize = 10;
            }

            // A checked MovingDirecton stores 0, and unchecked stores 1.
            CSH.MainConfig.stSettings.PC_MovingDirection = MovingDirecton.Checked ? 0 : 1;
            CSH.MainConfig.stSettings.PC_ExpandingFontColor = ExpandingColorVal.BackColor.ToArgb ();
            CSH.MainConfig.stSettings.PC_ExpandingTextStr = ExpandingTextVal.Text;
            CSH.MainConfig.stSettings.PC_FadingFontColor = FadingColorVal.BackColor.ToArgb ();
            
            try
            {
                CSH.MainConfig.stSettings.PC_FadingFontSize = Convert.ToInt32(FadingFontSizeVal.Text);
            }
            catch
            {
                CSH.MainConfig.stSettings.PC_FadingFontSize = 0;
            }

            // The breathing phase labels and the moving exhale text are stored as typed, without
            // trimming.
            CSH.MainConfig.stSettings.PC_FadingTextStr = tbFadingTextVal.Text;
            CSH.MainConfig.stSettings.PC_Inhale = InhaleText.Text;
            CSH.MainConfig.stSettings.PC_InhalePause = InhalePauseText.Text;
            CSH.MainConfig.stSettings.PC_Exhale = ExhaleText.Text;
            CSH.MainConfig.stSettings.PC_ExhalePause = ExhalePauseText.Text;
            CSH.MainConfig.stSettings.PC_MovingTextExhale = tbMovingTextExhale.Text;
            CSH.MainConfig.stSettings.PC_TextInBall = chbTextInBall.Checked;
            CSH.MainConfig.stSettings.PC_FontChangeColor = chbFontChangeColor.Checked;
            // Audio is on unless the no-audio option is selected. The 5-minute flag comes from its
            // own option.
            CSH.MainConfig.stSettings.BB_TrainingAudio = !rbBBNoAudio.Checked;
            CSH.MainConfig.stSettings.BB_TrainingAudio5 = rbBB5minAudio.Checked;

            // Auto-export is the last value read; nothing after it changes the record.
            CSH.MainConfig.stSettings.bAutoExport = cbAutoExport.Checked;

            // By this point every field has been written to the record whatever Ret is, so a false
            // result does not undo them.
            return Ret;
        }
        
        /// <summary>
        /// Lets a closing caller receive Save's result through a ref flag; the values are saved in
        /// either case.
        /// </summary>
        public void CloseForm( ref bool bRet )
        {
            bRet = Save ();
        }
        
        /// <summary>
        /// Clears bNeedToSave before reading the controls, then writes the settings with
        /// SaveSettings and returns GetValues' result. False therefore means the settings were
        /// saved but failed the personal timing check.
        /// </summary>
        public bool Save ()
        {
            bNeedToSave = false;
            bool bRet = GetValues ();
            SaveSettings ();
            return bRet; 
        }
        
        /// <summary>
        /// BaseForm override that saves the same way as Save and passes its result on.
        /// </summary>
        public override bool SaveAfterCheck ()
        {
            return Save ();
        }

        /// <summary>
        /// Pulls the current selection of each sound and image list into the settings. A following
        /// FillScoreSounds then rebuilds the lists with those same selections.
        /// </summary>
        public void GetScoreSound ()
        {
            LowSoundCB.GetScoreSoundCB (ref CSH.MainConfig.stSettings.Low);
            MediumSoundCB.GetScoreSoundCB (ref CSH.MainConfig.stSettings.Med);
            HighSoundCB.GetScoreSoundCB (ref CSH.MainConfig.stSettings.High);
            SuperbSoundCB.GetScoreSoundCB (ref CSH.MainConfig.stSettings.Superb);
            cbPacerSoundFile.GetScoreSoundCB (ref CSH.MainConfig.stSettings.PacerSoundFile);
            BkSoundCB.GetScoreSoundCB (ref CSH.MainConfig.stSettings.BkAudio);
            FBImageCB.GetImageCB ( ref CSH.MainConfig.stSettings.FBImage );
            SLImageCB.GetImageCB ( ref CSH.MainConfig.stSettings.SLImage );
            SLBkImage.GetImageCB ( ref CSH.MainConfig.stSettings.SLBkImage );
        }
        
        /// <summary>
        /// Rebuilds the sound and image lists from the names held in the settings, then adds the
        /// MIDI output devices with the stored device selected. The flag arguments differ per list:
        /// the pacer sound file list is the only one passed true as the last flag, and the
        /// background sound list passes false as the third.
        /// </summary>
        public void FillScoreSounds (bool bOut)
        {
            LowSoundCB.ScoreSoundCB (CSH.MainConfig.stSettings.Low, false, true, false);
            MediumSoundCB.ScoreSoundCB (CSH.MainConfig.stSettings.Med, false, true, false);
            HighSoundCB.ScoreSoundCB (CSH.MainConfig.stSettings.High, false, true, false);
            SuperbSoundCB.ScoreSoundCB (CSH.MainConfig.stSettings.Superb, false, true, false);
            cbPacerSoundFile.ScoreSoundCB (CSH.MainConfig.stSettings.PacerSoundFile, false, true, true);
            BkSoundCB.ScoreSoundCB (CSH.MainConfig.stSettings.BkAudio, false, false, false);
            FBImageCB.ImageCB ( CSH.MainConfig.stSettings.FBImage, false);
            SLImageCB.ImageCB ( CSH.MainConfig.stSettings.SLImage, false);
            SLBkImage.ImageCB ( CSH.MainConfig.stSettings.SLBkImage, false, false );
            FillMIDIDevicesList( CSH.MainConfig.stSettings.nMIDIOutDevice );
        }

        private void panel5_Paint ( object sender, PaintEventArgs e )
        {

        }

        private void LowSoundCB_SelectedIndexChanged ( object sender, EventArgs e )
        {
        }

        private void AutoStartRecord_CheckedChanged ( object sender, EventArgs e )
        {
        }

        private void panel1_Paint ( object sender, PaintEventArgs e )
        {

        }

        private void PacerSoundCB_SelectedIndexChanged ( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Loads the common defaults into the settings record, runs Check on them, refills the
        /// sound, image and pacer lists, and only then calls SetValues. This order makes the lists
        /// hold the restored entries before the controls are updated.
        /// </summary>
        private void ResetDefaults ()
        {
            CSH.MainConfig.SetCommonSettings ();
            CSH.MainConfig.Check ();
            
            FillScoreSounds (false);
            PacerSoundCB.FillPacerSound (CSH.MainConfig.stSettings.PacerAudio); 
            
            SetValues ();
        }

        /// <summary>
        /// Reads the controls first so the common settings saved are the ones on screen. The save
        /// goes ahead whatever GetValues returns.
        /// </summary>
        private void SaveAsDefaults()
        {
            GetValues ();
            CSH.MainConfig.SaveAsCommonSettings ();
        }

        private void myPanel3_Paint ( object sender, PaintEventArgs e )
        {

        }

        /// <summary>
        /// Picks any file for the background sound. The list is updated only when GetFile returns
        /// true, while ChangedData is called even after a cancelled dialog.
        /// </summary>
        private void AddBkSound_Click ( object sender, EventArgs e )
        {
            string BkSoundFile = "";

            if ( GetFile ( ref BkSoundFile, false ) == true )
                BkSoundCB.ScoreSoundCB (BkSoundFile, false, false, false);
            ChangedData ();
        }

        /// <summary>
        /// Shows a file dialog, copies the chosen file into the sound folder under the current
        /// directory, and returns its bare name through Name. With bWavOnly only the Wav filter is
        /// offered; otherwise FilterIndex 2 opens on All files. It returns true whenever a named
        /// file was chosen, even if the copy fails, so a file of that name already in the folder
        /// can still be selected.
        /// </summary>
        protected bool GetFile ( ref string Name, bool bWavOnly )
        {
            bool bRet = false;
            // The target folder is fixed before the dialog runs. RestoreDirectory puts the current
            // directory back after the user browses, so later calls resolve the same folder.
            string To = Path.Combine ( Directory.GetCurrentDirectory (), "sound" );
            OpenFileDialog openFileDialog1 = new OpenFileDialog ();

            openFileDialog1.InitialDirectory = Directory.GetCurrentDirectory ();
            
            if ( bWavOnly )
                openFileDialog1.Filter = "Wav files (*.wav)|*.wav";
            else
                openFileDialog1.Filter = "Wav files (*.wav)|*.wav|All files (*.*)|*.*";

            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;

            if ( openFileDialog1.ShowDialog () == DialogResult.OK )
            {
                string From = openFileDialog1.FileName;
                
                string S = Path.GetFileName ( From );
                if ( S.Length > 0 )
                {
                    Name = S;
                    To = Path.Combine ( To, S );
                    try
                    {
                        // File.Copy without an overwrite flag throws when the target exists. The
                        // error text is shown as a warning, and the method goes on.
                        File.Copy ( openFileDialog1.FileName, To );
                    }
                    catch ( Exception e1 )
                    {
                        MessageBox.Show ( e1.Message, StringRS.GetString ( StringID.IDS_Error ), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1 );
                    }
                    // Re-reads the current selections and refills every list so the newly copied
                    // file is listed before the caller adds it to its own list.
                    GetScoreSound ();
                    FillScoreSounds ( true );
                    bRet = true;
                }

            }
            
            // The dialog is disposed whether a file was chosen or the dialog was cancelled.
            openFileDialog1.Dispose ();
            openFileDialog1 = null;
            return bRet;
        }

        /// <summary>
        /// The four score sound buttons work alike: a Wav-only GetFile, then the chosen name goes
        /// to that level's list through ScoreSoundCB.
        /// </summary>
        private void AddLow_Click ( object sender, EventArgs e )
        {
            string LowFile = "";
            
            if ( GetFile ( ref LowFile, true ) )
                LowSoundCB.ScoreSoundCB (LowFile, false, true, false);
            ChangedData ();
        }

        private void AddMed_Click ( object sender, EventArgs e )
        {
            string MedFile = "";
            if ( GetFile ( ref MedFile, true ) )
                MediumSoundCB.ScoreSoundCB (MedFile, false, true, false);
            ChangedData ();
        }

        private void AddHigh_Click ( object sender, EventArgs e )
        {
            string HighFile = "";
            if ( GetFile ( ref HighFile, true ) )
                HighSoundCB.ScoreSoundCB (HighFile, false, true, false);
            ChangedData ();
        }

        private void AddSuperb_Click ( object sender, EventArgs e )
        {
            string SuperbFile = "";
            if ( GetFile ( ref SuperbFile, true ) )
                SuperbSoundCB.ScoreSoundCB (SuperbFile, false, true, false);
            ChangedData ();
        }

        private void BKScore_TextChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        private void panel1_Paint_1 ( object sender, PaintEventArgs e )
        {

        }

        private void panel5_Paint_1 ( object sender, PaintEventArgs e )
        {

        }

        /// <summary>
        /// Follows the same steps as GetFile, but for images: it copies into the images folder
        /// under the current directory, offers only an All files filter, then re-reads and refills
        /// the sound and image lists.
        /// </summary>
        protected bool GetImageFile ( ref string Name )
        {
            bool bRet = false;
            string To = Path.Combine ( Directory.GetCurrentDirectory (), "images" );
            OpenFileDialog openFileDialog1 = new OpenFileDialog ();

            openFileDialog1.InitialDirectory = Directory.GetCurrentDirectory ();
            openFileDialog1.Filter = "All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;

            if ( openFileDialog1.ShowDialog () == DialogResult.OK )
            {
                string From = openFileDialog1.FileName;
                
                string S = Path.GetFileName ( From );
                if ( S.Length > 0 )
                {
                    Name = S;
                    To = Path.Combine ( To, S );
                    try
                    {
                        // A copy failure, including an existing file of the same name, is only
                        // reported, and true is still returned.
                        File.Copy ( openFileDialog1.FileName, To );
                    }
                    catch ( Exception e1 )
                    {
                        MessageBox.Show ( e1.Message, StringRS.GetString ( StringID.IDS_Error ), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1 );
                    }
                    GetScoreSound ();
                    FillScoreSounds ( true );
                    bRet = true;
                }

            }
            
            openFileDialog1.Dispose ();
            openFileDialog1 = null;
            return bRet;
        }

        /// <summary>
        /// Picker for the feedback image. As with the sounds, ChangedData runs even when the dialog
        /// is cancelled.
        /// </summary>
        private void AddFBImage_Click ( object sender, EventArgs e )
        {
            string FBImage = "";
            if ( GetImageFile (ref FBImage) )
                FBImageCB.ImageCB ( FBImage, false );
            ChangedData ();
        }

        private void AddSLImage_Click ( object sender, EventArgs e )
        {
            string SLImage = "";
            if ( GetImageFile (ref SLImage) )
                SLImageCB.ImageCB ( SLImage, false );
            ChangedData ();
        }

        /// <summary>
        /// Unchecking sets the score box to "0" and disables it, so GetValues stores a score of 0.
        /// Checking only re-enables the box and keeps its text.
        /// </summary>
        private void StartFBImageScore_CheckedChanged ( object sender, EventArgs e )
        {
            if ( StartFBImageScore.Checked == false )
            {
                FBIScore.Text = "0";
                FBIScore.Enabled = false;
            }
            else
                FBIScore.Enabled = true;
            ChangedData ();
        }

        /// <summary>
        /// Same pattern for the subliminal image score box.
        /// </summary>
        private void StartSLImageScore_CheckedChanged ( object sender, EventArgs e )
        {
            if ( StartSLImageScore.Checked == false )
            {
                SLIScore.Text = "0";
                SLIScore.Enabled = false;
            }
            else
                SLIScore.Enabled = true;
            ChangedData ();
        }

        /// <summary>
        /// Turning on the image option requires a selected image. With an empty selection the box
        /// unchecks itself, which raises this handler again with Checked false. The text option is
        /// cleared in both cases, so image and text exclude each other.
        /// </summary>
        private void UseSLImage_CheckedChanged ( object sender, EventArgs e )
        {
            if ( UseSLImage.Checked )
            {
                string S = "";
                SLImageCB.GetImageCB ( ref S );
                if ( S.Length == 0 )
                    UseSLImage.Checked = false;
                UseSLText.Checked = false;
            }
        }

        /// <summary>
        /// Checking text clears the image option. The text is trimmed on every change of the check
        /// box, and empty or whitespace-only text unchecks it; for example, "  " trims to "" and
        /// the option turns off.
        /// </summary>
        private void UseSLText_CheckedChanged ( object sender, EventArgs e )
        {
            if ( UseSLText.Checked )
                UseSLImage.Checked = false;
            SLTextTB.Text = SLTextTB.Text.Trim ();
            if ( SLTextTB.Text.Length == 0 )
                UseSLText.Checked = false;
        }

        private void Continue_CheckedChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        /// <summary>
        /// Keeps the image check box usable only while an image is selected. With none selected, it
        /// is unchecked and disabled.
        /// </summary>
        private void CheckSLImageCB ()
        {
            string Img = "";
            SLImageCB.GetImageCB ( ref Img );
            if ( Img.Length == 0 )
            {
                UseSLImage.Checked = false;
                UseSLImage.Enabled = false;
            }
            else
                UseSLImage.Enabled = true;
        }

        private void SLImageCB_SelectedIndexChanged ( object sender, EventArgs e )
        {
            // The image option's enabled state is refreshed before the change is reported.
            CheckSLImageCB ();
            ChangedData ();
        }

        private void SLBkImage_SelectedIndexChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        private void myPanel5_Paint ( object sender, PaintEventArgs e )
        {

        }

        /// <summary>
        /// Same pattern for the background score box: unchecking forces "0" and disables it.
        /// </summary>
        private void StartBKScore_CheckedChanged ( object sender, EventArgs e )
        {
            if ( StartBKScore.Checked == false )
            {
                BKScore.Text = "0";
                BKScore.Enabled = false;
            }
            else
                BKScore.Enabled = true;
            ChangedData ();
        }

        private void SLIScore_TextChanged ( object sender, EventArgs e )
        {

        }

        private void AddSLBackImage_Click ( object sender, EventArgs e )
        {
            string SLBkImage = "";
            if ( GetImageFile (ref SLBkImage) )
                this.SLBkImage.ImageCB ( SLBkImage, false, false );
            ChangedData ();
        }

        private void Random_CheckedChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        private void ScoreAvrCB_SelectedIndexChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        /// <summary>
        /// Fills the three averaging lists with "0" to "30", 31 entries where each index equals its
        /// number, then selects the given indices. An index outside -1 to 30 makes the
        /// SelectedIndex setter throw ArgumentOutOfRangeException.
        /// </summary>
        public void SetAvrScore ( int ScoreAvrSL, int ScoreAvrAT, int ScoreAvrFB )
        {
            // Clearing first keeps repeated calls from adding the numbers twice.
            ScoreAvr_SL_CB.Items.Clear ();
            for(int  n = 0; n <= 30; n++ )
                ScoreAvr_SL_CB.Items.Add( n.ToString () );
            ScoreAvr_SL_CB.SelectedIndex = ScoreAvrSL;

            ScoreAvr_AT_CB.Items.Clear ();
            for ( int n = 0; n <= 30; n++ )
                ScoreAvr_AT_CB.Items.Add ( n.ToString () );
            ScoreAvr_AT_CB.SelectedIndex = ScoreAvrAT;

            ScoreAvr_FB_CB.Items.Clear ();
            for ( int n = 0; n <= 30; n++ )
                ScoreAvr_FB_CB.Items.Add ( n.ToString () );
            ScoreAvr_FB_CB.SelectedIndex = ScoreAvrFB;
        }

        private void AutoSave_CheckedChanged ( object sender, EventArgs e )
        {

        }

        private void myPanel1_Paint ( object sender, PaintEventArgs e )
        {

        }

        private void myPanel4_Paint ( object sender, PaintEventArgs e )
        {

        }
        

        private void Duration_TextChanged(object sender, EventArgs e)
        {
            ChangedData ();
        }

        private void Freq_TextChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        private void Opacity_TextChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        /// <summary>
        /// Opens a colour dialog and stores any accepted colour as the swatch's BackColor, where
        /// GetValues reads it. A cancel leaves both the colour and the change state as they were.
        /// </summary>
        private void Color_Click ( object sender, EventArgs e )
        {
            ColorDialog cd = new ColorDialog ();

            if ( cd.ShowDialog () != DialogResult.Cancel )
            {
                Color.BackColor = cd.Color;
                ChangedData ();
            }
        }

        private void ScoreAvrCB_SelectedIndexChanged_1 ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        private void ScoreAvr_AT_CB_SelectedIndexChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        private void ScoreAvr_FB_CB_SelectedIndexChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        private void HRTFiltr_CheckedChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }
        /// <summary>
        /// Lists MIDI output devices through midiOutGetNumDevs and midiOutGetDevCaps, adding each
        /// as an item whose text is the device name and whose value is its index as a string. It
        /// then selects the first item whose value equals Sel; for example, Sel 1 selects the
        /// second device. With no match, the selection is left unchanged.
        /// </summary>
        private void FillMIDIDevicesList ( uint Sel  )
        {
            uint num = MIDI.midiOutGetNumDevs();
            
            for (uint i=0; i<num; i++)
            {
                MIDI.MIDIOUTCAPS caps;

                // The structure size is passed so the call knows how much of MIDIOUTCAPS to fill.
                MIDI.midiOutGetDevCaps(i, out caps, Marshal.SizeOf(typeof(MIDI.MIDIOUTCAPS)));
                // ListItem pairs the display name with a string Value, which the selection loop
                // below compares against Sel as text.
                cbMIDIDevices.Items.Add (new System.Web.UI.WebControls.ListItem(caps.szPname, i.ToString()));
            }

            for ( int n = 0; n < cbMIDIDevices.Items.Count; n++ )
                if ( (cbMIDIDevices.Items [ n ] as System.Web.UI.WebControls.ListItem).Value == Sel.ToString () )
                {
                    cbMIDIDevices.SelectedIndex = n;
                    break;
                }
        }

        private void UsePersonalSLText_CheckedChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        /// <summary>
        /// Keeps the personal text option usable only while its text box has text; empty text
        /// unchecks and disables it. No trimming is done here, so spaces count as text.
        /// </summary>
        private void CheckPersonalSLText ()
        {
            if ( PersonalSLTextTB.Text.Length == 0 )
            {
                UsePersonalSLText.Checked = false;
                UsePersonalSLText.Enabled = false;
            }
            else
                UsePersonalSLText.Enabled = true;
        }

        /// <summary>
        /// An empty subliminal text disables the text option and clears its check.
        /// </summary>
        private void CheckSLTextTB ()
        {
            if ( SLTextTB.Text.Length == 0 )
            {
                UseSLText.Checked = false;
                UseSLText.Enabled = false;
            }
            else
                UseSLText.Enabled = true;
        }

        private void PersonalSLTextTB_TextChanged ( object sender, EventArgs e )
        {
            // The option's enabled state is updated before the change is reported, so GetValues
            // sees the corrected flag.
            CheckPersonalSLText ();
            ChangedData ();
        }

        private void Delay_TextChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        private void tbMovingText_TextChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        /// <summary>
        /// The four pacer check boxes exclude each other: checking one clears the other three.
        /// Clearing them raises their own CheckedChanged handlers, which only call ChangedData
        /// because they act only when Checked is true.
        /// </summary>
        private void chbExpandingText_CheckedChanged ( object sender, EventArgs e )
        {
            if ( chbExpandingText.Checked )
            {
                chbFadingTextImage.Checked = !chbExpandingText.Checked;
                cbStandardPacer.Checked = !chbExpandingText.Checked;
                chbTextPacer.Checked = !chbExpandingText.Checked;
            }
            ChangedData ();
        }

        private void tbExpandingText_TextChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        private void tbExpandingTextMaximizeSize_TextChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        private void tbExpandingTextMinimizeSize_TextChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        /// <summary>
        /// Same exclusion as chbExpandingText_CheckedChanged, from the fading text box.
        /// </summary>
        private void chbFadingTextImage_CheckedChanged ( object sender, EventArgs e )
        {
            if ( chbFadingTextImage.Checked )
            {
                cbStandardPacer.Checked = !chbFadingTextImage.Checked;
                chbTextPacer.Checked = !chbFadingTextImage.Checked;
                chbExpandingText.Checked = !chbFadingTextImage.Checked;
            }
            ChangedData ();
        }

        private void chbFadingText_CheckedChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        private void chbFadingImage_CheckedChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        private void cbFadingImageFile_SelectedIndexChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        private void AddFadingImage_Click ( object sender, EventArgs e )
        {
            string FadingImage = "";
            if ( GetImageFile ( ref FadingImage ) )
                cbFadingImageFile.ImageCB ( FadingImage, false );
            ChangedData ();
        }

        private void tbFadingMinimalOpacity_TextChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        private void chbFadingTextRandom_CheckedChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        private void AddBackgroundImage_Click ( object sender, EventArgs e )
        {
            string FBImage = "";
            if ( GetImageFile ( ref FBImage ) )
                cbBackgroundImage.ImageCB ( FBImage, false );
            ChangedData ();
        }

        private void cbBackgroundImage_SelectedIndexChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        /// <summary>
        /// Same exclusion, from the standard pacer box.
        /// </summary>
        private void cbStandardPacer_CheckedChanged ( object sender, EventArgs e )
        {
            if ( cbStandardPacer.Checked )
            {
                chbTextPacer.Checked = !cbStandardPacer.Checked;
                chbExpandingText.Checked = !cbStandardPacer.Checked;
                chbFadingTextImage.Checked = !cbStandardPacer.Checked;
            }
            ChangedData ();
        }

        /// <summary>
        /// Same exclusion, from the text pacer box.
        /// </summary>
        private void chbTextPacer_CheckedChanged ( object sender, EventArgs e )
        {
            if ( chbTextPacer.Checked )
            {
                cbStandardPacer.Checked = !chbTextPacer.Checked;
                chbExpandingText.Checked = !chbTextPacer.Checked;
                chbFadingTextImage.Checked = !chbTextPacer.Checked;
            }
            ChangedData ();
        }

        /// <summary>
        /// Parses the expanding text sizes into form fields, using 100 for the maximum and 0 for
        /// the minimum when parsing fails. It clamps both to 0 to 100, then raises the maximum to
        /// the minimum if it is smaller. For example, a maximum of "150" with a minimum of "abc"
        /// gives 100 and 0, and "30" with "60" gives 60 and 60.
        /// </summary>
        private void GetExpandingTextSize ()
        {
            try
            {
                ExpandingTextMaximizeSize = Convert.ToInt32 ( tbExpandingTextMaximizeSize.Text );
            }
            catch
            {
                ExpandingTextMaximizeSize = 100;
            }

            try
            {
                ExpandingTextMinimizeSize = Convert.ToInt32 ( tbExpandingTextMinimizeSize.Text );
            }

            catch
            {
                ExpandingTextMinimizeSize = 0;
            }

            if ( ExpandingTextMaximizeSize > 100 )
                ExpandingTextMaximizeSize = 100;

            if ( ExpandingTextMaximizeSize < 0 )
                ExpandingTextMaximizeSize = 0;

            if ( ExpandingTextMinimizeSize < 0 )
                ExpandingTextMinimizeSize = 0;

            if ( ExpandingTextMinimizeSize > 100 )
                ExpandingTextMinimizeSize = 100;

            if ( ExpandingTextMaximizeSize < ExpandingTextMinimizeSize )
                ExpandingTextMaximizeSize = ExpandingTextMinimizeSize;
        }

        /// <summary>
        /// On leaving the maximum box, the normalized values are written back to both boxes so the
        /// user sees the corrected numbers; for example, "abc" becomes "100".
        /// </summary>
        private void tbExpandingTextMaximizeSize_Leave ( object sender, EventArgs e )
        {
            GetExpandingTextSize ();

            if ( ExpandingTextMaximizeSize < ExpandingTextMinimizeSize )
                ExpandingTextMaximizeSize = ExpandingTextMinimizeSize;

            if ( ExpandingTextMaximizeSize > 100 )
                ExpandingTextMaximizeSize = 100;
            
            tbExpandingTextMaximizeSize.Text = ExpandingTextMaximizeSize.ToString ();
            tbExpandingTextMinimizeSize.Text = ExpandingTextMinimizeSize.ToString ();
        }

        /// <summary>
        /// Same write-back on leaving the minimum box; for example, "-5" becomes "0".
        /// </summary>
        private void tbExpandingTextMinimizeSize_Leave ( object sender, EventArgs e )
        {
            GetExpandingTextSize ();

            if ( ExpandingTextMaximizeSize < ExpandingTextMinimizeSize )
                ExpandingTextMinimizeSize = ExpandingTextMaximizeSize;

            if ( ExpandingTextMinimizeSize < 0 )
                ExpandingTextMinimizeSize = 0;

            tbExpandingTextMaximizeSize.Text = ExpandingTextMaximizeSize.ToString ();
            tbExpandingTextMinimizeSize.Text = ExpandingTextMinimizeSize.ToString ();
        }

        /// <summary>
        /// Parses the fading opacity percentages, using 0 for the minimum and 100 for the maximum
        /// when parsing fails. It raises a negative minimum to 0, caps the maximum at 100, then
        /// lowers the minimum to the maximum when it is larger. For example, a minimum of 70 with a
        /// maximum of 40 gives 40 and 40.
        /// </summary>
        private void GetFadingOpacity ()
        {
            try
            {
                FadingMinimalOpacity = Convert.ToInt32 ( tbFadingMinimalOpacity.Text );
            }
            catch
            {
                FadingMinimalOpacity = 0;
            }

            try
            {
                FadingMaximalOpacity = Convert.ToInt32 ( tbFadingMaximalOpacity.Text );
            }

            catch
            {
                FadingMaximalOpacity = 100;
            }

            if ( FadingMinimalOpacity < 0 )
                FadingMinimalOpacity = 0;

            if ( FadingMaximalOpacity > 100 )
                FadingMaximalOpacity = 100;

            if ( FadingMaximalOpacity < FadingMinimalOpacity )
                FadingMinimalOpacity = FadingMaximalOpacity;
        }

        /// <summary>
        /// On leaving the minimum box, both values are normalized and written back; for example,
        /// "-10" shows "0".
        /// </summary>
        private void tbFadingMinimalOpacity_Leave ( object sender, EventArgs e )
        {
            GetFadingOpacity ();

            if ( FadingMaximalOpacity < FadingMinimalOpacity )
                FadingMinimalOpacity = FadingMaximalOpacity;

            if ( FadingMinimalOpacity < 0 )
                FadingMinimalOpacity = 0;

            tbFadingMinimalOpacity.Text = FadingMinimalOpacity.ToString ();
            tbFadingMaximalOpacity.Text = FadingMaximalOpacity.ToString ();
        }

        private void tbFadingMaximalOpacity_TextChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        /// <summary>
        /// On leaving the maximum box, both values are normalized and written back; for example,
        /// "250" shows "100".
        /// </summary>
        private void tbFadingMaximalOpacity_Leave ( object sender, EventArgs e )
        {
            GetFadingOpacity ();

            if ( FadingMaximalOpacity < FadingMinimalOpacity )
                FadingMaximalOpacity = FadingMinimalOpacity;

            if ( FadingMaximalOpacity > 100 )
                FadingMaximalOpacity = 100;

            tbFadingMinimalOpacity.Text = FadingMinimalOpacity.ToString ();
            tbFadingMaximalOpacity.Text = FadingMaximalOpacity.ToString ();
        }

        private void chbExpandingTextRandom_CheckedChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

        private void InhaleText_TextChanged ( object sender, EventArgs e )
        {
            ChangedData ();
        }

    }

}
