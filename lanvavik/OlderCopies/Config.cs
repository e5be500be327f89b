/*
 * Loads, holds and saves the program's settings. Config keeps two tConfig values: stSettings for
 * the active session and ComSettings as the shared copy. On construction it points FileName at
 * ssp.cfg in the current directory, creates that file empty if it is absent, and loads it through
 * XmlSerializer. Write saves ComSettings after copying four fields into it from stSettings,
 * SetCommonSettings and SaveAsCommonSettings move whole snapshots between the two copies, and
 * Check clamps session values into usable ranges. A separate element-by-element XML reader and
 * writer handle a flat settings file that the tConfig constructor applies in the home edition, and
 * small nested types hold band, category and game-status data.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing;
using System.Xml;
using System.Text;
using System.IO;

namespace lanvavik
{
    /// <summary>
    /// Owns the settings file path and both settings snapshots; constructing it does file I/O, so
    /// the current directory must already be the program folder when it is created.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// Durations in seconds, matching their names: MINUTES_5 is 5*60 = 300 and UNLIMITED is
        /// 60*240 = 14400, so a session "without limit" is really capped at four hours of seconds.
        /// </summary>
        public const int SECONDS_30 =(30);
        public const int MINUTES_1 =((60));
        public const int MINUTES_2 =((120));
        public const int MINUTES_5 =(5*60);
        public const int MINUTES_10 =((60*10));
        public const int MINUTES_15 =((60*15));
        public const int MINUTES_30 =((60*30));
        public const int UNLIMITED =((60*240));


        /// <summary>
        /// Full path of the XmlSerializer settings file, set by the constructor to the current
        /// directory plus "\ssp.cfg"; Write, Read and Exist all use it.
        /// </summary>
        public string FileName="";


        /// <summary>
        /// Both fields start from tConfig(0), so each Config construction runs that constructor
        /// twice, including its home-edition XML read and its MIDI device query.
        /// </summary>
        public tConfig stSettings=new tConfig(0);
        public tConfig ComSettings = new tConfig(0);

        /// <summary>
        /// Builds the path, guarantees the file exists, then loads it. A freshly created empty file
        /// makes deserialization throw inside Read, which logs and returns false, so ComSettings
        /// keeps its constructor defaults. Only a successful Read copies the loaded values into
        /// ComSettings. Any other exception is swallowed, leaving whatever state had been reached.
        /// </summary>
        public Config()
        {
            LogFile.Append("Config A");
            FileName=System.IO.Directory.GetCurrentDirectory()+"\\ssp.cfg" ;

            LogFile.Append("Config A1");

            try
            {
                LogFile.Append("Config A2");

                if (!Exist())
                {
                    LogFile.Append("Config A3");

                    // File.Create returns an open stream; closing it at once leaves a zero-length
                    // file so the later OpenRead in Read does not fail on a missing path.
                    File.Create(FileName).Close();
                }


                LogFile.Append("Config A4");


                if( Read() )
                {
                    LogFile.Append("Config A5");


                    // Get returns a separate copy, so later edits to stSettings do not show up in
                    // ComSettings until SaveAsCommonSettings or Write copies them again.
                    ComSettings=stSettings.Get();
                }

                LogFile.Append("Config A6");


            }
            catch
            {
            };
            
        }

        /// <summary>
        /// Persists ComSettings, not stSettings: before serializing, only LastLogin, DB_Name,
        /// nMIDIOutDevice and bAutoExport are carried over from the session copy. Other session
        /// edits reach disk only if SaveAsCommonSettings ran first. Returns true after a complete
        /// write and false if any step throws.
        /// </summary>
        public bool  Write()
        {
            try
            {
                // File.Create truncates an existing file, so the old contents are gone as soon as
                // this line runs, before the new XML is written.
                Stream TestFileStream = File.Create(FileName);
                ComSettings.LastLogin=stSettings.LastLogin;
                ComSettings.DB_Name=stSettings.DB_Name;
                ComSettings.nMIDIOutDevice=stSettings.nMIDIOutDevice;
                ComSettings.bAutoExport=stSettings.bAutoExport;

                if( TestFileStream!=null)
                {
                    // XmlSerializer writes only public fields and properties, so the private
                    // stPacerAudio field of tConfig never reaches the file.
                    XmlSerializer serializer = new XmlSerializer(typeof(tConfig));
                    serializer.Serialize(TestFileStream, ComSettings);
                    TestFileStream.Close();
                    return (true);
                }
            }
            catch
            {
            }
            return (false);
        }

        /// <summary>
        /// Replaces stSettings with the file's contents and returns true; on any exception (missing
        /// file, empty file, malformed XML) it logs the path and message and returns false, leaving
        /// stSettings unchanged. ComSettings is not touched here; the constructor does that copy.
        /// </summary>
        public bool Read()
        {
            try
            {
                using (Stream TestFileStream = File.OpenRead(FileName))
                if( TestFileStream!= null )
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(tConfig));
                    // The serializer starts from the parameterless struct value, not from
                    // tConfig(0), so fields absent from the file come back as zero, false or null
                    // rather than the constructor defaults.
                    stSettings = (tConfig)serializer.Deserialize(XmlReader.Create(TestFileStream));


                    if (TestFileStream != null)
                    {
                        TestFileStream.Close();
                    }

                    return (true);
                }
            }
            catch (Exception e)
            {
                LogFile.Append("RCF EXC "+FileName+ " "+e.Message);
            }
            return (false);
        }

        /// <summary>
        /// Checks only that something exists at FileName; it says nothing about whether the
        /// contents can be deserialized.
        /// </summary>
        public bool Exist()
        {
            return System.IO.File.Exists(FileName);
        }

        /// <summary>
        /// Adopts the shared settings for the session while keeping the session's database path:
        /// DB_Name is first pushed into ComSettings, then the whole ComSettings is copied back, so
        /// DB_Name survives and every other session value is overwritten.
        /// </summary>
        public void  SetCommonSettings()
        {
            ComSettings.DB_Name=stSettings.DB_Name;
            stSettings=ComSettings.Get();

        }


        /// <summary>
        /// Overwrites the shared copy with a full snapshot of the session settings; call it before
        /// Write if every session field should be saved rather than only the four that Write
        /// copies.
        /// </summary>
        public void SaveAsCommonSettings()
        {
            ComSettings=stSettings.Get();
        }

        /// <summary>
        /// Clamps session values that other code relies on. For example nTrainingLen 120 becomes
        /// MINUTES_5 = 300, and a zero breathing phase becomes 1 (the phases are uint, so "&lt; 1"
        /// means exactly 0). Only lower bounds are enforced; large values pass through.
        /// </summary>
        public void Check()
        {

            if( stSettings.nTrainingLen<MINUTES_5) stSettings.nTrainingLen=MINUTES_5;


            if( stSettings.nInhale<1)
                stSettings.nInhale = 1;
            if( stSettings.nExhale<1)
                stSettings.nExhale = 1;
            if( stSettings.nHoldInhale<1)
                stSettings.nHoldInhale = 1;
            if( stSettings.nHoldExhale<1)
                stSettings.nHoldExhale = 1;


            // Order matters: the maximum opacity is raised to 5 first and then to the minimum.
            // With minimum 40 and maximum 3, the value goes 3 → 5 → 40. The minimum itself is
            // never clamped.
            if(stSettings.PC_FadingMaximalOpacity<5 ) stSettings.PC_FadingMaximalOpacity=5;
            if(stSettings.PC_FadingMaximalOpacity<stSettings.PC_FadingMinimalOpacity ) stSettings.PC_FadingMaximalOpacity=stSettings.PC_FadingMinimalOpacity;

            // Both text sizes are lifted to 8 before the maximum is compared with the minimum.
            // With sizes 4 and 20, the maximum becomes 8 and is then raised to 20, so maximum ≥
            // minimum ≥ 8 always holds afterward.
            if(stSettings.PC_ExpandingTextMaximizeSize<8 ) stSettings.PC_ExpandingTextMaximizeSize=8;
            if(stSettings.PC_ExpandingTextMinimizeSize<8 ) stSettings.PC_ExpandingTextMinimizeSize=8;
            if(stSettings.PC_ExpandingTextMaximizeSize<stSettings.PC_ExpandingTextMinimizeSize ) stSettings.PC_ExpandingTextMaximizeSize=stSettings.PC_ExpandingTextMinimizeSize;
            
            if(stSettings.PC_MovingFontSize<8 ) stSettings.PC_MovingFontSize=8;
            if(stSettings.PC_FadingFontSize<8 ) stSettings.PC_FadingFontSize=8;


        }

        /// <summary>
        /// Color for the heart-rate trace. The home edition uses the named Color.Green (RGB
        /// 0,128,0); every other build uses the brighter RGB 0,192,0.
        /// </summary>
        public Color GetHRTColor()
        {
            if( Form1.bStressSweeperHomeEdition ) return (Color.Green);
            return (Color.FromArgb(0,192,0));
        }

        /// <summary>
        /// Fixed red, RGB 192,0,0, regardless of edition.
        /// </summary>
        public Color GetBrColor()
        {
            return (Color.FromArgb(192,0,0));
        }



/// <summary>
/// Fills Cnf with defaults first, because an out struct must have every field assigned before
/// return, then overrides each field whose element appears in the XML file. Element names are those
/// written by WriteXMLFile, for example SubliminalDuration maps to SLDuration. Returns true once at
/// least one node after the root has been read. If an exception stops the loop later, values read
/// before it are kept and bReady stays true, and the log line includes the last node name seen.
/// </summary>
public static
bool ReadXMLFile(string File, out tXMLConfig Cnf)
        {
            LogFile.Append("RXF F0");

            bool bReady=false;

            Cnf.PlayerLevel=0;
            // The default training length here is MINUTES_5 = 300, while WriteXMLFile writes
            // UNLIMITED = 14400; a file lacking TrainingLength therefore yields 300.
            Cnf.TrainingLength=MINUTES_5;
            Cnf.AccumultationTime=SECONDS_30;
            Cnf.AutoRecord=false;
            Cnf.AutoSave=false;
            Cnf.ShowPacer=false;
            Cnf.LoopLow=false;
            Cnf.LoopMed=false;
            Cnf.LoopHigh=false;
            Cnf.LoopSuperb=false;
            Cnf.ShowSettings=false;
            Cnf.PacerAudio=false;
            Cnf.ScoreAudio=false;
            Cnf.TrainingAudio=false;
            Cnf.FeedbackImage=false;
            Cnf.SubliminalImage=false;
            Cnf.SubliminalText=false;
            Cnf.RandomPosition=false;

            Cnf.SLDuration=10;
            Cnf.SLPeriod=1000;
            Cnf.SLOpacity=0.1F;
            // Colors are stored as a signed ARGB int from Color.ToArgb, the same form SLColor uses
            // in tConfig and WriteXMLFile.
            Cnf.SLColor=Color.Blue.ToArgb();

            Cnf.ScoreAvrSL=0;
            Cnf.ScoreAvrAT=0;
            Cnf.ScoreAvrFB=0;


            Cnf.HRTFiltr=false;

            Cnf.bSLPersonalText=false;
            Cnf.SLPersonalText="";
            Cnf.SLDelay=0;

        
            // Remembers the most recent node name so the exception log can show which element was
            // being parsed when conversion failed.
            string A="";

            try
            {
                LogFile.Append("RXF F1");

                // A relative path such as "ssh.xml" resolves against the process's current
                // directory.
                XmlTextReader reader=new XmlTextReader(File);
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                reader.XmlResolver=null;
                // Skips any declaration, comments and whitespace so the reader sits on the root
                // element; the loop's first Read then moves into the root's children.
                reader.MoveToContent() ;
    
           

                LogFile.Append("RXF F2");



                // Each element is matched by exact, case-sensitive name, and ReadString takes its
                // text content. Unknown elements are skipped. Booleans parse "True"/"False" as
                // written by bool.ToString. Numbers use the current culture, so SubliminalOpacity
                // written on a comma-decimal system must be read under the same culture.
                while (reader.Read())
                {
                    A=reader.Name;
                    if(reader.Name=="PlayerLevel"    ) Cnf.PlayerLevel=Convert.ToInt32(reader.ReadString());


                    if(reader.Name=="TrainingLength"     ) Cnf.TrainingLength=Convert.ToInt32(reader.ReadString());
                    if(reader.Name=="AccumultationTime"  ) Cnf.AccumultationTime=Convert.ToInt32(reader.ReadString());
                    if(reader.Name=="AutoRecord"         ) Cnf.AutoRecord=Convert.ToBoolean(reader.ReadString());
                    if(reader.Name=="AutoSave"           ) Cnf.AutoSave=Convert.ToBoolean(reader.ReadString());
                    if(reader.Name=="ShowPacer"          ) Cnf.ShowPacer=Convert.ToBoolean(reader.ReadString());
                    if(reader.Name=="LoopLow"            ) Cnf.LoopLow=Convert.ToBoolean(reader.ReadString());
                    if(reader.Name=="LoopMed"            ) Cnf.LoopMed=Convert.ToBoolean(reader.ReadString());
                    if(reader.Name=="LoopHigh"           ) Cnf.LoopHigh=Convert.ToBoolean(reader.ReadString());
                    if(reader.Name=="LoopSuperb"         ) Cnf.LoopSuperb=Convert.ToBoolean(reader.ReadString());
                    if(reader.Name=="ShowSettings"       ) Cnf.ShowSettings=Convert.ToBoolean(reader.ReadString());
                    if(reader.Name=="PacerAudio"         ) Cnf.PacerAudio=Convert.ToBoolean(reader.ReadString());
                    if(reader.Name=="ScoreAudio"         ) Cnf.ScoreAudio=Convert.ToBoolean(reader.ReadString());
                    if(reader.Name=="TrainingAudio"      ) Cnf.TrainingAudio=Convert.ToBoolean(reader.ReadString());
                    if(reader.Name=="FeedbackImage"      ) Cnf.FeedbackImage=Convert.ToBoolean(reader.ReadString());
                    if(reader.Name=="SubliminalImage"    ) Cnf.SubliminalImage=Convert.ToBoolean(reader.ReadString());
                    if(reader.Name=="SubliminalText"     ) Cnf.SubliminalText=Convert.ToBoolean(reader.ReadString());
                    if(reader.Name=="RandomPosition"     ) Cnf.RandomPosition=Convert.ToBoolean(reader.ReadString());
                    if(reader.Name=="SubliminalDuration" ) Cnf.SLDuration=Convert.ToInt32(reader.ReadString());
                    if(reader.Name=="SubliminalPeriod"   ) Cnf.SLPeriod=Convert.ToInt32(reader.ReadString());
                    if(reader.Name=="SubliminalOpacity"  ) Cnf.SLOpacity=Convert.ToSingle(reader.ReadString());
                    if(reader.Name=="SubliminalColor"    ) Cnf.SLColor=Convert.ToInt32(reader.ReadString());
                    if(reader.Name=="ScoreAvrSL"         ) Cnf.ScoreAvrSL=Convert.ToInt32(reader.ReadString());
                    if(reader.Name=="ScoreAvrAT"         ) Cnf.ScoreAvrAT=Convert.ToInt32(reader.ReadString());
                    if(reader.Name=="ScoreAvrFB"         ) Cnf.ScoreAvrFB=Convert.ToInt32(reader.ReadString());
                    if(reader.Name=="HRTFiltr"           ) Cnf.HRTFiltr=Convert.ToBoolean(reader.ReadString());

                    if(reader.Name=="bSLPersonalText"           ) Cnf.bSLPersonalText=Convert.ToBoolean(reader.ReadString());
                    if(reader.Name=="SLPersonalText"           ) 
                    {
                        // Taken as raw text with no conversion, so an empty element yields an
                        // empty string rather than an exception.
                        Cnf.SLPersonalText=reader.ReadString();
                        LogFile.Append("PT: "+Cnf.SLPersonalText);
                    }

                    if(reader.Name=="SLDelay"           ) Cnf.SLDelay=Convert.ToInt32(reader.ReadString());
 
                    bReady=true;
                };

                // Reached only when the loop ends normally; after an exception the reader is left
                // for the garbage collector and the file may stay open until then.
                reader.Close();
                reader=null;
            }
            catch(Exception e)
            {

                LogFile.Append("RXF EXC"+e.Message+" {"+A+"} ");

            };

            LogFile.Append("RXF E");


            return(bReady);
        }


        /// <summary>
        /// Writes a settings file containing only default values, with no caller input other than
        /// the path. Every field is assigned one by one because the struct is never constructed.
        /// Elements are written in the order and under the names ReadXMLFile matches. Failures are
        /// reported to the user in a message box rather than returned.
        /// </summary>
        public static
        void WriteXMLFile(string File)
        {
            tXMLConfig Cnf;

            Cnf.PlayerLevel=0;
            Cnf.TrainingLength=UNLIMITED;
            Cnf.AccumultationTime=SECONDS_30;
            Cnf.AutoRecord=false;
            Cnf.AutoSave=false;
            Cnf.ShowPacer=false;
            Cnf.LoopLow=false;
            Cnf.LoopMed=false;
            Cnf.LoopHigh=false;
            Cnf.LoopSuperb=false;
            Cnf.ShowSettings=false;
            Cnf.PacerAudio=false;
            Cnf.ScoreAudio=false;
            Cnf.TrainingAudio=false;
            Cnf.FeedbackImage=false;
            Cnf.SubliminalImage=false;
            Cnf.SubliminalText=false;
            Cnf.RandomPosition=false;


            Cnf.SLDuration=10;
            Cnf.SLPeriod=1000;
            Cnf.SLOpacity=0.1F;
            Cnf.SLColor=Color.Blue.ToArgb();

            Cnf.ScoreAvrSL=0;
            Cnf.ScoreAvrAT=0;
            Cnf.ScoreAvrFB=0;

            Cnf.HRTFiltr=false;

            Cnf.bSLPersonalText=false;
            Cnf.SLPersonalText="";
            Cnf.SLDelay=0;

            try
            {
                // Encoding.Unicode produces UTF-16 little-endian text. An existing file at the
                // path is overwritten.
                XmlTextWriter writer=new XmlTextWriter(File,Encoding.Unicode);

                writer.Formatting=System.Xml.Formatting.Indented;
            
                // WriteStartDocument is not called, so the file has a single Config root element
                // and no XML declaration.
                writer.WriteStartElement("Config") ;
                writer.WriteElementString("PlayerLevel", Cnf.PlayerLevel.ToString()) ;
                writer.WriteElementString("TrainingLength", Cnf.TrainingLength.ToString()) ;
                writer.WriteElementString("AccumultationTime", Cnf.AccumultationTime.ToString()) ;
                writer.WriteElementString("AutoRecord", Cnf.AutoRecord.ToString()) ;
                writer.WriteElementString("AutoSave", Cnf.AutoSave.ToString()) ;
                writer.WriteElementString("ShowPacer", Cnf.ShowPacer.ToString()) ;
                writer.WriteElementString("LoopLow", Cnf.LoopLow.ToString()) ;
                writer.WriteElementString("LoopMed", Cnf.LoopMed.ToString()) ;
                writer.WriteElementString("LoopHigh", Cnf.LoopHigh.ToString()) ;
                writer.WriteElementString("LoopSuperb", Cnf.LoopSuperb.ToString()) ;
                writer.WriteElementString("ShowSettings", Cnf.ShowSettings.ToString()) ;
                writer.WriteElementString("PacerAudio", Cnf.PacerAudio.ToString()) ;
                writer.WriteElementString("ScoreAudio", Cnf.ScoreAudio.ToString()) ;
                writer.WriteElementString("TrainingAudio", Cnf.TrainingAudio.ToString()) ;
                writer.WriteElementString("FeedbackImage", Cnf.FeedbackImage.ToString()) ;
                writer.WriteElementString("SubliminalImage", Cnf.SubliminalImage.ToString()) ;
                writer.WriteElementString("SubliminalText", Cnf.SubliminalText.ToString()) ;
                writer.WriteElementString("RandomPosition", Cnf.RandomPosition.ToString()) ;

                writer.WriteElementString("SubliminalDuration", Cnf.SLDuration.ToString()) ;
                writer.WriteElementString("SubliminalPeriod", Cnf.SLPeriod.ToString()) ;
                // Uses the current culture's decimal separator, e.g. "0.1" or "0,1", which
                // ReadXMLFile must parse under the same culture.
                writer.WriteElementString("SubliminalOpacity", Cnf.SLOpacity.ToString()) ;
                writer.WriteElementString("SubliminalColor", Cnf.SLColor.ToString()) ;

                writer.WriteElementString("ScoreAvrSL", Cnf.ScoreAvrSL.ToString()) ;
                writer.WriteElementString("ScoreAvrAT", Cnf.ScoreAvrAT.ToString()) ;
                writer.WriteElementString("ScoreAvrFB", Cnf.ScoreAvrFB.ToString()) ;

                writer.WriteElementString("HRTFiltr", Cnf.HRTFiltr.ToString()) ;

                writer.WriteElementString("bSLPersonalText", Cnf.bSLPersonalText.ToString()) ;
                // The personal text is written as-is; the writer escapes characters such as "<"
                // and "&", and ReadString returns them unescaped.
                writer.WriteElementString("SLPersonalText", Cnf.SLPersonalText) ;
                writer.WriteElementString("SLDelay", Cnf.SLDelay.ToString()) ;

                writer.WriteEndElement() ;     
                writer.Close();
                writer=null;
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message);
            };


        }





        /// <summary>
        /// Values 0, 1 and 2, matching the integer codes noted on STAudio.nAudioType.
        /// </summary>
        public enum TAudioType
        {
            AUDIO_TONE,
            AUDIO_WAV,
            AUDIO_MIDI
        }

        /// <summary>
        /// Codes for STAudio.nVariable: 0 for pitch and 1 for interval.
        /// </summary>
        public enum TVariableType
        {
            VAR_PITCH,
            VAR_INTVL
        }

        /// <summary>
        /// Codes for STAudio.nVelocity; tConfig's constructor sets 1, the middle level.
        /// </summary>
        public enum TVelocity
        {
            VELOCITY_LO,
            VELOCITY_MED,
            VELOCITY_HI
        }

        public enum TTrainParam
        {
            RSA_SCORE,
            RSA_SCORE_2,
            RSA_PEAK_VALLEY,
            RSA_SCORE_3
        }


        /// <summary>
        /// All settings as one value type. Assignment copies every field, and strings are shared
        /// but immutable, so copies made with Get or "=" can be edited independently. The
        /// constructor must assign every field and applies home-edition overrides. Public fields
        /// are what XmlSerializer persists to ssp.cfg.
        /// </summary>
        [Serializable]
        public struct tConfig  

        {


            /// <summary>
            /// Pacer sound parameters; held privately in stPacerAudio, so they come from the
            /// constructor and are not saved by XmlSerializer.
            /// </summary>
            [Serializable]
            public struct STAudio
            {
                public int nAudioType;			// AUDIO_TONE, AUDIO_WAV, AUDIO_MIDI
                public int nInstrumentBelow;
                public int nInstrumentAbove;
                public int nInstrumentPause100;
                public int nInstrumentPause0;
                public uint nVelocity;				// VELOCITY_LO, VELOCITY_MED, VELOCITY_HI
	            public uint nVariable;				// VAR_PITCH, VAR_INTVL
	            /// <summary>
	            /// The pitch and interval ranges default to 50–80 and 100–500; nothing here checks
	            /// that the minimum is below the maximum.
	            /// </summary>
	            public uint nPitchMin;
	            public uint nPitchMax;
	            public uint nIntervalMin;
	            public uint nIntervalMax;
	            public string sFileBelow;
	            public string sFileAbove;
	            public bool bLoop;
	            public uint	nDelay;
	            public uint nChannel;
            }

            public int ID_Client_;

	    // Configurable parameters
            public string DB_Name;
            public string DB_Sound_Name;

            public int nDeviceType;
            public int nBaselineLen;
            /// <summary>
            /// In seconds, like the Config constants: defaults to UNLIMITED and Check raises
            /// anything below MINUTES_5 = 300.
            /// </summary>
            public int nTrainingLen;
            public bool bSaveForDemo;
            public bool bArtifactDetect;
            /// <summary>
            /// The four breathing phase lengths default to 3, 1, 4 and 2; Check keeps each at least
            /// 1.
            /// </summary>
            public uint nInhale;
            public uint nHoldInhale;
            public uint nExhale;
            public uint nHoldExhale;
            public uint nScoreScale;
            public uint nAvgInterval;
            public uint nMIDIOutDevice;		// Index of MMSYSTEM device

            private STAudio stPacerAudio;
            public bool bUseResp;
            /// <summary>
            /// Three ascending thresholds, 25, 50 and 75, on a scale whose default size nScoreScale
            /// is 100.
            /// </summary>
            public uint nScoreScaleLimitLow;
            public uint nScoreScaleLimitModerate;
            public uint nScoreScaleLimitFair;
            public bool bAutosearch;
            public bool bPacerAudio;
            public bool bScoreAudio;

            /// <summary>
            /// Integer selectors, separate from the boolean bPacerAudio and bScoreAudio switches;
            /// the constructor sets both to 0.
            /// </summary>
            public int PacerAudio;
            public int ScoreAudio;
            public int PlayerLevel;

            /// <summary>
            /// Accumulation time in seconds: MINUTES_2 = 120 normally, and SECONDS_30 = 30 in the
            /// home edition or from the XML file.
            /// </summary>
            public int AccTime;
            public bool bShowDialog;
            public bool bIndSet;
            public bool bShowPacer;
            public bool bLastUser;
            public int SoundDelay;

            public string Low;
            public string High;
            public string Med;
            public string Superb;
            public bool bAutoStart;
            public bool bAutoSave;
            /// <summary>
            /// Defaults to "Admin"; Write copies it from the session settings into the shared copy
            /// before saving.
            /// </summary>
            public string LastLogin;

            public bool bAWS;
            public tLanguage Language;

            public int Reserved1;
            public int Reserved2;
            public string DB_Default;

            /// <summary>
            /// Float defaulting to 6.
            /// </summary>
            public float nNeedBR;
            public bool bShowSettings;
    
            public bool bLoopLow;
            public bool bLoopMed;
            public bool bLoopHigh;
            public bool bLoopSuperb;


            public bool bBkAudio;
            /// <summary>
            /// File name relative to the sound folder; IsBkAudio prefixes it with the current
            /// directory and "sound\".
            /// </summary>
            public string BkAudio;
            public int BkScore;

            public bool bFBImage;
            /// <summary>
            /// File name relative to the images folder, checked by IsBkImageFile.
            /// </summary>
            public string FBImage;
            public int FBScore;

            public bool bSLImage;
            public string SLImage;
            public string SLBkImage;
            public bool bSLText;
            public string SLText;
            public int SLScore;

            public int ID_User_;
            /// <summary>
            /// Defaults to -1, outside the range of non-negative codes.
            /// </summary>
            public int LogType;
            public bool bContinue;
            public bool bRandom;
            public int ScoreAvrSL;
            public int ScoreAvrAT;
            public int ScoreAvrFB;

            public int SLDuration;
            public int SLPeriod;
            public float SLOpacity;
            /// <summary>
            /// Signed ARGB value as produced by Color.ToArgb; it defaults to Color.Blue.
            /// </summary>
            public int SLColor;

            public bool HRTFiltr;

            public bool bSLPersonalText;
            public string SLPersonalText;
            public int SLDelay;

            public bool PC_StandardPacer;

            public string PC_MovingText;
            public string PC_BackgroundImage;

            public bool PC_ExpandingText;
            public bool PC_FadingText;
            public int PC_ExpandingTextMaximizeSize;
            public int PC_ExpandingTextMinimizeSize;
            public bool PC_ExpandingTextRandom;
            public bool PC_UseFadingImage;
            public string PC_FadingImage;
            /// <summary>
            /// Opacity bounds defaulting to 0 and 100; Check keeps the maximum at least 5 and not
            /// below the minimum.
            /// </summary>
            public int PC_FadingMinimalOpacity;
            public int PC_FadingMaximalOpacity;
            public bool PC_FadingTextRandom;

            public int PC_MovingFontColor;
            /// <summary>
            /// Font sizes default to 10; Check raises either below 8 to 8.
            /// </summary>
            public int PC_MovingFontSize;
            public int PC_MovingDirection;

            public int PC_ExpandingFontColor;
            public string PC_ExpandingTextStr;
            public int PC_FadingFontColor;
            public int PC_FadingFontSize;
            public string PC_FadingTextStr;

            /// <summary>
            /// Labels shown for each breathing phase, defaulting to "Inhale", "Pause", "Exhale" and
            /// "Pause".
            /// </summary>
            public string PC_Inhale;
            public string PC_InhalePause;
            public string PC_Exhale;
            public string PC_ExhalePause;
            public string PC_MovingTextExhale;

            public bool PC_TextInBall;
            public bool PC_FontChangeColor;

            /// <summary>
            /// File name relative to the sound folder; IsPacerSoundFile adds the "sound\" prefix
            /// only when the name is non-empty.
            /// </summary>
            public string PacerSoundFile;
            public bool PC_TextPacer;

            public bool BB_TrainingAudio;
            public bool BB_TrainingAudio5;

            /// <summary>
            /// One of the four fields Write copies from the session settings before saving.
            /// </summary>
            public bool bAutoExport;
            
            /// <summary>
            /// Four audio file names, assigned fixed values in the constructor.
            /// </summary>
            public string min10Audio,min5Audio,min5AudioFr,min10AudioFr;

            /// <summary>
            /// Sets every field to a default, logging progress markers along the way so a stall can
            /// be located in the log. In the home edition it then replaces many defaults, reads
            /// ssh.xml from the current directory, and on success copies the file's values over
            /// them. It ends by querying the default MIDI output device. The int argument does not
            /// affect the result.
            /// </summary>
            public tConfig(int V)
            {
                LogFile.Append("Config F0");

                bAutoExport=false;
                BB_TrainingAudio=false;
                BB_TrainingAudio5=false;
                HRTFiltr=false;
                bContinue=false;
                LogType=-1;
                bLoopLow=false;
                bLoopMed=false;
                bLoopHigh=false;
                bLoopSuperb=false;
                bRandom=false;
                bShowSettings=true;
                nNeedBR=6F;
                Reserved1=0;
                Reserved2=0;
                bAWS=false;
                LastLogin="Admin";
                Language=tLanguage.ENGLISH;
                ID_Client_=0;
                ID_User_=0;
                DB_Default="ssp.mdb";

                LogFile.Append("Config F1");

                // Depends on the current directory at construction time; changing directory later
                // does not update this stored path.
                DB_Name=Directory.GetCurrentDirectory()+"\\"+DB_Default;

                LogFile.Append("Config F2");

                DB_Sound_Name=Directory.GetCurrentDirectory()+"\\sspsnd.mdb";

                LogFile.Append("Config F3");

                bShowPacer=true;
                bLastUser=true;
                bIndSet=false;
                nDeviceType=1;
                nBaselineLen=240;
                nTrainingLen=UNLIMITED;
                bSaveForDemo=false;
                bArtifactDetect=true;
                nInhale=3;
                nHoldInhale=1;
                nExhale=4;
                nHoldExhale=2;
                nScoreScale=100;
                nAvgInterval=1;
                nMIDIOutDevice=0;

                stPacerAudio.bLoop=false;
                stPacerAudio.nAudioType=0;
                stPacerAudio.nDelay=0;
                stPacerAudio.sFileAbove="";
                stPacerAudio.sFileBelow="";
                stPacerAudio.nInstrumentAbove=22;
                stPacerAudio.nInstrumentBelow=24;
                stPacerAudio.nInstrumentPause100=23;
                stPacerAudio.nInstrumentPause0=21;
                stPacerAudio.nIntervalMax=500;
                stPacerAudio.nIntervalMin=100;
                stPacerAudio.nPitchMax=80;
                stPacerAudio.nPitchMin=50;
                stPacerAudio.nVariable=0;
                stPacerAudio.nVelocity=1;
                stPacerAudio.nChannel=0;

                bUseResp=false;
                nScoreScaleLimitLow=25;
                nScoreScaleLimitModerate=50;
                nScoreScaleLimitFair=75;
                bAutosearch=true;
                bPacerAudio=true;
                bScoreAudio=true;
                PlayerLevel=0;
                AccTime=MINUTES_2;
                bShowDialog=true;
                SoundDelay=1;
                this.PacerAudio=0;
                this.ScoreAudio=0;
                Low="";
                High="";
                Med="";
                Superb="";
                bAutoStart=true;
                bAutoSave=true;

                bBkAudio=false;
                BkAudio="";
                BkScore=0;

                bFBImage=false;
                FBImage="";
                FBScore=0;

                bSLImage=false;
                SLImage="";
                bSLText=false;
                SLText="";
                SLScore=0;
                SLBkImage="";

                ScoreAvrSL=0;
                ScoreAvrAT=0;
                ScoreAvrFB=0;

                SLDuration=10;
                SLPeriod=1000;
                SLOpacity=0.1F;
                SLColor=Color.Blue.ToArgb();

                HRTFiltr=false;

                bSLPersonalText=false;
                SLPersonalText="";
                SLDelay=0;

                PC_StandardPacer=true;
                PC_TextPacer=false;
                PC_MovingText="Inhale";
                PC_BackgroundImage="";
                PC_ExpandingText=false;
                PC_FadingText=false;
                PC_ExpandingTextMaximizeSize=100;
                PC_ExpandingTextMinimizeSize=50;
                PC_ExpandingTextRandom=false;
                PC_UseFadingImage=false;
                PC_FadingImage="";
                PC_FadingMinimalOpacity=0;
                PC_FadingMaximalOpacity=100;
                PC_FadingTextRandom=false;

                PC_MovingFontColor=0;
                PC_MovingFontSize=10;
                PC_MovingDirection=0;

                PC_ExpandingFontColor=0;
                PC_ExpandingTextStr="";
                PC_FadingFontColor=0;
                PC_FadingFontSize=10;
                PC_FadingTextStr="";

                PC_Inhale="Inhale";
                PC_InhalePause="Pause";
                PC_Exhale="Exhale";
                PC_ExhalePause="Pause";
                PC_MovingTextExhale="Exhale";

                PC_TextInBall=false;
                PC_FontChangeColor=false;

                PacerSoundFile="";

                LogFile.Append("Config F4");

                min5Audio="5minen.mp3";
                min10Audio="10minen.mp3";
                min5AudioFr="5minfr.mp3";
                min10AudioFr="10minfr.mp3";

                // The home-edition block repeats some assignments already made above; the later
                // values win, so bShowPacer ends false and AccTime ends SECONDS_30 here.
                if( Form1.bStressSweeperHomeEdition )
                {
                    LogFile.Append("Config F5");

                    PlayerLevel=0;
                    nTrainingLen=UNLIMITED;
                    AccTime=SECONDS_30;
                    bAutoStart=true;
                    bAutoSave=true;
                    bShowPacer=false;
                    bContinue=false;
                    bLoopLow=false;
                    bLoopMed=false;
                    bLoopHigh=false;
                    bLoopSuperb=false;
                    bShowSettings=true;
                    bAWS=false;
                    bShowPacer=false;
                    stPacerAudio.bLoop=false;
                    bUseResp=false;
                    bPacerAudio=false;
                    bScoreAudio=false;
                    bShowDialog=true;
                    bBkAudio=false;
                    bFBImage=false;
                    bSLImage=false;
                    bSLText=false;
                    bRandom=false;

                    SLDuration=10;
                    SLPeriod=1000;
                    SLOpacity=0.1F;
                    SLColor=Color.Blue.ToArgb();

                    HRTFiltr=false;

                    tXMLConfig Cnf=new tXMLConfig();

                    bSLPersonalText=false;
                    SLPersonalText="";
                    SLDelay=0;
                    PacerSoundFile="";

                    LogFile.Append("Config F6");

                    // ReadXMLFile fills Cnf with its own defaults before reading, so even on
                    // failure Cnf is fully assigned. The result is only applied when it returns
                    // true.
                    if( ReadXMLFile("ssh.xml", out Cnf) )
                    {
                        LogFile.Append("Config F7");

                        // Only the fields listed here are applied. ShowSettings and the ScoreAvr
                        // values in the file are read into Cnf but not copied, so bShowSettings
                        // stays true, and PacerSoundFile is reset to empty regardless.
                        PlayerLevel=Cnf.PlayerLevel;
                        nTrainingLen=Cnf.TrainingLength;
                        AccTime=Cnf.AccumultationTime;
                        bAutoStart=Cnf.AutoRecord;
                        bAutoSave=Cnf.AutoSave;
                        bShowPacer=Cnf.ShowPacer;
                        bLoopLow=Cnf.LoopLow;
                        bLoopMed=Cnf.LoopMed;
                        bLoopHigh=Cnf.LoopHigh;
                        bLoopSuperb=Cnf.LoopSuperb;
                        bPacerAudio=Cnf.PacerAudio;
                        bScoreAudio=Cnf.ScoreAudio;
                        bBkAudio=Cnf.TrainingAudio;
                        bFBImage=Cnf.FeedbackImage;
                        bSLImage=Cnf.SubliminalImage;
                        bSLText=Cnf.SubliminalText;
                        bRandom=Cnf.RandomPosition;

                        SLDuration=Cnf.SLDuration;
                        SLPeriod=Cnf.SLPeriod;
                        SLOpacity=Cnf.SLOpacity;
                        SLColor=Cnf.SLColor;

                        HRTFiltr=Cnf.HRTFiltr;

                        bSLPersonalText=Cnf.bSLPersonalText;
                        SLPersonalText=Cnf.SLPersonalText;
                        SLDelay=Cnf.SLDelay;
                        PacerSoundFile="";

                        LogFile.Append("Config F8");
                    }
                    else
                    {
                        LogFile.Append("Config BXF");
                    }
                }

                LogFile.Append("Config BE1");

                // Runs for every edition and overwrites the 0 assigned earlier. Because Read
                // replaces the whole struct afterward, a value loaded from ssp.cfg overrides this
                // one.
                nMIDIOutDevice=(uint)MIDI.GetDefaultDevice();

                LogFile.Append("Config E");
            }

            /// <summary>
            /// Reads PacerSoundFile from the application-wide Form1.MainConfig session settings
            /// rather than from this instance. A non-empty name is looked up as "sound\name"
            /// relative to the current directory. An empty name leaves the path empty, for which
            /// File.Exists returns false.
            /// </summary>
            public bool IsPacerSoundFile()
            {
                string S;
                
                S=Form1.MainConfig.stSettings.PacerSoundFile; 
                S.Trim();
                if(S.Length>0) S="sound\\"+S;

                if(File.Exists(S))
                    return(true);

                return(false);
                
            }


            /// <summary>
            /// Always false in BioBalance mode; otherwise true when any of the four pacer styles is
            /// switched on.
            /// </summary>
            public bool IsPacerTraining()
            {
                if( Form1.bBioBalance ) return(false);

                return(PC_StandardPacer || PC_TextPacer ||  PC_FadingText || PC_ExpandingText );
            }


            /// <summary>
            /// True only when background audio is enabled and the named file exists in the sound
            /// folder under the current directory. If BkAudio is empty, the path names the folder
            /// itself, and File.Exists returns false for directories.
            /// </summary>
            public bool IsBkAudio()
            {
                string S;

                if(!bBkAudio)  return(false);

                S=Directory.GetCurrentDirectory()+"\\"+"sound\\"+BkAudio;
                if(File.Exists(S))
                    return(true);

                return(false);
            }

            /// <summary>
            /// Same pattern for the subliminal image: the bSLImage flag must be set and the file
            /// must exist in the images folder.
            /// </summary>
            public bool IsSlImageFile()
            {
                string S;

                if(!bSLImage)  return(false);

                S=Directory.GetCurrentDirectory()+"\\"+"images\\"+SLImage;
                if(File.Exists(S))
                    return(true);

                return(false);

            }

            /// <summary>
            /// Has no enabling flag, so the result depends only on whether SLBkImage names an
            /// existing file in the images folder; an empty name points at the folder, which
            /// File.Exists reports as false.
            /// </summary>
            public bool IsSlBkImageFile()
            {
                string S;

                S=Directory.GetCurrentDirectory()+"\\"+"images\\"+SLBkImage;
                if(File.Exists(S))
                    return(true);

                return(false);

            }


            /// <summary>
            /// Like IsSlBkImageFile, checks only whether PC_BackgroundImage names an existing file
            /// under images, with no switch consulted.
            /// </summary>
            public bool IsPCBkImageFile()
            {
                string S;

                S=Directory.GetCurrentDirectory()+"\\"+"images\\"+PC_BackgroundImage;
                if(File.Exists(S))
                    return(true);

                return(false);

            }


            /// <summary>
            /// Checks the feedback image: bFBImage must be set and FBImage must exist in the images
            /// folder.
            /// </summary>
            public bool IsBkImageFile()
            {
                string S;

                if(!bFBImage)  return(false);

                S=Directory.GetCurrentDirectory()+"\\"+"images\\"+FBImage;
                if(File.Exists(S))
                    return(true);

                return(false);
            }

            public tConfig Get()
            {
                // MemberwiseClone on a struct boxes it and returns a shallow copy, so the nested
                // STAudio value is copied and strings are shared; a plain assignment of tConfig
                // would give the same result.
                return((tConfig)MemberwiseClone());
            }
        };


        /// <summary>
        /// Holds a fixed 30-element char buffer for a name; the same layout is repeated in tQuater,
        /// tCategory and tPlayerLevel.
        /// </summary>
        public class tBandLevel
        {
            char[] Name = new char[30];
        }

        public class tQuater
        {
            char[] Name = new char[30];
        }

        public class tCategory
        {
            char[] Name = new char[30];
        }

        public class tPlayerLevel
        {
            char[] Name = new char[30];
        }


		/// <summary>
		/// A 5 by 4 grid of integer scores.
		/// </summary>
		public class tCategoryBandLevel
        {
            int[,] Score = new int[5,4];

        }


        /// <summary>
        /// A 4 by 3 grid of integer levels.
        /// </summary>
        public class tPlayerLevelBand
        {
            int[,] Level = new int[4,3];
        }

        /// <summary>
        /// A 4 by 4 grid of integer bonuses.
        /// </summary>
        public class tBonusQuater
        {
            int[,] Bonus = new int[4,4];
        }

        /// <summary>
        /// Groups the band, category, player-level and quarter tables. The arrays of class types
        /// are allocated with every element null, so each entry must be created before its fields
        /// can be used.
        /// </summary>
        public class tBands
        {
            int  Version;
            int  BandNumber;
            int  CategoryNumber;
            int  PlayerLevelNumber;
            tPlayerLevelBand	PlayerLevelBand;
            float[]		DomFreqRange = new float[3];
            int[]		SmPoints	= new int[3];
            tBandLevel[]		Band = new tBandLevel[4];
            tCategory[,]		Category= new tCategory[3,5];
            tPlayerLevel[] 	PlayerLevel= new tPlayerLevel[3];
            tCategoryBandLevel[]	CategoryBandLevel= new tCategoryBandLevel[3];
            tQuater[]		Quater=new tQuater[4];
            tBonusQuater[]	BonusQuater = new tBonusQuater[3];
        }

        /// <summary>
        /// Flat mirror of the ssh.xml elements. Field names differ from the element names in places
        /// (SLDuration ↔ SubliminalDuration, SLPeriod ↔ SubliminalPeriod, SLOpacity ↔
        /// SubliminalOpacity, SLColor ↔ SubliminalColor), and ReadXMLFile and WriteXMLFile do that
        /// mapping.
        /// </summary>
        public struct tXMLConfig
        {
             public int 	PlayerLevel;
             public int		TrainingLength;
             public int		AccumultationTime;
             public bool	AutoRecord;
             public bool	AutoSave;
             public bool	ShowPacer;
             public bool	LoopLow;	
             public bool	LoopMed;	
             public bool	LoopHigh;	
             public bool	LoopSuperb;	
             public bool	ShowSettings;	
             public bool	PacerAudio;
             public bool	ScoreAudio;
             public bool	TrainingAudio;
             public bool	FeedbackImage;
             public bool	SubliminalImage;
             public bool	SubliminalText;
             public bool	RandomPosition;

             public int 	SLDuration;
             public int		SLPeriod;
	     public float	SLOpacity;
             public int		SLColor;

             public int ScoreAvrSL;
             public int ScoreAvrAT;
             public int ScoreAvrFB;

             public bool HRTFiltr;

             public bool bSLPersonalText;
             public string SLPersonalText;

             public int SLDelay;
        };



        /// <summary>
        /// Per-session scoring state; all fields are private with no members shown here that use
        /// them.
        /// </summary>
        public class tGameStatus
        {
        	int	PlayerLevel;			// Current player level
	int		Quater;				// Current quater of day
	int		Category;			// Current category
	int		Band;				// Current band
	float	Score;

	float	PrevScore;			// Previos player score
	int		QuaterBand;
	int		Bonus;				// Variance between current score and previos score
	int		MaxBonus;			// Maximum bonus in session
	int	AccScore;			// Accumulation score for benefit
	int	MaxScore;
	int		AccQuaterScore;		// Accumulated quater score (for quater statistics)
	/// <summary>
	/// Four slots, one per quarter, matching the four-entry quarter arrays in tBands.
	/// </summary>
	int[] QuaterScore = new int[4];		// Accumulated score (4 quaters)
	float	EntranScore;		// Entropy score
	int[]	TimeBand = new int[4];			// Time in every band
	float[]	TimeBandProc = new float[4];		// Time in every band in procent form
	int	CurrScore;
	/// <summary>
	/// Indexed by quarter then band, 4 by 4; TimeQuaterBandProc holds the same cells as
	/// percentages.
	/// </summary>
	int[,]	TimeQuaterBand = new int[4,4];	// Time in quater/band
	float[,]TimeQuaterBandProc = new float[4,4];	// Time in quater/band procent
	float  avrBRRreal;
	float  avrHRT;
	float  avrBRR;
	float  avrRSAS;

        /// <summary>
        /// A running sum and a tick count beside a float result, so the power value can be derived
        /// as sum divided by ticks.
        /// </summary>
        double fBaroreceptorPowerSumm;
        int fBaroreceptorPowerTick;
        float fBaroreceptorPower;


        }
    }
}
