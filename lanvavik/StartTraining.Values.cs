/*
 * Moves per-client training settings between a SettingsDB record, the shared
 * CSH.MainConfig.stSettings structure and the form's controls, and switches which group of panels
 * is visible. Open drives loading: GetSettings calls GetUserSettings to fill stSettings from the
 * client's stored record, or from common settings when none is found. SetValues then copies
 * stSettings into the controls, and the personal-mode overrides run last. SaveSettings goes the
 * other way, copying stSettings into the instance field Set and writing it back as an update or an
 * insert. SendCommand maps menu commands to page switches and to the defaults methods.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lanvavik
{
    public partial class StartTraining : BaseForm
    {
        #region Init Page

        private void Trainee_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each panel's Visible is a comparison against Page, so a value outside 0 to 3 hides every
        /// group. PacerPanel4 is tied to page 0, so it appears with General rather than with the
        /// other pacer panels.
        /// </summary>
        private void SetPage(int Page)                      // 0 - General, 1 - Training, 2 - Subliminal, 3 - Pacer
        {
            General.Visible = (Page == 0);

            Training4.Visible = (Page == 1);
            // In BioBalance mode Training2 stays hidden even on the Training page, and the block
            // below moves Training4 into its place.
            Training2.Visible = (Page == 1 && !CSH.bBioBalance);
            Training1.Visible = (Page == 1);

            if (CSH.bBioBalance)
            {
                // Training4 takes Training2's position and gets a height of Subliminal's height
                // minus Training1's height, keeping its width. For example, Subliminal at 400 px
                // and Training1 at 150 px give Training4 a height of 250 px. This runs on every
                // SetPage call in BioBalance mode, not only when the Training page is shown.
                Training4.Location = new Point(Training2.Location.X, Training2.Location.Y);
                Training4.Size = new Size(Training4.Size.Width, Subliminal.Size.Height - Training1.Size.Height);
            }

            Subliminal.Visible = (Page == 2);

            PacerPanel1.Visible = (Page == 3);
            PacerPanel2.Visible = (Page == 3);
            PacerPanel3.Visible = (Page == 3);
            PacerPanel4.Visible = (Page == 0);
            PacerPanel5.Visible = (Page == 3);
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
        }
        #endregion


        private void Menu_Click(object sender, EventArgs e)
        {
            // GParent can be null, and then the click does nothing.
            if (GParent != null)
                GParent.SetPage(tScreen.STARTMENU_PAGE);
        }

        private void StartSession_Click(object sender, EventArgs e)
        {
        }

        private void SetDefault_Click(object sender, EventArgs e)
        {
        }

        private void GetDefault_Click(object sender, EventArgs e)
        {
        }

        private void Help_Click(object sender, EventArgs e)
        {
        }

        private void NewTrainee_Click(object sender, EventArgs e)
        {
            // Same null guard as Menu_Click; without a parent the click is ignored.
            if (GParent != null)
                GParent.SetPage(tScreen.NEWPATIENT_PAGE);
        }

        private void HeadPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// The page commands call SetPage with 3, 0, 1 and 2 for pacer, general, training and
        /// subliminal. The two defaults commands call ResetDefaults and SaveAsDefaults. The save,
        /// back, discard, clear, user ID and password commands, like any command not listed, do
        /// nothing here.
        /// </summary>
        public void SendCommand(tCommands Command)
        {
            switch (Command)
            {
                case tCommands.ID_SAVE:
                case tCommands.ID_GO_BACK:
                case tCommands.ID_DISCARD:
                case tCommands.ID_CLEAR:
                case tCommands.ID_CHANGE_USER_ID:
                case tCommands.ID_CHANGE_PASSWORD:
                    break;
                case tCommands.ID_RESET_DEFAULTS:
                    ResetDefaults();
                    break;
                case tCommands.ID_SAVE_AS_DEFAULTS:
                    SaveAsDefaults();
                    break;
                case tCommands.ID_PACER:
                    SetPage(3);
                    break;
                case tCommands.ID_GENERAL:
                    SetPage(0);
                    break;
                case tCommands.ID_TRAINING:
                    SetPage(1);
                    break;
                case tCommands.ID_SUBLIMINAL:
                    SetPage(2);
                    break;

            }
        }

        #region Setting Manipulation

        /// <summary>
        /// Check runs on stSettings before anything is copied, so the stored values are the ones
        /// Check leaves behind. GetList both reports whether the current client has a record and
        /// loads it into Set. Any field of Set not assigned below therefore keeps whatever GetList
        /// left in it.
        /// </summary>
        private void SaveSettings()
        {
            CSH.MainConfig.Check();

            SettingsDB Sets = new SettingsDB();
            bool bRecordExist = Sets.GetList(Form1.Current_Client.tClient.ClientID, ref Set);

            // The client ID is cast to int for the record, although GetList received it uncast.
            Set.ClientID = (int)Form1.Current_Client.tClient.ClientID;
            Set.NeedBR = (float)CSH.MainConfig.stSettings.nNeedBR;
            Set.InhaleTime = (int)CSH.MainConfig.stSettings.nInhale;
            Set.ExhaleTime = (int)CSH.MainConfig.stSettings.nExhale;
            Set.HoldInhaleTime = (int)CSH.MainConfig.stSettings.nHoldInhale;
            Set.HoldExhaleTime = (int)CSH.MainConfig.stSettings.nHoldExhale;
            Set.DifLevel = CSH.MainConfig.stSettings.PlayerLevel;
            Set.SessionTime = CSH.MainConfig.stSettings.nTrainingLen;
            Set.AccTime = CSH.MainConfig.stSettings.AccTime;
            Set.ScoreAvrSL = CSH.MainConfig.stSettings.ScoreAvrSL;
            Set.ScoreAvrAT = CSH.MainConfig.stSettings.ScoreAvrAT;
            Set.ScoreAvrFB = CSH.MainConfig.stSettings.ScoreAvrFB;

            // Mask, Mask2 and PC_Mask start from zero here rather than from the loaded record, and
            // each flag setter below runs only when its setting calls for it.
            Set.Mask = 0;
            Set.Mask2 = 0;
            Set.PC_Mask = 0;

            // Each flag is written only through its setter method, never as a plain field, and the
            // setter is skipped when the setting is off.
            if (CSH.MainConfig.stSettings.bPacerAudio)
                Set.SetPacerAudio();

            if (CSH.MainConfig.stSettings.bScoreAudio)
                Set.SetScoreAudio();

            if (CSH.MainConfig.stSettings.bShowPacer)
                Set.SetShowPacer();

            if (CSH.MainConfig.stSettings.bAutoStart)
                Set.SetAutoStart();

            if (CSH.MainConfig.stSettings.bAutoSave)
                Set.SetAutoSave();

            // This flag is written when bShowSettings is false; GetUserSettings restores
            // bShowSettings from ShowNext().
            if (!CSH.MainConfig.stSettings.bShowSettings)
                Set.DontShowNext();

            if (CSH.MainConfig.stSettings.bLoopLow)
                Set.SetLoopLow();

            if (CSH.MainConfig.stSettings.bLoopMed)
                Set.SetLoopMed();

            if (CSH.MainConfig.stSettings.bLoopHigh)
                Set.SetLoopHigh();

            if (CSH.MainConfig.stSettings.bLoopSuperb)
                Set.SetLoopSuperb();

            if (CSH.MainConfig.stSettings.bBkAudio)
                Set.SetBkAudio();

            if (CSH.MainConfig.stSettings.bContinue)
                Set.SetContinue();

            if (CSH.MainConfig.stSettings.bRandom)
                Set.SetRandom();

            // HRTFiltr is stored inverted: the setter runs when the setting is false, and
            // GetUserSettings negates HRTFiltr() when loading, so the two sides must change
            // together.
            if (!CSH.MainConfig.stSettings.HRTFiltr)
                Set.SetHRTFiltr();

            Set.PacerId = CSH.MainConfig.stSettings.PacerAudio;
            // ScoreId is always written as 0, whatever ScoreAudio holds in stSettings.
            Set.ScoreId = 0;

            Set.Low = CSH.MainConfig.stSettings.Low;
            Set.Med = CSH.MainConfig.stSettings.Med;
            Set.High = CSH.MainConfig.stSettings.High;
            Set.Superb = CSH.MainConfig.stSettings.Superb;
            Set.BK_Sound = CSH.MainConfig.stSettings.BkAudio;
            Set.BK_Score = CSH.MainConfig.stSettings.BkScore;

            if (CSH.MainConfig.stSettings.bSLText)
                Set.SetSLText();

            if (CSH.MainConfig.stSettings.bSLImage)
                Set.SetSLImage();

            if (CSH.MainConfig.stSettings.bFBImage)
                Set.SetFBImage();

            Set.FB_Image = CSH.MainConfig.stSettings.FBImage;
            Set.FB_Score = CSH.MainConfig.stSettings.FBScore;
            Set.SL_Score = CSH.MainConfig.stSettings.SLScore;
            Set.SL_Text = CSH.MainConfig.stSettings.SLText;
            Set.SL_Image = CSH.MainConfig.stSettings.SLImage;
            Set.SL_BkImage = CSH.MainConfig.stSettings.SLBkImage;

            Set.SL_Duration = CSH.MainConfig.stSettings.SLDuration;
            // The subliminal period goes through SetPeriod rather than a field assignment and is
            // read back with GetPeriod.
            Set.SetPeriod(CSH.MainConfig.stSettings.SLPeriod);
            Set.SL_Opacity = CSH.MainConfig.stSettings.SLOpacity;
            Set.SL_Color = CSH.MainConfig.stSettings.SLColor;

            // Boolean pacer options go through the *_Set methods, while numeric, text and image
            // values are plain assignments. GetUserSettings reads the booleans back with the
            // matching getter methods.
            Set.PC_StandardPacer_Set(CSH.MainConfig.stSettings.PC_StandardPacer);
            Set.PC_TextPacer_Set(CSH.MainConfig.stSettings.PC_TextPacer);
            Set.PC_MovingText = CSH.MainConfig.stSettings.PC_MovingText;
            Set.PC_BackgroundImage = CSH.MainConfig.stSettings.PC_BackgroundImage;
            Set.PC_ExpandingText_Set(CSH.MainConfig.stSettings.PC_ExpandingText);
            Set.PC_FadingText_Set(CSH.MainConfig.stSettings.PC_FadingText);
            Set.PC_ExpandingTextMaximizeSize = CSH.MainConfig.stSettings.PC_ExpandingTextMaximizeSize;
            Set.PC_ExpandingTextMinimizeSize = CSH.MainConfig.stSettings.PC_ExpandingTextMinimizeSize;
            Set.PC_ExpandingTextRandom_Set(CSH.MainConfig.stSettings.PC_ExpandingTextRandom);
            Set.PC_UseFadingImage_Set(CSH.MainConfig.stSettings.PC_UseFadingImage);
            Set.PC_FadingImage = CSH.MainConfig.stSettings.PC_FadingImage;
            Set.PC_FadingMinimalOpacity = CSH.MainConfig.stSettings.PC_FadingMinimalOpacity;
            Set.PC_FadingMaximalOpacity = CSH.MainConfig.stSettings.PC_FadingMaximalOpacity;
            Set.PC_FadingTextRandom_Set(CSH.MainConfig.stSettings.PC_FadingTextRandom);

            if(CSH.MainConfig.stSettings.bSLPersonalText)
                Set.SetSLPersonalText();

            Set.SL_PersonalText = CSH.MainConfig.stSettings.SLPersonalText;
            Set.SL_Delay = CSH.MainConfig.stSettings.SLDelay;

            // Reserve is always written as 0.
            Set.Reserve = 0;

            Set.PC_MovingFontColor = CSH.MainConfig.stSettings.PC_MovingFontColor;
            Set.PC_MovingFontSize = CSH.MainConfig.stSettings.PC_MovingFontSize;
            Set.PC_MovingDirection = CSH.MainConfig.stSettings.PC_MovingDirection;

            Set.PC_ExpandingFontColor = CSH.MainConfig.stSettings.PC_ExpandingFontColor;
            Set.PC_ExpandingTextStr = CSH.MainConfig.stSettings.PC_ExpandingTextStr;

            Set.PC_FadingFontColor = CSH.MainConfig.stSettings.PC_FadingFontColor;
            Set.PC_FadingFontSize = CSH.MainConfig.stSettings.PC_FadingFontSize;
            Set.PC_FadingTextStr = CSH.MainConfig.stSettings.PC_FadingTextStr;

            Set.PC_Inhale = CSH.MainConfig.stSettings.PC_Inhale;
            Set.PC_InhalePause = CSH.MainConfig.stSettings.PC_InhalePause;
            Set.PC_Exhale = CSH.MainConfig.stSettings.PC_Exhale;
            Set.PC_ExhalePause = CSH.MainConfig.stSettings.PC_ExhalePause;
            Set.PC_MovingTextExhale = CSH.MainConfig.stSettings.PC_MovingTextExhale;

            Set.PC_TextInBall_Set(CSH.MainConfig.stSettings.PC_TextInBall);
            Set.PC_FontChangeColor_Set(CSH.MainConfig.stSettings.PC_FontChangeColor);

            // The two BB audio booleans are stored separately; SetValues combines them into one
            // three-way radio choice.
            Set.BB_TrainingAudio5_Set(CSH.MainConfig.stSettings.BB_TrainingAudio5);
            Set.BB_TrainingAudioOn_Set(CSH.MainConfig.stSettings.BB_TrainingAudio);

            // The existence result from GetList picks the write: a client whose record was found
            // is updated, otherwise a new record is added from Set.
            if(bRecordExist)
                Sets.UpdateRecord(ref Set);
            else
                Sets.AddRecord(ref Set);

            Sets = null;
        }

        /// <summary>
        /// Static, so it can fill the shared settings without a form instance. The caller's struct
        /// is passed by ref and receives the stored record. When a record exists its values are
        /// copied into stSettings; otherwise SetCommonSettings supplies them. Check runs after
        /// either branch.
        /// </summary>
        public static void GetUserSettings(ref SettingsDB.stSettings Set)
        {
            SettingsDB Sets = new SettingsDB();

            // GetList's return value decides between copying the record and falling back to common
            // settings.
            if (Sets.GetList(Form1.Current_Client.tClient.ClientID, ref Set))
            {
                CSH.MainConfig.stSettings.nNeedBR = Set.NeedBR;
                // The stored times are ints and are cast to uint here; SaveSettings casts them
                // back to int.
                CSH.MainConfig.stSettings.nInhale = (uint)Set.InhaleTime;
                CSH.MainConfig.stSettings.nExhale = (uint)Set.ExhaleTime;
                CSH.MainConfig.stSettings.nHoldInhale = (uint)Set.HoldInhaleTime;
                CSH.MainConfig.stSettings.nHoldExhale = (uint)Set.HoldExhaleTime;

                CSH.MainConfig.stSettings.PlayerLevel = Set.DifLevel;
                CSH.MainConfig.stSettings.AccTime = Set.AccTime;
                CSH.MainConfig.stSettings.nTrainingLen = Set.SessionTime;
                // Session lengths below 300 are raised to 300, so a stored 0 or 120 loads as 300.
                // This path therefore never hands SetValues a length under 300.
                if (CSH.MainConfig.stSettings.nTrainingLen < 300)
                    CSH.MainConfig.stSettings.nTrainingLen = 300;


                // Flags come back through getter methods on the record, mirroring the setters used
                // in SaveSettings.
                CSH.MainConfig.stSettings.bPacerAudio = Set.PacerAudio();
                CSH.MainConfig.stSettings.bScoreAudio = Set.ScoreAudio();
                CSH.MainConfig.stSettings.bShowPacer = Set.ShowPacer();
                CSH.MainConfig.stSettings.bAutoStart = Set.AutoStart();
                CSH.MainConfig.stSettings.bAutoSave = Set.AutoSave();
                CSH.MainConfig.stSettings.bShowSettings = Set.ShowNext();
                CSH.MainConfig.stSettings.bLoopLow = Set.LoopLow();
                CSH.MainConfig.stSettings.bLoopMed = Set.LoopMed();
                CSH.MainConfig.stSettings.bLoopHigh = Set.LoopHigh();
                CSH.MainConfig.stSettings.bLoopSuperb = Set.LoopSuperb();
                CSH.MainConfig.stSettings.bBkAudio = Set.BkAudio();
                CSH.MainConfig.stSettings.bContinue = Set.Continue();
                CSH.MainConfig.stSettings.bRandom = Set.Random();
                CSH.MainConfig.stSettings.HRTFiltr = !Set.HRTFiltr();

                CSH.MainConfig.stSettings.ScoreAvrSL = Set.ScoreAvrSL;
                CSH.MainConfig.stSettings.ScoreAvrAT = Set.ScoreAvrAT;
                CSH.MainConfig.stSettings.ScoreAvrFB = Set.ScoreAvrFB;

                CSH.MainConfig.stSettings.SLDuration = Set.SL_Duration;
                CSH.MainConfig.stSettings.SLPeriod = Set.GetPeriod();
                CSH.MainConfig.stSettings.SLOpacity = Set.SL_Opacity;
                CSH.MainConfig.stSettings.SLColor = Set.SL_Color;

                CSH.MainConfig.stSettings.PacerAudio = Set.PacerId;
                CSH.MainConfig.stSettings.ScoreAudio = Set.ScoreId;
                CSH.MainConfig.stSettings.Low = Set.Low;
                CSH.MainConfig.stSettings.Med = Set.Med;
                CSH.MainConfig.stSettings.High = Set.High;
                CSH.MainConfig.stSettings.Superb = Set.Superb;
                CSH.MainConfig.stSettings.BkAudio = Set.BK_Sound;
                CSH.MainConfig.stSettings.BkScore = Set.BK_Score;
                CSH.MainConfig.stSettings.bSLText = Set.SLText();
                CSH.MainConfig.stSettings.bSLImage = Set.SLImage();
                CSH.MainConfig.stSettings.bFBImage = Set.FBImage();
                CSH.MainConfig.stSettings.FBImage = Set.FB_Image;
                CSH.MainConfig.stSettings.FBScore = Set.FB_Score;
                CSH.MainConfig.stSettings.SLScore = Set.SL_Score;
                CSH.MainConfig.stSettings.SLText = Set.SL_Text;
                CSH.MainConfig.stSettings.SLImage = Set.SL_Image;
                CSH.MainConfig.stSettings.SLBkImage = Set.SL_BkImage;
                CSH.MainConfig.stSettings.bSLPersonalText = Set.SLPersonalText();
                CSH.MainConfig.stSettings.SLPersonalText = Set.SL_PersonalText;
                CSH.MainConfig.stSettings.SLDelay = Set.SL_Delay;

                CSH.MainConfig.stSettings.PC_TextPacer = Set.PC_TextPacer();
                CSH.MainConfig.stSettings.PC_StandardPacer = Set.PC_StandardPacer();
                CSH.MainConfig.stSettings.PC_MovingText = Set.PC_MovingText;
                CSH.MainConfig.stSettings.PC_BackgroundImage = Set.PC_BackgroundImage;
                CSH.MainConfig.stSettings.PC_ExpandingText = Set.PC_ExpandingText();
                CSH.MainConfig.stSettings.PC_FadingText = Set.PC_FadingText();
                CSH.MainConfig.stSettings.PC_ExpandingTextMaximizeSize = Set.PC_ExpandingTextMaximizeSize;
                CSH.MainConfig.stSettings.PC_ExpandingTextMinimizeSize = Set.PC_ExpandingTextMinimizeSize;
                CSH.MainConfig.stSettings.PC_ExpandingTextRandom = Set.PC_ExpandingTextRandom(); 
                CSH.MainConfig.stSettings.PC_UseFadingImage = Set.PC_UseFadingImage();
                CSH.MainConfig.stSettings.PC_FadingImage = Set.PC_FadingImage;
                CSH.MainConfig.stSettings.PC_FadingMinimalOpacity = Set.PC_FadingMinimalOpacity;
                CSH.MainConfig.stSettings.PC_FadingMaximalOpacity = Set.PC_FadingMaximalOpacity;
                CSH.MainConfig.stSettings.PC_FadingTextRandom = Set.PC_FadingTextRandom();

                CSH.MainConfig.stSettings.PC_MovingFontColor = Set.PC_MovingFontColor;
                CSH.MainConfig.stSettings.PC_MovingFontSize = Set.PC_MovingFontSize;
                CSH.MainConfig.stSettings.PC_MovingDirection = Set.PC_MovingDirection;

                CSH.MainConfig.stSettings.PC_ExpandingFontColor = Set.PC_ExpandingFontColor;
                CSH.MainConfig.stSettings.PC_ExpandingTextStr = Set.PC_ExpandingTextStr;

                CSH.MainConfig.stSettings.PC_FadingFontColor = Set.PC_FadingFontColor;
                CSH.MainConfig.stSettings.PC_FadingFontSize = Set.PC_FadingFontSize;
                CSH.MainConfig.stSettings.PC_FadingTextStr = Set.PC_FadingTextStr;

                CSH.MainConfig.stSettings.PC_Inhale = Set.PC_Inhale;
                CSH.MainConfig.stSettings.PC_InhalePause = Set.PC_InhalePause;
                CSH.MainConfig.stSettings.PC_Exhale = Set.PC_Exhale;
                CSH.MainConfig.stSettings.PC_ExhalePause = Set.PC_ExhalePause;
                CSH.MainConfig.stSettings.PC_MovingTextExhale = Set.PC_MovingTextExhale;

                CSH.MainConfig.stSettings.PC_TextInBall = Set.PC_TextInBall();
                CSH.MainConfig.stSettings.PC_FontChangeColor = Set.PC_FontChangeColor();

                CSH.MainConfig.stSettings.PacerSoundFile = Set.PacerSoundFile;

                CSH.MainConfig.stSettings.BB_TrainingAudio = Set.BB_TrainingAudioOn();
                CSH.MainConfig.stSettings.BB_TrainingAudio5 = Set.BB_TrainingAudio5();
            }
            else
                CSH.MainConfig.SetCommonSettings();

            // Check runs on both branches, after the copy or after the common settings.
            CSH.MainConfig.Check();
            Sets = null;
        }

        /// <summary>
        /// The sound lists are filled after loading, so FillPacerSound receives the loaded or
        /// common PacerAudio value rather than an earlier one.
        /// </summary>
        private void GetSettings()
        {
            GetUserSettings(ref Set); // Set <- Database, if any

            FillScoreSounds(false);
            PacerSoundCB.FillPacerSound(CSH.MainConfig.stSettings.PacerAudio);
        }

        /// <summary>
        /// Pushes stSettings into the controls without reading anything back, but it clamps AccTime
        /// inside stSettings itself, so calling it changes shared state. The switch on nTrainingLen
        /// has no default case: a length such as 1200 checks no button and leaves that group as it
        /// was.
        /// </summary>
        public void SetValues()
        {
            // Levels other than 1 and 2, including negative values, show Beginner.
            switch (CSH.MainConfig.stSettings.PlayerLevel)
            {
            case 1:
                Intermidiate.Checked = true;
                break;
            case 2:
                Advanced.Checked = true;
                break;
            case 0:
            default:
                Beginner.Checked = true;
                break;
            }

            switch (CSH.MainConfig.stSettings.nTrainingLen)
            {
                case 900:
                    Length15.Checked = true;
                    break;
                case 600:
                    Length10.Checked = true;
                    break;
                case 300:
                    Length5.Checked = true;
                    break;
                case 14400:
                    Unlimited.Checked = true;
                    break;
            }

            // The clamp writes back to stSettings, so an AccTime of 300 becomes 120 and checks
            // ATime2.
            if(CSH.MainConfig.stSettings.AccTime > 120)
                CSH.MainConfig.stSettings.AccTime = 120;

            // ATime5 is hidden and disabled, but it is still the default target below. An AccTime
            // such as 0 or 45 therefore checks a button the user cannot see.
            ATime5.Enabled = false;
            ATime5.Visible = false;

            switch (CSH.MainConfig.stSettings.AccTime)
            {
                case 30:
                    ATime30S.Checked = true;
                    break;
                case 60:
                    ATime1.Checked = true;
                    break;
                case 120:
                    ATime2.Checked = true;
                    break;
                case 300:
                default:
                    ATime5.Checked = true;
                    break;
            }

            SLTextTB.Text = CSH.MainConfig.stSettings.SLText;

            ShowNextTime.Checked = CSH.MainConfig.stSettings.bShowSettings;
            ShowPacer.Checked = CSH.MainConfig.stSettings.bShowPacer;
            UsePacerSound.Checked = CSH.MainConfig.stSettings.bPacerAudio;
            UseScoreSound.Checked = CSH.MainConfig.stSettings.bScoreAudio;
            AutoSave.Checked = CSH.MainConfig.stSettings.bAutoSave;
            AutoStartRecord.Checked = CSH.MainConfig.stSettings.bAutoStart;

            if (CSH.bPersonal)
            {
                // No Auto for TL!
                AutoStartRecord.Checked = false;
                AutoStartRecord.Enabled = false;
                AutoStartRecord.Visible = false;
            }

            LoopLow.Checked = CSH.MainConfig.stSettings.bLoopLow;
            LoopMed.Checked = CSH.MainConfig.stSettings.bLoopMed;
            LoopHigh.Checked = CSH.MainConfig.stSettings.bLoopHigh;
            LoopSuperb.Checked = CSH.MainConfig.stSettings.bLoopSuperb;

            // BioBalance mode shows background audio as off and disables those controls, along
            // with Continue and the AT averaging controls. stSettings.bBkAudio and BkScore
            // themselves are not changed here.
            if (CSH.bBioBalance)
            {
                UseBkSound.Checked = false;
                StartBKScore.Checked = false;
                BKScore.Text = "0";
                AddBkSound.Enabled = false;
                BKScore.Enabled = false;
                UseBkSound.Enabled = false;
                StartBKScore.Enabled = false;
                BkSoundCB.Enabled = false;
                Continue.Enabled = false;
                ScoreAvr_AT.Enabled = false;
                ScoreAvr_AT_CB.Enabled = false;
            }
            else
            {
                UseBkSound.Checked = CSH.MainConfig.stSettings.bBkAudio;
                Continue.Checked = CSH.MainConfig.stSettings.bContinue;
                BKScore.Text = CSH.MainConfig.stSettings.BkScore.ToString();
                // A background score of zero or less disables the score box and clears its
                // checkbox, but the box still shows the stored value, for example -5.
                if (CSH.MainConfig.stSettings.BkScore <= 0)
                {
                    BKScore.Enabled = false;
                    StartBKScore.Checked = false;
                }
                else
                {
                    BKScore.Enabled = true;
                    StartBKScore.Checked = true;
                }
            }

            Random.Checked = CSH.MainConfig.stSettings.bRandom;
            HRTFiltr.Checked = CSH.MainConfig.stSettings.HRTFiltr;

            UsePersonalSLText.Checked = CSH.MainConfig.stSettings.bSLPersonalText;
            PersonalSLTextTB.Text = CSH.MainConfig.stSettings.SLPersonalText;

            Delay.Text = CSH.MainConfig.stSettings.SLDelay.ToString();
            // SetAvrScore receives the three averaging settings in the order SL, AT, FB.
            SetAvrScore(CSH.MainConfig.stSettings.ScoreAvrSL, CSH.MainConfig.stSettings.ScoreAvrAT, CSH.MainConfig.stSettings.ScoreAvrFB);

            Duration.Text = CSH.MainConfig.stSettings.SLDuration.ToString();
            Freq.Text = CSH.MainConfig.stSettings.SLPeriod.ToString();


            // Opacity is stored as a fraction and shown as a percentage rounded up, so 0.555
            // becomes 55.5 and then 56.
            int Value = (int)(Math.Ceiling(CSH.MainConfig.stSettings.SLOpacity * 100));
            tbOpacity.Text = Value.ToString();
            // A control named Color hides the type inside this class, so the type is written out
            // in full. SLColor is read as a packed ARGB int.
            Color.BackColor = System.Drawing.Color.FromArgb(CSH.MainConfig.stSettings.SLColor);

            // Set Images/Scores

            UseFBImage.Checked = CSH.MainConfig.stSettings.bFBImage;
            FBIScore.Text = CSH.MainConfig.stSettings.FBScore.ToString();
            // Unlike BKScore, a non-positive FB score is also shown as "0", so -3 displays 0, and
            // the box is disabled.
            if (CSH.MainConfig.stSettings.FBScore <= 0)
            {
                StartFBImageScore.Checked = false;
                FBIScore.Text = "0";
                FBIScore.Enabled = false;
            }
            else
            {
                StartFBImageScore.Checked = true;
                FBIScore.Enabled = true;
            }

            UseSLImage.Checked = CSH.MainConfig.stSettings.bSLImage;
            UseSLText.Checked = CSH.MainConfig.stSettings.bSLText;
            SLIScore.Text = CSH.MainConfig.stSettings.SLScore.ToString();
            // Same rule as the FB score: zero or negative clears the checkbox, shows "0" and
            // disables the box.
            if (CSH.MainConfig.stSettings.SLScore <= 0)
            {
                StartSLImageScore.Checked = false;
                SLIScore.Text = "0";
                SLIScore.Enabled = false;
            }
            else
            {
                StartSLImageScore.Checked = true;
                SLIScore.Enabled = true;
            }
            // Pacer Settings
            cbStandardPacer.Checked = CSH.MainConfig.stSettings.PC_StandardPacer;
            chbTextPacer.Checked = CSH.MainConfig.stSettings.PC_TextPacer;
            chbExpandingText.Checked = CSH.MainConfig.stSettings.PC_ExpandingText;
            chbFadingTextImage.Checked = CSH.MainConfig.stSettings.PC_FadingText;
            tbMovingText.Text = CSH.MainConfig.stSettings.PC_MovingText;
            // Both image combo boxes are filled through ImageCB with the stored image and false as
            // the second argument.
            cbBackgroundImage.ImageCB(CSH.MainConfig.stSettings.PC_BackgroundImage, false);
            tbExpandingTextMaximizeSize.Text = CSH.MainConfig.stSettings.PC_ExpandingTextMaximizeSize.ToString();
            tbExpandingTextMinimizeSize.Text = CSH.MainConfig.stSettings.PC_ExpandingTextMinimizeSize.ToString();
            chbExpandingTextRandom.Checked = CSH.MainConfig.stSettings.PC_ExpandingTextRandom;
            chbFadingImage.Checked = CSH.MainConfig.stSettings.PC_UseFadingImage;
            cbFadingImageFile.ImageCB(CSH.MainConfig.stSettings.PC_FadingImage, false);
            tbFadingMinimalOpacity.Text = CSH.MainConfig.stSettings.PC_FadingMinimalOpacity.ToString();
            tbFadingMaximalOpacity.Text = CSH.MainConfig.stSettings.PC_FadingMaximalOpacity.ToString();
            chbFadingTextRandom.Checked = CSH.MainConfig.stSettings.PC_FadingTextRandom;
            MovingColorVal.BackColor = System.Drawing.Color.FromArgb(CSH.MainConfig.stSettings.PC_MovingFontColor);
            MovingFontSizeVal.Text = CSH.MainConfig.stSettings.PC_MovingFontSize.ToString();
            // Direction 0 checks MovingDirecton and 1 checks Horizontal; any other value leaves
            // both unchecked.
            MovingDirecton.Checked = (CSH.MainConfig.stSettings.PC_MovingDirection == 0);
            Horizontal.Checked = (CSH.MainConfig.stSettings.PC_MovingDirection == 1);
            ExpandingColorVal.BackColor = System.Drawing.Color.FromArgb(CSH.MainConfig.stSettings.PC_ExpandingFontColor);
            ExpandingTextVal.Text = CSH.MainConfig.stSettings.PC_ExpandingTextStr;
            FadingColorVal.BackColor = System.Drawing.Color.FromArgb(CSH.MainConfig.stSettings.PC_FadingFontColor);
            FadingFontSizeVal.Text = CSH.MainConfig.stSettings.PC_FadingFontSize.ToString();
            tbFadingTextVal.Text = CSH.MainConfig.stSettings.PC_FadingTextStr;
            InhaleText.Text = CSH.MainConfig.stSettings.PC_Inhale;
            InhalePauseText.Text = CSH.MainConfig.stSettings.PC_InhalePause;
            ExhaleText.Text = CSH.MainConfig.stSettings.PC_Exhale;
            ExhalePauseText.Text = CSH.MainConfig.stSettings.PC_ExhalePause;
            tbMovingTextExhale.Text = CSH.MainConfig.stSettings.PC_MovingTextExhale;
            chbTextInBall.Checked = CSH.MainConfig.stSettings.PC_TextInBall;
            chbFontChangeColor.Checked = CSH.MainConfig.stSettings.PC_FontChangeColor;

            // Two flags set three radio buttons. BB_TrainingAudio false checks No Audio whatever
            // BB_TrainingAudio5 holds. When it is true, BB_TrainingAudio5 true checks 5 min and
            // false checks 10 min.
            rbBBNoAudio.Checked = !CSH.MainConfig.stSettings.BB_TrainingAudio;
            rbBB5minAudio.Checked = CSH.MainConfig.stSettings.BB_TrainingAudio5 && CSH.MainConfig.stSettings.BB_TrainingAudio;
            rbBB10minAudio.Checked = !CSH.MainConfig.stSettings.BB_TrainingAudio5 && CSH.MainConfig.stSettings.BB_TrainingAudio;
            // bAutoExport is shown here but GetUserSettings does not copy it, so the box reflects
            // whatever stSettings already held.
            cbAutoExport.Checked = CSH.MainConfig.stSettings.bAutoExport;

            // Invalidate requests a repaint once all the controls have been updated.
            Invalidate();
        }

        /// <summary>
        /// The order matters. GetSettings must fill stSettings before SetValues copies it into the
        /// controls. The personal block must follow SetValues, because it overrides the start-score
        /// checkboxes SetValues has just set.
        /// </summary>
        public void Open()
        {
            GetSettings();

            SetValues();

            // In personal mode the three start-score checkboxes are hidden and forced checked, and
            // the matching Nm controls are shown instead. Otherwise the Nm controls are hidden and
            // the checkboxes keep the state SetValues gave them.
            if (CSH.bPersonal)
            {
                StartBKScore.Visible = false;
                StartBKScore.Checked = true;
                StartFBImageScore.Visible = false;
                StartFBImageScore.Checked = true;
                StartSLImageScore.Visible = false;
                StartSLImageScore.Checked = true;
                StartBKScoreNm.Visible = true;
                StartFBImageScoreNm.Visible = true;
                StartSLImageScoreNm.Visible = true;
            }
            else
            {
                StartBKScoreNm.Visible = false;
                StartFBImageScoreNm.Visible = false;
                StartSLImageScoreNm.Visible = false;
            }

            // The three Check helpers run last, so they see the final state of the controls after
            // both SetValues and the personal overrides.
            CheckPersonalSLText();
            CheckSLTextTB();
            CheckSLImageCB();
        }
        #endregion
    }
}
