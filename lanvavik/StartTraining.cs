/*
 * Sets up a session-settings dialog in Windows Forms. The constructor first builds the controls,
 * then fills every visible caption from the StringRS resource table so the dialog follows the
 * selected language. It then attaches check-change handlers to five check boxes, calls SetPage(0),
 * and finally shows or hides two groups of controls depending on the CSH.bDratemex and CSH.bRTI
 * flags. Dispose follows the usual component-container pattern and releases the components
 * container before handing off to BaseForm.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lanvavik {
    public partial class StartTraining : BaseForm {
        private PictureBox Texture;
        /// <summary>
        /// Public form reference that this constructor never assigns, so it stays null until
        /// something else sets it after construction.
        /// </summary>
        public Form1 GParent;
        private ImageList MenuIm;
        private MyLabel Header;
        /// <summary>
        /// Container for designer-created components; Dispose releases it only when it is non-null
        /// and disposal is explicit.
        /// </summary>
        private IContainer components;
        private TextBox SLTextTB;
        private MyCheckBox UseSLText;
        private MyCheckBox StartSLImageScore;
        private BitmapButton AddSLImage;
        private MyCheckBox UseSLImage;
        private MyComboBox SLImageCB;
        private TextBox FBIScore;
        private MyCheckBox StartFBImageScore;
        private BitmapButton AddFBImage;
        private MyCheckBox UseFBImage;
        private MyComboBox FBImageCB;
        private TextBox BKScore;
        private MyCheckBox StartBKScore;
        private BitmapButton AddBkSound;
        private MyCheckBox UseBkSound;
        private MyComboBox BkSoundCB;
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
        private MyPanel myPanel2;
        private MyRadioButton ATime30S;
        private MyRadioButton ATime5;
        private MyRadioButton ATime2;
        private MyRadioButton ATime1;
        private MyPanel myPanel6;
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
        /// <summary>
        /// The field initializer runs before the constructor body, so this settings value exists,
        /// built with argument 0, before InitializeComponent or any handler can touch it.
        /// </summary>
        private SettingsDB.stSettings Set = new SettingsDB.stSettings(0);
        private TextBox SLIScore;
        private MyCheckBox Continue;
        private MyComboBox SLBkImage;
        private MyLabel myLabel7;
        private BitmapButton AddSLBackImage;
        private MyCheckBox Random;
        private MyCheckBox ShowNextTime;
        private Button Color;
        private MyLabel ColorNm;
        private MyLabel OpacityNm;
        private MyLabel SLFreq;
        private MyLabel SLDuration;
        private TextBox Freq;
        private TextBox Duration;
        private MyPanel Subliminal;
        private MyPanel Training4;
        private MyPanel Training2;
        private MyPanel Training1;
        private MyPanel General;
        private MyLabel ScoreAvr_AT;
        private MyComboBox ScoreAvr_AT_CB;
        private MyLabel ScoreAvr_FB;
        private MyComboBox ScoreAvr_FB_CB;
        private MyLabel ScoreAvr_SL;
        private MyComboBox ScoreAvr_SL_CB;
        private MyCheckBox HRTFiltr;
        private TextBox tbOpacity;
        private MyLabel StartSLImageScoreNm;
        private MyLabel StartBKScoreNm;
        private MyLabel StartFBImageScoreNm;
        private MyLabel SlDelay;
        private TextBox Delay;
        private TextBox PersonalSLTextTB;
        private MyCheckBox UsePersonalSLText;
        private MyPanel PacerPanel4;
        private MyPanel PacerPanel5;
        private MyLabel FadingFontSize;
        private System.Windows.Forms.TextBox FadingFontSizeVal;
        private Button FadingColorVal;
        private MyLabel FadingColor;
        private MyLabel tbFadingText;
        private TextBox tbFadingTextVal;
        private MyLabel lbMaximalOpacity;
        private TextBox tbFadingMaximalOpacity;
        private BitmapButton AddFadingImage;
        private MyComboBox cbFadingImageFile;
        private MyCheckBox chbFadingTextRandom;
        private MyLabel lbMinimalOpacity;
        private TextBox tbFadingMinimalOpacity;
        private MyCheckBox chbFadingImage;
        private MyCheckBox chbFadingTextImage;
        private MyPanel PacerPanel3;
        private TextBox ExpandingTextVal;
        private Button ExpandingColorVal;
        private MyLabel ExpandingColor;
        private MyCheckBox chbExpandingTextRandom;
        private MyLabel lbMinimizeSize;
        private TextBox tbExpandingTextMinimizeSize;
        private MyLabel lbMaximizeSize;
        private TextBox tbExpandingTextMaximizeSize;
        private MyCheckBox chbExpandingText;
        private MyLabel myLabel9;
        private MyPanel PacerPanel2;
        private TextBox tbMovingTextExhale;
        private MyLabel MovingFontSize;
        private MyCheckBox Horizontal;
        private MyCheckBox MovingDirecton;
        private MyLabel MovingDirectionNm;
        private Button MovingColorVal;
        private MyLabel MovingColor;
        private System.Windows.Forms.TextBox MovingFontSizeVal;
        private MyComboBox cbBackgroundImage;
        private BitmapButton AddBackgroundImage;
        private System.Windows.Forms.TextBox tbMovingText;
        private MyCheckBox chbTextPacer;
        private MyLabel lbBackgroundImage;
        private MyLabel lbText;
        private MyLabel lbTextExhale;
        private MyLabel AlternativePacer;
        private MyPanel PacerPanel1;
        private MyCheckBox chbTextInBall;
        private TextBox ExhalePauseText;
        private TextBox ExhaleText;
        private TextBox InhalePauseText;
        private TextBox InhaleText;
        private MyCheckBox cbStandardPacer;
        private MyCheckBox chbFontChangeColor;
        private MyRadioButton rbBB10minAudio;
        private MyRadioButton rbBB5minAudio;
        private MyRadioButton rbBBNoAudio;
        private MyLabel nmBBTrainingAudio;
        private MyCheckBox cbAutoExport;
        /// <summary>
        /// Plain integer fields with no initializer; both start at 0 and this constructor does not
        /// change them.
        /// </summary>
        private int ExpandingTextMaximizeSize;
        private int ExpandingTextMinimizeSize;
        private MyComboBox PacerSoundCB;
        private MyComboBox cbPacerSoundFile;
        private MyLabel lbPacerSoundFile;
        private BitmapButton AddPacerSoundFile;
        private MyCheckBox UsePacerSound;
        private MyComboBox cbMIDIDevices;
        private MyLabel myLabel8;

        /// <summary>
        /// Like the expanding-text sizes above, these opacity fields start at 0 because nothing
        /// here assigns them.
        /// </summary>
        private int FadingMinimalOpacity;
        private int FadingMaximalOpacity;
        
        /// <summary>
        /// Builds the dialog in a fixed order: controls, then captions, then event wiring, then the
        /// first page, then visibility by flag. Changing this order can break it, because each
        /// stage uses what the stage before it created.
        /// </summary>
        public StartTraining() {
            // The control fields have no initializers, so they stay null until this call assigns
            // them. Every Text and Visible assignment below dereferences them, so this must stay
            // the first statement or each access throws a NullReferenceException.
            InitializeComponent();

            // Captions come from StringRS by StringID rather than being fixed in the designer, so
            // the text depends on the resource table and not on the form layout.
            SlDelay.Text = StringRS.GetString(StringID.SM_NEXT_DELAY);
            UsePersonalSLText.Text = StringRS.GetString(StringID.SM_USE_PERSONAL_TEXT);

            // The header, difficulty and session-length captions each map one-to-one from a
            // StringID to the control of the same role.
            Header.Text = StringRS.GetString(StringID.SM_SESSIONSETTINGS);
            DifLevel.Text = StringRS.GetString(StringID.TM_DIFICULTY);
            Beginner.Text = StringRS.GetString(StringID.TM_DIF_LVL1);
            Intermidiate.Text = StringRS.GetString(StringID.TM_DIF_LVL2);
            Advanced.Text = StringRS.GetString(StringID.TM_DIF_LVL3);

            myLabel1.Text = StringRS.GetString(StringID.TM_LENGHT);
            Length5.Text = StringRS.GetString(StringID.TM_5M);
            Length10.Text = StringRS.GetString(StringID.TM_10M);
            Length15.Text = StringRS.GetString(StringID.TM_15M);
            Unlimited.Text = StringRS.GetString(StringID.TM_UNLIMITED);

            AutoStartRecord.Text = StringRS.GetString(StringID.SM_AUTO_START);
            AutoSave.Text = StringRS.GetString(StringID.SM_AUTO_SAVE);
            ShowPacer.Text = StringRS.GetString(StringID.VISUALMODE);

            UseScoreSound.Text = StringRS.GetString(StringID.SM_USE_SOUND);

            // These four sound-change labels are the only captions here that get a colon appended.
            // The score-sound combo boxes beside them therefore read as "label: choice".
            myLabel2.Text = StringRS.GetString(StringID.SM_CHANGE_TO) + ":";
            myLabel3.Text = StringRS.GetString(StringID.SM_CHANGE_TO_MEDIUM) + ":";
            myLabel5.Text = StringRS.GetString(StringID.SM_CHANGE_TO_HIGH) + ":";
            myLabel4.Text = StringRS.GetString(StringID.SM_CHANGE_TO_SUPERB) + ":";
            UsePacerSound.Text = StringRS.GetString(StringID.VISUALEFFECTS);
            // The four score-display radio buttons each get their own StringID, except ATime5,
            // which reuses TM_5M, the same ID used for Length5.
            ATime30S.Text = StringRS.GetString(StringID.SHOW_SCORE_30S);
            ATime1.Text = StringRS.GetString(StringID.SHOW_SCORE_1S);
            ATime2.Text = StringRS.GetString(StringID.SHOW_SCORE_2S);
            ATime5.Text = StringRS.GetString(StringID.TM_5M);
            myLabel6.Text = StringRS.GetString(StringID.SHOW_SCORES);
            ScoreAvr_SL.Text = StringRS.GetString(StringID.SHOW_AVERAGE);
            ScoreAvr_AT.Text =StringRS.GetString(StringID.SHOW_AVERAGE_AT);
            ScoreAvr_FB.Text =StringRS.GetString(StringID.SHOW_AVERAGE_FB);

            ShowNextTime.Text = StringRS.GetString(StringID.SM_SHOW_NEXT_TIME);
            UseBkSound.Text = StringRS.GetString(StringID.SM_USE_BK_SOUND);
            // The three "when score" check boxes share one resource string, so changing
            // SM_WHEN_SCORE changes all three captions at once.
            StartSLImageScore.Text = StringRS.GetString(StringID.SM_WHEN_SCORE);
            StartFBImageScore.Text = StringRS.GetString(StringID.SM_WHEN_SCORE);
            StartBKScore.Text = StringRS.GetString(StringID.SM_WHEN_SCORE);

            // The matching Nm labels get that same SM_WHEN_SCORE text as the check boxes above, so
            // each check box and its label read identically.
            StartBKScoreNm.Text = StringRS.GetString(StringID.SM_WHEN_SCORE);
            StartFBImageScoreNm.Text = StringRS.GetString(StringID.SM_WHEN_SCORE);
            StartSLImageScoreNm.Text = StringRS.GetString(StringID.SM_WHEN_SCORE);

            Continue.Text = StringRS.GetString(StringID.SM_CONTINUE_IN_MESSAGE);
            UseFBImage.Text = StringRS.GetString(StringID.SM_USE_IMAGE);
            UseSLImage.Text = StringRS.GetString(StringID.SM_USE_SL_IMAGE);
            UseSLText.Text = StringRS.GetString(StringID.SM_USE_TEXT);
            myLabel7.Text = StringRS.GetString(StringID.SM_USE_BACK_IMAGE);
            Random.Text = StringRS.GetString(StringID.SM_USE_RANDOM_TEXT);
            SLDuration.Text = StringRS.GetString(StringID.SM_SHOW_FOR);
            SLFreq.Text = StringRS.GetString(StringID.SLFREQUENCE);
            OpacityNm.Text = StringRS.GetString(StringID.SM_OPACITY);
            ColorNm.Text = StringRS.GetString(StringID.SM_COLOR);

            // All four loop check boxes share the SM_ENABLE_LOOP caption. Only their position next
            // to the low, medium, high and superb sound rows tells them apart.
            LoopSuperb.Text = StringRS.GetString(StringID.SM_ENABLE_LOOP);
            LoopHigh.Text = StringRS.GetString(StringID.SM_ENABLE_LOOP);
            LoopMed.Text = StringRS.GetString(StringID.SM_ENABLE_LOOP);
            LoopLow.Text = StringRS.GetString(StringID.SM_ENABLE_LOOP);

            HRTFiltr.Text = StringRS.GetString(StringID.HRT_FILTER);

            // The caption for the label next to cbMIDIDevices.
            myLabel8.Text = StringRS.GetString(StringID.AUDIOSTREAMDEVICE);

            // Captions for the pacer settings: standard pacer, text pacer, expanding text, fading
            // text or image, and moving text with its font size, colour and direction.
            cbStandardPacer.Text = StringRS.GetString(StringID.STANDARDPACER);
            chbTextPacer.Text = StringRS.GetString(StringID.TEXTPACER);
            lbText.Text = StringRS.GetString(StringID.INHALEPACERTEXT);
            lbTextExhale.Text = StringRS.GetString(StringID.EXHALEPACERTEXT);
            lbBackgroundImage.Text = StringRS.GetString(StringID.BACKGROUNDIMAGE);
            chbExpandingText.Text = StringRS.GetString(StringID.EXPANDINGCIRCLE);
            lbMaximizeSize.Text = StringRS.GetString(StringID.MAXIMUMTEXTSIZE);
            lbMinimizeSize.Text = StringRS.GetString(StringID.MINIMUMTEXTSIZE);
            chbExpandingTextRandom.Text = StringRS.GetString(StringID.RANDOM);

            chbFadingTextImage.Text = StringRS.GetString(StringID.FADINGIMAGEMODE);
            chbFadingImage.Text = StringRS.GetString(StringID.FADINGIMAGE);
            lbMinimalOpacity.Text = StringRS.GetString(StringID.MINIMALOPACITY);
            lbMaximalOpacity.Text = StringRS.GetString(StringID.MAXIMALOPACITY);
            chbFadingTextRandom.Text = StringRS.GetString(StringID.RANDOM);
            chbFadingTextImage.Text = StringRS.GetString(StringID.FADINGIMAGEMODE);
            chbFadingImage.Text = StringRS.GetString(StringID.FADINGIMAGE);
            lbMinimalOpacity.Text = StringRS.GetString(StringID.MINIMALOPACITY);
            lbMaximalOpacity.Text = StringRS.GetString(StringID.MAXIMALOPACITY);

            chbFadingTextRandom.Text = StringRS.GetString(StringID.RANDOM);
            lbText.Text = StringRS.GetString(StringID.INHALEPACERTEXT);
            lbTextExhale.Text = StringRS.GetString(StringID.EXHALEPACERTEXT);
            chbTextInBall.Text = StringRS.GetString(StringID.ShowTextInBall);
            chbFontChangeColor.Text = StringRS.GetString(StringID.MovingTextMode);

            // The vertical and horizontal choices are both check boxes, not radio buttons, so
            // nothing in this code keeps them from being checked together.
            MovingFontSize.Text = StringRS.GetString(StringID.FONTSIZE);
            MovingColor.Text = StringRS.GetString(StringID.FONTCOLOR);
            MovingDirectionNm.Text = StringRS.GetString(StringID.MOVINGDIRECTION);
            MovingDirecton.Text = StringRS.GetString(StringID.VERTICAL);
            Horizontal.Text = StringRS.GetString(StringID.HORIZONTAL);
            ExpandingColor.Text = StringRS.GetString(StringID.TEXTCOLOR);

            FadingColor.Text = StringRS.GetString(StringID.TEXTCOLOR);
            lbPacerSoundFile.Text = StringRS.GetString(StringID.PACERSOUNDFILE);
            FadingFontSize.Text = StringRS.GetString(StringID.FONTSIZE);
            // The training-audio captions are set whether or not these controls are later hidden,
            // so the text is ready if the flag makes them visible.
            nmBBTrainingAudio.Text = StringRS.GetString(StringID.BBTRAININGAUDIO);
            rbBBNoAudio.Text = StringRS.GetString(StringID.NOAUDIO);
            rbBB5minAudio.Text = StringRS.GetString(StringID.BB5MINAUDIO);
            rbBB10minAudio.Text = StringRS.GetString(StringID.BB10MINAUDIO);
            cbAutoExport.Text = StringRS.GetString(StringID.AUTOEXPORT);

            // The handlers are attached only after all captions are set. Setting Text does not
            // raise CheckedChanged, so no handler runs during the caption setup.
            StartSLImageScore.CheckedChanged += StartSLImageScore_CheckedChanged;
            StartBKScore.CheckedChanged += StartBKScore_CheckedChanged;
            StartFBImageScore.CheckedChanged += StartFBImageScore_CheckedChanged;
            UseSLImage.CheckedChanged += UseSLImage_CheckedChanged;
            // UseSLImage and UseSLText get handlers here as well, so together with the three "when
            // score" boxes, five check boxes in all have code-attached handlers.
            UseSLText.CheckedChanged += UseSLText_CheckedChanged;

            // SetPage(0) runs after the handlers are attached, so any check-state change it causes
            // reaches them.
            SetPage(0);
            // Both branches assign Visible on all four audio controls, so the result never depends
            // on their designer defaults. They end up visible exactly when CSH.bDratemex is true.
            if (CSH.bDratemex) {
                nmBBTrainingAudio.Visible = true;
                rbBB5minAudio.Visible = true;
                rbBB10minAudio.Visible = true;
                rbBBNoAudio.Visible = true;
            }
            else {
                nmBBTrainingAudio.Visible = false;
                rbBB5minAudio.Visible = false;
                rbBB10minAudio.Visible = false;
                rbBBNoAudio.Visible = false;
            }

            // cbAutoExport has both Visible and Enabled follow CSH.bRTI, so when the flag is false
            // the box is hidden and also cannot take input.
            if (CSH.bRTI) {
                cbAutoExport.Visible = true;
                cbAutoExport.Enabled = true;
            }
            else {
                cbAutoExport.Visible = false;
                cbAutoExport.Enabled = false;
            }
        }

        /// <summary>
        /// Standard dispose override: explicit disposal (disposing true) also releases the
        /// components container, while finalizer-driven calls skip it.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The null check covers a form whose designer code added no components, in which case
            // the container was never created.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // The base call runs in both paths so BaseForm and its control handles are always
            // released, even when components is null or disposing is false.
            base.Dispose(disposing);
        }
    }
}
