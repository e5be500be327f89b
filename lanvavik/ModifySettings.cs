/*
 * Builds the per-client training settings dialog. The constructor creates the designer controls,
 * fills every caption from the localized string table through StringRS.GetString, and hooks the
 * check boxes whose state governs other controls. It then fills the repeat interval list, loads
 * schedule data and opens on page 0, and last shows or hides edition-specific controls according
 * to two CSH flags. Alongside the controls, the class keeps plain int, bool, string and float
 * fields for setting values, next to a working stSettings copy. Dispose releases the designer
 * container before handing off to the base form.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.ComponentModel;
using System.IO.Ports;


namespace lanvavik
{
    public partial class ModifySettings : BaseForm
    {
        #region Variables
        /// <summary>
        /// Working copy of the stored settings, created with 0 as its constructor argument; the
        /// fields below hold the values edited on each page.
        /// </summary>
        private SettingsDB.stSettings Set = new SettingsDB.stSettings(0);

        /// <summary>
        /// Settings are kept per client; this ID selects which record is edited.
        /// </summary>
        private int ClientID;
        /// <summary>
        /// These ints have no initializer, so as class fields they start at 0; until something
        /// assigns them, a page built from them shows zero lengths, zero breath counts and level 0.
        /// </summary>
        private int AccTime;
        private int nInhale;
        private int nExhale;
        private int nHoldInhale;
        private int nHoldExhale;
        private int PlayerLevel;
        private int nTrainingLen;
        /// <summary>
        /// Bools without initializers start false. That includes bShowPacer, so the pacer counts as
        /// hidden until a loaded value says otherwise.
        /// </summary>
        private bool bPacerAudio;
        private bool bScoreAudio;
        private bool bShowPacer;

        /// <summary>
        /// These flags also start false, unlike StandardPacer further down, which is explicitly
        /// initialized to true.
        /// </summary>
        private bool bAutoStart;
        private bool bAutoSave;
        private bool bLoopLow;
        private bool bLoopMed;
        private bool bLoopHigh;
        private bool bLoopSuperb;
        private bool bShowNext;
        private bool bBkAudio;

        /// <summary>
        /// These ints are separate fields from the bools bPacerAudio and bScoreAudio above. Nothing
        /// links them, so setting one does not change the other.
        /// </summary>
        private int PacerAudio;
        private int ScoreAudio;
        /// <summary>
        /// These four score-level strings have no initializer and start as null, unlike the image
        /// name fields further down, which start as empty strings. Any use before assignment sees
        /// null.
        /// </summary>
        private string Low;
        private string Med;
        private string High;
        private string Superb;

        /// <summary>
        /// Also null until assigned, as there is no initializer.
        /// </summary>
        private string PacerSoundFile;

        /// <summary>
        /// BkAudio is a string, while bBkAudio is a separate bool. The two are independent fields,
        /// and one being set says nothing about the other.
        /// </summary>
        private string BkAudio;
        private bool bRandom;
        private bool bHRTFiltr;
        /// <summary>
        /// Starts at 0 like every other int without an initializer.
        /// </summary>
        private int iBkScore;

        /// <summary>
        /// Main window that owns this dialog; it is public so the opener can set it.
        /// </summary>
        public Form1 GParent;

        private System.Windows.Forms.PictureBox Texture;
        private System.Windows.Forms.ImageList MenuIm;
        private MyLabel Header;


        /// <summary>
        /// The control fields have no initializers and stay null until InitializeComponent creates
        /// them. That is why the constructor calls it before touching any control.
        /// </summary>
        private MyPanel myPanel1;

        private MyRadioButton ATime30S;
        private MyRadioButton ATime5;
        private MyRadioButton ATime2;
        private MyRadioButton ATime1;
        private MyPanel myPanel2;
        private MyLabel myLabel6;
        private MyCheckBox ShowPacer;
        private MyCheckBox AutoSave;
        private MyCheckBox AutoStartRecord;
        private MyPanel TrLngPanel;
        private MyRadioButton Unlimited;
        private MyRadioButton Length15;
        private MyRadioButton Length10;
        private MyRadioButton Length5;
        private MyPanel panel3;
        private MyLabel myLabel1;
        private MyPanel DifPanel;
        private MyRadioButton Advanced;
        private MyRadioButton Intermidiate;
        private MyRadioButton Beginner;
        private MyPanel panel4;
        private MyLabel DifLevel;
        private MyCheckBox LoopSuperb;
        private MyCheckBox LoopHigh;
        private MyCheckBox LoopMed;
        private MyCheckBox LoopLow;
        private BitmapButton AddSuperb;
        private BitmapButton AddHigh;
        private BitmapButton AddMed;
        private MyLabel myLabel4;
        private MyComboBox SuperbSoundCB;
        private MyLabel myLabel5;
        private MyComboBox HighSoundCB;
        private MyLabel myLabel3;
        private MyComboBox MediumSoundCB;
        private MyLabel myLabel2;
        private MyCheckBox UseScoreSound;
        private MyComboBox LowSoundCB;
        private BitmapButton AddLow;
        private MyCheckBox Continue;
        /// <summary>
        /// Score thresholds are typed into plain TextBoxes, which do not restrict input to digits.
        /// Their text has to be parsed to reach int fields such as iBkScore, iFbScore and iSlScore.
        /// </summary>
        private System.Windows.Forms.TextBox BKScore;
        private MyCheckBox StartBKScore;
        private BitmapButton AddBkSound;
        private MyCheckBox UseBkSound;
        private MyComboBox BkSoundCB;
        private System.Windows.Forms.TextBox FBIScore;
        private MyCheckBox StartFBImageScore;
        private BitmapButton AddFBImage;
        private MyCheckBox UseFBImage;
        private MyComboBox FBImageCB;
        /// <summary>
        /// A field named Random hides the System.Random type inside this class. Code here that
        /// needs a random number generator must write System.Random in full.
        /// </summary>
        private MyCheckBox Random;
        private BitmapButton AddSLBackImage;
        private MyLabel myLabel7;
        private MyComboBox SLBkImageCB;
        private System.Windows.Forms.TextBox SLTextTB;
        private MyCheckBox UseSLText;
        private System.Windows.Forms.TextBox SLIScore;
        private MyCheckBox StartSLImageScore;
        private BitmapButton AddSLImage;
        private MyCheckBox UseSLImage;
        private MyComboBox SLImageCB;
        private System.Windows.Forms.TextBox Freq;

        /// <summary>
        /// Inside this class, the simple name Color resolves to this Button field rather than to
        /// System.Drawing.Color. Color constants must therefore be written with the full
        /// System.Drawing.Color name.
        /// </summary>
        private System.Windows.Forms.Button Color;
        private MyLabel ColorNm;
        private MyLabel OpacityNm;
        private System.Windows.Forms.TextBox tbOpacity;
        /// <summary>
        /// The SLFreq and SLDuration labels are separate members from the int fields SL_Freq and
        /// SL_Duration declared below. Only the underscore tells them apart.
        /// </summary>
        private MyLabel SLFreq;
        private MyLabel SLDuration;
        private System.Windows.Forms.TextBox Duration;
        private bool bContinue;
        private bool bSLText;
        private bool bSLImage;
        private bool bFBImage;
        private string FBImage;
        private int iFbScore;
        private int iSlScore;
        private string SLText;
        private string SLImage;
        private int ScoreAvrSL;
        private int ScoreAvrAT;
        private int ScoreAvrFB;
        private int SL_Duration;
        private int SL_Freq;
        /// <summary>
        /// The only float among the setting values; the other opacity settings,
        /// FadingMinimalOpacity and FadingMaximalOpacity, are ints.
        /// </summary>
        private float SL_Opacity;
        private MyPanel General;
        private MyPanel Training4;
        private MyPanel Training2;
        private MyPanel Training1;
        private MyPanel Subliminal;
        private MyLabel ScoreAvr_FB;
        private MyComboBox ScoreAvr_FB_CB;
        private MyLabel ScoreAvr_AT;
        private MyComboBox ScoreAvr_AT_CB;
        private MyLabel ScoreAvr_SL;
        private MyComboBox ScoreAvr_SL_CB;
        private MyCheckBox HRTFiltr;
        private MyLabel StartBKScoreNm;
        private MyLabel StartFBImageScoreNm;
        private MyLabel StartSLImageScoreNm;
        private System.Windows.Forms.TextBox PersonalSLTextTB;
        private System.Windows.Forms.TextBox Delay;
        /// <summary>
        /// SlDelay is this label, while SLDelay further down is an int field. C# names are
        /// case-sensitive, so these are two distinct members.
        /// </summary>
        private MyLabel SlDelay;
        private MyCheckBox UsePersonalSLText;
        private bool bSLPersonalText;
        private string SLPersonalText;
        private int SLDelay;


        //===== Alternative Pacer =====
        private bool TextPacer;
        /// <summary>
        /// The pacer-style bools start false. Combined with StandardPacer starting true, a dialog
        /// that has not loaded settings treats the standard pacer as the active style.
        /// </summary>
        private bool ExpandingText;
        private bool FadingText;
        /// <summary>
        /// Both size bounds start at 0, so before loading, the minimum and maximum expanding text
        /// sizes are equal.
        /// </summary>
        private int ExpandingTextMaximizeSize;
        private int ExpandingTextMinimizeSize;
        private bool ExpandingTextRandom;
        private bool UseFadingImage;
        /// <summary>
        /// Both opacity bounds also start at 0 until assigned.
        /// </summary>
        private int FadingMinimalOpacity;
        private int FadingMaximalOpacity;
        private bool FadingTextRandom;

        /// <summary>
        /// Default text for the moving text pacer until stored settings replace it.
        /// </summary>
        private string MovingText = "Inhale";
        /// <summary>
        /// The image file names start as empty strings rather than null. String members can be
        /// called on them before loading without a null check.
        /// </summary>
        private string sBackgroundImage = "";

        private string FadingImage = "";
        private string SLBkImage = "";
        /// <summary>
        /// Unlike MovingText, the exhale text has no initializer and is null until assigned.
        /// </summary>
        private string PC_MovingTextExhale;

        private bool PC_TextInBall;
        private bool PC_FontColorChange;
        /// <summary>
        /// The two font sizes are the only numeric settings given a non-zero default; both start at
        /// 10.
        /// </summary>
        private int PC_MovingFontSize = 10;
        private string PC_ExpandingTextStr = "";
        private int PC_FadingFontSize = 10;
        private string PC_FadingTextStr = "";

        /// <summary>
        /// The four phase labels of the pacer start as empty strings, not null.
        /// </summary>
        private string PC_Inhale = "";
        private string PC_InhalePause = "";
        private string PC_Exhale = "";
        private string PC_ExhalePause = "";

        private MyPanel PacerPanel4;
        private MyPanel PacerPanel1;
        private MyCheckBox cbStandardPacer;
        private MyPanel PacerPanel2;
        private System.Windows.Forms.TextBox tbMovingText;
        private MyPanel PacerPanel3;
        private System.Windows.Forms.TextBox tbFadingMinimalOpacity;
        private BitmapButton AddFadingImage;
        private MyComboBox cbFadingImageFile;
        private MyCheckBox chbExpandingText;
        private System.Windows.Forms.TextBox tbExpandingTextMaximizeSize;
        private System.Windows.Forms.TextBox tbExpandingTextMinimizeSize;
        private MyCheckBox chbExpandingTextRandom;
        private MyCheckBox chbFadingTextRandom;
        private MyCheckBox chbFadingTextImage;
        private MyCheckBox chbFadingImage;
        private MyLabel lbText;
        private MyCheckBox chbTextPacer;
        private MyLabel lbMinimizeSize;
        private MyLabel lbMaximizeSize;
        private MyLabel lbMinimalOpacity;
        private BitmapButton AddBackgroundImage;
        private MyLabel lbBackgroundImage;
        private MyLabel lbMaximalOpacity;
        private System.Windows.Forms.TextBox tbFadingMaximalOpacity;
        private MyComboBox cbBackgroundImage;
        private MyPanel PacerPanel5;

        /// <summary>
        /// Despite its tb prefix, tbFadingText is a MyLabel; the editable box beside it is
        /// tbFadingTextVal.
        /// </summary>
        private MyLabel tbFadingText;
        private System.Windows.Forms.TextBox tbFadingTextVal;

        private MyLabel ExpandingColor;
        private System.Windows.Forms.Button ExpandingColorVal;
        private System.Windows.Forms.Button FadingColorVal;
        private MyLabel FadingColor;
        private MyLabel myLabel9;
        private System.Windows.Forms.TextBox InhaleText;
        private System.Windows.Forms.TextBox InhalePauseText;
        private System.Windows.Forms.TextBox ExhalePauseText;
        private MyLabel AlternativePacer;
        private MyLabel MovingFontSize;
        private System.Windows.Forms.TextBox MovingFontSizeVal;

        private System.Windows.Forms.Button MovingColorVal;
        private MyLabel MovingColor;
        private MyLabel FadingFontSize;
        private System.Windows.Forms.TextBox FadingFontSizeVal;
        /// <summary>
        /// Colors are stored as ints here and in the PC_ font color fields, not as
        /// System.Drawing.Color values.
        /// </summary>
        private int SL_Color;

        //======== schedule ========
        private MyPanel SchedulePanel;
        /// <summary>
        /// Schedule page controls. Their stored state is loaded by SetScheduleData during
        /// construction, before the first page is shown.
        /// </summary>
        private MyCheckBox EnableSchedule;
        private MyCheckBox RepeatAction;
        private MyDateTimePicker StartTime;
        private MyComboBox RepeatInterval;

        //======= Alternative Pacer =======
        private int PC_MovingFontColor;
        private int PC_MovingDirection;
        private int PC_ExpandingFontColor;
        private int PC_FadingFontColor;

        /// <summary>
        /// The spelling MovingDirecton is the field's real name. The constructor gives this box the
        /// VERTICAL caption, and Horizontal gets the HORIZONTAL one.
        /// </summary>
        private MyCheckBox MovingDirecton;
        private MyLabel MovingDirectionNm;
        private MyCheckBox Horizontal;

        /// <summary>
        /// Starts as an empty string, like the other image file names.
        /// </summary>
        private string ScheduleBkImageFile = "";

        private System.Windows.Forms.TextBox ExpandingTextVal;
        private System.Windows.Forms.TextBox ExhaleText;
        private BitmapButton AddScheduleBkImage;
        private MyLabel ScheduleBkImage;
        private MyComboBox ScheduleBk;
        private MyLabel lbMessage;
        private System.Windows.Forms.TextBox Message;
        private System.Windows.Forms.Button ScheduleTextColor;
        private MyLabel lbMessageColor;
        private MyLabel lbMessageFontSize;
        private System.Windows.Forms.TextBox MessageFontSize;
        private MyLabel lbTextExhale;
        private System.Windows.Forms.TextBox tbMovingTextExhale;
        private MyCheckBox chbTextInBall;
        private MyLabel lbMessageDuration;
        private System.Windows.Forms.TextBox MessageDuration;
        private MyCheckBox chbFontChangeColor;
        /// <summary>
        /// These six position choices are plain WinForms RadioButtons, unlike the MyRadioButton
        /// controls used elsewhere; panel1 and panel2 are likewise plain Panels.
        /// </summary>
        private System.Windows.Forms.RadioButton MessagePositionLeft;
        private System.Windows.Forms.RadioButton MessagePositionHCenter;
        private System.Windows.Forms.RadioButton MessagePositionRight;
        private System.Windows.Forms.RadioButton MessagePositionVCenter;
        private System.Windows.Forms.RadioButton MessagePositionTop;
        private System.Windows.Forms.RadioButton MessagePositionBottom;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private BitmapButton Preview;
        private MyLabel lbMessagePosition;
        private MyLabel lbVertical;
        private MyLabel lbHorizontal;
        private MyLabel nmBBTrainingAudio;
        /// <summary>
        /// These three BB audio choices and their label become visible only when CSH.bDratemex is
        /// set.
        /// </summary>
        private MyRadioButton rbBB10minAudio;
        private MyRadioButton rbBB5minAudio;
        private MyRadioButton rbBBNoAudio;
        /// <summary>
        /// Shown and enabled only when CSH.bRTI is set.
        /// </summary>
        private MyCheckBox cbAutoExport;
        private MyComboBox cbPacerSoundFile;

        private MyComboBox cbMIDIDevices;
        private MyComboBox PacerSoundCB;
        private BitmapButton AddPacerSoundFile;
        private MyCheckBox UsePacerSound;
        private MyLabel lbPacerSoundFile;

        /// <summary>
        /// The standard pacer is the default style until stored settings say otherwise.
        /// </summary>
        private bool StandardPacer = true;

        private bool BB_TrainingAudio;
        private bool BB_TrainingAudio5;
        private MyLabel myLabel8;

        /// <summary>
        /// Designer container; it is released in Dispose together with the components it tracks.
        /// </summary>
        private IContainer components;

        #endregion

        /// <summary>
        /// Field initializers, including the new stSettings(0) working copy, run before this body.
        /// ClientID is not assigned here and stays 0 until something else sets it.
        /// </summary>
        public ModifySettings()
        {
            // Must come first: every control touched below is null until this call creates it, so
            // setting a caption earlier would throw NullReferenceException.
            InitializeComponent();

            // These two labels are set before the rest because they sit on the subliminal page;
            // their text comes from the NEUROFEEDBACK string group rather than the
            // DLG_TRAINING_SETTINGS group used below, so a missing entry there shows up only on
            // this page.
            SlDelay.Text = StringRS.GetString(StringID.NEUROFEEDBACK_SL_DELAY);
            UsePersonalSLText.Text = StringRS.GetString(StringID.NEUROFEEDBACK_SL_PRTXT);

            // From here on, captions come from the DLG_TRAINING_SETTINGS group, and each is used
            // exactly as the string table returns it.
            Header.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS);
            DifLevel.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_DIFICULTLEVEL);
            Beginner.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_BEGINER);
            Intermidiate.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_INTERMEDIATE);
            Advanced.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_ADVANCED);

            myLabel1.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_TRAINING_LENGTH); ;
            Length5.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_TRAINING_LENGTH_5M);
            Length10.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_TRAINING_LENGTH_10M);
            Length15.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_TRAINING_LENGTH_15M);
            Unlimited.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_TRAINING_LENGTH_UNLIMITED);

            AutoStartRecord.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_AUTO_START_RECORD);
            AutoSave.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_AUTO_SAVE);
            ShowPacer.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_SHOW_PACER);

            UseScoreSound.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_USE_SCORE_SOUND);
            // Only these four score-level labels get a colon appended in code. Every other caption
            // in the constructor is assigned unchanged.
            myLabel2.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_LOW) + ":"; ;
            myLabel3.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_MED) + ":"; ;
            myLabel5.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_HIGH) + ":"; ;
            myLabel4.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_SUPERB) + ":"; ;

            // The pacer sound check box takes its caption from the DLG_TRAINING_PACER_SELECT_WAV
            // key rather than from a settings key.
            UsePacerSound.Text = StringRS.GetString(StringID.DLG_TRAINING_PACER_SELECT_WAV);
            ATime30S.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_ATIME_30S);
            myLabel6.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_ADVANCED_TIMER);
            ATime1.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_ATIME_1M);
            ATime2.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_ATIME_2M);
            // ATime5 reuses the five-minute training length string instead of its own timer
            // string, so renaming that length entry also renames this timer option.
            ATime5.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_TRAINING_LENGTH_5M);

            ScoreAvr_SL.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_SCORE_AVR);
            UseBkSound.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_USE_BG_SOUND);
            StartSLImageScore.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_START_ON_SCORE);
            StartFBImageScore.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_START_ON_SCORE);
            StartBKScore.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_START_ON_SCORE);
            // The check boxes and the separate name labels beside the score text boxes all share
            // one START_ON_SCORE string, so changing that entry changes six captions at once.
            StartBKScoreNm.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_START_ON_SCORE);
            StartFBImageScoreNm.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_START_ON_SCORE);
            StartSLImageScoreNm.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_START_ON_SCORE);

            Continue.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_LEAVE_LAST_SHOWED);
            UseFBImage.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_USE_BG_IMG);
            UseSLImage.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_USE_SL_IMG);
            UseSLText.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_USE_SL_TXT);
            myLabel7.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_IMG);
            // This Random check box uses DLG_TRAINING_SETTINGS_RANDOM, while the two alternative
            // pacer random boxes below use DLG_ALTERNATIVE_PACER_RANDOM, so changing one key does
            // not change the other captions.
            Random.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_RANDOM);
            SLDuration.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_SL_DURATION);
            SLFreq.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_SL_FREQ);
            OpacityNm.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_SL_OPACITY);
            // ColorNm takes its caption from the NEUROFEEDBACK group, like the two subliminal
            // captions set at the top.
            ColorNm.Text = StringRS.GetString(StringID.NEUROFEEDBACK_SL_COLOR);
            // All four loop boxes share the LOOP string, so they always carry identical captions.
            LoopSuperb.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_LOOP);
            LoopHigh.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_LOOP);
            LoopMed.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_LOOP);
            LoopLow.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_LOOP);
            HRTFiltr.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_USE_HRT_FILTER);
            myLabel8.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_FRAMES);
            // ScoreAvr_SL is assigned the same string a second time here; the earlier assignment
            // above has no further effect, and either line alone gives the same caption.
            ScoreAvr_SL.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_SCORE_AVR);
            ScoreAvr_AT.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_SCORE_AVR_AT);
            ScoreAvr_FB.Text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_SCORE_AVR_FB);

            // The alternative pacer page reads its captions from the DLG_ALTERNATIVE_PACER group.
            cbStandardPacer.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_STANDARD);
            chbTextPacer.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_TEXT_PACER);
            lbBackgroundImage.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_BACKGROUND_IMAGE);
            chbExpandingText.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_EXPANDING_TEXT);
            lbMaximizeSize.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_MAXIMIZE_SIZE);
            lbMinimizeSize.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_MINIMIZE_SIZE);
            chbExpandingTextRandom.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_RANDOM);
            chbFadingTextImage.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_FADING_TEXT);
            chbFadingImage.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_FADING_IMAGE);
            lbMinimalOpacity.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_MINIMAL_OPACITY);
            lbMaximalOpacity.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_MAXIMAL_OPACITY);
            chbFadingTextRandom.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_RANDOM);
            lbText.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_TEXT);
            lbTextExhale.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_TEXT_EXHALE);

            // Schedule captions also live in the DLG_ALTERNATIVE_PACER group, not in a schedule
            // group of their own.
            EnableSchedule.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_SCHEDULE);
            RepeatAction.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_REPEAT);
            ScheduleBkImage.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_SCHEDULE_BACKGROUND_IMAGE);

            lbMessage.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_MESSAGE);
            lbMessageColor.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_MESSAGE_COLOR);
            lbMessageFontSize.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_MESSAGE_FONT_SIZE);
            lbMessageDuration.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_MESSAGE_DURATION);
            lbMessagePosition.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_MESSAGE_POSITION);
            // Each of the six message positions has its own string key, with separate keys for the
            // horizontal and vertical centers.
            MessagePositionLeft.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_MESSAGE_POSITION_LEFT);
            MessagePositionRight.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_MESSAGE_POSITION_RIGHT);
            MessagePositionHCenter.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_MESSAGE_POSITION_H_CENTER);
            MessagePositionTop.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_MESSAGE_POSITION_TOP);
            MessagePositionBottom.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_MESSAGE_POSITION_BOTTOM);
            MessagePositionVCenter.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_MESSAGE_POSITION_V_CENTER);
            Preview.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_PREVIEW);

            chbTextInBall.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_TEXT_IN_BALL);
            chbFontChangeColor.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_FONT_COLOR_CHANGE);
            // MovingFontSize and FadingFontSize share the FONT_SIZE key. MovingColor uses
            // FONT_COLOR, while ExpandingColor and FadingColor share TEXT_COLOR.
            MovingFontSize.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_FONT_SIZE);
            MovingColor.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_FONT_COLOR);
            MovingDirectionNm.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_MOVING_DIRECTION);
            MovingDirecton.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_VERTICAL);
            Horizontal.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_HORIZONTAL);
            ExpandingColor.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_TEXT_COLOR);
            FadingColor.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_TEXT_COLOR);

            lbPacerSoundFile.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_PACER_SOUND_FILE);
            // lbHorizontal and lbVertical reuse the same HORIZONTAL and VERTICAL keys as the
            // Horizontal and MovingDirecton check boxes.
            lbHorizontal.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_HORIZONTAL);
            lbVertical.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_VERTICAL);

            FadingFontSize.Text = StringRS.GetString(StringID.DLG_ALTERNATIVE_PACER_FONT_SIZE);
            // The BB audio and auto export captions are set in every edition; whether these
            // controls appear is decided only at the end of the constructor.
            nmBBTrainingAudio.Text = StringRS.GetString(StringID.DLG_BB_TRAINING_AUDIO);
            rbBBNoAudio.Text = StringRS.GetString(StringID.DLG_BB_BUTTON_NO_AUDIO);
            rbBB5minAudio.Text = StringRS.GetString(StringID.DLG_BB_BUTTON_5MIN_AUDIO);
            rbBB10minAudio.Text = StringRS.GetString(StringID.DLG_BB_BUTTON_10MIN_AUDIO);
            cbAutoExport.Text = StringRS.GetString(StringID.DLG_AUTO_EXPORT);

            // These handlers are attached in code rather than in InitializeComponent, so they are
            // not live while the designer code runs. Any Checked value the designer sets does not
            // raise them, and the dependent controls keep whatever state the designer gave them
            // until the user toggles a box.
            StartSLImageScore.CheckedChanged += new EventHandler(StartSLImageScore_CheckedChanged);
            // Each handler is added exactly once because the constructor runs once per instance.
            // Adding it a second time would make the handler run twice for every change.
            StartBKScore.CheckedChanged += new EventHandler(StartBKScore_CheckedChanged);
            StartFBImageScore.CheckedChanged += new EventHandler(StartFBImageScore_CheckedChanged);
            UseSLImage.CheckedChanged += new EventHandler(UseSLImage_CheckedChanged);
            UseSLText.CheckedChanged += new EventHandler(UseSLText_CheckedChanged);

            // The repeat interval list is filled before SetScheduleData, which presumably selects
            // an entry in it; running them in the other order would try to select from an empty
            // combo box.
            FillIntervalCB();

            // Schedule data is loaded before SetPage(0) so that the first page shown already
            // reflects stored schedule settings rather than designer defaults.
            SetScheduleData();
            // Page 0 is shown first. The edition checks below run after it, so they override any
            // visibility SetPage gives the audio and export controls.
            SetPage(0);

            // The BB training audio choice is shown only in the edition flagged by CSH.bDratemex.
            // The controls are only hidden, not disabled, so code elsewhere can still read or set
            // their Checked state in other editions.
            if (CSH.bDratemex)
            {
                // Visibility is set explicitly in both branches, so the result does not depend on
                // what the designer chose for these controls.
                nmBBTrainingAudio.Visible = true;
                rbBB5minAudio.Visible = true;
                rbBB10minAudio.Visible = true;
                rbBBNoAudio.Visible = true;
            }
            else
            {
                nmBBTrainingAudio.Visible = false;
                rbBB5minAudio.Visible = false;
                rbBB10minAudio.Visible = false;
                rbBBNoAudio.Visible = false;
            }

            // Auto export is offered only when CSH.bRTI is set. Unlike the audio radio buttons
            // above, it is both hidden and disabled, so the user cannot toggle it even if
            // something later makes it visible again.
            if (CSH.bRTI)
            {
                // Visible and Enabled are always set together here, so the check box is either
                // fully usable or fully hidden and inert.
                cbAutoExport.Visible = true;
                cbAutoExport.Enabled = true;
            }
            else
            {
                cbAutoExport.Visible = false;
                cbAutoExport.Enabled = false;
            }
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose; on the finalizer path
        /// (disposing false) managed components are left alone, as the standard dispose pattern
        /// requires.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components has no initializer and stays null unless InitializeComponent assigns it.
            // The null check keeps an explicit Dispose from throwing in that case.
            if (disposing && (components != null))
                components.Dispose();

            // Runs on both the disposing and finalizer paths, after the container, so the Form
            // base releases its own window handle and child controls last.
            base.Dispose(disposing);
        }
    }
}
