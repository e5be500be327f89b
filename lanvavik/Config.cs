/*
 * Keeps the program's settings in two copies of one serializable struct, a working set and a
 * common set, and moves them between memory, a DataContractSerializer file and a smaller
 * hand-written XML file. Constructing Config fills both copies with hard-coded defaults, creates
 * ssp.cfg in the current directory if it is absent, then tries to load it into the working set
 * and, on success, copies that into the common set. Write saves the common set after pulling a few
 * user choices from the working set, and SetCommonSettings and SaveAsCommonSettings copy one set
 * over the other. When a static flag on CSH is set, the struct constructor also reads ssh.xml,
 * whose element names must match those WriteXMLFile writes. Check clamps working-set values to
 * minimum ranges.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.Serialization;

using System.Drawing;
using HTPlayer;



// Управление параметрами программы: сохранение/восстановление


namespace lanvavik
{
    public class Config
    {
        /// <summary>
        /// Durations in seconds: each constant is its minute count times 60, so MINUTES_5 is 300
        /// and UNLIMITED, 14400, is four hours. The struct constructor uses UNLIMITED as the
        /// default training length, and Check uses MINUTES_5 as its floor.
        /// </summary>
        public const int SECONDS_30 = 30;
        public const int MINUTES_1 = 60;
        public const int MINUTES_2 = 120;
        public const int MINUTES_5 = 300;
        public const int MINUTES_10 = 600;
        public const int MINUTES_15 = 900;
        public const int MINUTES_30 = 1800;
        public const int UNLIMITED = 14400;

        /// <summary>
        /// Members take the values 0, 1 and 2 in declaration order; the 0 that tConfig puts in
        /// STAudio.nAudioType has the same numeric value as AUDIO_TONE.
        /// </summary>
        public enum TAudioType 
        {
		    AUDIO_TONE,						// MIDI tone
		    AUDIO_WAV,						// Waveform .WAV file
		    AUDIO_MIDI,						// MIDI file, ignoring BR Score
        }
        //Type of the parameter to be estimated
        public enum TTrainParam 
        {
	    /// <summary>
	    /// Values run 0 to 3 in declaration order, so RSA_SCORE_3 is 3 even though it is listed
	    /// after RSA_PEAK_VALLEY.
	    /// </summary>
	    RSA_SCORE,
	    RSA_SCORE_2,
	    RSA_PEAK_VALLEY,
	    RSA_SCORE_3,	// used in Biofeedback mode only
	    };

        public enum TVariableType
        {
		    /// <summary>
		    /// Values are 0 and 1; the 0 that tConfig puts in STAudio.nVariable has the same
		    /// numeric value as VAR_PITCH.
		    /// </summary>
		    VAR_PITCH,						// Set pitch each BR cycle
		    VAR_INTVL,						// Set MIDI event interval each BR cycle
        }

        //Velocity levels of MIDI output
        public enum TVelocity
        {
		    /// <summary>
		    /// Values are 0 to 2; the 1 that tConfig puts in STAudio.nVelocity has the same numeric
		    /// value as VELOCITY_MED.
		    /// </summary>
		    VELOCITY_LO,
		    VELOCITY_MED,
		    VELOCITY_HI,
        }

	    /// <summary>
	    /// One full settings record. The attribute lets DataContractSerializer write and read the
	    /// struct's fields, the private pacer audio field among them, which is how Config.Write and
	    /// Config.Read round-trip it through ssp.cfg. Renaming a field changes its name in the
	    /// file.
	    /// </summary>
	    [Serializable]
        public struct tConfig
        {
		    public int ID_Client_;
		
		    public String DB_Name;  //Database filename
		    public String DB_Sound_Name;  //Database filename
		
		    public int nDeviceType; //Device Type in device manager CW format (0-unknown, 1-MSP, 2-MCP, 3-ARC)
		    /// <summary>
		    /// Both lengths are in seconds, like the Config constants they are compared with; the
		    /// constructor sets 240 and UNLIMITED.
		    /// </summary>
		    public int nBaselineLen; //duration of baseline
		    public int nTrainingLen; //duration of RSA training
		    public bool bSaveForDemo; //save data and recover it instead of real measurements

		    public bool bArtifactDetect; //detect and mark artifacts on line

            /// <summary>
            /// Defaults of 4, 1, 6 and 2 add up to a 13-second cycle. Because the fields are
            /// unsigned, they cannot hold values below zero.
            /// </summary>
            public UInt32 nInhale;				// BR inhale duration (seconds)
            public UInt32 nHoldInhale;				// BR hold after inhale duration
            public UInt32 nExhale;				// BR exhale duration
            public UInt32 nHoldExhale;				// BR hold after exhale duration
            public UInt32 nScoreScale;				// BR score scale (%)
            public UInt32 nAvgInterval;           // averaging interval in beats
            public UInt32 nMIDIOutDevice;			// MIDI output device index
            /// <summary>
            /// Being private, it is set only inside this struct, yet it is still serialized with
            /// the public fields.
            /// </summary>
            private STAudio stPacerAudio;			// MIDI pacer audio settings structure
		    public bool bUseResp;	// Show respiration chart. For debug purposes only
            /// <summary>
            /// Defaults rise in order: 25, 50, 75.
            /// </summary>
            public UInt32 nScoreScaleLimitLow;			// BR score scale low limit
            public UInt32 nScoreScaleLimitModerate;		// BR score scale moderate limit
            public UInt32 nScoreScaleLimitFair;			// BR score scale fair limit

		    public bool bAutosearch;			// toggle to autosearch param
		
		    public bool bPacerAudio;				// enable this training modality

		    public bool bScoreAudio;				// enable this training modality
		
		    public int  PacerAudio;
		    public int  ScoreAudio;

            /// <summary>
            /// Starts at 0 here, but the home-edition branch and the XML defaults use
            /// TPlyerLevel.GRADUATE instead.
            /// </summary>
            public int PlayerLevel;
            public int AccTime;
            public bool bShowDialog;
            public bool bIndSet;
            public bool bShowPacer;
            public bool bLastUser;
            //Audio
            public int SoundDelay; 
		
            public String Low;
            public String High;
            public String Med;
            public String Superb;

            public bool bAutoStart;    // запускать ли автоматически сессию после запуска
            public bool bAutoSave;     // сохранять ли автоматически
		
            public String LastLogin;
            public bool bAWS;

            /// <summary>
            /// Config.SetDefaultLanguage replaces this only when no saved file could be read.
            /// </summary>
            public tLanguage Language;
            public int Reserved1;
            public int Reserved2;

            /// <summary>
            /// Holds only the bare database file name; DB_Name and DB_Sound_Name hold full paths
            /// built from the current directory at construction time.
            /// </summary>
            public String DB_Default;

            public float nNeedBR;

            public bool bShowSettings;

            public bool bLoopLow;
            public bool bLoopMed;
            public bool bLoopHigh;
            public bool bLoopSuperb;
            public bool bRandom;
            

            /// <summary>
            /// The audio and image groups pair an enable flag with a file name. The Is* checks
            /// below return false while the flag is off, and otherwise test whether the named file
            /// exists.
            /// </summary>
            public bool bBkAudio;
            public string BkAudio;
            public Int32 BkScore;

            public bool bFBImage;
            public string FBImage;
            public Int32 FBScore;

            public bool bSLImage;
            public string SLImage;
            public string SLBkImage;

            public bool bSLText;
            public string SLText;
            public Int32 SLScore;
    
            // Store the personal identifiers of Clients and Users related to table improvement
            public int ID_User_; 

            /// <summary>
            /// A fresh struct sets this to -1, outside the 0–2 range listed here.
            /// </summary>
            public int LogType;  // Which log to save 0 - trainning, 1 - session, 2 - client/user
            public bool bContinue;  // Wheter to Continue or Restart the session

            public int ScoreAvrSL;  // Score of last Subliminal 
            public int ScoreAvrAT;  // Score of last Trainning 
            public int ScoreAvrFB;  // Score of last Feedback 

            public int SLDuration;
            public int SLPeriod;
            /// <summary>
            /// SLOpacity defaults to 0.1, while SLColor holds a packed ARGB integer from
            /// Color.ToArgb.
            /// </summary>
            public float SLOpacity;
            public int SLColor;
            public bool HRTFiltr;

            public bool bSLPersonalText; // Do(true) not use Text stored in the image or use saved text
            public String SLPersonalText ;     
            public int SLDelay; // Delay between Subliminal Training 
            public bool PC_StandardPacer;         
            public String PC_MovingText ;       
            public String PC_BackgroundImage ;  
            public bool PC_ExpandingText;          
            public bool PC_FadingText ;            
            /// <summary>
            /// Check holds both sizes at 8 or more and keeps the maximum no smaller than the
            /// minimum.
            /// </summary>
            public int PC_ExpandingTextMaximizeSize; 
            public int PC_ExpandingTextMinimizeSize; 
            public bool PC_ExpandingTextRandom;    
            public bool PC_UseFadingImage ;        
            public String PC_FadingImage ;      
            /// <summary>
            /// The defaults span 0 to 100. Check raises the maximum to at least 5, and then to at
            /// least the minimum.
            /// </summary>
            public int PC_FadingMinimalOpacity;    
            public int PC_FadingMaximalOpacity;    
            public bool PC_FadingTextRandom;       
            public int PC_MovingFontColor ;      
            public int PC_MovingFontSize;          
            public int PC_MovingDirection;   

            public int PC_ExpandingFontColor ;   
            public String PC_ExpandingTextStr;  

            public int PC_FadingFontColor ;   
            public int PC_FadingFontSize;          
            public String PC_FadingTextStr;    
        	   
            /// <summary>
            /// Although the trailing comments speak of durations, these are strings, and the
            /// constructor fills them with label text such as "Inhale" and "Pause".
            /// </summary>
            public String PC_Inhale;				// BR inhale duration (seconds)
            public String PC_InhalePause;				// BR hold after inhale duration
            public String PC_Exhale;				// BR exhale duration
            public String PC_ExhalePause;				// BR hold after exhale duration
            public String PC_MovingTextExhale;
        	   
            public bool PC_TextInBall;         
            public bool PC_FontChangeColor;        

            public String PacerSoundFile;

            public bool PC_TextPacer;


            /// <summary>
            /// Bare file names with no folder part.
            /// </summary>
            public String min10Audio;
            public String min5Audio;

            public String min5AudioFr;
            public String min10AudioFr;


            public bool BB_TrainingAudio;
            public bool BB_TrainingAudio5;

            public bool bAutoExport;

            /// <summary>
            /// Fills the struct in a fixed order. First come the general defaults, then database
            /// paths chosen by bSQL, then pacer and audio defaults. Next comes an override block
            /// with an optional XML read when CSH.bStressSweeperHomeEdition is set, and last the
            /// MIDI output device. Later steps overwrite earlier ones.
            /// </summary>
            public tConfig(int V,bool bSQL)
		    {
                LogFile.Append("Config F0");
                this.bAutoExport = false;
                this.BB_TrainingAudio = false;
                this.BB_TrainingAudio5 = false;


                this.PC_StandardPacer = true;
                this.PC_TextPacer = false;

                this.PC_MovingText = "Inhale";
                this.PC_BackgroundImage = "";
                this.PC_ExpandingText = false;
                this.PC_FadingText = false;

                this.PC_ExpandingTextMaximizeSize = 100;
                this.PC_ExpandingTextMinimizeSize = 50;
                this.PC_ExpandingTextRandom = false;
                this.PC_UseFadingImage = false;
                this.PC_FadingImage = "";
                this.PC_FadingMinimalOpacity = 0;
                this.PC_FadingMaximalOpacity = 100;
                this.PC_FadingTextRandom = false;
                this.PC_MovingFontColor = 0;
                this.PC_MovingFontSize = 10;
                this.PC_MovingDirection = 0;

                this.PC_ExpandingFontColor = 0;
                this.PC_ExpandingTextStr = "";

                this.PC_FadingFontColor = 0;
                this.PC_FadingFontSize = 10;
                this.PC_FadingTextStr = "";

                this.PC_Inhale = "Inhale";				// BR inhale duration (seconds)
                this.PC_InhalePause = "Pause";				// BR hold after inhale duration
                this.PC_Exhale = "Exhale";				// BR exhale duration
                this.PC_ExhalePause = "Pause";				// BR hold after exhale duration
                this.PC_MovingTextExhale = "Exhale";


                this.PC_TextInBall = false;
                this.PC_FontChangeColor = false;

                this.PacerSoundFile = "";
		
                this.HRTFiltr = false;
                this.bContinue = false;  // Do not Continue, Start a new Session.
		        // Assume Non existency of ConfigFile we retain to default values when this is not found,
		        LogType = -1; // Log Undefined, we will save where we are.
		
		        bLoopLow = false;
                bLoopMed = false;
                bLoopHigh = false;
                bLoopSuperb = false;
                this.bRandom = false;

                this.bShowSettings = true;
                this.nNeedBR = 6;

                this.Reserved1 = 0;
                this.Reserved2 = 0;

                this.bAWS = false;
                this.LastLogin = "Admin";
                this.Language = tLanguage.ENGLISH;
                    this.ID_Client_ = 0;
                    this.ID_User_ = 0;

                // Need to work in a predefined DB, in case SQL is Specfied we use a SDF file
                LogFile.Append("Config F1");
                // True picks the .sdf pair, otherwise the .mdb pair. Both are joined to the
                // current directory with a backslash, so a working directory D gives D\ssp.sdf;
                // the paths depend on the directory at the moment of construction.
                if (bSQL == true)
                {
                    DB_Default = "ssp.sdf";
                    this.DB_Name = Directory.GetCurrentDirectory() + "\\"+DB_Default;
                    this.DB_Sound_Name = Directory.GetCurrentDirectory() + "\\sspsnd.sdf";
                }
                else
                {
                    this.DB_Default = "ssp.mdb";
                    this.DB_Name = Directory.GetCurrentDirectory() + "\\" + DB_Default;
                    this.DB_Sound_Name = Directory.GetCurrentDirectory() + "\\sspsnd.mdb";
                }
                LogFile.Append("Config F3");

                this.bShowPacer = true;
                this.bLastUser = true;
                this.bIndSet = false;

                // nTrainingLen starts at UNLIMITED, 14400 seconds, which is above the 300-second
                // floor that Check enforces.
                nDeviceType = 1;
                nBaselineLen = 240;
                nTrainingLen = Config.UNLIMITED;
                bSaveForDemo = false;
                bArtifactDetect = true;

                nInhale = 4;
                nHoldInhale = 1;
                nExhale = 6;
                nHoldExhale = 2;
                nScoreScale = 100;
                nAvgInterval = 1;
			    nMIDIOutDevice = 0;

                // Each of the sixteen STAudio fields gets a value here. Pitch runs from 50 to 80
                // and interval from 100 to 500, with the minimum below the maximum in each pair.
                stPacerAudio.bLoop = false;
                stPacerAudio.nAudioType = 0;
                stPacerAudio.nDelay = 0;
                stPacerAudio.sFileAbove = "";
                stPacerAudio.sFileBelow = "";
                stPacerAudio.nInstrumentAbove = 22;
                stPacerAudio.nInstrumentBelow = 24;
                stPacerAudio.nInstrumentPause100 = 23;
                stPacerAudio.nInstrumentPause0 = 21;
                stPacerAudio.nIntervalMax = 500;
                stPacerAudio.nIntervalMin = 100;
                stPacerAudio.nPitchMax = 80;
                stPacerAudio.nPitchMin = 50;
                stPacerAudio.nVariable = 0;
                stPacerAudio.nVelocity = 1;
                stPacerAudio.nChannel = 0;
            

                bUseResp = false;
                this.nScoreScaleLimitLow = 25;
                this.nScoreScaleLimitModerate = 50;
                this.nScoreScaleLimitFair = 75;
                bAutosearch = true;
                this.bPacerAudio = true;
                this.bScoreAudio = true;

                this.PlayerLevel = 0;
                // AccTime is in seconds like the constants: 120 here, and 30 in the home-edition
                // branch.
                this.AccTime = Config.MINUTES_2;
                this.bShowDialog = true;
                SoundDelay = 1;
                this.PacerAudio = 0;
                this.ScoreAudio = 0;
                this.Low = "";
                this.High = "";
                this.Med = "";
                this.Superb = "";
                bAutoStart = true;
                bAutoSave = true;

                this.bBkAudio = false;
                this.BkAudio = "";
                this.BkScore = 0;

                this.bFBImage = false;
                this.FBImage = "";
                this.FBScore = 0;

                this.bSLImage = false;
                this.SLImage = "";
                this.bSLText = false;
                this.SLText = "";
                this.SLScore = 0;

                this.SLBkImage = "";

                this.ScoreAvrSL = 0;
                this.ScoreAvrAT = 0;
                this.ScoreAvrFB = 0;


                this.SLDuration = 10;
                this.SLPeriod = 1000;
                this.SLOpacity = 0.1f;
                // Stores Color.Blue as its packed ARGB int. ReadXMLFile and WriteXMLFile use the
                // same value as their default.
                this.SLColor = System.Drawing.Color.Blue.ToArgb();
                
                this.HRTFiltr = false;

                this.bSLPersonalText = false;
                this.SLPersonalText = "";
                this.SLDelay = 0;
                LogFile.Append("Config F4");

                this.min5Audio = "5minen.mp3";
                this.min10Audio = "10minen.mp3";
                this.min5AudioFr = "5minfr.mp3";
                this.min10AudioFr = "10minfr.mp3";
		
            // When this static flag is set, the general defaults above are overwritten. Pacer
            // display, pacer and score audio and the image and text modalities are switched off,
            // training becomes unlimited and accumulation 30 seconds. The XML file may then
            // override part of these.
            if (CSH.bStressSweeperHomeEdition)
            {
                LogFile.Append("Config F5");
                PlayerLevel = (int)TPlyerLevel.GRADUATE;
                nTrainingLen = Config.UNLIMITED;
                AccTime = Config.SECONDS_30;
                bAutoStart = true;
                bAutoSave = true;
                this.bShowPacer = false;
                this.bContinue = false;
                bLoopLow = false;
                bLoopMed = false;
                bLoopHigh = false;
                bLoopSuperb = false;
                this.bShowSettings = true;
                this.bAWS = false;
                bShowPacer = false;
                stPacerAudio.bLoop = false;
                bUseResp = false;
                bPacerAudio = false;
                bScoreAudio = false;
                bShowDialog = true;
			    //The AudioSettings Tab
			    bBkAudio = false;
			    bFBImage = false;
			    bSLImage = false;
			    bSLText = false;
                bRandom = false;

                this.SLDuration = 10;
                this.SLPeriod = 1000;
                this.SLOpacity = 0.1f;
                this.SLColor = System.Drawing.Color.Blue.ToArgb();


                this.HRTFiltr = false;

                tXMLConfig Settings = new tXMLConfig();
                this.bSLPersonalText = false;
                this.SLPersonalText = "";
                this.SLDelay = 0;
                PacerSoundFile = "";
                LogFile.Append("Config F6");

			    // ReadXMLFile returns true once it reads any node after the root, so a file with
			    // no known elements still takes this branch. It then copies ReadXMLFile's own
			    // defaults, such as a 300-second training length, over the values set above. On
			    // false, the values set above stay.
			    if (ReadXMLFile("ssh.xml", out Settings))
                { 
                    LogFile.Append("Config F7");
                    // Some XML names map to differently named fields here: AutoRecord to
                    // bAutoStart, TrainingAudio to bBkAudio, RandomPosition to bRandom.
                    PlayerLevel  = Settings.PlayerLevel;
				    // TrainingLength is taken as-is with no floor; Check raises values below 300
				    // when it runs.
				    nTrainingLen  = Settings.TrainingLength;
				    AccTime  = Settings.AccumultationTime;
				    bAutoStart  = Settings.AutoRecord;
				    bAutoSave  = Settings.AutoSave;
				    bShowPacer  = Settings.ShowPacer;
				    bLoopLow  = Settings.LoopLow;
				    bLoopMed  = Settings.LoopMed;
				    bLoopHigh  = Settings.LoopHigh;
				    bLoopSuperb  = Settings.LoopSuperb;
				    bPacerAudio  = Settings.PacerAudio;
				    bScoreAudio  = Settings.ScoreAudio;
				    bBkAudio  = Settings.TrainingAudio;
				    bFBImage = Settings.FeedbackImage;
				    bSLImage  = Settings.SubliminalImage;
				    bSLText  = Settings.SubliminalText;
				    bRandom  = Settings.RandomPosition;
                    SLDuration  = Settings.SLDuration;
                    SLPeriod = Settings.SLPeriod;
                    SLOpacity = Settings.SLOpacity;
                    SLColor = Settings.SLColor;
                    HRTFiltr = Settings.HRTFiltr;
                    this.bSLPersonalText = Settings.bSLPersonalText;
                    this.SLPersonalText = Settings.SLPersonalText;
                    this.SLDelay = Settings.SLDelay;

                    PacerSoundFile = "";
                    LogFile.Append("Config F8");
			    }
                else
                {
                    LogFile.Append("Config BXF");

                }
            }
            // Runs in every edition. The 0 set earlier for nMIDIOutDevice is replaced here by
            // MIDI.GetDefaultDevice's result, cast to unsigned.
            LogFile.Append("Config BE1");
            Draws.CheckDLL();
			nMIDIOutDevice = (UInt32)MIDI.GetDefaultDevice();
            LogFile.Append("Config E");
        }

	    public bool IsPacerSoundFile(){ return false; }
	    /// <summary>
	    /// Returns false whenever CSH.bBioBalance is set, otherwise true if any of the four pacer
	    /// styles is on. With the constructor defaults, PC_StandardPacer is true, so the result is
	    /// true.
	    /// </summary>
	    public bool IsPacerTraining()
		{ 
			if (CSH.bBioBalance)
			    return false; 
			return (PC_StandardPacer || PC_TextPacer || PC_FadingText || PC_ExpandingText);
		}
	    /// <summary>
	    /// Each check builds a path under the current directory's sound or images folder. The
	    /// flagged variants return false without touching the disk when the flag is off. An empty
	    /// name yields the folder path itself, for which File.Exists returns false.
	    /// </summary>
	    public bool IsBkAudio() { if(bBkAudio == false) return false; return File.Exists(Directory.GetCurrentDirectory() + "\\sound\\" + BkAudio); }
	    public bool IsSlImageFile() { if(bSLImage == false) return false; return File.Exists(Directory.GetCurrentDirectory() + "\\images\\" + SLImage); }
        /// <summary>
        /// These two have no enable flag and test the file directly.
        /// </summary>
        public bool IsSlBkImageFile() { return File.Exists(Directory.GetCurrentDirectory() + "\\images\\" + SLBkImage); }
        public bool IsPCBkImageFile() { return File.Exists(Directory.GetCurrentDirectory() + "\\images\\" + PC_BackgroundImage); }
	    public bool IsBkImageFile() { if(bFBImage == false) return false; return File.Exists(Directory.GetCurrentDirectory() + "\\images\\" + FBImage); }
    
        /// <summary>
        /// MemberwiseClone copies the boxed struct and the cast unboxes it, giving a shallow copy;
        /// string fields are shared references, and the nested STAudio is copied by value.
        /// </summary>
        public tConfig Get()
        {
            return (tConfig)this.MemberwiseClone();
        }
	}

        //Global level settings
    public Config.tConfig stSettings;
    /// <summary>
    /// stSettings is the working set that Read loads and Check clamps; ComSettings is the common
    /// set that Write saves.
    /// </summary>
    public Config.tConfig ComSettings;

    // Храним то, что сохранено на HD, и заданных по умолчанию
    public Config(bool bSQL)
    { 
        LogFile.Append("Config A");
        // Both sets get defaults first, so if the file steps below throw, they keep those
        // defaults.
        stSettings = new tConfig(0, bSQL);
        ComSettings = new tConfig(0, bSQL);
        FileName = Directory.GetCurrentDirectory() + "\\ssp.cfg";
        LogFile.Append("Config A1");
        try
        {
            LogFile.Append("Config A2");
            // On first run the file is created empty. Read then fails on the empty stream and
            // returns false, and bDefaultConfig becomes true.
            if (!Exist())
            {
                LogFile.Append("Config A3");
                File.Create(FileName).Close();
            }
            LogFile.Append("Config A4");
            if (Read())
            {
                LogFile.Append("Config A5");
                // Both sets start equal after a successful load.
                ComSettings = stSettings.Get();
            }
            else
            {	// not defined  default settings is used
                // This flag is what lets SetDefaultLanguage change the language later.
                bDefaultConfig = true;
            }
            LogFile.Append("Config A6");
        }
        catch
        {
        }
    }

        /// <summary>
        /// Stays false unless Read fails. If an exception is caught before Read runs, it also stays
        /// false.
        /// </summary>
        public bool bDefaultConfig ;
        /// <summary>
        /// The constructor sets this to ssp.cfg in the current directory; Write, Read and Exist all
        /// use it.
        /// </summary>
        public String FileName = "";
 

	    //Метод для установки языка пользователя (по умолчанию) в программе
	    public void SetDefaultLanguage(tLanguage Lang)
	    {
            // Takes effect only when no saved file was loaded, so a stored language is left alone;
            // both sets get the same value.
            if (bDefaultConfig)
		    {
			    //Set it as User Language
			    stSettings.Language = Lang;
			    ComSettings.Language = Lang;
		    }
	    }

    /// <summary>
    /// File.Create truncates any existing file before serialization. The last login, database path,
    /// MIDI device and auto-export flag are first copied from the working set into the common set,
    /// so the saved file mixes common settings with these user choices. ComSettings keeps these
    /// copies after the call.
    /// </summary>
    public bool Write()
    {
        try
        {
            Stream streamFile = File.Create(FileName);

            //Store what user has chooosen
            ComSettings.LastLogin = stSettings.LastLogin;
            ComSettings.DB_Name = 	stSettings.DB_Name;
            ComSettings.nMIDIOutDevice = stSettings.nMIDIOutDevice;
            ComSettings.bAutoExport = stSettings.bAutoExport;


            if (streamFile != null)
            {

                // Read builds the same serializer type, so the two sides stay compatible as long
                // as tConfig's field names do not change.
                DataContractSerializer serializer = new DataContractSerializer(typeof(tConfig));
                serializer.WriteObject(streamFile, ComSettings);

                streamFile.Close();
                return true;
            }
        }
        catch
        {
            // Any exception, including a failed File.Create, yields false.
            return false;
        }
        return false;
    }

    /// <summary>
    /// Replaces stSettings wholesale with the deserialized struct. On any exception, an empty or
    /// malformed file among them, it logs the file name and message and returns false. In that case
    /// stSettings is unchanged, because the assignment happens only after ReadObject succeeds.
    /// </summary>
    public bool Read()
    {
        Stream openFileStream = null;
        try
        {
            openFileStream = File.OpenRead(FileName);
            if (openFileStream != null)
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(tConfig));
                stSettings = (tConfig)serializer.ReadObject(openFileStream);

                if (openFileStream != null)
                {
                    openFileStream.Close();
                }
                return true;
            }
       }
        catch(Exception  Ex)
        {
            LogFile.Append("RCF EXC " + FileName +" "+ Ex.Message);
            return false;
        }
        finally
        {
            // Runs on every path, so the stream is closed even when deserialization throws.
            if (openFileStream != null)
            {
                openFileStream.Close();
            }
        }
        return false;
    }

    public bool Exist()
    {
        return File.Exists(FileName);
    }

    /// <summary>
    /// The working database path is copied into the common set first, so it survives when
    /// stSettings becomes a copy of ComSettings.
    /// </summary>
    public void SetCommonSettings()
    {
        ComSettings.DB_Name = stSettings.DB_Name;
        stSettings = ComSettings.Get();
    }
    /// <summary>
    /// Overwrites the common set with a copy of the working set; nothing reaches the disk until
    /// Write.
    /// </summary>
    public void SaveAsCommonSettings()
    {
		ComSettings = stSettings.Get();
    }

	/// <summary>
	/// Clamps in order, with lower bounds before the min/max fixes that depend on them. For
	/// example, a fading minimum of 40 and maximum of 3 first gives a maximum of 5, then 40.
	/// </summary>
	public void Check()
	{
		// Training shorter than 300 seconds becomes 300: 120 becomes 300, while UNLIMITED, 14400,
		// is kept.
		if(stSettings.nTrainingLen < Config.MINUTES_5) 
			stSettings.nTrainingLen = Config.MINUTES_5; 
		if(stSettings.nInhale <1) 
			stSettings.nInhale = 1; 
		if(stSettings.nExhale <1) 
			stSettings.nExhale = 1; 
		if(stSettings.nHoldInhale < 0) 
			stSettings.nHoldInhale = 0; 
		if(stSettings.nHoldExhale < 0) 
			stSettings.nHoldExhale = 0; 
		if(stSettings.PC_FadingMaximalOpacity < 5) 
			stSettings.PC_FadingMaximalOpacity = 5; 
		if(stSettings.PC_FadingMaximalOpacity< stSettings.PC_FadingMinimalOpacity) 
			stSettings.PC_FadingMaximalOpacity = stSettings.PC_FadingMinimalOpacity; 
		if(stSettings.PC_ExpandingTextMaximizeSize < 8) 
			stSettings.PC_ExpandingTextMaximizeSize = 8; 
		if(stSettings.PC_ExpandingTextMinimizeSize < 8) 
			stSettings.PC_ExpandingTextMinimizeSize = 8; 
		// Example: a minimum of 50 and maximum of 20 end as 50 and 50; a minimum of 4 is first
		// raised to 8.
		if(stSettings.PC_ExpandingTextMaximizeSize < stSettings.PC_ExpandingTextMinimizeSize) 
			stSettings.PC_ExpandingTextMaximizeSize = stSettings.PC_ExpandingTextMinimizeSize; 
		if(stSettings.PC_MovingFontSize < 8) 
			stSettings.PC_MovingFontSize = 8; 
		if(stSettings.PC_FadingFontSize < 8) 
			stSettings.PC_FadingFontSize = 8; 
	}

    /// <summary>
    /// Color.Green is ARGB 0,128,0, so the home edition gets a darker green than the 0,192,0 used
    /// otherwise.
    /// </summary>
    public Color GetHRTColor()
    {
        if (CSH.bStressSweeperHomeEdition)
            return Color.Green;
        return Color.FromArgb(0, 192, 0);
    }

    /// <summary>
    /// The same red, 192,0,0, in every edition.
    /// </summary>
    public Color GetBrColor()
    {
        return Color.FromArgb(192, 0, 0);
    }

    /// <summary>
    /// Like the three classes after it, this holds only a private 30-element char array, allocated
    /// when an instance is made.
    /// </summary>
    public class tBandLevel
    {
        private Char[]	Name = new char[30];
        public tBandLevel(){}
    };

    public class tQuater
    {
	    private Char [] Name = new char[30];
        public tQuater() { }
    };
    public class tCategory
    {
	    private Char[] Name = new char[30];
        public tCategory() { }
    };

    public class tPlayerLevel
    {
	    private Char[] Name = new char[30];
        public tPlayerLevel() { }
    };

    public class tCategoryBandLevel
    {
        /// <summary>
        /// A private 5 by 4 integer grid, zero-filled on creation.
        /// </summary>
        private Int32[,] Score = new Int32[5, 4];
        public tCategoryBandLevel() { }
    };

    public class tPlayerLevelBand
    {
        private Int32[,] Level = new Int32[4, 3];
        public tPlayerLevelBand() { }
    };

    public class tBonusQuater
    {   //Bonus, WinScreen, WinStamp, WshStamp
        private Int32[,] Bonus = new Int32[4, 4];
        public tBonusQuater() { }
    };

    public class tBands
    {
	    //протокол версия
	    private Int32 Version;
	    // кол зон
	    private Int32 BandNumber;
	    // Категорий
	    private Int32 CategoryNumber;
	    // Уровней
	    private Int32 PlayerLevelNumber;
        //Уровни
        private tPlayerLevelBand PlayerLevelBand;
	    // диапазоны частоты в которых выделяем пики
        private float[] DomFreqRange = new float[3];
	    // точек сглаживания
        private Int32[] SmPoints = new Int32[3];
	    //Квартали
        private tQuater[] Quater = new tQuater[4];
	    // Категории
        private tCategory[,] Category = new tCategory[3, 5];
	    //Уровни пользователей
        private tPlayerLevel[] PlayerLevel = new tPlayerLevel[3];
	    //Быллы на Уровнях категорий
        private tCategoryBandLevel[] CategoryBandLevel = new tCategoryBandLevel[3];
	    //Зоны
        private tBandLevel[] Band = new tBandLevel[4];
	    // Уровни бонуса
        private tBonusQuater[] BonusQuater = new tBonusQuater[3];
        /// <summary>
        /// The array fields allocate only their slots, so reference-type elements such as tQuater,
        /// tCategory and tBandLevel start null.
        /// </summary>
        public tBands() { }
    };

//GameStatus
    public class tGameStatus
    {
        private Int32 PlayerLevel;
        private Int32 Quater; 
        private Int32 Category;
        private Int32 Band;
        private float Score; 
        private float PrevScore;
        private Int32 QuaterBand;
        private Int32 Bonus;
        private Int32 MaxBonus;
        private Int32 AccScore;
        private Int32 MaxScore;
        private Int32 AccQuaterScore;
        private Int32 CurrScore;
        private float EntranScore;  
        private Int32[] QuaterScore = new Int32[4]; //каждого квартала на протяжении всех сторон
        private float avrBRRreal; 
        private float avrHRT;
        private float avrBRR;
        private float avrRSAS;
        //for StressSweeperProfessional
        //Values for calculating BaroreceptorPower
        private double fBaroreceptorPowerSumm;
        private Int32 fBaroreceptorPowerTick;
        private float fBaroreceptorPower;
        //Time Power for zones
        private Int32[] TimeBand = new Int32[4];
        private float[] TimeBandProc = new float[4];
        private Int32[,] TimeQuaterBand = new Int32[4, 4];
        private float[,] TimeQuaterBandProc = new float[4, 4];
        /// <summary>
        /// The field initializers create each array zero-filled, so the empty constructor still
        /// leaves them allocated.
        /// </summary>
        public tGameStatus() { }
    };

    //Sinhronizacija v komande
        public struct tXMLConfig
    {
        /// <summary>
        /// Flat record of the subset of settings kept in the small XML file. Some XML element names
        /// differ from these field names, such as SLDuration, which is written as
        /// SubliminalDuration.
        /// </summary>
        public Int32 PlayerLevel;
        public Int32 TrainingLength;
        public Int32 AccumultationTime;
        public bool AutoRecord;
        public bool AutoSave;
        public bool ShowPacer;
        public bool LoopLow;
        public bool LoopMed;
        public bool LoopHigh;
        public bool LoopSuperb;
        public bool ShowSettings;
        public bool PacerAudio;
        public bool ScoreAudio;
        public bool TrainingAudio;
        public bool FeedbackImage;
        public bool SubliminalImage;
        public bool SubliminalText;
        public bool RandomPosition;
        public Int32 SLDuration;
        public Int32 SLPeriod;
        public float SLOpacity;
        public Int32 SLColor;
        public Int32 ScoreAvrSL;  // Score of last Subliminal 
        public Int32 ScoreAvrAT;  // Score of last Trainning 
        public Int32 ScoreAvrFB;  // Score of last Feedback 
        public bool HRTFiltr;
        public bool bSLPersonalText;
        public String SLPersonalText;
        public Int32 SLDelay;
    }
        //Sinhronizacija v komande
        //Po meko za da proveri dali go ima xmlto
        public static bool ReadXMLFile(string File,out tXMLConfig Cnf)
    {
        // Cnf is filled with defaults before parsing, so any element missing from the file keeps
        // its default, and the out value is usable even when the method returns false. The
        // TrainingLength default here is 300 seconds, while WriteXMLFile writes 14400.
        LogFile.Append("RXF F0");

        bool Res = false;
        Cnf = new tXMLConfig();

        Cnf.PlayerLevel = (Int32)TPlyerLevel.GRADUATE;
        Cnf.TrainingLength = Config.MINUTES_5;
        Cnf.AccumultationTime = Config.SECONDS_30;
        Cnf.AutoRecord = false;
        Cnf.AutoSave = false;
        Cnf.ShowPacer = false;
        Cnf.LoopLow = false;
        Cnf.LoopMed = false;
        Cnf.LoopHigh = false;
        Cnf.LoopSuperb = false;
        Cnf.ShowSettings = false;
        Cnf.PacerAudio = false;
        Cnf.ScoreAudio = false;
        Cnf.TrainingAudio = false;
        Cnf.FeedbackImage = false;
        Cnf.SubliminalImage = false;
        Cnf.SubliminalText = false;
        Cnf.RandomPosition = false;

        Cnf.SLDuration = 10;
        Cnf.SLPeriod = 1000; 
        Cnf.SLOpacity = 0.1f;
        Cnf.SLColor = System.Drawing.Color.Blue.ToArgb();
        Cnf.ScoreAvrSL = 0;
        Cnf.ScoreAvrAT = 0;
        Cnf.ScoreAvrFB = 0;

        Cnf.HRTFiltr = false;
        Cnf.bSLPersonalText = false;
        Cnf.SLPersonalText = "";
        Cnf.SLDelay = 0;

        // Remembers the last node name so the exception log can show where parsing stopped.
        string Nm = "";

        try
        {
            LogFile.Append("RXF F1");

            System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(File);
            // With no resolver, the reader does not fetch external resources such as DTDs that the
            // file references.
            reader.XmlResolver = null;
            // MoveToContent skips any declaration and lands on the root element; the loop then
            // starts from the node after it.
            reader.MoveToContent();
            LogFile.Append("RXF F2");
            // Each node's name is compared against every known element name, regardless of nesting
            // depth. On a match, ReadString returns the element's text and leaves the reader on
            // its end tag, which the next Read steps over.
            while (reader.Read())
            {
                Nm = reader.Name;
                if (reader.Name == "PlayerLevel")
                {
                    // Convert.ToInt32 throws on non-numeric text. The catch then ends the whole
                    // parse, keeping only the values read before it.
                    Cnf.PlayerLevel = Convert.ToInt32(reader.ReadString());
                }

                if (reader.Name == "TrainingLength")
                {
                    Cnf.TrainingLength = Convert.ToInt32(reader.ReadString());
                }

                if (reader.Name == "AccumultationTime")
                {
                    Cnf.AccumultationTime = Convert.ToInt32(reader.ReadString());
                }

                if (reader.Name == "AutoRecord")
                {
                    // Convert.ToBoolean accepts True and False in any letter case, which covers
                    // what bool.ToString writes in WriteXMLFile.
                    Cnf.AutoRecord = Convert.ToBoolean(reader.ReadString());
                }

                if (reader.Name == "AutoSave")
                {
                    Cnf.AutoSave = Convert.ToBoolean(reader.ReadString());
                }

                if (reader.Name == "ShowPacer")
                {
                    Cnf.ShowPacer = Convert.ToBoolean(reader.ReadString());
                }

                if (reader.Name == "LoopLow")
                {
                    Cnf.LoopLow = Convert.ToBoolean(reader.ReadString());
                }

                if (reader.Name == "LoopMed")
                {
                    Cnf.LoopMed = Convert.ToBoolean(reader.ReadString());
                }

                if (reader.Name == "LoopHigh")
                {
                    Cnf.LoopHigh = Convert.ToBoolean(reader.ReadString());
                }

                if (reader.Name == "LoopSuperb")
                {
                    Cnf.LoopSuperb = Convert.ToBoolean(reader.ReadString());
                }

                if (reader.Name == "ShowSettings")
                {
                    Cnf.ShowSettings = Convert.ToBoolean(reader.ReadString());
                }

                if (reader.Name == "PacerAudio")
                {
                    Cnf.PacerAudio = Convert.ToBoolean(reader.ReadString());
                }

                if (reader.Name == "ScoreAudio")
                {
                    Cnf.ScoreAudio = Convert.ToBoolean(reader.ReadString());
                }

                if (reader.Name == "TrainingAudio")
                {
                    Cnf.TrainingAudio = Convert.ToBoolean(reader.ReadString());
                }

                if (reader.Name == "FeedbackImage")
                {
                    Cnf.FeedbackImage = Convert.ToBoolean(reader.ReadString());
                }

                if (reader.Name == "SubliminalImage")
                {
                    Cnf.SubliminalImage = Convert.ToBoolean(reader.ReadString());
                }
                if (reader.Name == "SubliminalText")
                {
                    Cnf.SubliminalText = Convert.ToBoolean(reader.ReadString());
                }

                if (reader.Name == "RandomPosition")
                {
                    Cnf.RandomPosition = Convert.ToBoolean(reader.ReadString());
                }

                if (reader.Name == "SubliminalDuration")
                {
                    Cnf.SLDuration = Convert.ToInt32(reader.ReadString());
                }

                if (reader.Name == "SubliminalPeriod")
                {
                    Cnf.SLPeriod = Convert.ToInt32(reader.ReadString());
                }

                if (reader.Name == "SubliminalOpacity")
                {
                    // Convert.ToSingle here and the float ToString in WriteXMLFile both follow the
                    // current culture, so the decimal separator must match between writing and
                    // reading.
                    Cnf.SLOpacity = Convert.ToSingle(reader.ReadString());
                }

                if (reader.Name == "SubliminalColor")
                {
                    Cnf.SLColor = Convert.ToInt32(reader.ReadString());
                }

                if (reader.Name == "ScoreAvrSL")
                {
                    Cnf.ScoreAvrSL = Convert.ToInt32(reader.ReadString());
                }

                if (reader.Name == "ScoreAvrAT")
                {
                    Cnf.ScoreAvrAT = Convert.ToInt32(reader.ReadString());
                }

                if (reader.Name == "ScoreAvrFB")
                {
                    Cnf.ScoreAvrFB = Convert.ToInt32(reader.ReadString());
                }

                if (reader.Name == "HRTFiltr")
                {
                    Cnf.HRTFiltr = Convert.ToBoolean(reader.ReadString());
                }
                if (reader.Name == "bSLPersonalText")
                {
                    Cnf.bSLPersonalText = Convert.ToBoolean(reader.ReadString());
                }
                if (reader.Name == "SLPersonalText")
                {
                    // Taken as raw text with no conversion, and also written to the log.
                    Cnf.SLPersonalText = reader.ReadString();
                    LogFile.Append("PT: " + Cnf.SLPersonalText);
                }

                if (reader.Name == "SLDelay")
                {
                    Cnf.SLDelay = Convert.ToInt32(reader.ReadString());
                }
    

                // Set after each successful Read, so any node past the root makes the result true,
                // even when no element was recognised.
                Res = true;
            }
            reader.Close();
            reader = null;
        }
        catch(Exception  Exc)
        {
            // Exceptions are only logged. Res keeps its value, so a file that fails after its
            // first node still reports true with partial values.
            LogFile.Append("RXF EXC" + Exc.Message + " {"+Nm+"} ");
            
        }
        LogFile.Append("RXF E");
        return Res;
    }
        //Sinhronizacija v komande
    public static void WriteXMLFile(string File)
    {
        // Writes fixed defaults, not the current settings, under a root named Config. It uses the
        // element names that ReadXMLFile looks for.
        tXMLConfig Cnf = new tXMLConfig();

        Cnf.PlayerLevel = (Int32) TPlyerLevel.GRADUATE;
        Cnf.TrainingLength = Config.UNLIMITED;
        Cnf.AccumultationTime = Config.SECONDS_30;
        Cnf.AutoRecord = false;
        Cnf.AutoSave = false;
        Cnf.ShowPacer = false;
        Cnf.LoopLow = false;
        Cnf.LoopMed = false;
        Cnf.LoopHigh = false;
        Cnf.LoopSuperb = false;
        Cnf.ShowSettings = false;
        Cnf.PacerAudio = false;
        Cnf.ScoreAudio = false;
        Cnf.TrainingAudio = false;
        Cnf.FeedbackImage = false;
        Cnf.SubliminalImage = false;
        Cnf.SubliminalText = false;
        Cnf.RandomPosition = false;

        Cnf.SLDuration = 10;
        Cnf.SLPeriod = 1000;
        Cnf.SLOpacity = 0.1f;
        Cnf.SLColor = System.Drawing.Color.Blue.ToArgb();
        Cnf.ScoreAvrSL = 0;
        Cnf.ScoreAvrAT = 0;
        Cnf.ScoreAvrFB = 0;

        Cnf.HRTFiltr = false;
        Cnf.bSLPersonalText = false;
        Cnf.SLPersonalText = "";
        Cnf.SLDelay = 0;
   

        try
        {

            // Encoding.Unicode writes UTF-16, and XmlTextWriter creates or overwrites the file at
            // this path.
            System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(File, Encoding.Unicode);

            // Формируем файл
            writer.Formatting = System.Xml.Formatting.Indented; // Отступы
            writer.WriteStartElement("Config"); // Элемент список файлов (главный)

            writer.WriteElementString("PlayerLevel", Cnf.PlayerLevel.ToString());
            writer.WriteElementString("TrainingLength", Cnf.TrainingLength.ToString());
            writer.WriteElementString("AccumultationTime", Cnf.AccumultationTime.ToString());
            writer.WriteElementString("AutoRecord", Cnf.AutoRecord.ToString());
            writer.WriteElementString("AutoSave", Cnf.AutoSave.ToString());
            writer.WriteElementString("ShowPacer", Cnf.ShowPacer.ToString());
            writer.WriteElementString("LoopLow", Cnf.LoopLow.ToString());
            writer.WriteElementString("LoopMed", Cnf.LoopMed.ToString());
            writer.WriteElementString("LoopHigh", Cnf.LoopHigh.ToString());
            writer.WriteElementString("LoopSuperb", Cnf.LoopSuperb.ToString());
            writer.WriteElementString("ShowSettings", Cnf.ShowSettings.ToString());
            writer.WriteElementString("PacerAudio", Cnf.PacerAudio.ToString());
            writer.WriteElementString("ScoreAudio", Cnf.ScoreAudio.ToString());
            writer.WriteElementString("TrainingAudio", Cnf.TrainingAudio.ToString());
            writer.WriteElementString("FeedbackImage", Cnf.FeedbackImage.ToString());
            writer.WriteElementString("SubliminalImage", Cnf.SubliminalImage.ToString());
            writer.WriteElementString("SubliminalText", Cnf.SubliminalText.ToString());
            writer.WriteElementString("RandomPosition", Cnf.RandomPosition.ToString());
            // These four element names differ from the tXMLConfig field names; ReadXMLFile must
            // use the same spellings.
            writer.WriteElementString("SubliminalDuration", Cnf.SLDuration.ToString());
            writer.WriteElementString("SubliminalPeriod", Cnf.SLPeriod.ToString());
            writer.WriteElementString("SubliminalOpacity", Cnf.SLOpacity.ToString());
            writer.WriteElementString("SubliminalColor", Cnf.SLColor.ToString());
            writer.WriteElementString("ScoreAvrSL", Cnf.ScoreAvrSL.ToString());
            writer.WriteElementString("ScoreAvrAT", Cnf.ScoreAvrAT.ToString());
            writer.WriteElementString("ScoreAvrFB", Cnf.ScoreAvrFB.ToString());

            writer.WriteElementString("HRTFiltr", Cnf.HRTFiltr.ToString());
            writer.WriteElementString("bSLPersonalText", Cnf.bSLPersonalText.ToString());
            // Written as raw text; the writer escapes XML special characters in it.
            writer.WriteElementString("SLPersonalText", Cnf.SLPersonalText);
            writer.WriteElementString("SLDelay", Cnf.SLDelay.ToString());

            writer.WriteEndElement();
     
            writer.Close();
        }
        catch (Exception Exc)
        {
            // Failures are reported in a message box only; the caller gets no result.
            System.Windows.Forms.MessageBox.Show(Exc.Message);
        }
    }
    }
}

namespace HTPlayer
{
        /// <summary>
        /// Pacer audio settings nested inside tConfig. The attribute lets them be serialized along
        /// with the enclosing struct.
        /// </summary>
        [Serializable]
        public struct STAudio
	    {
		    public int			nAudioType;
		    public int			nInstrumentBelow;
		    public int			nInstrumentAbove;
		    public int			nInstrumentPause100;
		    public int			nInstrumentPause0;
		    /// <summary>
		    /// tConfig's defaults here are 1 for nVelocity and 0 for nVariable, the same numeric
		    /// values as VELOCITY_MED and VAR_PITCH.
		    /// </summary>
		    public uint			nVelocity;
		    public uint			nVariable;
		    /// <summary>
		    /// tConfig sets pitch 50 to 80 and interval 100 to 500.
		    /// </summary>
		    public uint			nPitchMin;
		    public uint			nPitchMax;
		    public uint			nIntervalMin;
		    public uint			nIntervalMax;
		    public string		sFileBelow;
		    public string		sFileAbove;
		    public bool			bLoop;
		    public uint			nDelay;
		    public uint			nChannel;
        }
}
