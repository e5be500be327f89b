/*
 * Moves settings between the shared CSH.MainConfig.stSettings record, the form's own fields and
 * its controls, and reacts to control events. SetConfigValues copies the record into the fields
 * and GetConfigValues copies the fields back. SetValues and GetValues move values between the
 * fields and the controls, so a reset runs record to fields to controls and a save runs controls
 * to fields to record. FillScoreSounds rebuilds the sound and image combo boxes from the fields
 * and GetScoreSound reads them back; the file pickers copy a chosen file into a "sound" or
 * "images" folder under the current directory before rebuilding those lists. Most event handlers
 * only call ChangedData, while some also keep groups of check boxes mutually exclusive or disable
 * an option whose input is empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using MIDIOUTCAPS = lanvavik.MIDI.MIDIOUTCAPS;

namespace lanvavik
{
	/// <summary>
	/// Summary description for ModifySettings.
	/// </summary>
	public partial class ModifySettings : BaseForm
	{
		/// <summary>
		/// Reads the current selection of each sound and image combo box into the matching field
		/// through a ref argument. GetFile and GetImageFile call it just before FillScoreSounds, so
		/// selections the user has made but not saved survive the rebuild of the lists.
		/// </summary>
		public void GetScoreSound()
		{
			LowSoundCB.GetScoreSoundCB( ref this.Low );
			MediumSoundCB.GetScoreSoundCB( ref this.Med );
			HighSoundCB.GetScoreSoundCB( ref this.High );
			SuperbSoundCB.GetScoreSoundCB( ref this.Superb );
            cbPacerSoundFile.GetScoreSoundCB(ref this.PacerSoundFile);
			BkSoundCB.GetScoreSoundCB( ref this.BkAudio );
			FBImageCB.GetImageCB( ref this.FBImage );
			SLImageCB.GetImageCB( ref this.SLImage );
			SLBkImageCB.GetImageCB( ref this.SLBkImage );
		}

		/// <summary>
		/// Rebuilds every sound and image combo box from the fields, so the fields must already
		/// hold the wanted values, as they do after SetConfigValues or GetScoreSound. The flag
		/// arguments differ by list: the pacer sound list passes true as its last flag, the
		/// background sound list passes false as its third, and the subliminal background image
		/// list takes an extra argument.
		/// </summary>
		public void FillScoreSounds( bool bOut )
		{
			LowSoundCB.ScoreSoundCB( this.Low, false, true, false ); 
			MediumSoundCB.ScoreSoundCB( this.Med, false, true, false ); 
			HighSoundCB.ScoreSoundCB( this.High, false, true, false ); 
			SuperbSoundCB.ScoreSoundCB( this.Superb, false, true, false ); 
            cbPacerSoundFile.ScoreSoundCB( this.PacerSoundFile, false, true, true );
			BkSoundCB.ScoreSoundCB( this.BkAudio, false, false, false ); 
			FBImageCB.ImageCB( this.FBImage, false ); 
			SLImageCB.ImageCB( this.SLImage, false ); 
			SLBkImageCB.ImageCB( this.SLBkImage, false, false ); 

			// The MIDI device is selected from the configuration record itself, not from a form
			// field.
			FillMIDIDevicesList(CSH.MainConfig.stSettings.nMIDIOutDevice);
		}

		/// <summary>
		/// Fills each of the three averaging combo boxes with the 31 strings "0" through "30", so
		/// an item's index equals the number it shows. Selecting by index therefore selects the
		/// stored value directly: a ScoreAvrSL of 4 selects the item "4". A stored value above 30
		/// or below -1 makes the SelectedIndex assignment throw ArgumentOutOfRangeException, and -1
		/// leaves no item selected.
		/// </summary>
		public void SetAvrScore()
		{
			ScoreAvr_SL_CB.Items.Clear();
			int i;
			for ( i = 0; i <= 30; i++)
			{
				ScoreAvr_SL_CB.Items.Add ( i.ToString() );
			}
			ScoreAvr_SL_CB.SelectedIndex = this.ScoreAvrSL;

			ScoreAvr_AT_CB.Items.Clear();
			for ( i = 0; i <= 30; i++)
			{
				ScoreAvr_AT_CB.Items.Add ( i.ToString() );
			}
			ScoreAvr_AT_CB.SelectedIndex = this.ScoreAvrAT;
			
			ScoreAvr_FB_CB.Items.Clear();
			for ( i = 0; i <= 30; i++)
			{
				ScoreAvr_FB_CB.Items.Add ( i.ToString() );
			}
			ScoreAvr_FB_CB.SelectedIndex = this.ScoreAvrFB;
		}

		private void panel5_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void ModifySettings_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Copies the configuration record into the form's fields without touching any control, so
		/// SetValues has to run afterwards before the form shows these values. Some fields read a
		/// record member under another name: bShowNext reads bShowSettings, bHRTFiltr reads
		/// HRTFiltr, iBkScore reads BkScore and SL_Freq reads SLPeriod.
		/// </summary>
		public void SetConfigValues()
		{
			this.AccTime = CSH.MainConfig.stSettings.AccTime;
			this.PlayerLevel = CSH.MainConfig.stSettings.PlayerLevel;
			this.nTrainingLen = CSH.MainConfig.stSettings.nTrainingLen;
			this.bShowPacer = CSH.MainConfig.stSettings.bShowPacer;
			this.bPacerAudio = CSH.MainConfig.stSettings.bPacerAudio;
			this.bScoreAudio = CSH.MainConfig.stSettings.bScoreAudio;
			this.bAutoSave = CSH.MainConfig.stSettings.bAutoSave;
			this.bAutoStart = CSH.MainConfig.stSettings.bAutoStart;
			this.bLoopLow = CSH.MainConfig.stSettings.bLoopLow;
			this.bLoopMed = CSH.MainConfig.stSettings.bLoopMed;
			this.bLoopHigh = CSH.MainConfig.stSettings.bLoopHigh;
			this.bLoopSuperb = CSH.MainConfig.stSettings.bLoopSuperb;
			this.Low = CSH.MainConfig.stSettings.Low;
			this.Med = CSH.MainConfig.stSettings.Med;
			this.High = CSH.MainConfig.stSettings.High;
			this.Superb = CSH.MainConfig.stSettings.Superb;
			this.PacerSoundFile = CSH.MainConfig.stSettings.PacerSoundFile;
			this.PacerAudio = CSH.MainConfig.stSettings.PacerAudio;
			this.bShowNext = CSH.MainConfig.stSettings.bShowSettings;
			this.bBkAudio = CSH.MainConfig.stSettings.bBkAudio;
			this.BkAudio = CSH.MainConfig.stSettings.BkAudio;
			this.iBkScore = CSH.MainConfig.stSettings.BkScore;
			this.bContinue = CSH.MainConfig.stSettings.bContinue;
			this.bRandom = CSH.MainConfig.stSettings.bRandom;
			this.bHRTFiltr = CSH.MainConfig.stSettings.HRTFiltr;
			this.bSLPersonalText = CSH.MainConfig.stSettings.bSLPersonalText;
			this.SLPersonalText = CSH.MainConfig.stSettings.SLPersonalText;
			this.SLDelay = CSH.MainConfig.stSettings.SLDelay;
			this.bFBImage = CSH.MainConfig.stSettings.bFBImage;
			this.FBImage = CSH.MainConfig.stSettings.FBImage;
			this.iFbScore = CSH.MainConfig.stSettings.FBScore;
			this.bSLImage = CSH.MainConfig.stSettings.bSLImage;
			this.SLImage = CSH.MainConfig.stSettings.SLImage;
			this.SLBkImage = CSH.MainConfig.stSettings.SLBkImage;
			this.ScoreAvrSL = CSH.MainConfig.stSettings.ScoreAvrSL;
			this.ScoreAvrAT = CSH.MainConfig.stSettings.ScoreAvrAT;
			this.ScoreAvrFB = CSH.MainConfig.stSettings.ScoreAvrFB;

			this.iSlScore = CSH.MainConfig.stSettings.SLScore;
			// These two lines read the subliminal text settings from the config.
			this.bSLText = CSH.MainConfig.stSettings.bSLText;
			this.SLText = CSH.MainConfig.stSettings.SLText;
			this.SL_Duration = CSH.MainConfig.stSettings.SLDuration;
			this.SL_Freq = CSH.MainConfig.stSettings.SLPeriod;
			this.SL_Opacity = CSH.MainConfig.stSettings.SLOpacity;
			this.SL_Color = CSH.MainConfig.stSettings.SLColor;
            // BioBalanceAudio
            BB_TrainingAudio = CSH.MainConfig.stSettings.BB_TrainingAudio && !CSH.bDratemex;
            BB_TrainingAudio5 = CSH.MainConfig.stSettings.BB_TrainingAudio5 && !CSH.bDratemex;

            // The PC_ record members feed the pacer fields. Some fields keep the prefix and others
            // drop it, and one name differs further: PC_FontColorChange reads PC_FontChangeColor.
            this.StandardPacer = CSH.MainConfig.stSettings.PC_StandardPacer;
            this.TextPacer = CSH.MainConfig.stSettings.PC_TextPacer;
            this.MovingText = CSH.MainConfig.stSettings.PC_MovingText;
            this.sBackgroundImage = CSH.MainConfig.stSettings.PC_BackgroundImage;
            this.ExpandingText = CSH.MainConfig.stSettings.PC_ExpandingText;
            this.FadingText = CSH.MainConfig.stSettings.PC_FadingText;
            this.ExpandingTextMaximizeSize = CSH.MainConfig.stSettings.PC_ExpandingTextMaximizeSize;
            this.ExpandingTextMinimizeSize = CSH.MainConfig.stSettings.PC_ExpandingTextMinimizeSize;
            this.ExpandingTextRandom = CSH.MainConfig.stSettings.PC_ExpandingTextRandom;
            this.UseFadingImage = CSH.MainConfig.stSettings.PC_UseFadingImage;
            this.FadingImage = CSH.MainConfig.stSettings.PC_FadingImage;
            this.FadingMinimalOpacity = CSH.MainConfig.stSettings.PC_FadingMinimalOpacity;
            this.FadingMaximalOpacity = CSH.MainConfig.stSettings.PC_FadingMaximalOpacity;
            this.FadingTextRandom = CSH.MainConfig.stSettings.PC_FadingTextRandom;
            PC_MovingFontColor = CSH.MainConfig.stSettings.PC_MovingFontColor;
            PC_MovingFontSize = CSH.MainConfig.stSettings.PC_MovingFontSize;
            PC_MovingDirection = CSH.MainConfig.stSettings.PC_MovingDirection;
            PC_ExpandingFontColor = CSH.MainConfig.stSettings.PC_ExpandingFontColor;
            PC_ExpandingTextStr = CSH.MainConfig.stSettings.PC_ExpandingTextStr;
            PC_FadingFontColor = CSH.MainConfig.stSettings.PC_FadingFontColor;
            PC_FadingFontSize = CSH.MainConfig.stSettings.PC_FadingFontSize;
            PC_FadingTextStr = CSH.MainConfig.stSettings.PC_FadingTextStr;
            PC_Inhale = CSH.MainConfig.stSettings.PC_Inhale;
            PC_InhalePause = CSH.MainConfig.stSettings.PC_InhalePause;
            PC_Exhale = CSH.MainConfig.stSettings.PC_Exhale;
            PC_ExhalePause = CSH.MainConfig.stSettings.PC_ExhalePause;
            PC_MovingTextExhale = CSH.MainConfig.stSettings.PC_MovingTextExhale;
            PC_TextInBall = CSH.MainConfig.stSettings.PC_TextInBall;
            PC_FontColorChange = CSH.MainConfig.stSettings.PC_FontChangeColor;
		}

		/// <summary>
		/// Writes the fields back into the configuration record, the reverse of SetConfigValues
		/// with the same name mapping. It reads only fields, so GetValues has to run first, as in
		/// SaveAsDefaults; otherwise the record gets whatever the fields held before the user's
		/// edits.
		/// </summary>
		public void GetConfigValues()
		{
			CSH.MainConfig.stSettings.AccTime = this.AccTime;
			CSH.MainConfig.stSettings.PlayerLevel = this.PlayerLevel;
			CSH.MainConfig.stSettings.nTrainingLen = this.nTrainingLen;
			CSH.MainConfig.stSettings.bShowPacer = this.bShowPacer;
			CSH.MainConfig.stSettings.bPacerAudio = this.bPacerAudio;
			CSH.MainConfig.stSettings.bScoreAudio = this.bScoreAudio;
			CSH.MainConfig.stSettings.bAutoSave = this.bAutoSave;
			CSH.MainConfig.stSettings.bAutoStart = this.bAutoStart;
			CSH.MainConfig.stSettings.Low = this.Low;
			CSH.MainConfig.stSettings.Med = this.Med;
			CSH.MainConfig.stSettings.High = this.High;
			CSH.MainConfig.stSettings.Superb = this.Superb;
			CSH.MainConfig.stSettings.PacerSoundFile = this.PacerSoundFile;
			CSH.MainConfig.stSettings.PacerAudio = this.PacerAudio;
			CSH.MainConfig.stSettings.bShowSettings = this.bShowNext;
			
			CSH.MainConfig.stSettings.bLoopLow = this.bLoopLow;
			CSH.MainConfig.stSettings.bLoopMed = this.bLoopMed;
			CSH.MainConfig.stSettings.bLoopHigh = this.bLoopHigh;
			CSH.MainConfig.stSettings.bLoopSuperb = this.bLoopSuperb;

			CSH.MainConfig.stSettings.bBkAudio = this.bBkAudio;
			CSH.MainConfig.stSettings.BkAudio = this.BkAudio;
			CSH.MainConfig.stSettings.BkScore = iBkScore;

			CSH.MainConfig.stSettings.bFBImage = this.bFBImage;
			CSH.MainConfig.stSettings.FBImage = this.FBImage;
			CSH.MainConfig.stSettings.FBScore = iFbScore;

			CSH.MainConfig.stSettings.bSLImage = this.bSLImage;
			CSH.MainConfig.stSettings.SLImage = this.SLImage;
			CSH.MainConfig.stSettings.SLBkImage = this.SLBkImage;
			CSH.MainConfig.stSettings.SLScore = this.iSlScore;
			
			CSH.MainConfig.stSettings.bSLText = this.bSLText;
			CSH.MainConfig.stSettings.SLText = this.SLText;

			CSH.MainConfig.stSettings.bContinue = this.bContinue;
			CSH.MainConfig.stSettings.bRandom = this.bRandom;
			CSH.MainConfig.stSettings.HRTFiltr = this.bHRTFiltr;

			CSH.MainConfig.stSettings.bSLPersonalText = this.bSLPersonalText;
			CSH.MainConfig.stSettings.SLPersonalText = this.SLPersonalText;
			CSH.MainConfig.stSettings.SLDelay  = this.SLDelay;
			
			CSH.MainConfig.stSettings.ScoreAvrSL = this.ScoreAvrSL;
			CSH.MainConfig.stSettings.ScoreAvrAT = this.ScoreAvrAT;
			CSH.MainConfig.stSettings.ScoreAvrFB = this.ScoreAvrFB;

			CSH.MainConfig.stSettings.SLDuration = this.SL_Duration;
			CSH.MainConfig.stSettings.SLPeriod = this.SL_Freq;
			CSH.MainConfig.stSettings.SLOpacity = this.SL_Opacity;
			CSH.MainConfig.stSettings.SLColor = this.SL_Color;

            CSH.MainConfig.stSettings.PC_StandardPacer = this.StandardPacer;
            // These two flags are stored exactly as the fields hold them. Because SetConfigValues
            // loads them as false when CSH.bDratemex is true, a save in that mode writes false
            // unless the fields were set in between.
            CSH.MainConfig.stSettings.BB_TrainingAudio = this.BB_TrainingAudio;
            CSH.MainConfig.stSettings.BB_TrainingAudio5 = this.BB_TrainingAudio5;
            CSH.MainConfig.stSettings.PC_TextPacer = this.TextPacer;
            CSH.MainConfig.stSettings.PC_MovingText = this.MovingText;
            CSH.MainConfig.stSettings.PC_BackgroundImage = this.sBackgroundImage;
            CSH.MainConfig.stSettings.PC_ExpandingText = this.ExpandingText;
            CSH.MainConfig.stSettings.PC_FadingText = this.FadingText;
            CSH.MainConfig.stSettings.PC_ExpandingTextMaximizeSize = this.ExpandingTextMaximizeSize;
            CSH.MainConfig.stSettings.PC_ExpandingTextMinimizeSize = this.ExpandingTextMinimizeSize;
            CSH.MainConfig.stSettings.PC_ExpandingTextRandom = this.ExpandingTextRandom;
            CSH.MainConfig.stSettings.PC_UseFadingImage = this.UseFadingImage;
            CSH.MainConfig.stSettings.PC_FadingImage = this.FadingImage;
            CSH.MainConfig.stSettings.PC_FadingMinimalOpacity = this.FadingMinimalOpacity;
            CSH.MainConfig.stSettings.PC_FadingMaximalOpacity = this.FadingMaximalOpacity;
            CSH.MainConfig.stSettings.PC_FadingTextRandom = this.FadingTextRandom;
            CSH.MainConfig.stSettings.PC_MovingFontColor = PC_MovingFontColor;
            CSH.MainConfig.stSettings.PC_MovingFontSize = PC_MovingFontSize;
            CSH.MainConfig.stSettings.PC_MovingDirection = PC_MovingDirection;
            CSH.MainConfig.stSettings.PC_ExpandingFontColor = PC_ExpandingFontColor;
            CSH.MainConfig.stSettings.PC_ExpandingTextStr = PC_ExpandingTextStr;
            CSH.MainConfig.stSettings.PC_FadingFontColor = PC_FadingFontColor;
            CSH.MainConfig.stSettings.PC_FadingFontSize = PC_FadingFontSize;
            CSH.MainConfig.stSettings.PC_FadingTextStr = PC_FadingTextStr;
            CSH.MainConfig.stSettings.PC_Inhale = PC_Inhale;
            CSH.MainConfig.stSettings.PC_InhalePause = PC_InhalePause;
            CSH.MainConfig.stSettings.PC_Exhale = PC_Exhale;
            CSH.MainConfig.stSettings.PC_ExhalePause = PC_ExhalePause;
            CSH.MainConfig.stSettings.PC_MovingTextExhale = PC_MovingTextExhale;
            CSH.MainConfig.stSettings.PC_TextInBall = PC_TextInBall;
            CSH.MainConfig.stSettings.PC_FontChangeColor = PC_FontColorChange;
		}

		/// <summary>
		/// Restores common defaults in a fixed order. SetCommonSettings and Check run on the record
		/// first, then the record is copied into the fields, the combo boxes are rebuilt from those
		/// fields, and SetValues finally pushes the fields into the controls. Calling
		/// FillScoreSounds before SetConfigValues would rebuild the lists from the old fields.
		/// </summary>
		private void ResetDefaults()
		{
			CSH.MainConfig.SetCommonSettings();
			CSH.MainConfig.Check();
			SetConfigValues();
			FillScoreSounds(true);
			// The pacer sound list is filled from PacerAudio, which SetConfigValues has just
			// reloaded.
			PacerSoundCB.FillPacerSound(this.PacerAudio);
			SetValues();
		}

		/// <summary>
		/// Stores the form's current state as the common defaults: GetValues moves controls to
		/// fields, GetConfigValues moves fields to the record, then SaveAsCommonSettings runs.
		/// Swapping the first two calls would save the values from before the user's edits.
		/// </summary>
		private void SaveAsDefaults()
		{
			GetValues();
			GetConfigValues();
			CSH.MainConfig.SaveAsCommonSettings();
		}

		/// <summary>
		/// Lets the user pick a file, copies it into the "sound" folder under the current directory
		/// and passes back only its file name through Name. It returns true only when the dialog
		/// ends with OK and the chosen path has a file name. On cancel, Name keeps the value the
		/// caller passed in and the lists are left alone.
		/// </summary>
		protected bool GetFile( ref string Name, bool bWavOnly)
		{
			bool bRes = false;
			string store = System.IO.Directory.GetCurrentDirectory();
			store = Path.Combine(store, "sound");
			OpenFileDialog openFileDialog1 = new OpenFileDialog() ; 

			// The dialog opens in the current directory itself, while copies go to its "sound"
			// subfolder.
			openFileDialog1.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
			if( bWavOnly)
			{
				openFileDialog1.Filter = "Wav files (*.wav)|*.wav";
			}
			else
			{
				openFileDialog1.Filter = "Wav files (*.wav)|*.wav|All files (*.*)|*.*";
			}
			// FilterIndex is one-based, so when both filters are present this makes "All files"
			// the starting filter.
			openFileDialog1.FilterIndex = 2 ;
			openFileDialog1.RestoreDirectory = true ;

			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				string str = openFileDialog1.FileName;

				// Only the file name is kept. For example, "C:\x\rain.wav" gives Name "rain.wav"
				// and the copy goes to "<current dir>\sound\rain.wav".
				string stops = Path.GetFileName(str);
				if( stops.Length > 0)
				{
					Name = stops;
					store = Path.Combine(store, stops);

					// File.Copy here does not overwrite, so choosing a file that already exists in
					// the sound folder throws. The error is shown as a warning and the method
					// still returns true with Name set, so the existing file is selected anyway. A
					// missing sound folder fails the same way.
					try
					{
						File.Copy( openFileDialog1.FileName, store );
					}
					catch ( Exception ex )
					{
						MessageBox.Show(ex.Message, StringRS.GetString((StringID)432), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					}

					// The current selections are saved into the fields before every list is
					// rebuilt. Without GetScoreSound, the rebuild would reset the lists to
					// whatever the fields held before.
					GetScoreSound();
					FillScoreSounds( true);
					bRes = true;
				}
			}
			// The dialog is released here whether or not a file was chosen.
			openFileDialog1.Dispose();
			openFileDialog1 = null;
			return bRes;
		}

		/// <summary>
		/// Adds a wav file to the low-score sound list and selects it when a file was taken.
		/// ChangedData runs even when the dialog was cancelled.
		/// </summary>
		private void AddLow_Click(object sender, System.EventArgs e)
		{
			string s = "";
			if( GetFile( ref s, true ) )
			{
				LowSoundCB.ScoreSoundCB( s, false, true, false ); 
			}
			ChangedData();
		}

		/// <summary>
		/// Works like the low-score handler, for the medium-score list: wav files only, and the new
		/// name is selected only when GetFile returns true.
		/// </summary>
		private void AddMed_Click(object sender, System.EventArgs e)
		{
			string s = "";
			if( GetFile( ref s, true ) )
			{
				MediumSoundCB.ScoreSoundCB( s, false, true, false ); 
			}
			ChangedData();
		}

		private void AddHigh_Click(object sender, System.EventArgs e)
		{
			string s = "";
			if( GetFile( ref s, true ) )
			{
				HighSoundCB.ScoreSoundCB( s, false, true, false ); 
			}
			ChangedData();
		}

		private void AddSuperb_Click(object sender, System.EventArgs e)
		{
			string s = "";
			if( GetFile( ref s, true ) )
			{
				SuperbSoundCB.ScoreSoundCB( s, false, true, false ); 
			}
			ChangedData();
		}

		private void Beginner_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void Intermidiate_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void Advanced_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void Length5_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void Length10_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void Length15_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void Unlimited_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void ATime1_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void ATime2_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void ATime5_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void AutoStartRecord_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void AutoSave_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void ShowPacer_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		/// <summary>
		/// When CSH.bPersonal is set, score sound, background sound and pacer sound are mutually
		/// exclusive, so checking one clears the other two. Each box that gets cleared raises its
		/// own CheckedChanged, which calls ChangedData but skips this branch because that box is
		/// now unchecked, so the chain stops after one level.
		/// </summary>
		private void UseScoreSound_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
			if (CSH.bPersonal && UseScoreSound.Checked )
			{
				UseBkSound.Checked = false;
				UsePacerSound.Checked = false;
			}
		}

		private void LowSoundCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void MediumSoundCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void HighSoundCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void SuperbSoundCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		/// <summary>
		/// Applies the same exclusion as UseScoreSound_CheckedChanged, starting from the pacer
		/// sound box.
		/// </summary>
		private void UsePacerSound_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
			if (CSH.bPersonal && UsePacerSound.Checked)
			{
				UseScoreSound.Checked = false;
				UseBkSound.Checked = false;
			}
		}

		private void PacerSoundCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void LoopLow_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void LoopMed_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void LoopHigh_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void LoopSuperb_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		/// <summary>
		/// Unlike the score sound handlers, this passes false to GetFile, so the dialog also offers
		/// all file types, and the list gets false as its third flag.
		/// </summary>
		private void AddBkSound_Click(object sender, System.EventArgs e)
		{
			string s = "";
			if( GetFile( ref s, false ) )
			{
				BkSoundCB.ScoreSoundCB( s, false, false, false ); 
			}
			ChangedData();
		}

		/// <summary>
		/// Unchecking resets the score box to "0" and disables it, so a disabled box always shows
		/// 0. Checking only enables it and keeps whatever text it had.
		/// </summary>
		private void StartBKScore_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( StartBKScore.Checked == false )
			{
				BKScore.Text = "0";
				BKScore.Enabled = false;
			}
			else
				BKScore.Enabled = true;

			ChangedData();
		}

		private void BKScore_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		/// <summary>
		/// Works like GetFile but offers a single "All files" filter and copies into the "images"
		/// folder under the current directory. It also calls GetScoreSound and FillScoreSounds,
		/// which rebuild the image lists along with the sound lists. The same no-overwrite rule
		/// applies: an image already in the folder raises a warning but is still returned and
		/// selected.
		/// </summary>
		protected bool GetImageFile( ref string Name)
		{
			bool bRes = false;
			string store = System.IO.Directory.GetCurrentDirectory();
			store = Path.Combine(store, "images");
			OpenFileDialog openFileDialog1 = new OpenFileDialog() ; 

			openFileDialog1.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
			openFileDialog1.Filter = "All files (*.*)|*.*";
			openFileDialog1.FilterIndex = 2 ;
			openFileDialog1.RestoreDirectory = true ;

			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				string str = openFileDialog1.FileName;

				string stops = Path.GetFileName(str);
				if( stops.Length > 0)
				{
					Name = stops;
					store = Path.Combine(store, stops);

					try
					{
						File.Copy( openFileDialog1.FileName, store );
					}
					catch ( Exception ex )
					{
						MessageBox.Show(ex.Message, StringRS.GetString((StringID)432), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					}

					GetScoreSound();
					FillScoreSounds( true);
					bRes = true;
				}
			}
			openFileDialog1.Dispose();
			openFileDialog1 = null;
			return bRes;
		}

		private void AddFBImage_Click(object sender, System.EventArgs e)
		{
			string s = "";
			if( GetImageFile( ref s ) )
			{
				FBImageCB.ImageCB( s, false );
			}
			ChangedData();
		}

		private void AddSLImage_Click(object sender, System.EventArgs e)
		{
			string s = "";
			if( GetImageFile( ref s ) )
			{
				SLImageCB.ImageCB( s, false );
			}
			ChangedData();
		}

		/// <summary>
		/// Keeps UseSLImage usable only while an image is selected. An empty selected name unchecks
		/// and disables the option; any other name enables it without checking it.
		/// </summary>
		private void CheckSLImageCB()
		{
			string Img = "";
			SLImageCB.GetImageCB( ref Img );
			if ( Img.Length == 0 )
			{
				UseSLImage.Checked = false;
				UseSLImage.Enabled = false;
			}
			else
				UseSLImage.Enabled = true;
		}

		/// <summary>
		/// The check runs before ChangedData so the option's state already matches the new
		/// selection.
		/// </summary>
		private void SLImageCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			CheckSLImageCB();
			ChangedData();
		}

		/// <summary>
		/// Subliminal image and subliminal text exclude each other, and the image option refuses to
		/// stay checked when no image is selected. Setting Checked to false inside re-enters this
		/// handler with Checked false, which only calls ChangedData, so ChangedData runs twice on
		/// that path.
		/// </summary>
		private void UseSLImage_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( UseSLImage.Checked )
			{
				UseSLText.Checked = false;
				string s = "";
				SLImageCB.GetImageCB( ref s );
				if ( s.Length == 0 )
					UseSLImage.Checked = false;
			}
			ChangedData();
		}

		/// <summary>
		/// Checking the text option clears the image option. When bCheckChanges is set, the text
		/// box is trimmed first, so whitespace-only text such as "   " becomes empty and the option
		/// is unchecked again, which re-enters this handler.
		/// </summary>
		private void UseSLText_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( UseSLText.Checked )
			{
				UseSLImage.Checked = false;
			}
			if ( bCheckChanges )
			{
				SLTextTB.Text = SLTextTB.Text.Trim();
				if( SLTextTB.Text.Length == 0 )
				{
					UseSLText.Checked = false;
				}
			}
			ChangedData();
		}

		private void Continue_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void UseBkSound_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
			if (CSH.bPersonal && UseBkSound.Checked )
			{
				UseScoreSound.Checked = false;
				UsePacerSound.Checked = false;
			}
		}

		private void SLBkImage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		/// <summary>
		/// Follows the same rule as StartBKScore_CheckedChanged for the feedback image score:
		/// unchecked means "0" and disabled.
		/// </summary>
		private void StartFBImageScore_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( StartFBImageScore.Checked == false )
			{
				FBIScore.Text = "0";
				FBIScore.Enabled = false;
			}
			else
				FBIScore.Enabled = true;

			ChangedData();
		}

		/// <summary>
		/// Follows the same rule for the subliminal image score box.
		/// </summary>
		private void StartSLImageScore_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( StartSLImageScore.Checked == false )
			{
				SLIScore.Text = "0";
				SLIScore.Enabled = false;
			}
			else
				SLIScore.Enabled = true;
			ChangedData();
		}

		private void FBIScore_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void SLIScore_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void AddSLBackImage_Click(object sender, System.EventArgs e)
		{
			string s = "";
			if( GetImageFile( ref s ) )
			{
				SLBkImageCB.ImageCB( s, false, false );
			}
			ChangedData();
		}

		private void Random_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void ScoreAvrCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void tabPage1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		private void Duration_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void Freq_TextChanged(object sender, System.EventArgs e)
		{
            ChangedData();
		}

		private void Opacity_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		/// <summary>
		/// Color here is the form's member of that name, not System.Drawing.Color, and its
		/// BackColor holds the chosen color. Any dialog result other than Cancel counts as a
		/// choice, and ChangedData runs only then.
		/// </summary>
		private void Color_Click(object sender, System.EventArgs e)
		{
			ColorDialog dlg=new ColorDialog();
            if (dlg.ShowDialog() != DialogResult.Cancel)
			{
                Color.BackColor = dlg.Color;
				ChangedData();
			}
		}

		private void SLBkImageCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		/// <summary>
		/// Shows the panel groups of one page and hides the rest. Page 0 is General together with
		/// PacerPanel4, 1 is the training panels, 2 is Subliminal, 3 is the other pacer panels and
		/// 4 is the schedule. Any other number hides every panel listed here.
		/// </summary>
		private void SetPage( int Page )
		{
			this.General.Visible = (Page == 0);
			this.Training4.Visible = (Page == 1);
			this.Training2.Visible = (Page == 1) && !CSH.bBioBalance;
			this.Training1.Visible = (Page == 1);
			// In BioBalance mode Training2 stays hidden and Training4 moves to Training2's
			// location, with its height set to the Subliminal panel's height minus Training1's
			// height. None of the values read here are changed, so repeated calls give the same
			// layout.
			if (CSH.bBioBalance)
			{
				this.Training4.Location = new Point( this.Training2.Location.X, this.Training2.Location.Y );
				this.Training4.Size = new Size( this.Training4.Size.Width, this.Subliminal.Size.Height - this.Training1.Size.Height );
			}
			this.Subliminal.Visible = (Page == 2);
			this.PacerPanel1.Visible = (Page == 3);
			this.PacerPanel2.Visible = (Page == 3);
			this.PacerPanel3.Visible = (Page == 3);
			this.PacerPanel4.Visible = (Page == 0);
            PacerPanel5.Visible = (Page == 3);
            SchedulePanel.Visible = (Page == 4);
		}

		private void ScoreAvr_SL_CB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void ScoreAvr_AT_CB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void ScoreAvr_FB_CB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void HRTFiltr_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		/// <summary>
		/// Lists the system's MIDI output devices through the Windows midiOutGetNumDevs and
		/// midiOutGetDevCaps calls. Each item is a ListItem with the device name as its text and
		/// the device id as a string value, so item index and device id match.
		/// </summary>
		private void FillMIDIDevicesList(uint Sel)
		{
			cbMIDIDevices.Items.Clear();
			uint uDevicesCount=MIDI.midiOutGetNumDevs();
			MIDI.MIDIOUTCAPS midiDevInfo;
			for(uint i=0; i < uDevicesCount; i++)
			{
				MIDI.midiOutGetDevCaps(i, out midiDevInfo, System.Runtime.InteropServices.Marshal.SizeOf(typeof(MIDI.MIDIOUTCAPS)));
				cbMIDIDevices.Items.Add(new System.Web.UI.WebControls.ListItem(midiDevInfo.szPname, i.ToString()));
			}

			// Selection compares the stored id as a string, so Sel 1 with two devices selects the
			// second item. If Sel is not below the device count, nothing is selected and
			// SelectedIndex stays at -1 after the Clear.
			for (int i=0; i<cbMIDIDevices.Items.Count; i++)
			{
				if(((System.Web.UI.WebControls.ListItem)cbMIDIDevices.Items[i]).Value == Sel.ToString())
				{
					cbMIDIDevices.SelectedIndex=i;
					break;
				}
			}
		}

		private void cbMIDIDevices_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void UsePersonalSLText_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		/// <summary>
		/// Works like CheckSLImageCB for the personal text: an empty text box unchecks and disables
		/// the option. The text is not trimmed here, so text made only of spaces keeps the option
		/// enabled.
		/// </summary>
		private void CheckPersonalSLText()
		{
			if ( PersonalSLTextTB.Text.Length == 0)
			{
				UsePersonalSLText.Checked = false;
				UsePersonalSLText.Enabled = false;
			}
			else
				UsePersonalSLText.Enabled = true;
		}

		private void PersonalSLTextTB_TextChanged(object sender, System.EventArgs e)
		{
			CheckPersonalSLText();
			ChangedData();
		}

		private void Delay_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void tbMovingText_TextChanged(object sender, EventArgs e)
		{
			ChangedData();
		}

		/// <summary>
		/// The four pacer styles (expanding text, fading text or image, standard pacer and text
		/// pacer) are mutually exclusive, so checking one clears the others. Inside this branch the
		/// negated Checked is always false, so each assignment simply unchecks. The handlers here
		/// for the cleared boxes see Checked false and clear nothing further.
		/// </summary>
		private void chbExpandingText_CheckedChanged(object sender, EventArgs e)
		{
			if (chbExpandingText.Checked)
			{
				chbFadingTextImage.Checked = !chbExpandingText.Checked;
				cbStandardPacer.Checked = !chbExpandingText.Checked;
                chbTextPacer.Checked = !chbExpandingText.Checked;
			}
			ChangedData();
		}

		private void tbExpandingText_TextChanged(object sender, EventArgs e)
		{
			ChangedData();
		}

		private void tbExpandingTextMaximizeSize_TextChanged(object sender, EventArgs e)
		{
			ChangedData();
		}

		private void tbExpandingTextMinimizeSize_TextChanged(object sender, EventArgs e)
		{
			ChangedData();
		}

		/// <summary>
		/// Applies the same exclusion, starting from the fading text or image box.
		/// </summary>
		private void chbFadingTextImage_CheckedChanged(object sender, EventArgs e)
		{
			if (chbFadingTextImage.Checked)
			{
				cbStandardPacer.Checked = !chbFadingTextImage.Checked;
                chbTextPacer.Checked = !chbFadingTextImage.Checked;
				chbExpandingText.Checked = !chbFadingTextImage.Checked;
			}
			ChangedData();
		}

		private void chbFadingText_CheckedChanged(object sender, EventArgs e)
		{
			ChangedData();
		}

		private void chbFadingImage_CheckedChanged(object sender, EventArgs e)
		{
			ChangedData();
		}

		private void cbFadingImageFile_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangedData();
		}

		/// <summary>
		/// Copies an image through GetImageFile and selects it in the fading image list when one
		/// was taken.
		/// </summary>
		private void AddFadingImage_Click(object sender, EventArgs e)
		{
			string s = "";
			if (GetImageFile(ref s))
			{
				cbFadingImageFile.ImageCB(s, false);
			}
			ChangedData();
		}

		private void tbFadingMinimalOpacity_TextChanged(object sender, EventArgs e)
		{
			ChangedData();
		}

		private void chbFadingTextRandom_CheckedChanged(object sender, EventArgs e)
		{
			ChangedData();
		}

		/// <summary>
		/// Does the same for the pacer background image list.
		/// </summary>
		private void AddBackgroundImage_Click(object sender, EventArgs e)
		{
			string s = "";
			if (GetImageFile(ref s))
			{
				cbBackgroundImage.ImageCB(s, false);
			}
			ChangedData();
		}

		private void cbBackgroundImage_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangedData();
		}

		/// <summary>
		/// Applies the same exclusion from the standard pacer box; unchecking it clears nothing.
		/// </summary>
		private void cbStandardPacer_CheckedChanged(object sender, EventArgs e)
		{
			if (cbStandardPacer.Checked)
			{
				chbTextPacer.Checked = !cbStandardPacer.Checked;
				chbExpandingText.Checked = !cbStandardPacer.Checked;
				chbFadingTextImage.Checked = !cbStandardPacer.Checked;
			}
			ChangedData();
		}
    }
}
