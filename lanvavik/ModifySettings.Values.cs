/*
 * Moves one client's session settings between the settings database, this form's fields and its
 * controls. OpenPar sets ClientID, then GetSettings fills the fields from the client's record, or
 * from built-in defaults when none exists, and SetValues copies the fields into the controls. On
 * the way back, GetValues reads the controls into the same fields and SaveSettings copies them
 * into the shared Set record, updating the client's row or adding one. SendCommand routes toolbar
 * commands to tab pages, saving, discarding, resetting defaults and SendToAll, which reuses
 * SaveSettings for every client by changing ClientID. The fields carry data between the load,
 * display, read and save steps, so each step depends on the one before it having run.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace lanvavik
{
public partial class ModifySettings : BaseForm
{
	private void panel1_Paint(object sender, PaintEventArgs e)
	{
	}

	private void Cancel_Click(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Returns to the start menu without saving; the null check keeps a form with no GParent from
	/// throwing.
	/// </summary>
	private void Menu_Click(object sender, EventArgs e)
	{
		if (GParent != null)
		{
			GParent.SetPage(tScreen.STARTMENU_PAGE);
		}
	}

	private void StartSession_Click(object sender, EventArgs e)
	{
		_ = 
            GParent;
	}

	private void SetDefault_Click(object sender, EventArgs e)
	{
		_ = GParent;
	}

	private void GetDefault_Click(object sender, EventArgs e)
	{
		_ = GParent;
	}

	private void Help_Click(object sender, EventArgs e)
	{
		_ = GParent;
	}

	/// <summary>
	/// Opens the new-patient page only when GParent is set, without saving the current edits.
	/// </summary>
	private void NewTrainee_Click(object sender, EventArgs e)
	{
		if (GParent != null)
		{
			GParent.SetPage(tScreen.NEWPATIENT_PAGE);
		}
	}

	private void DifPanel_Paint(object sender, PaintEventArgs e)
	{
	}

	private void HeadPanel_Paint(object sender, PaintEventArgs e)
	{
	}

	/// <summary>
	/// Maps each command to one action. Tab commands pass an index to SetPage: general 0, training
	/// 1, subliminal 2, pacer 3, schedule 4. Commands not listed do nothing.
	/// </summary>
	public void SendCommand(tCommands Command)
	{
		switch (Command)
		{
		case tCommands.ID_SCHEDULE:
			SetPage(4);
			return;
		case tCommands.ID_PACER:
			SetPage(3);
			return;
		case tCommands.ID_GENERAL:
			SetPage(0);
			return;
		case tCommands.ID_TRAINING:
			SetPage(1);
			return;
		case tCommands.ID_SUBLIMINAL:
			SetPage(2);
			return;
		case tCommands.ID_SEND_TO_ALL:
			SendToAll();
			return;
		case tCommands.ID_PACER_MODEL:
			// Opens the pacer model screen and passes ClientID along with it.
			GParent.SetPage(tScreen.PACER_MODEL, ClientID);
			return;
		case tCommands.ID_SAVE:
			// Save returns false only when the personal-mode subliminal check in GetValues fails.
			// The settings are still written, but the form stays on screen.
			if (Save())
			{
				GParent.SetPage(tScreen.STARTMENU_PAGE);
			}
			return;
		case tCommands.ID_DISCARD:
			// Leaves without calling GetValues or SaveSettings, so nothing shown on screen is
			// written.
			GParent.SetPage(tScreen.STARTMENU_PAGE);
			return;
		case tCommands.ID_RESET_DEFAULTS:
			ResetDefaults();
			return;
		case tCommands.ID_SAVE_AS_DEFAULTS:
			SaveAsDefaults();
			return;
		}
	}

	/// <summary>
	/// Copies the current fields into Set and writes it for ClientID. No control is read here, so
	/// callers must fill the fields first, through GetValues or GetSettings.
	/// </summary>
	private void SaveSettings()
	{
		CSH.MainConfig.Check();
		SettingsDB settingsDB = new SettingsDB();
		// Besides reporting whether the client already has a row, this loads it into Set. The
		// result later picks UpdateRecord over AddRecord.
		bool list = settingsDB.GetList(ClientID, ref Set);
		Set.ClientID = ClientID;
		Set.InhaleTime = nInhale;
		Set.ExhaleTime = nExhale;
		Set.HoldInhaleTime = nHoldInhale;
		Set.HoldExhaleTime = nHoldExhale;
		Set.DifLevel = PlayerLevel;
		Set.AccTime = AccTime;
		Set.SessionTime = nTrainingLen;
		// The three masks are zeroed first, and each flag setter below runs only when its field is
		// on.
		Set.Mask = 0;
		Set.Mask2 = 0;
		Set.PC_Mask = 0;
		if (bPacerAudio)
		{
			Set.SetPacerAudio();
		}
		if (bScoreAudio)
		{
			Set.SetScoreAudio();
		}
		if (bShowPacer)
		{
			Set.SetShowPacer();
		}
		if (bAutoStart)
		{
			Set.SetAutoStart();
		}
		if (bAutoSave)
		{
			Set.SetAutoSave();
		}
		// Stored inverted: the flag is written when the field is false, and GetSettings reads it
		// back through ShowNext().
		if (!bShowNext)
		{
			Set.DontShowNext();
		}
		if (bLoopLow)
		{
			Set.SetLoopLow();
		}
		if (bLoopMed)
		{
			Set.SetLoopMed();
		}
		if (bLoopHigh)
		{
			Set.SetLoopHigh();
		}
		if (bLoopSuperb)
		{
			Set.SetLoopSuperb();
		}
		Set.PacerId = PacerAudio;
		// The score sound id is always written as 0, whatever ScoreAudio holds.
		Set.ScoreId = 0;
		Set.Low = Low;
		Set.Med = Med;
		Set.High = High;
		Set.Superb = Superb;
		Set.PacerSoundFile = PacerSoundFile;
		Set.BK_Sound = BkAudio;
		if (bSLText)
		{
			Set.SetSLText();
		}
		if (bSLImage)
		{
			Set.SetSLImage();
		}
		if (bFBImage)
		{
			Set.SetFBImage();
		}
		if (bContinue)
		{
			Set.SetContinue();
		}
		if (bRandom)
		{
			Set.SetRandom();
		}
		// Also inverted: SetHRTFiltr runs when bHRTFiltr is false, matching GetSettings, which
		// negates HRTFiltr() on load.
		if (!bHRTFiltr)
		{
			Set.SetHRTFiltr();
		}
		if (bSLPersonalText)
		{
			Set.SetSLPersonalText();
		}
		Set.SL_PersonalText = SLPersonalText;
		Set.SL_Delay = SLDelay;
		Set.FB_Image = FBImage;
		Set.SL_Image = SLImage;
		Set.SL_Text = SLText;
		Set.FB_Score = iFbScore;
		Set.SL_Score = iSlScore;
		Set.SL_BkImage = SLBkImage;
		Set.ScoreAvrSL = ScoreAvrSL;
		Set.ScoreAvrAT = ScoreAvrAT;
		Set.ScoreAvrFB = ScoreAvrFB;
		Set.SL_Duration = SL_Duration;
		// The period goes through SetPeriod, and GetSettings reads it back with GetPeriod.
		Set.SetPeriod(SL_Freq);
		Set.SL_Opacity = SL_Opacity;
		Set.SL_Color = SL_Color;
		Set.PC_StandardPacer_Set(StandardPacer);
		Set.BB_TrainingAudioOn_Set(BB_TrainingAudio);
		Set.BB_TrainingAudio5_Set(BB_TrainingAudio5);
		Set.PC_TextPacer_Set(TextPacer);
		Set.PC_MovingText = MovingText;
		Set.PC_BackgroundImage = sBackgroundImage;
		Set.PC_ExpandingText_Set(ExpandingText);
		Set.PC_FadingText_Set(FadingText);
		Set.PC_ExpandingTextMaximizeSize = ExpandingTextMaximizeSize;
		Set.PC_ExpandingTextMinimizeSize = ExpandingTextMinimizeSize;
		Set.PC_ExpandingTextRandom_Set(ExpandingTextRandom);
		Set.PC_UseFadingImage_Set(UseFadingImage);
		Set.PC_FadingImage = FadingImage;
		Set.PC_FadingMinimalOpacity = FadingMinimalOpacity;
		Set.PC_FadingMaximalOpacity = FadingMaximalOpacity;
		Set.PC_FadingTextRandom_Set(FadingTextRandom);
		Set.PC_MovingFontColor = PC_MovingFontColor;
		Set.PC_MovingFontSize = PC_MovingFontSize;
		Set.PC_MovingDirection = PC_MovingDirection;
		Set.PC_ExpandingFontColor = PC_ExpandingFontColor;
		Set.PC_ExpandingTextStr = PC_ExpandingTextStr;
		Set.PC_FadingFontColor = PC_FadingFontColor;
		Set.PC_FadingFontSize = PC_FadingFontSize;
		Set.PC_FadingTextStr = PC_FadingTextStr;
		Set.PC_Inhale = PC_Inhale;
		Set.PC_InhalePause = PC_InhalePause;
		Set.PC_Exhale = PC_Exhale;
		Set.PC_ExhalePause = PC_ExhalePause;
		Set.PC_MovingTextExhale = PC_MovingTextExhale;
		Set.PC_TextInBall_Set(PC_TextInBall);
		Set.PC_FontChangeColor_Set(PC_FontColorChange);
		if (bBkAudio)
		{
			Set.SetBkAudio();
		}
		Set.BK_Score = iBkScore;
		Set.Reserve = 0;
		// True means GetList found the client's row, so that row is overwritten; otherwise a new
		// row is added.
		if (list)
		{
			settingsDB.UpdateRecord(ref Set);
		}
		else
		{
			settingsDB.AddRecord(ref Set);
		}
		settingsDB = null;
		// Runs after every write, including each pass of SendToAll.
		GetScheduleData();
	}

	/// <summary>
	/// Writes the settings on screen to the settings record of every client, then returns to the
	/// client being edited.
	/// </summary>
	private void SendToAll()
	{
		// Read once, so every client gets the same values. The result is not checked, so the loop
		// runs even after the personal-mode subliminal message.
		GetValues();
		int iClientID = ClientID;
		System.Collections.ArrayList Lst = new System.Collections.ArrayList();
		ClientDB clientDB = new ClientDB();
		clientDB.GetList(ref Lst);
		// An empty client list writes nothing. Each pass points ClientID at one client;
		// SaveSettings then reloads Set for that ID before overwriting it from the same fields.
		for (int i = 0; i < Lst.Count; i++)
		{
			ClientID = (int)((ClientDB.stClient)Lst[i]).ClientID;
			SaveSettings();
		}
		// Restored so later saves and the pacer model command use the edited client again.
		ClientID = iClientID;
	}

	/// <summary>
	/// Pushes the fields into the controls. Most controls are set straight from a field; radios and
	/// score boxes are chosen by value, as below.
	/// </summary>
	private void SetValues()
	{
		// Values above 120 are capped, so a stored 300, which GetValues gives when none of the
		// listed radios is checked, ends up checking ATime2.
		if (AccTime > 120)
		{
			AccTime = 120;
		}
		ATime5.Enabled = false;
		ATime5.Visible = false;
		// ATime5 is hidden, so the default case only checks it for values up to 120 other than 30,
		// 60 and 120, for example 90.
		switch (AccTime)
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
		default:
			ATime5.Checked = true;
			break;
		}
		// Levels 1 and 2 pick their radios; any other value, including 0 or negatives, checks
		// Beginner.
		switch (PlayerLevel)
		{
		case 1:
			Intermidiate.Checked = true;
			break;
		case 2:
			Advanced.Checked = true;
			break;
		default:
			Beginner.Checked = true;
			break;
		}
		// No default case: a length other than 300, 600, 900 or 14400 leaves every length radio as
		// it was.
		switch (nTrainingLen)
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
		ShowPacer.Checked = bShowPacer;
		UsePacerSound.Checked = bPacerAudio;
		UseScoreSound.Checked = bScoreAudio;
		AutoSave.Checked = bAutoSave;
		AutoStartRecord.Checked = bAutoStart;
		// Personal mode unchecks and hides auto-start here, so GetValues later reads it as false.
		if (CSH.bPersonal)
		{
			AutoStartRecord.Checked = false;
			AutoStartRecord.Enabled = false;
			AutoStartRecord.Visible = false;
		}
		LoopLow.Checked = bLoopLow;
		LoopMed.Checked = bLoopMed;
		LoopHigh.Checked = bLoopHigh;
		LoopSuperb.Checked = bLoopSuperb;
		// With CSH.bBioBalance set, background sound and its score are turned off and their
		// controls disabled, whatever the record holds. GetValues then reads UseBkSound unchecked
		// and BKScore as "0".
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
			UseBkSound.Checked = bBkAudio;
			BKScore.Text = iBkScore.ToString();
			// A score of zero or below means no start score: the box shows "0" and is disabled.
			// The feedback and subliminal image scores below follow the same rule.
			if (iBkScore <= 0)
			{
				StartBKScore.Checked = false;
				BKScore.Text = "0";
				BKScore.Enabled = false;
			}
			else
			{
				StartBKScore.Checked = true;
				BKScore.Enabled = true;
			}
		}
		Continue.Checked = bContinue;
		Random.Checked = bRandom;
		HRTFiltr.Checked = bHRTFiltr;
		UsePersonalSLText.Checked = bSLPersonalText;
		PersonalSLTextTB.Text = SLPersonalText;
		Delay.Text = SLDelay.ToString();
		UseFBImage.Checked = bFBImage;
		FBIScore.Text = iFbScore.ToString();
		if (iFbScore <= 0)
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
		UseSLImage.Checked = bSLImage;
		UseSLText.Checked = bSLText;
		SLIScore.Text = iSlScore.ToString();
		SLTextTB.Text = SLText;
		if (iSlScore <= 0)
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
		Duration.Text = SL_Duration.ToString();
		Freq.Text = SL_Freq.ToString();
		// Opacity is kept as a fraction and shown as a whole percent rounded up: 0.253 gives 25.3,
		// shown as 26. GetValues divides by 100, so that value comes back as 0.26.
		int num = (int)Math.Ceiling(SL_Opacity * 100f);
		tbOpacity.Text = num.ToString();
		Color.BackColor = System.Drawing.Color.FromArgb(SL_Color);
		SetAvrScore();
		cbStandardPacer.Checked = StandardPacer;
		chbTextPacer.Checked = TextPacer;
		chbExpandingText.Checked = ExpandingText;
		chbFadingTextImage.Checked = FadingText;
		tbMovingText.Text = MovingText;
		cbBackgroundImage.ImageCB(sBackgroundImage, false);
		tbExpandingTextMaximizeSize.Text = ExpandingTextMaximizeSize.ToString();
		tbExpandingTextMinimizeSize.Text = ExpandingTextMinimizeSize.ToString();
		chbExpandingTextRandom.Checked = ExpandingTextRandom;
		chbFadingImage.Checked = UseFadingImage;
		cbFadingImageFile.ImageCB(FadingImage, false);
		tbFadingMinimalOpacity.Text = FadingMinimalOpacity.ToString();
		tbFadingMaximalOpacity.Text = FadingMaximalOpacity.ToString();
		chbFadingTextRandom.Checked = FadingTextRandom;
		MovingColorVal.BackColor = System.Drawing.Color.FromArgb(PC_MovingFontColor);
		MovingFontSizeVal.Text = PC_MovingFontSize.ToString();
		// Direction 0 checks MovingDirecton and 1 checks Horizontal; any other value checks
		// neither.
		MovingDirecton.Checked = PC_MovingDirection == 0;
		Horizontal.Checked = PC_MovingDirection == 1;
		ExpandingColorVal.BackColor = System.Drawing.Color.FromArgb(PC_ExpandingFontColor);
		ExpandingTextVal.Text = PC_ExpandingTextStr;
		FadingColorVal.BackColor = System.Drawing.Color.FromArgb(PC_FadingFontColor);
		FadingFontSizeVal.Text = PC_FadingFontSize.ToString();
		tbFadingTextVal.Text = PC_FadingTextStr;
		InhaleText.Text = PC_Inhale;
		InhalePauseText.Text = PC_InhalePause;
		ExhaleText.Text = PC_Exhale;
		ExhalePauseText.Text = PC_ExhalePause;
		tbMovingTextExhale.Text = PC_MovingTextExhale;
		chbTextInBall.Checked = PC_TextInBall;
		chbFontChangeColor.Checked = PC_FontColorChange;
		// Two flags pick one of three radios. Audio off checks the no-audio radio; audio on with
		// the 5 flag checks the 5 min radio; audio on without it checks the 10 min radio. Off with
		// the 5 flag set checks only the no-audio radio.
		rbBBNoAudio.Checked = !BB_TrainingAudio;
		rbBB5minAudio.Checked = BB_TrainingAudio5 && BB_TrainingAudio;
		rbBB10minAudio.Checked = !BB_TrainingAudio5 && BB_TrainingAudio;
		cbAutoExport.Checked = CSH.MainConfig.stSettings.bAutoExport;
		Invalidate();
	}

	/// <summary>
	/// Loads the fields for ClientID from its settings row, or falls back to fixed defaults when
	/// there is none. The sound combos are filled on both paths.
	/// </summary>
	private void GetSettings()
	{
		SettingsDB settingsDB = new SettingsDB();
		if (settingsDB.GetList(ClientID, ref Set))
		{
			nInhale = Set.InhaleTime;
			nExhale = Set.ExhaleTime;
			nHoldInhale = Set.HoldInhaleTime;
			nHoldExhale = Set.HoldExhaleTime;
			PlayerLevel = Set.DifLevel;
			AccTime = Set.AccTime;
			nTrainingLen = Set.SessionTime;
			// Lengths under 300 are raised to 300, which SetValues then shows on Length5.
			if (nTrainingLen < 300)
			{
				nTrainingLen = 300;
			}
			bPacerAudio = Set.PacerAudio();
			bScoreAudio = Set.ScoreAudio();
			bShowPacer = Set.ShowPacer();
			bAutoStart = Set.AutoStart();
			bAutoSave = Set.AutoSave();
			bShowNext = Set.ShowNext();
			bLoopLow = Set.LoopLow();
			bLoopMed = Set.LoopMed();
			bLoopHigh = Set.LoopHigh();
			bLoopSuperb = Set.LoopSuperb();
			PacerAudio = Set.PacerId;
			ScoreAudio = Set.ScoreId;
			Low = Set.Low;
			Med = Set.Med;
			High = Set.High;
			Superb = Set.Superb;
			PacerSoundFile = Set.PacerSoundFile;
			bBkAudio = Set.BkAudio();
			BkAudio = Set.BK_Sound;
			iBkScore = Set.BK_Score;
			bContinue = Set.Continue();
			bRandom = Set.Random();
			// Negated on load, the counterpart of the inverted write in SaveSettings.
			bHRTFiltr = !Set.HRTFiltr();
			bSLPersonalText = Set.SLPersonalText();
			SLPersonalText = Set.SL_PersonalText;
			SLDelay = Set.SL_Delay;
			bFBImage = Set.FBImage();
			FBImage = Set.FB_Image;
			iFbScore = Set.FB_Score;
			bSLImage = Set.SLImage();
			SLImage = Set.SL_Image;
			SLBkImage = Set.SL_BkImage;
			ScoreAvrSL = Set.ScoreAvrSL;
			ScoreAvrAT = Set.ScoreAvrAT;
			ScoreAvrFB = Set.ScoreAvrFB;
			SL_Duration = Set.SL_Duration;
			SL_Freq = Set.GetPeriod();
			SL_Opacity = Set.SL_Opacity;
			SL_Color = Set.SL_Color;
			StandardPacer = Set.PC_StandardPacer();
			TextPacer = Set.PC_TextPacer();
			MovingText = Set.PC_MovingText;
			sBackgroundImage = Set.PC_BackgroundImage;
			ExpandingText = Set.PC_ExpandingText();
			FadingText = Set.PC_FadingText();
			ExpandingTextMaximizeSize = Set.PC_ExpandingTextMaximizeSize;
			ExpandingTextMinimizeSize = Set.PC_ExpandingTextMinimizeSize;
			ExpandingTextRandom = Set.PC_ExpandingTextRandom();
			UseFadingImage = Set.PC_UseFadingImage();
			FadingImage = Set.PC_FadingImage;
			FadingMinimalOpacity = Set.PC_FadingMinimalOpacity;
			FadingMaximalOpacity = Set.PC_FadingMaximalOpacity;
			FadingTextRandom = Set.PC_FadingTextRandom();
			PC_MovingFontColor = Set.PC_MovingFontColor;
			PC_MovingFontSize = Set.PC_MovingFontSize;
			PC_MovingDirection = Set.PC_MovingDirection;
			PC_ExpandingFontColor = Set.PC_ExpandingFontColor;
			PC_ExpandingTextStr = Set.PC_ExpandingTextStr;
			PC_FadingFontColor = Set.PC_FadingFontColor;
			PC_FadingFontSize = Set.PC_FadingFontSize;
			PC_FadingTextStr = Set.PC_FadingTextStr;
			PC_Inhale = Set.PC_Inhale;
			PC_InhalePause = Set.PC_InhalePause;
			PC_Exhale = Set.PC_Exhale;
			PC_ExhalePause = Set.PC_ExhalePause;
			PC_MovingTextExhale = Set.PC_MovingTextExhale;
			PC_TextInBall = Set.PC_TextInBall();
			PC_FontColorChange = Set.PC_FontChangeColor();
			BB_TrainingAudio = Set.BB_TrainingAudioOn();
			BB_TrainingAudio5 = Set.BB_TrainingAudio5();
			iSlScore = Set.SL_Score;
			bSLText = Set.SLText();
			SLText = Set.SL_Text;
		}
		else
		{
			// No stored row: the defaults include inhale 4, exhale 6, holds of 1 and 2, and a
			// length of 300. AccTime is not assigned on this path, so it keeps whatever it held
			// before.
			ScoreAvrSL = 0;
			ScoreAvrFB = 0;
			ScoreAvrAT = 0;
			nInhale = 4;
			nExhale = 6;
			nHoldInhale = 1;
			nHoldExhale = 2;
			PlayerLevel = 0;
			nTrainingLen = 300;
			bPacerAudio = false;
			bScoreAudio = false;
			bShowPacer = false;
			bAutoStart = false;
			bAutoSave = false;
			bShowNext = true;
			bLoopLow = false;
			bLoopMed = false;
			bLoopHigh = false;
			bLoopSuperb = false;
			bBkAudio = false;
			PacerAudio = 0;
			ScoreAudio = 0;
			Low = "";
			Med = "";
			High = "";
			Superb = "";
			PacerSoundFile = "";
			BkAudio = "";
			iBkScore = 0;
			bContinue = false;
			bRandom = false;
			bHRTFiltr = false;
			bSLPersonalText = false;
			SLPersonalText = "";
			SLDelay = 0;
			bSLPersonalText = false;
			SLPersonalText = "";
			SLDelay = 0;
			bFBImage = false;
			FBImage = "";
			iFbScore = 0;
			bSLImage = false;
			SLImage = "";
			SLBkImage = "";
			iSlScore = 0;
			bSLText = false;
			SLText = "";
			SL_Duration = 10;
			SL_Freq = 1000;
			SL_Opacity = 0.1f;
			SL_Color = System.Drawing.Color.Blue.ToArgb();
			StandardPacer = true;
			TextPacer = false;
			MovingText = "Inhale";
			sBackgroundImage = "";
			ExpandingText = false;
			FadingText = false;
			ExpandingTextMaximizeSize = 100;
			ExpandingTextMinimizeSize = 50;
			ExpandingTextRandom = false;
			UseFadingImage = false;
			FadingImage = "";
			FadingMinimalOpacity = 0;
			FadingMaximalOpacity = 100;
			FadingTextRandom = false;
			PC_MovingFontColor = 0;
			PC_MovingFontSize = 10;
			PC_MovingDirection = 0;
			PC_ExpandingFontColor = 0;
			PC_ExpandingTextStr = "";
			PC_FadingFontColor = 0;
			PC_FadingFontSize = 10;
			PC_FadingTextStr = "";
			PC_Inhale = "Inhale";
			PC_InhalePause = "Pause";
			PC_Exhale = "Exhale";
			PC_ExhalePause = "Pause";
			PC_MovingTextExhale = "Exhale";
			PC_TextInBall = false;
			PC_FontColorChange = false;
			BB_TrainingAudio = false;
			BB_TrainingAudio5 = false;
			// In this branch the defaults are set again, with length 14400 and AccTime 30. When
			// ReadXMLFile succeeds, ssh.xml then overrides the fields listed; the others keep the
			// defaults.
			if (CSH.bStressSweeperHomeEdition)
			{
				PlayerLevel = 0;
				nTrainingLen = 14400;
				AccTime = 30;
				bAutoStart = false;
				bAutoSave = false;
				bShowPacer = false;
				bPacerAudio = false;
				bScoreAudio = false;
				bLoopLow = false;
				bLoopMed = false;
				bLoopHigh = false;
				bLoopSuperb = false;
				bBkAudio = false;
				bContinue = false;
				bRandom = false;
				bHRTFiltr = false;
				SLDelay = 0;
				bSLPersonalText = false;
				SLPersonalText = "";
				bFBImage = false;
				bSLImage = false;
				bSLText = false;
				SL_Duration = 10;
				SL_Freq = 1000;
				SL_Opacity = 0.1f;
				SL_Color = System.Drawing.Color.Blue.ToArgb();
				Config.tXMLConfig xml = default(Config.tXMLConfig);
				StandardPacer = true;
				TextPacer = false;
				MovingText = "Inhale";
				sBackgroundImage = "";
				ExpandingText = false;
				FadingText = false;
				ExpandingTextMaximizeSize = 100;
				ExpandingTextMinimizeSize = 50;
				ExpandingTextRandom = false;
				UseFadingImage = false;
				FadingImage = "";
				FadingMinimalOpacity = 0;
				FadingMaximalOpacity = 100;
				FadingTextRandom = false;
				PC_MovingFontColor = 0;
				PC_MovingFontSize = 10;
				PC_MovingDirection = 0;
				PC_ExpandingFontColor = 0;
				PC_ExpandingTextStr = "";
				PC_FadingFontColor = 0;
				PC_FadingFontSize = 10;
				PC_FadingTextStr = "";
				PC_Inhale = "Inhale";
				PC_InhalePause = "Pause";
				PC_Exhale = "Exhale";
				PC_ExhalePause = "Pause";
				PC_MovingTextExhale = "Exhale";
				PC_TextInBall = false;
				PC_FontColorChange = false;
				BB_TrainingAudio = false;
				BB_TrainingAudio5 = false;
				if (Config.ReadXMLFile("ssh.xml", out xml))
				{
					PlayerLevel = xml.PlayerLevel;
					nTrainingLen = xml.TrainingLength;
					AccTime = xml.AccumultationTime;
					bAutoStart = xml.AutoRecord;
					bAutoSave = xml.AutoSave;
					bShowPacer = xml.ShowPacer;
					bLoopLow = xml.LoopLow;
					bLoopMed = xml.LoopMed;
					bLoopHigh = xml.LoopHigh;
					bLoopSuperb = xml.LoopSuperb;
					bPacerAudio = xml.PacerAudio;
					bScoreAudio = xml.ScoreAudio;
					bBkAudio = xml.TrainingAudio;
					bFBImage = xml.FeedbackImage;
					bSLImage = xml.SubliminalImage;
					bSLText = xml.SubliminalText;
					bRandom = xml.RandomPosition;
					// Copied as read, without the negation applied to the database value.
					bHRTFiltr = xml.HRTFiltr;
					bSLPersonalText = xml.bSLPersonalText;
					SLPersonalText = xml.SLPersonalText;
					SLDelay = xml.SLDelay;
					SL_Duration = xml.SLDuration;
					SL_Freq = xml.SLPeriod;
					SL_Opacity = xml.SLOpacity;
					SL_Color = xml.SLColor;
				}
			}
		}
		// Runs after either path, so the combos reflect the loaded or default PacerAudio.
		FillScoreSounds(false);
		PacerSoundCB.FillPacerSound(PacerAudio);
	}

	public void Open()
	{
	}

	/// <summary>
	/// Entry point for editing one client. ClientID is set first because GetSettings reads it, and
	/// SetValues must follow GetSettings because it only displays the fields.
	/// </summary>
	public void OpenPar(int ID)
	{
		ClientID = ID;
		ClientDB clientDB = new ClientDB();
		ClientDB.stClient client = new ClientDB.stClient(0);
		clientDB.GetRecord(ID, ref client);
		GetSettings();
		SetValues();
		// Runs after SetValues so these settings win. Personal mode keeps the start-score boxes
		// checked but hidden and shows the Nm controls instead.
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
		// Set only after the controls are filled.
		bCheckChanges = true;
		// These checks run last, on the controls as SetValues and the personal-mode block left
		// them.
		CheckPersonalSLText();
		CheckSLTextTB();
		CheckSLImageCB();
	}

	public void CloseForm(ref bool bRet)
	{
		// The return value comes from CheckSave and is passed back through bRet.
		bRet = CheckSave();
	}

	/// <summary>
	/// Reads every control back into the fields. It returns false only when personal mode's CheckSL
	/// rejects the subliminal frequency, duration and delay; the fields are filled either way.
	/// </summary>
	private bool GetValues()
	{
		// Radio reads run in order, so a later checked radio wins. PlayerLevel falls back to 0
		// when neither Intermidiate nor Advanced is checked.
		PlayerLevel = 0;
		if (Intermidiate.Checked)
		{
			PlayerLevel = 1;
		}
		if (Advanced.Checked)
		{
			PlayerLevel = 2;
		}
		nTrainingLen = 300;
		if (Length5.Checked)
		{
			nTrainingLen = 300;
		}
		if (Length10.Checked)
		{
			nTrainingLen = 600;
		}
		// 300 is kept when ATime30S, ATime1 and ATime2 are all unchecked, as with the hidden
		// ATime5; SetValues caps it to 120 on display.
		AccTime = 300;
		if (ATime30S.Checked)
		{
			AccTime = 30;
		}
		if (ATime1.Checked)
		{
			AccTime = 60;
		}
		if (ATime2.Checked)
		{
			AccTime = 120;
		}
		// Length15 and Unlimited are read after the accumulation radios, but they still override
		// the 300 and 600 set above.
		if (Length15.Checked)
		{
			nTrainingLen = 900;
		}
		if (Unlimited.Checked)
		{
			nTrainingLen = 14400;
		}
		bPacerAudio = UsePacerSound.Checked;
		bScoreAudio = UseScoreSound.Checked;
		bShowPacer = ShowPacer.Checked;
		bAutoSave = AutoSave.Checked;
		bAutoStart = AutoStartRecord.Checked;
		bLoopLow = LoopLow.Checked;
		bLoopMed = LoopMed.Checked;
		bLoopHigh = LoopHigh.Checked;
		bLoopSuperb = LoopSuperb.Checked;
		LowSoundCB.GetScoreSoundCB(ref Low);
		MediumSoundCB.GetScoreSoundCB(ref Med);
		HighSoundCB.GetScoreSoundCB(ref High);
		SuperbSoundCB.GetScoreSoundCB(ref Superb);
		cbPacerSoundFile.GetScoreSoundCB(ref PacerSoundFile);
		PacerAudio = PacerSoundCB.GetID();
		bBkAudio = UseBkSound.Checked;
		BkSoundCB.GetScoreSoundCB(ref BkAudio);
		// Unlike Delay, the score, duration and frequency boxes have no fallback. Text that is not
		// a number throws FormatException out of GetValues, and the fields after it are left
		// unread.
		iBkScore = Convert.ToInt32(BKScore.Text);
		bContinue = Continue.Checked;
		bRandom = Random.Checked;
		bHRTFiltr = HRTFiltr.Checked;
		bSLPersonalText = UsePersonalSLText.Checked;
		SLPersonalText = PersonalSLTextTB.Text;
		try
		{
			SLDelay = Convert.ToInt32(Delay.Text);
		}
		catch
		{
			SLDelay = 0;
		}
		bFBImage = UseFBImage.Checked;
		FBImageCB.GetImageCB(ref FBImage);
		iFbScore = Convert.ToInt32(FBIScore.Text);
		bSLImage = UseSLImage.Checked;
		SLImageCB.GetImageCB(ref SLImage);
		SLBkImageCB.GetImageCB(ref SLBkImage);
		// SelectedIndex is -1 when a combo has no selection, and that -1 is stored.
		ScoreAvrSL = ScoreAvr_SL_CB.SelectedIndex;
		ScoreAvrAT = ScoreAvr_AT_CB.SelectedIndex;
		ScoreAvrFB = ScoreAvr_FB_CB.SelectedIndex;
		iSlScore = Convert.ToInt32(SLIScore.Text);
		SL_Duration = Convert.ToInt32(Duration.Text);
		SL_Freq = Convert.ToInt32(Freq.Text);
		StandardPacer = cbStandardPacer.Checked;
		TextPacer = chbTextPacer.Checked;
		MovingText = tbMovingText.Text;
		cbBackgroundImage.GetImageCB(ref sBackgroundImage);
		ScheduleBk.GetImageCB(ref this.ScheduleBkImageFile);
		ExpandingText = chbExpandingText.Checked;
		FadingText = chbFadingTextImage.Checked;
		GetExpandingTextSize();
		ExpandingTextRandom = chbExpandingTextRandom.Checked;
		UseFadingImage = chbFadingImage.Checked;
		cbFadingImageFile.GetImageCB(ref FadingImage);
		GetFadingOpacity();
		FadingTextRandom = chbFadingTextRandom.Checked;
		try
		{
			// "26" gives 0.26; text that does not parse falls back to 0.1, the default opacity.
			SL_Opacity = Convert.ToSingle(tbOpacity.Text) / 100f;
		}
		catch
		{
			SL_Opacity = 0.1f;
		}
		SL_Color = Color.BackColor.ToArgb();
		bSLText = UseSLText.Checked;
		SLText = SLTextTB.Text;
		string lMsg = "";
		bool bRes = true;
		if (CSH.bPersonal)
		{
			// Only personal mode validates. A failed check shows the message and makes the method
			// return false, but every field below is still read.
			bRes = SettingsDB.stSettings.CheckSL(SL_Freq, SL_Duration, SLDelay, bSLPersonalText, ref lMsg);
			bool flag = !bRes;
			if (flag)
			{
				MessageBox.Show(StringRS.GetString(StringID.ST_ID_439), "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			}
		}
		// The MIDI device goes straight into the main config, and only when a device is selected.
		if (cbMIDIDevices.SelectedIndex >= 0)
		{
			CSH.MainConfig.stSettings.nMIDIOutDevice = (uint)cbMIDIDevices.GetID();
		}
		PC_MovingFontColor = MovingColorVal.BackColor.ToArgb();
		try
		{
			PC_MovingFontSize = Convert.ToInt32(MovingFontSizeVal.Text);
		}
		catch
		{
			PC_MovingFontSize = 10;
		}
		PC_MovingDirection = (MovingDirecton.Checked ? 0 : 1);
		PC_ExpandingFontColor = ExpandingColorVal.BackColor.ToArgb();
		PC_ExpandingTextStr = ExpandingTextVal.Text;
		PC_FadingFontColor = FadingColorVal.BackColor.ToArgb();
		try
		{
			PC_FadingFontSize = Convert.ToInt32(FadingFontSizeVal.Text);
		}
		catch
		{
			// The fallback here is 0, while the moving font size falls back to 10.
			PC_FadingFontSize = 0;
		}
		PC_FadingTextStr = tbFadingTextVal.Text;
		PC_Inhale = InhaleText.Text;
		PC_InhalePause = InhalePauseText.Text;
		PC_Exhale = ExhaleText.Text;
		PC_ExhalePause = ExhalePauseText.Text;
		PC_MovingTextExhale = tbMovingTextExhale.Text;
		PC_TextInBall = chbTextInBall.Checked;
		PC_FontColorChange = chbFontChangeColor.Checked;
		// The reverse of the radio rule in SetValues: any radio other than no-audio turns audio
		// on, and the 5 flag follows the 5 min radio.
		BB_TrainingAudio = !rbBBNoAudio.Checked;
		BB_TrainingAudio5 = rbBB5minAudio.Checked;
		// Written to the main config rather than to Set, so SendToAll does not copy it to each
		// client.
		CSH.MainConfig.stSettings.bAutoExport = cbAutoExport.Checked;
		return bRes;
	}

	/// <summary>
	/// Delegates to Save, so the validation result is returned unchanged.
	/// </summary>
	public override bool SaveAfterCheck()
	{
		return Save();
	}

	/// <summary>
	/// Writes the settings even when GetValues reports a failed check, then returns that result, so
	/// SendCommand's save path stays on the page.
	/// </summary>
	public bool Save()
	{
		// Cleared once the fields are read, so score text that is no number, which throws out of
		// GetValues, leaves the edits marked unsaved.
		bool result = GetValues();
		bNeedToSave = false;
		SaveSettings();
		// In personal mode the main config values are reloaded, and the left panel's level name is
		// refreshed from the main config's PlayerLevel.
		if (CSH.bPersonal)
		{
			GetConfigValues();
			Form1.MainWindow.LeftPanel.SetText(tCommands.ID_LEVELNAME, Score.LevelName(CSH.MainConfig.stSettings.PlayerLevel));
		}
		return result;
	}
}
}
