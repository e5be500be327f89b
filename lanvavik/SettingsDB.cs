/*
 * Stores one row of settings per client in a database table and defines stSettings, the record
 * each row is loaded into. CreateInfo fixes the order of the 58 columns, and the SettingsField
 * enum names each position. GetList, UpdateRecord and AddRecord use those positions to move values
 * between struct fields and columns. Before writing, UpdateRecord and AddRecord clamp the stimulus
 * values with stSettings.CheckSL, then bind columns 1 to 57 as @Par parameters, leaving the key
 * out. Each method that touches rows opens its own connection from
 * DataBaseProperties.DataBaseName(), and most failures are logged and shown in a message box
 * rather than thrown.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace lanvavik
{
    /// <summary>
    /// Data access for the settings table, one row per client. Every read and write maps struct
    /// fields to columns through the position of each column in TableInfo.
    /// </summary>
    public class SettingsDB : CommonDB
    {
        /// <summary>
        /// The table name is spliced straight into every SQL string below and is also passed to
        /// CheckTable, so it must match the stored table exactly. It is a static field, shared by
        /// every instance.
        /// </summary>
        private static string TableName = "TblSettings";

        /// <summary>
        /// Each value is the position of its column in TableInfo as built by CreateInfo. GetList,
        /// UpdateRecord and AddRecord cast loop indexes and column positions to this enum. Adding,
        /// removing or reordering a column must be done in both places, or values are read from and
        /// bound to the wrong columns.
        /// </summary>
        public enum SettingsField
        {
            /// <summary>
            /// Position 0 is the key. GetList reads it, but on the write side it appears only in
            /// the WHERE clause of UpdateRecord and is never bound as a parameter.
            /// </summary>
            SF_SettingsID =  0,
            /// <summary>
            /// ClientID links a settings row to its client. GetList filters on it, and
            /// DeleteClientRecords deletes by it.
            /// </summary>
            SF_ClientID =  1,
            SF_InhaleTime =  2,
            SF_ExhaleTime =  3,
            SF_HoldInhaleTime =  4,
            SF_HoldExhaleTime =  5,
            SF_DifLevel =  6,
            SF_SessionTime =  7,
            /// <summary>
            /// Mask packs the boolean options read by PacerAudio, ScoreAudio, ShowPacer and the
            /// other Mask helpers of stSettings, one bit each, from 1 up to 16384.
            /// </summary>
            SF_Mask =  8,
            SF_PacerId =  9,
            SF_ScoreId =  10,
            SF_Reserve =  11,
            /// <summary>
            /// Positions 12 to 15 are the four text columns Low, Med, High and Superb, each sized
            /// 200 in CreateInfo. Their matching Loop flags sit in Mask bits 64, 128, 256 and 512.
            /// </summary>
            SF_Low =  12,
            SF_Med =  13,
            SF_High =  14,
            SF_Superb =  15,
            /// <summary>
            /// AccTime sits at 16, after Superb, because CreateInfo adds it there. Its place in the
            /// stSettings struct does not matter here.
            /// </summary>
            SF_AccTime = 16,
            SF_NeedBR =  17,
            SF_SL_Image =  18,
            SF_FB_Image =  19,
            SF_BK_Sound  =  20,
            SF_SL_Score =  21,
            SF_FB_Score =  22,
            SF_BK_Score =  23,
            SF_SL_Text =  24,
            SF_SL_BkImage =  25,
            /// <summary>
            /// Mask2 is a second bit field, read by Random, HRTFiltr and SLPersonalText through
            /// bits 1, 2 and 4.
            /// </summary>
            SF_Mask2=  26,
            SF_ScoreAvrSL=  27,
            SF_Duration=  28,
            /// <summary>
            /// The Freq column holds the stimulus frequency in hertz, written from _SL_Freq after
            /// CheckSL has clamped it to 0.1..1. The period in milliseconds is worked out on demand
            /// by GetPeriod.
            /// </summary>
            SF_Freq=  29,
            SF_Opacity  =  30,
            SF_Color=  31,
            SF_ScoreAvrAT = 32,
            SF_ScoreAvrFB = 33,
            /// <summary>
            /// SL_Delay sits at 34 and SL_PersonalText at 35, the reverse of the order the struct
            /// declares them in. Only these numbers decide which value goes to which column.
            /// </summary>
            SF_SL_Delay = 34,
            SF_SL_PersonalText =    35,
            /// <summary>
            /// From 36 on, the numbers follow the PC_ columns in CreateInfo. PC_Mask comes first
            /// and holds the flag bits read by PC_StandardPacer through BB_TrainingAudio5.
            /// </summary>
            SF_PC_Mask = 36,
            SF_PC_MovingText = 37,
            SF_PC_BackgroundImage = 38,
            SF_PC_ExpandingTextMaximizeSize = 39,
            SF_PC_ExpandingTextMinimizeSize = 40,
            SF_PC_FadingImage = 41,
            SF_PC_FadingMinimalOpacity = 42,
            SF_PC_FadingMaximalOpacity = 43,
            SF_PC_MovingFontColor = 44,
            SF_PC_MovingFontSize = 45,
            SF_PC_MovingDirection = 46,
            SF_PC_ExpandingFontColor = 47,
            /// <summary>
            /// This position maps to the struct field PC_ExpandingTextStr, not to the
            /// PC_ExpandingText method of the same name. The same holds for PC_FadingText at 51.
            /// </summary>
            SF_PC_ExpandingText = 48,
            SF_PC_FadingFontColor = 49,
            SF_PC_FadingFontSize = 50,
            SF_PC_FadingText = 51,
            SF_PC_Inhale = 52,
            SF_PC_InhalePause = 53,
            SF_PC_Exhale = 54,
            SF_PC_ExhalePause = 55,
            SF_PC_MovingTextExhale = 56,
            /// <summary>
            /// 57 is the highest value, so TableInfo must end up with 58 entries for the loops that
            /// run up to TableInfo.Count to reach every case.
            /// </summary>
            SF_PacerSoundFile = 57
        };

        /// <summary>
        /// CreateInfo must run first, because CheckFields works on the TableInfo list that
        /// CreateInfo fills.
        /// </summary>
        public SettingsDB()
        {
            // Runs on every construction, so the column list is rebuilt each time a SettingsDB is
            // created, before any query uses it.
            CreateInfo();
            CheckFields();
        }

        /// <summary>
        /// Checks the settings table by name in the current database file.
        /// </summary>
        public bool CheckTable()
        {
            // The database name is fetched on each call, so the check follows whatever
            // DataBaseProperties points at in that moment. The result comes straight from the base
            // class overload.
            return CheckTable(TableName, DataBaseProperties.DataBaseName());
        }

        /// <summary>
        /// Rebuilds TableInfo from scratch. Clear() keeps a second call from doubling the list. The
        /// add order here fixes the column positions that SettingsField relies on.
        /// </summary>
        private void CreateInfo()
        {
            // A single field description, refilled and added once for each column.
            DataBaseProperties.DataBaseField field = new DataBaseProperties.DataBaseField();

            TableInfo.Clear();

            // One field variable is reused for every column, so any property not reset keeps its
            // last value. bPrimaryKey is cleared only on the next line. Lng keeps the last string
            // length on the numeric columns that follow a string column.
            field.bPrimaryKey = true; field.Name = "SettingsID"; field.Type = DataBaseProperties.DataBaseFieldType.DB_LONG; field.ODType = DbType.UnsignedInt; TableInfo.Add(field);
            // ClientID is declared as DB_INT, while GetList and DeleteClientRecords take a long ID
            // and write it into the SQL text as a number.
            field.bPrimaryKey = false; field.Name = "ClientID"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT; field.ODType = DbType.Integer; TableInfo.Add(field);
            field.Name = "InhaleTime"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; field.ODType = DbType.SmallInt; TableInfo.Add(field);
            field.Name = "ExhaleTime"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; field.ODType = DbType.SmallInt; TableInfo.Add(field);
            field.Name = "HoldInhaleTime"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; field.ODType = DbType.SmallInt; TableInfo.Add(field);
            field.Name = "HoldExhaleTime"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; field.ODType = DbType.SmallInt; TableInfo.Add(field);
            field.Name = "DifLevel"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; field.ODType = DbType.SmallInt; TableInfo.Add(field);
            // SessionTime is the only DB_LONG column after the key. The struct still holds it in
            // an Int32.
            field.Name = "SessionTime"; field.Type = DataBaseProperties.DataBaseFieldType.DB_LONG; field.ODType = DbType.UnsignedInt; TableInfo.Add(field);
            field.Name = "Mask"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; field.ODType = DbType.SmallInt; TableInfo.Add(field);
            field.Name = "PacerId"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; field.ODType = DbType.SmallInt; TableInfo.Add(field);
            field.Name = "ScoreId"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; field.ODType = DbType.SmallInt; TableInfo.Add(field);
            field.Name = "Reserve"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; field.ODType = DbType.SmallInt; TableInfo.Add(field);
            // Text columns up to here hold at most 200 characters. The PC_ columns further down
            // use 300 or 10.
            field.Name = "Low"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 200; TableInfo.Add(field);
            field.Name = "Med"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 200; TableInfo.Add(field);
            field.Name = "High"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 200; TableInfo.Add(field);
            field.Name = "Superb"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 200; TableInfo.Add(field);
            // AccTime goes in after the four text columns and before NeedBR. Moving this line
            // would shift every later position by one and break the enum mapping.
            field.Name = "AccTime"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; field.ODType = DbType.SmallInt; TableInfo.Add(field);
            // NeedBR is stored as DB_FLOAT with DbType.Single and is read back into a Single
            // field.
            field.Name = "NeedBR"; field.Type = DataBaseProperties.DataBaseFieldType.DB_FLOAT; field.ODType = DbType.Single; TableInfo.Add(field);
            field.Name = "SL_Image"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 200; TableInfo.Add(field);
            field.Name = "FB_Image"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 200; TableInfo.Add(field);
            field.Name = "BK_Sound"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 200; TableInfo.Add(field);
            // The three score columns SL_Score, FB_Score and BK_Score are small integers. The
            // stSettings constructor starts each of them at 50.
            field.Name = "SL_Score"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; field.ODType = DbType.SmallInt; TableInfo.Add(field);
            field.Name = "FB_Score"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; field.ODType = DbType.SmallInt; TableInfo.Add(field);
            field.Name = "BK_Score"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; field.ODType = DbType.SmallInt; TableInfo.Add(field);
            field.Name = "SL_Text"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 200; TableInfo.Add(field);
            field.Name = "SL_BkImage"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 200; TableInfo.Add(field);
            // Mask2 is a full DB_INT column, unlike Mask, which is declared DB_INT16.
            field.Name = "Mask2"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT; field.ODType = DbType.Integer; TableInfo.Add(field);
            // The column name is ScoreAvr, while the enum and struct call it ScoreAvrSL. Only the
            // position links them.
            field.Name = "ScoreAvr"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT; field.ODType = DbType.Integer; TableInfo.Add(field);
            field.Name = "SL_Duration"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT; field.ODType = DbType.Integer; TableInfo.Add(field);
            // SL_Freq and SL_Opacity are both single-precision, matching _SL_Freq and SL_Opacity
            // in the struct.
            field.Name = "SL_Freq"; field.Type = DataBaseProperties.DataBaseFieldType.DB_FLOAT; field.ODType = DbType.Single; TableInfo.Add(field);
            field.Name = "SL_Opacity"; field.Type = DataBaseProperties.DataBaseFieldType.DB_FLOAT; field.ODType = DbType.Single; TableInfo.Add(field);
            // SL_Color is a 32-bit integer column, wide enough for the ARGB value the constructor
            // stores from Color.ToArgb.
            field.Name = "SL_Color"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT; field.ODType = DbType.Integer; TableInfo.Add(field);
            field.Name = "ScoreAvrAT"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT; field.ODType = DbType.Integer; TableInfo.Add(field);
            field.Name = "ScoreAvrFB"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT; field.ODType = DbType.Integer; TableInfo.Add(field);
            // SL_Delay is added before SL_PersonalText, so its position is 34 even though the
            // struct declares SL_PersonalText first.
            field.Name = "SL_Delay"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT; field.ODType = DbType.Integer; TableInfo.Add(field);
            field.Name = "SL_PersonalText"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 200; TableInfo.Add(field);

            // From here on, the columns hold the pacer look and text options. Their flags are kept
            // in PC_Mask.
            field.Name = "PC_Mask"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT; field.ODType = DbType.Integer; TableInfo.Add(field);
            // The moving text, the background image, the fading image and the sound file allow 300
            // characters, wider than the 200 of the earlier text columns.
            field.Name = "PC_MovingText"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 300; TableInfo.Add(field);
            field.Name = "PC_BackgroundImage"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 300; TableInfo.Add(field);
            // The expanding text sizes, fading opacities, font sizes and direction are DB_INT16
            // columns. The font colors are DB_INT.
            field.Name = "PC_ExpandingTextMaximizeSize"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; field.ODType = DbType.SmallInt; TableInfo.Add(field);
            field.Name = "PC_ExpandingTextMinimizeSize"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; field.ODType = DbType.SmallInt; TableInfo.Add(field);
            field.Name = "PC_FadingImage"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 300; TableInfo.Add(field);
            field.Name = "PC_FadingMinimalOpacity"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; field.ODType = DbType.SmallInt; TableInfo.Add(field);
            field.Name = "PC_FadingMaximalOpacity"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; field.ODType = DbType.SmallInt; TableInfo.Add(field);
            field.Name = "PC_MovingFontColor"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT; field.ODType = DbType.Integer; TableInfo.Add(field);
            field.Name = "PC_MovingFontSize"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; field.ODType = DbType.SmallInt; TableInfo.Add(field);
            field.Name = "PC_MovingDirection"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; field.ODType = DbType.SmallInt; TableInfo.Add(field);
            field.Name = "PC_ExpandingFontColor"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT; field.ODType = DbType.Integer; TableInfo.Add(field);
            // The expanding, fading and phase texts are limited to 10 characters.
            field.Name = "PC_ExpandingText"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 10; TableInfo.Add(field);
            field.Name = "PC_FadingFontColor"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT; field.ODType = DbType.Integer; TableInfo.Add(field);
            field.Name = "PC_FadingFontSize"; field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; field.ODType = DbType.SmallInt; TableInfo.Add(field);
            field.Name = "PC_FadingText"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 10; TableInfo.Add(field);
            field.Name = "PC_Inhale"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 10; TableInfo.Add(field);
            field.Name = "PC_InhalePause"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 10; TableInfo.Add(field);
            field.Name = "PC_Exhale"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 10; TableInfo.Add(field);
            field.Name = "PC_ExhalePause"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 10; TableInfo.Add(field);
            field.Name = "PC_MovingTextExhale"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 10; TableInfo.Add(field);
            // PacerSoundFile is the last column, at position 57. A column added after it needs
            // enum value 58, a read in GetList and a case in both write switches.
            field.Name = "PacerSoundFile"; field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; field.ODType = DbType.BSTR; field.Lng = 300; TableInfo.Add(field);


        }

        /// <summary>
        /// Flat value type for one settings row. Being a struct, it is copied on assignment, so
        /// GetList, UpdateRecord and AddRecord take it by ref to change the caller's copy.
        /// </summary>
        [Serializable]
        public struct stSettings
        {
            /// <summary>
            /// SettingsID picks the row that UpdateRecord changes. AddRecord neither sends it nor
            /// reads it back, so after an insert it keeps whatever value it had.
            /// </summary>
            public Int32 SettingsID;
            /// <summary>
            /// ClientID is written by both write methods and is the value GetList searches on.
            /// </summary>
            public Int32 ClientID;
            /// <summary>
            /// The four phase times go to SmallInt columns. Their defaults are set in the
            /// constructor below.
            /// </summary>
            public Int32 InhaleTime;
            public Int32 ExhaleTime;
            public Int32 HoldInhaleTime;
            public Int32 HoldExhaleTime;
            public Int32 DifLevel;
            public Int32 SessionTime;
            /// <summary>
            /// Mask holds the bits read by PacerAudio through Continue below.
            /// </summary>
            public Int32 Mask;
            public Int32 PacerId;
            public Int32 ScoreId;
            public Int32 Reserve;
            /// <summary>
            /// AccTime defaults to 120 in the constructor. Its place among the fields here differs
            /// from its column position, 16, which does not matter because only the enum links
            /// them.
            /// </summary>
            public Int32 AccTime;
            public String Low;
            public String Med;
            public String High;
            public String Superb;
            public Single NeedBR;
            public String SL_Image;
            public String FB_Image;
            public String BK_Sound;
            public Int32 SL_Score;
            public Int32 FB_Score;
            public Int32 BK_Score;
            public String SL_Text;
            public String SL_BkImage;
            /// <summary>
            /// Mask2 holds the Random, HRTFiltr and SLPersonalText bits.
            /// </summary>
            public Int32 Mask2;
            public Int32 ScoreAvrSL;
            /// <summary>
            /// SL_Duration is in milliseconds. The instance CheckSL keeps it between 0 and the
            /// whole period derived from _SL_Freq.
            /// </summary>
            public Int32 SL_Duration;
            /// <summary>
            /// This field stores stimulus frequency in cycles per second. Use GetPeriod and
            /// SetPeriod to work with milliseconds.
            /// </summary>
            public Single _SL_Freq;
            /// <summary>
            /// SL_Opacity is a fraction from 0 to 1 once CheckSL has run. The constructor starts it
            /// at 0.1.
            /// </summary>
            public Single SL_Opacity;
            /// <summary>
            /// SL_Color holds an ARGB integer, as produced by Color.ToArgb in the constructor.
            /// </summary>
            public Int32 SL_Color;
            public Int32 ScoreAvrAT;
            public Int32 ScoreAvrFB;
            /// <summary>
            /// SL_PersonalText and SL_Delay are declared in the opposite order to their columns.
            /// The enum position, not the order here, decides where each one is written.
            /// </summary>
            public string SL_PersonalText;
            public Int32 SL_Delay;

            /// <summary>
            /// The PC_ fields map to columns 36 to 57, although PC_Mask is declared further down
            /// than its column position would suggest.
            /// </summary>
            public string PC_MovingText;
            public string PC_BackgroundImage;
            public Int32 PC_ExpandingTextMaximizeSize;
            public Int32 PC_ExpandingTextMinimizeSize;
            public string PC_FadingImage;
            /// <summary>
            /// The fading opacities are whole numbers, defaulting to 0 and 100, not fractions like
            /// SL_Opacity.
            /// </summary>
            public Int32 PC_FadingMinimalOpacity;
            public Int32 PC_FadingMaximalOpacity;
            /// <summary>
            /// PC_Mask holds eleven flag bits, 1 through 1024, read by the methods below.
            /// </summary>
            public Int32 PC_Mask;
            public Int32 PC_MovingFontColor;
            public Int32 PC_MovingFontSize;
            public Int32 PC_MovingDirection;
            public Int32 PC_ExpandingFontColor;
            /// <summary>
            /// The Str suffix is needed because the struct also has a method named
            /// PC_ExpandingText, and C# does not allow a field and a method with the same name in
            /// one type.
            /// </summary>
            public string PC_ExpandingTextStr;
            public Int32 PC_FadingFontColor;
            public Int32 PC_FadingFontSize;
            /// <summary>
            /// Same naming reason as PC_ExpandingTextStr, since PC_FadingText is also a method of
            /// this struct.
            /// </summary>
            public string PC_FadingTextStr;
            /// <summary>
            /// The four phase labels and PC_MovingTextExhale map to columns limited to 10
            /// characters.
            /// </summary>
            public string PC_Inhale;
            public string PC_InhalePause;
            public string PC_Exhale;
            public string PC_ExhalePause;
            public string PC_MovingTextExhale;
            /// <summary>
            /// PacerSoundFile maps to the last column and defaults to an empty string.
            /// </summary>
            public string PacerSoundFile;

            /// <summary>
            /// Bit 1 of PC_Mask. Each _Set method below only ever turns its bit on. Passing false
            /// leaves the bit as it was, so clearing a flag means resetting PC_Mask.
            /// </summary>
            public bool PC_StandardPacer() { return (PC_Mask & 1) > 0; }
            public void PC_StandardPacer_Set( bool flag) { if( flag)  PC_Mask |= 1;}

            /// <summary>
            /// Each getter masks one bit and compares the result with zero, so other bits never
            /// affect the answer. For example, PC_Mask 6 makes this and PC_ExpandingTextRandom
            /// true, and PC_StandardPacer false.
            /// </summary>
            public bool PC_ExpandingText() { return (PC_Mask & 2) > 0; }
            public void PC_ExpandingText_Set(bool flag) { if (flag) PC_Mask |= 2; }

            public bool PC_ExpandingTextRandom() { return (PC_Mask & 4) > 0; }
            public void PC_ExpandingTextRandom_Set(bool flag) { if (flag) PC_Mask |= 4; }

            /// <summary>
            /// Bit 8. With the default PC_Mask of 1, this flag and every other flag except
            /// PC_StandardPacer read false.
            /// </summary>
            public bool PC_UseFadingImage() { return (PC_Mask & 8) > 0; }
            public void PC_UseFadingImage_Set(bool flag) { if (flag) PC_Mask |= 8; }

            public bool PC_FadingTextRandom() { return (PC_Mask & 16) > 0; }
            public void PC_FadingTextRandom_Set(bool flag) { if (flag) PC_Mask |= 16; }

            public bool PC_FadingText() { return (PC_Mask & 32) > 0; }
            public void PC_FadingText_Set(bool flag) { if (flag) PC_Mask |= 32; }

            public bool PC_TextInBall() { return (PC_Mask & 64) > 0; }
            public void PC_TextInBall_Set(bool flag) { if (flag) PC_Mask |= 64; }

            public bool PC_FontChangeColor() { return (PC_Mask & 128) > 0; }
            public void PC_FontChangeColor_Set(bool flag) { if (flag) PC_Mask |= 128; }

            /// <summary>
            /// Bit 256 is the highest pacer bit. The next two, 512 and 1024, are the BB_ audio
            /// flags below.
            /// </summary>
            public bool PC_TextPacer() { return (PC_Mask & 256) > 0; }
            public void PC_TextPacer_Set(bool flag) { if (flag) PC_Mask |= 256; }

            /// <summary>
            /// Bits 512 and 1024 of PC_Mask hold audio options, even though their names start with
            /// BB_.
            /// </summary>
            public bool BB_TrainingAudioOn() { return (PC_Mask & 512) > 0; }
            public void BB_TrainingAudioOn_Set(bool flag) { if (flag) PC_Mask |= 512; }

            public bool BB_TrainingAudio5() { return (PC_Mask & 1024) > 0; }
            /// <summary>
            /// 1024 is the top bit used in PC_Mask, so all eleven flags set together give 2047.
            /// </summary>
            public void BB_TrainingAudio5_Set(bool flag) { if (flag) PC_Mask |= 1024; }


            /// <summary>
            /// A plain new stSettings() leaves every field at zero or null. Only this constructor
            /// fills in usable defaults, whatever value is passed in.
            /// </summary>
            public stSettings(int V)
            {
                // Duration 10 with frequency 1 gives a 1000 ms period, already inside the ranges
                // that CheckSL keeps, so a fresh record passes clamping unchanged.
                SL_Duration = 10;
                _SL_Freq = 1;
                SL_Opacity = 0.1f;
                // The color is stored as a 32-bit ARGB integer.
                SL_Color = System.Drawing.Color.Blue.ToArgb();
                SL_Text = "";
                SL_Image = "";
                SL_BkImage = "";
                FB_Image = "";
                BK_Sound = "";
                // All three scores start at 50.
                SL_Score = 50;
                FB_Score = 50;
                BK_Score = 50;
                // With SettingsID left at 0, UpdateRecord would look for a row whose key is 0.
                SettingsID = 0;
                ClientID = 0;
                // Default breathing pattern: 4 inhale, 1 hold, 6 exhale, 2 hold, in the same units
                // the pacer uses.
                InhaleTime = 4;
                ExhaleTime = 6;
                HoldInhaleTime = 1;
                HoldExhaleTime = 2;
                DifLevel = 0;
                AccTime = 120;
                SessionTime = 0;
                // Mask 0 turns every Mask flag off, except ShowNext, which reads true when its bit
                // is clear.
                Mask = 0;
                PacerId = 0;
                ScoreId = 0;
                Reserve = 0;
                Low = "";
                Med = "";
                High = "";
                Superb = "";
                // NeedBR defaults to 6. GetList also falls back to 6 when a stored value is below
                // 4.
                NeedBR = 6;
                Mask2 = 0;
                ScoreAvrSL = 0;
                ScoreAvrAT = 0;
                ScoreAvrFB = 0;
                SL_PersonalText = "";
                SL_Delay = 0;
                // PC_Mask starts at 1, so only PC_StandardPacer is on.
                PC_Mask = 1;
                PC_MovingText = "";
                PC_BackgroundImage = "";
                // The expanding text size range defaults to 50 for the minimum and 100 for the
                // maximum.
                PC_ExpandingTextMaximizeSize = 100;
                PC_ExpandingTextMinimizeSize = 50;
                PC_FadingImage = "";
                PC_FadingMinimalOpacity = 0;
                PC_FadingMaximalOpacity = 100;
                PC_MovingFontColor = 0;
                // Both font sizes start at 10, and both font colors start at 0.
                PC_MovingFontSize = 10;
                PC_MovingDirection = 0;
                PC_ExpandingFontColor = 0;
                PC_ExpandingTextStr = "";
                PC_FadingFontColor = 0;
                PC_FadingFontSize = 10;
                PC_FadingTextStr = "";
                // Default phase labels come from the string resources, so they follow the
                // interface language at the time of construction.
                PC_Inhale = StringRS.GetString(StringID.INHALE);
                PC_InhalePause = StringRS.GetString(StringID.PAUSE);
                PC_Exhale = StringRS.GetString(StringID.EXHALE);
                PC_ExhalePause = StringRS.GetString(StringID.PAUSE);
                PC_MovingTextExhale = StringRS.GetString(StringID.EXHALE);
                PacerSoundFile = "";
            }


            /// <summary>
            /// Bits of Mask2. Like the Mask setters below, these only set bits and never clear
            /// them.
            /// </summary>
            public bool Random() { return (Mask2 & 1) > 0; }
            /// <summary>
            /// For example, Mask2 4 becomes 5 after SetRandom. Random then reads true, and
            /// SLPersonalText stays true.
            /// </summary>
            public void SetRandom() { Mask2 |= 1; }

            public bool HRTFiltr() { return (Mask2 & 2) > 0; }
            public void SetHRTFiltr() { Mask2 |= 2; }

            public bool SLPersonalText() { return (Mask2 & 4) > 0; }
            public void SetSLPersonalText() { Mask2 |= 4; }

            /// <summary>
            /// PacerAudio is bit 1 of Mask. It is separate from PC_StandardPacer, which is bit 1 of
            /// PC_Mask, and from the BB_ audio bits.
            /// </summary>
            public bool PacerAudio() { return (Mask & 1) > 0; }
            public void SetPacerAudio() { Mask |= 1; }

            public bool ScoreAudio() { return (Mask & 2) > 0; }
            public void SetScoreAudio() { Mask |= 2; }

            public bool ShowPacer() { return (Mask & 4) > 0; }
            public void SetShowPacer() { Mask |= 4; }

            public bool AutoStart() { return (Mask & 8) > 0; }
            public void SetAutoStart() { Mask |= 8; }

            public bool AutoSave() { return (Mask & 16) > 0; }
            public void SetAutoSave() { Mask |= 16; }

            /// <summary>
            /// This flag is inverted. The bit being clear means "show next", and DontShowNext sets
            /// it. A freshly built record, with Mask 0, therefore shows next.
            /// </summary>
            public bool ShowNext() { return (Mask & 32) == 0; }
            /// <summary>
            /// Calling DontShowNext on Mask 0 gives 32, after which ShowNext reads false. Nothing
            /// here sets it back.
            /// </summary>
            public void DontShowNext() { Mask |= 32; }

            /// <summary>
            /// The four Loop flags use the consecutive bits 64, 128, 256 and 512.
            /// </summary>
            public bool LoopLow() { return (Mask & 64) > 0; }
            public void SetLoopLow() { Mask |= 64; }

            public bool LoopMed() { return (Mask & 128) > 0; }
            public void SetLoopMed() { Mask |= 128; }

            public bool LoopHigh() { return (Mask & 256) > 0; }
            public void SetLoopHigh() { Mask |= 256; }

            public bool LoopSuperb() { return (Mask & 512) > 0; }
            public void SetLoopSuperb() { Mask |= 512; }

            public bool BkAudio() { return (Mask & 1024) > 0; }
            public void SetBkAudio() { Mask |= 1024; }

            public bool SLImage() { return (Mask & 2048) > 0; }
            public void SetSLImage() { Mask |= 2048; }

            public bool SLText() { return (Mask & 4096) > 0; }
            public void SetSLText() { Mask |= 4096; }

            public bool FBImage() { return (Mask & 8192) > 0; }
            public void SetFBImage() { Mask |= 8192; }

            /// <summary>
            /// 16384 is the highest bit used in Mask, so all fifteen flags set give 32767, which
            /// still fits the DB_INT16 type of the Mask column.
            /// </summary>
            public bool Continue() { return (Mask & 16384) > 0; }
            public void SetContinue() { Mask |= 16384; }

            /// <summary>
            /// Validates stimulus timing in milliseconds and stops at the first rule broken,
            /// putting its text in Err. Accepted ranges: Period 1000..10000, Delay
            /// 0..min(Period,100), Duration 0..min(Period,2000). With bPersonal set, two durations
            /// plus the delay must also fit in one period. For example, Period 1000, Duration 400
            /// and Delay 100 give 900, which passes, while Duration 500 gives 1100, which fails.
            /// </summary>
            public static bool CheckSL( int SLPeriod, float SLDuration, int SLDelay, bool bPersonal, ref string Err)
            {
                // The checks run in a fixed order and the first failure wins. For example, Period
                // 500, Delay 50 and Duration 3000 passes the delay checks and then fails on
                // Period<1000.
                if( SLDelay < 0)
                    { Err = "Delay<0"; return false;}
                // The delay is checked before the period range, so a delay larger than an
                // out-of-range period is reported as a delay error.
                if( SLDelay > SLPeriod || SLDelay > 100)
                    { Err = "Delay>0 or Delay>100"; return false;}
                // Both ends of 1000..10000 are inclusive: Period 10000 passes and 10001 fails.
                if( SLPeriod > 10000)
                    { Err = "Period>10000"; return false;}
                if( SLPeriod < 1000)
                    { Err = "Period<1000"; return false;}
                if( SLDuration < 0)
                    { Err = "Duration<0"; return false;}
                // Duration may equal the period or 2000, whichever is smaller. For Period 1500 the
                // limit is 1500, and for Period 5000 it is 2000.
                if( SLDuration > SLPeriod || SLDuration > 2000)
                    { Err = "Duration>Period or Duration>2000"; return false;}
                // The personal check runs last, so it applies only once every single value is
                // already in range.
                if( bPersonal && ( 2 * SLDuration + SLDelay > SLPeriod))
                    { Err = "2*Duration+Delay > Period"; return false;}
                // Err is set to "OK" on success, so callers can always show it.
                Err = "OK";
                return true;
            }

            /// <summary>
            /// Converts frequency to a period in milliseconds, rounded up. For example, 0.3 Hz
            /// gives 1000/0.3 = 3333.3, which becomes 3334. A frequency of zero or less returns
            /// 1000 instead of dividing by it.
            /// </summary>
            public int GetPeriod()
            {
                int Period = 1000;

                // The int is divided by a float, so the quotient is fractional before Ceiling.
                // With frequency 1 the result is exactly 1000, and with 0.5 it is 2000.
                if( _SL_Freq > 0)
                    return (int) System.Math.Ceiling( (double)(Period / _SL_Freq));   
                return Period;
            }
            /// <summary>
            /// Stores the period as a frequency. For example, 2500 ms gives 0.4 Hz. A period of
            /// zero or less is ignored and the old frequency kept.
            /// </summary>
            public void SetPeriod( int Period)
            {
                // For 2000 ms the stored frequency is 0.5, and GetPeriod then returns 2000 again.
                float Tmp = 1000;

                if( Period > 0)
                    _SL_Freq = Tmp / Period;
            }

            /// <summary>
            /// Returns the stored frequency as it is, clamped only if CheckSL has run.
            /// </summary>
            public float GetFreq()
            {
                return _SL_Freq;
            }

            /// <summary>
            /// Clamps stimulus values in place before they are saved. Frequency is kept to 0.1..1
            /// Hz, which means a period of 1000..10000 ms, the same range the static CheckSL
            /// accepts. Duration is kept between 0 and one period, and opacity between 0 and 1.
            /// </summary>
            public void CheckSL()
            {
                // Only frequency, duration and opacity are clamped, and SL_Delay is left as it is.
                // For example, _SL_Freq 0.05 becomes 0.1, a period of 10000, and 2.5 becomes 1, a
                // period of 1000.
                if( _SL_Freq < 0.1f)
                    _SL_Freq = 0.1f;
                if( _SL_Freq > 1)
                    _SL_Freq = 1f;
                // The frequency is at least 0.1 by this point, so the division is safe. Period is
                // at most 10000.
                float Period = 1000 / _SL_Freq;
                // A negative duration becomes 0. With frequency 0.5 the upper bound is 2000, so a
                // duration of 2500 is cut to 2000.
                if( SL_Duration < 0)
                    SL_Duration = 0;
                // The period is cut to an integer here. For example, 1000/0.3 gives 3333, one less
                // than GetPeriod returns for the same frequency.
                if( SL_Duration > Period)
                    SL_Duration = (int) Period;
                // Opacity is forced into 0..1, so 1.4 becomes 1 and -0.2 becomes 0.
                if( SL_Opacity < 0)
                    SL_Opacity = 0;
                if( SL_Opacity > 1)
                    SL_Opacity = 1;
            }
        }

        /// <summary>
        /// Fills Data from the first row for ClientID and returns true. With no row, or on an
        /// error, it returns false and leaves Data as it was. Errors are logged and shown, and the
        /// connection is always closed.
        /// </summary>
        public bool GetList( long ClientID, ref stSettings Data )
        {
            // Stays false unless every column of a row is read without an exception.
            bool bRetVal = false;
            // Each call builds its own connection, opened inside the try and closed in finally.
            DConnection conn = new DConnection();

            conn.ConnectionString(DataBaseProperties.DataBaseName());
            try
            {
                // ClientID is a long, so it is written into the SQL as a bare number.
                DCommand cmd = new DCommand("SELECT " + GetAllFields() +
                    " FROM " + TableName   +
                    " WHERE " + TableName + ".ClientID = " +
                        ClientID, conn);
                // The connection opens only after the command is built, and both steps sit inside
                // the try, so a failure in either lands in the catch.
                conn.Open();
                // An exception from the query also goes to the catch below, and GetList then
                // returns false.
                DReader reader = cmd.ExecuteReader();

                // Only one Read is made, so if several rows share the ClientID, just one is
                // loaded. There is no ORDER BY to decide which one.
                if (reader.Read())
                {
                    // pole is passed by ref to every GetPole call and shared across all of them.
                    Int32 pole = 0;

                    // Each value arrives as an object and is cast to the type of the struct field.
                    // If the boxed type differs, the cast throws, and GetList reports the error
                    // and returns false.
                    Data.SettingsID = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_SettingsID, ref pole);
                    Data.ClientID = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_ClientID, ref pole);
                    Data.InhaleTime = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_InhaleTime, ref pole);
                    Data.ExhaleTime = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_ExhaleTime, ref pole);
                    Data.HoldInhaleTime = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_HoldInhaleTime, ref pole);
                    Data.HoldExhaleTime = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_HoldExhaleTime, ref pole);
        
                    Data.DifLevel = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_DifLevel, ref pole);
                    Data.SessionTime = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_SessionTime, ref pole);
                    Data.Mask = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_Mask, ref pole);
                    Data.PacerId = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PacerId, ref pole);
                    Data.ScoreId = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_ScoreId, ref pole);
        
                    Data.Reserve = (Int32)DataBaseProperties.GetPole(	ref reader, ref TableInfo, (int)SettingsField.SF_Reserve, ref pole);

                    Data.Low = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_Low, ref pole);
                    Data.Med = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_Med, ref pole);
                    Data.High = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_High, ref pole);
                    Data.Superb = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_Superb, ref pole);
                    Data.AccTime = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_AccTime, ref pole);
                    Data.NeedBR = (Single)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_NeedBR, ref pole);
                    // Stored values below 4 are replaced by the default of 6.
                    if (Data.NeedBR < 4) Data.NeedBR = 6;

                    Data.SL_Image = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_SL_Image, ref pole);
                    Data.FB_Image = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_FB_Image, ref pole);
                    Data.BK_Sound = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_BK_Sound, ref pole);
                    Data.SL_Score = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_SL_Score, ref pole);
                    Data.FB_Score = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_FB_Score, ref pole);
                    Data.BK_Score = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_BK_Score, ref pole);

                    Data.SL_Text = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_SL_Text, ref pole);
                    Data.SL_BkImage = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_SL_BkImage, ref pole);
                    // Mask2 is loaded whole, so every Mask2 helper reflects the stored bits right
                    // after loading.
                    Data.Mask2 = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_Mask2, ref pole);
                    Data.ScoreAvrSL = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_ScoreAvrSL, ref pole);
                    Data.SL_Duration = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_Duration, ref pole);
                    // The frequency is taken as stored. It is not clamped on load, only by CheckSL
                    // before a write.
                    Data._SL_Freq = (Single)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_Freq, ref pole);
                    Data.SL_Opacity = (Single)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_Opacity, ref pole);
                    Data.SL_Color = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_Color, ref pole);
                    Data.ScoreAvrAT = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_ScoreAvrAT, ref pole);
                    Data.ScoreAvrFB = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_ScoreAvrFB, ref pole);
                    Data.SL_Delay = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_SL_Delay, ref pole);
                    Data.SL_PersonalText = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_SL_PersonalText, ref pole);

                    // The pacer options are read by their own enum positions, in table order.
                    Data.PC_Mask = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_Mask, ref pole);
                    Data.PC_MovingText = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_MovingText, ref pole);
                    Data.PC_BackgroundImage = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_BackgroundImage, ref pole);
                    Data.PC_ExpandingTextMaximizeSize = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_ExpandingTextMaximizeSize, ref pole);
                    Data.PC_ExpandingTextMinimizeSize = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_ExpandingTextMinimizeSize, ref pole);
                    Data.PC_FadingImage = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_FadingImage, ref pole);
                    Data.PC_FadingMinimalOpacity = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_FadingMinimalOpacity, ref pole);
                    Data.PC_FadingMaximalOpacity = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_FadingMaximalOpacity, ref pole);
                    Data.PC_MovingFontColor = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_MovingFontColor, ref pole);
                    Data.PC_MovingFontSize = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_MovingFontSize, ref pole);
                    Data.PC_MovingDirection = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_MovingDirection, ref pole);
                    Data.PC_ExpandingFontColor = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_ExpandingFontColor, ref pole);
                    Data.PC_ExpandingTextStr = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_ExpandingText, ref pole);
                    Data.PC_FadingFontColor = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_FadingFontColor, ref pole);
                    Data.PC_FadingFontSize = (Int32)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_FadingFontSize, ref pole);
                    Data.PC_FadingTextStr = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_FadingText, ref pole);
                    Data.PC_Inhale = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_Inhale, ref pole);
                    Data.PC_InhalePause = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_InhalePause, ref pole);
                    Data.PC_Exhale = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_Exhale, ref pole);
                    Data.PC_ExhalePause = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_ExhalePause, ref pole);
                    Data.PC_MovingTextExhale = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PC_MovingTextExhale, ref pole);

                    // PacerSoundFile is the last column, so at this point every position from 0 to
                    // 57 has been read once.
                    Data.PacerSoundFile = (String)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)SettingsField.SF_PacerSoundFile, ref pole);

                    // Reached only after all 58 reads succeed.
                    bRetVal = true;
                }
                // On this path the reader is closed before finally closes the connection.
                reader.Close();
            }
            catch (System.Exception mss)
            {
                // The log entry carries the code SDB10 and the tag GL. The user sees the ERRORINDB
                // resource text followed by the full exception.
                LogFile.Append("SDB10:" + mss.Message + " Code: GL");
                // MessageBox.Show is modal, so GetList does not return until the user closes the
                // box.
                MessageBox.Show(StringRS.GetString(StringID.ERRORINDB) + mss.ToString());
            }
            finally
            {
                // Close runs whether or not the read succeeded.
                conn.Close();
            }

            return bRetVal;
        }

        /// <summary>
        /// Writes every column except SettingsID into the row that has Str.SettingsID. Nothing is
        /// returned. Open and execute errors are each logged and shown, and execution is still
        /// tried after a failed open.
        /// </summary>
        public void UpdateRecord(ref stSettings Str)
        {
            // Clamps the caller's stimulus values first. Because of ref, the caller sees the
            // corrected values too.
            Str.CheckSL();

            // Unlike in GetList, the connection and command here are built outside any try, so an
            // exception while building them or the parameters reaches the caller.
            DConnection conn = new DConnection();

            conn.ConnectionString(DataBaseProperties.DataBaseName());

            // The SET list comes from GetAllUpdateFields, and the key is written into the WHERE
            // text. If no row has that SettingsID, the update changes nothing and nothing reports
            // it.
            DCommand cmd = new DCommand("Update " + TableName + " Set " +
                GetAllUpdateFields() +
                " WHERE " + TableName + ".SettingsID = " + Str.SettingsID, conn);

            // The loop starts at 1, so the key column at position 0 is never bound. The
            // SF_SettingsID case is never reached here. Parameters are named @Par1, @Par2 and so
            // on, by column position.
            for (int i = 1; i < TableInfo.Count; i++)
            {

                object ob = null;
                // Every position from 1 to 57 has a case, so ob is set for each column. A position
                // with no case would bind null, or an empty string for a text column.
                switch( (SettingsField) i)
                {
                    case SettingsField.SF_SettingsID:
                        ob = Str.SettingsID;
                        break;
                    case SettingsField.SF_ClientID:
                        ob = Str.ClientID;
                        break;
                    case SettingsField.SF_InhaleTime:
                        ob = Str.InhaleTime;
                        break;
                    case SettingsField.SF_ExhaleTime:
                        ob = Str.ExhaleTime;
                        break;
                    case SettingsField.SF_HoldInhaleTime:
                        ob = Str.HoldInhaleTime;
                        break;
                    case SettingsField.SF_HoldExhaleTime:
                        ob = Str.HoldExhaleTime;
                        break;
                    // Cases are matched by value, so their order in the switch does not matter,
                    // and AccTime appearing early here has no effect.
                    case SettingsField.SF_AccTime:
                        ob = Str.AccTime;
                        break;
                    case SettingsField.SF_DifLevel:
                        ob = Str.DifLevel;
                        break;
                    case SettingsField.SF_SessionTime:
                        ob = Str.SessionTime;
                        break;
                    case SettingsField.SF_Mask:
                        ob = Str.Mask;
                        break;
                    case SettingsField.SF_PacerId:
                        ob = Str.PacerId;
                        break;
                    case SettingsField.SF_ScoreId:
                        ob = Str.ScoreId;
                        break;
                    case SettingsField.SF_Reserve:
                        ob = Str.Reserve;
                        break;
                    case SettingsField.SF_Low:
                        ob = Str.Low;
                        break;
                    case SettingsField.SF_Med:
                        ob = Str.Med;
                        break;
                    case SettingsField.SF_High:
                        ob = Str.High;
                        break;
                    case SettingsField.SF_Superb:
                        ob = Str.Superb;
                        break;
                    case SettingsField.SF_NeedBR:
                        ob = Str.NeedBR;
                        break;
                    case SettingsField.SF_SL_Image:
                        ob = Str.SL_Image;
                        break;
                    case SettingsField.SF_FB_Image:
                        ob = Str.FB_Image;
                        break;
                    case SettingsField.SF_BK_Sound:
                        ob = Str.BK_Sound;
                        break;
                    case SettingsField.SF_SL_Score:
                        ob = Str.SL_Score;
                        break;
                    case SettingsField.SF_FB_Score:
                        ob = Str.FB_Score;
                        break;
                    case SettingsField.SF_BK_Score:
                        ob = Str.BK_Score;
                        break;
                    case SettingsField.SF_SL_Text:
                        ob = Str.SL_Text;
                        break;
                    case SettingsField.SF_SL_BkImage:
                        ob = Str.SL_BkImage;
                        break;
                    case SettingsField.SF_Mask2:
                        ob = Str.Mask2;
                        break;
                    case SettingsField.SF_ScoreAvrSL:
                        ob = Str.ScoreAvrSL;
                        break;
                    // SF_Duration and SF_Freq map to SL_Duration and _SL_Freq, whose names differ
                    // from the enum names.
                    case SettingsField.SF_Duration:
                        ob = Str.SL_Duration;
                        break;
                    // The frequency in hertz is written, already clamped by CheckSL at the top of
                    // the method.
                    case SettingsField.SF_Freq:
                        ob = Str._SL_Freq;
                        break;
                    case SettingsField.SF_Opacity:
                        ob = Str.SL_Opacity;
                        break;
                    case SettingsField.SF_Color:
                        ob = Str.SL_Color;
                        break;
                    case SettingsField.SF_ScoreAvrAT:
                        ob = Str.ScoreAvrAT;
                        break;
                    case SettingsField.SF_ScoreAvrFB:
                        ob = Str.ScoreAvrFB;
                        break;
                    case SettingsField.SF_SL_Delay:
                        ob = Str.SL_Delay;
                        break;
                    case SettingsField.SF_SL_PersonalText:
                        ob = Str.SL_PersonalText;
                        break;


                    case SettingsField.SF_PC_Mask:
                        ob = Str.PC_Mask;
                        break;
                    case SettingsField.SF_PC_MovingText:
                        ob = Str.PC_MovingText;
                        break;
                    case SettingsField.SF_PC_BackgroundImage:
                        ob = Str.PC_BackgroundImage;
                        break;
                    case SettingsField.SF_PC_ExpandingTextMaximizeSize:
                        ob = Str.PC_ExpandingTextMaximizeSize;
                        break;
                    case SettingsField.SF_PC_ExpandingTextMinimizeSize:
                        ob = Str.PC_ExpandingTextMinimizeSize;
                        break;
                    case SettingsField.SF_PC_FadingImage:
                        ob = Str.PC_FadingImage;
                        break;
                    case SettingsField.SF_PC_FadingMinimalOpacity:
                        ob = Str.PC_FadingMinimalOpacity;
                        break;
                    case SettingsField.SF_PC_FadingMaximalOpacity:
                        ob = Str.PC_FadingMaximalOpacity;
                        break;
                    case SettingsField.SF_PC_MovingFontColor:
                        ob = Str.PC_MovingFontColor;
                        break;
                    case SettingsField.SF_PC_MovingFontSize:
                        ob = Str.PC_MovingFontSize;
                        break;
                    case SettingsField.SF_PC_MovingDirection:
                        ob = Str.PC_MovingDirection;
                        break;
                    case SettingsField.SF_PC_ExpandingFontColor:
                        ob = Str.PC_ExpandingFontColor;
                        break;
                    // The text values come from the Str fields, not from the PC_ExpandingText and
                    // PC_FadingText flag methods.
                    case SettingsField.SF_PC_ExpandingText:
                        ob = Str.PC_ExpandingTextStr;
                        break;
                    case SettingsField.SF_PC_FadingFontColor:
                        ob = Str.PC_FadingFontColor;
                        break;
                    case SettingsField.SF_PC_FadingFontSize:
                        ob = Str.PC_FadingFontSize;
                        break;
                    case SettingsField.SF_PC_FadingText:
                        ob = Str.PC_FadingTextStr;
                        break;
                    case SettingsField.SF_PC_Inhale:
                        ob = Str.PC_Inhale;
                        break;
                    case SettingsField.SF_PC_InhalePause:
                        ob = Str.PC_InhalePause;
                        break;
                    case SettingsField.SF_PC_Exhale:
                        ob = Str.PC_Exhale;
                        break;
                    case SettingsField.SF_PC_ExhalePause:
                        ob = Str.PC_ExhalePause;
                        break;
                    case SettingsField.SF_PC_MovingTextExhale:
                        ob = Str.PC_MovingTextExhale;
                        break;
                    case SettingsField.SF_PacerSoundFile:
                        ob = Str.PacerSoundFile;
                        break;
                }
                
                // TableInfo[i] is the column that enum value i names. It supplies the DbType
                // checked below.
                DataBaseProperties.DataBaseField field = (DataBaseProperties.DataBaseField)TableInfo[i];

                // For i = 1 the name is @Par1, and for i = 57 it is @Par57. Parameters are added
                // in column order, so the placeholders in the update SQL must line up with them in
                // that same order.
                String s = "@Par" + i.ToString();

                // The parameter is created with the column type as its placeholder value. Its real
                // value is assigned two lines below.
                cmd.Command.Parameters.AddWithValue(s, field.ODType);
                
                // Null strings are sent as empty text for string columns. Null values in other
                // columns are passed on as null.
                if( field.ODType == DbType.BSTR || field.ODType == DbType.VarChar)
                    if (ob == null) ob = "";
                // The real value replaces the placeholder, boxed as its struct type, such as Int32
                // for ClientID or Single for NeedBR.
                cmd.Command.Parameters[s].Value = ob;

                ob = null;
            }
            // A failed open is logged as SDB11 and shown in a modal box, but the method carries on
            // to ExecuteNonQuery.
            try { conn.Open(); }
            catch (System.Exception mss) { LogFile.Append("SDB11:" + mss.Message + " Code: UR"); MessageBox.Show(mss.ToString()); }

            // The count of affected rows is discarded, so a caller cannot tell an update that
            // matched nothing from one that worked.
            try { cmd.ExecuteNonQuery(); }
            catch (System.Exception mss) { LogFile.Append("SDB12:" + mss.Message + " Code: UR"); MessageBox.Show(mss.ToString()); }

            // Both steps above catch their own exceptions, so this Close is reached even when
            // either of them fails.
            conn.Close();
        }

        /// <summary>
        /// Inserts Str as a new row from every column except SettingsID. Returns true only if the
        /// insert ran without an exception. Stimulus values are clamped in the caller's struct
        /// first.
        /// </summary>
        public bool AddRecord(ref stSettings Str)
        {
            // Stays false unless ExecuteNonQuery completes.
            bool bRetVal = false;

            // Clamping happens before the command is built, so the inserted values are the clamped
            // ones, and the caller's struct shows them too.
            Str.CheckSL();

            DConnection conn = new DConnection();

            conn.ConnectionString(DataBaseProperties.DataBaseName());

            // The column names and placeholders come from GetAllAddFields and GetAllAddParFields.
            // They are expected to list columns 1 to 57 in the same order in which the loop below
            // adds @Par1 to @Par57.
            DCommand cmd = new DCommand("Insert INTO " + TableName + 
                " (" + GetAllAddFields()+ ") values (" + 
                GetAllAddParFields() + ")", conn);

            // Same binding as UpdateRecord: positions start at 1, parameters are named @Par plus
            // the position, and the key column is skipped.
            for (int i = 1; i < TableInfo.Count; i++)
            {
                object ob = null;

                // Same case list as UpdateRecord. A column added to the table needs a case in both
                // switches.
                switch( (SettingsField) i)
                {
                    case SettingsField.SF_SettingsID:
                        ob = Str.SettingsID;
                        break;
                    case SettingsField.SF_ClientID:
                        ob = Str.ClientID;
                        break;
                    case SettingsField.SF_InhaleTime:
                        ob = Str.InhaleTime;
                        break;
                    case SettingsField.SF_ExhaleTime:
                        ob = Str.ExhaleTime;
                        break;
                    case SettingsField.SF_HoldInhaleTime:
                        ob = Str.HoldInhaleTime;
                        break;
                    case SettingsField.SF_HoldExhaleTime:
                        ob = Str.HoldExhaleTime;
                        break;
                    case SettingsField.SF_DifLevel:
                        ob = Str.DifLevel;
                        break;
                    case SettingsField.SF_AccTime:
                        ob = Str.AccTime;
                        break;
                    case SettingsField.SF_SessionTime:
                        ob = Str.SessionTime;
                        break;
                    case SettingsField.SF_Mask:
                        ob = Str.Mask;
                        break;
                    case SettingsField.SF_PacerId:
                        ob = Str.PacerId;
                        break;
                    case SettingsField.SF_ScoreId:
                        ob = Str.ScoreId;
                        break;
                    case SettingsField.SF_Reserve:
                        ob = Str.Reserve;
                        break;
                    case SettingsField.SF_Low:
                        ob = Str.Low;
                        break;
                    case SettingsField.SF_Med:
                        ob = Str.Med;
                        break;
                    case SettingsField.SF_High:
                        ob = Str.High;
                        break;
                    case SettingsField.SF_Superb:
                        ob = Str.Superb;
                        break;
                    case SettingsField.SF_NeedBR:
                        ob = Str.NeedBR;
                        break;
                    case SettingsField.SF_SL_Image:
                        ob = Str.SL_Image;
                        break;
                    case SettingsField.SF_FB_Image:
                        ob = Str.FB_Image;
                        break;
                    case SettingsField.SF_BK_Sound:
                        ob = Str.BK_Sound;
                        break;
                    case SettingsField.SF_SL_Score:
                        ob = Str.SL_Score;
                        break;
                    case SettingsField.SF_FB_Score:
                        ob = Str.FB_Score;
                        break;
                    case SettingsField.SF_BK_Score:
                        ob = Str.BK_Score;
                        break;
                    case SettingsField.SF_SL_Text:
                        ob = Str.SL_Text;
                        break;
                    case SettingsField.SF_SL_BkImage:
                        ob = Str.SL_BkImage;
                        break;
                    case SettingsField.SF_Mask2:
                        ob = Str.Mask2;
                        break;
                    case SettingsField.SF_ScoreAvrSL:
                        ob = Str.ScoreAvrSL;
                        break;
                    case SettingsField.SF_Duration:
                        ob = Str.SL_Duration;
                        break;
                    case SettingsField.SF_Freq:
                        ob = Str._SL_Freq;
                        break;
                    case SettingsField.SF_Opacity:
                        ob = Str.SL_Opacity;
                        break;
                    case SettingsField.SF_Color:
                        ob = Str.SL_Color;
                        break;
                    case SettingsField.SF_ScoreAvrAT:
                        ob = Str.ScoreAvrAT;
                        break;
                    case SettingsField.SF_ScoreAvrFB:
                        ob = Str.ScoreAvrFB;
                        break;
                    case SettingsField.SF_SL_Delay:
                        ob = Str.SL_Delay;
                        break;
                    case SettingsField.SF_SL_PersonalText:
                        ob = Str.SL_PersonalText;
                        break;


                    case SettingsField.SF_PC_Mask:
                        ob = Str.PC_Mask;
                        break;
                    case SettingsField.SF_PC_MovingText:
                        ob = Str.PC_MovingText;
                        break;
                    case SettingsField.SF_PC_BackgroundImage:
                        ob = Str.PC_BackgroundImage;
                        break;
                    case SettingsField.SF_PC_ExpandingTextMaximizeSize:
                        ob = Str.PC_ExpandingTextMaximizeSize;
                        break;
                    case SettingsField.SF_PC_ExpandingTextMinimizeSize:
                        ob = Str.PC_ExpandingTextMinimizeSize;
                        break;
                    case SettingsField.SF_PC_FadingImage:
                        ob = Str.PC_FadingImage;
                        break;
                    case SettingsField.SF_PC_FadingMinimalOpacity:
                        ob = Str.PC_FadingMinimalOpacity;
                        break;
                    case SettingsField.SF_PC_FadingMaximalOpacity:
                        ob = Str.PC_FadingMaximalOpacity;
                        break;
                    case SettingsField.SF_PC_MovingFontColor:
                        ob = Str.PC_MovingFontColor;
                        break;
                    case SettingsField.SF_PC_MovingFontSize:
                        ob = Str.PC_MovingFontSize;
                        break;
                    case SettingsField.SF_PC_MovingDirection:
                        ob = Str.PC_MovingDirection;
                        break;
                    case SettingsField.SF_PC_ExpandingFontColor:
                        ob = Str.PC_ExpandingFontColor;
                        break;
                    case SettingsField.SF_PC_ExpandingText:
                        ob = Str.PC_ExpandingTextStr;
                        break;
                    case SettingsField.SF_PC_FadingFontColor:
                        ob = Str.PC_FadingFontColor;
                        break;
                    case SettingsField.SF_PC_FadingFontSize:
                        ob = Str.PC_FadingFontSize;
                        break;
                    case SettingsField.SF_PC_FadingText:
                        ob = Str.PC_FadingTextStr;
                        break;
                    case SettingsField.SF_PC_Inhale:
                        ob = Str.PC_Inhale;
                        break;
                    case SettingsField.SF_PC_InhalePause:
                        ob = Str.PC_InhalePause;
                        break;
                    case SettingsField.SF_PC_Exhale:
                        ob = Str.PC_Exhale;
                        break;
                    case SettingsField.SF_PC_ExhalePause:
                        ob = Str.PC_ExhalePause;
                        break;
                    case SettingsField.SF_PC_MovingTextExhale:
                        ob = Str.PC_MovingTextExhale;
                        break;
                    case SettingsField.SF_PacerSoundFile:
                        ob = Str.PacerSoundFile;
                        break;
                }

                DataBaseProperties.DataBaseField field = (DataBaseProperties.DataBaseField)TableInfo[i];

                String s = "@Par" + i.ToString();

                cmd.Command.Parameters.AddWithValue(s, field.ODType);

                // Numeric fields are value types, so only text columns can see a null here. That
                // happens, for example, with a struct made by new stSettings() instead of the int
                // constructor, and such values go in as empty strings.
                if (field.ODType == DbType.BSTR || field.ODType == DbType.VarChar)
                    if (ob == null) ob = "";
                cmd.Command.Parameters[s].Value = ob;

                ob = null;
            }

            // The open happens outside the try, so a failure to open goes up to the caller instead
            // of being logged.
            conn.Open();
            // Only the execute step is guarded. Its failure is logged as SDB14 and shown, and the
            // method returns false.
            try
            {
                cmd.ExecuteNonQuery();
                // Set only after the insert runs without throwing. The number of inserted rows is
                // not checked.
                bRetVal = true;
            }
            catch (System.Exception mss)
            {
                LogFile.Append("SDB14:" + mss.Message + " Code: AR");
                MessageBox.Show(mss.ToString());
            }
            // Reached after success or after a caught execute error. An exception from Open skips
            // it.
            conn.Close();

            return bRetVal;
        }

        /// <summary>
        /// Removes every settings row for client ID. Returns true only if at least one row was
        /// deleted. No rows and a database error both give false.
        /// </summary>
        public bool DeleteClientRecords(long ID)
        {
            // Cnt stays 0 if the delete throws, which makes the result false.
            int Cnt = 0;
            DConnection conn = new DConnection();
            conn.ConnectionString(DataBaseProperties.DataBaseName());
            try
            {
                conn.Open();
                // Every row with this ClientID is removed, not just the single row GetList would
                // read.
                DCommand cmd = new DCommand("DELETE FROM " + TableName +
                    " WHERE ClientID = " + ID,
                    conn);
                // ExecuteNonQuery returns the number of rows deleted. Zero means the client had no
                // settings rows.
                Cnt = cmd.ExecuteNonQuery();
            }
            catch (System.Exception mss)
            {
                LogFile.Append("SDB14:" + mss.Message + " Code: DC");
                MessageBox.Show(StringRS.GetString(StringID.ERRORINDB) + mss.ToString());
            }
            finally
            {
                conn.Close();
            }
            return Cnt>0;
        }

        /// <summary>
        /// Empties the table. Returns false when it was already empty or the delete failed.
        /// </summary>
        public bool DeleteAllRecords()
        {
            // Same pattern as DeleteClientRecords, but with no filter.
            int Cnt = 0;
            DConnection conn = new DConnection();
            conn.ConnectionString(DataBaseProperties.DataBaseName());
            try
            {
                conn.Open();
                // With no WHERE clause, the rows of every client are removed.
                DCommand cmd = new DCommand("DELETE FROM " + TableName,conn);
                // Cnt is the number of rows removed.
                Cnt = cmd.ExecuteNonQuery();
            }
            catch (System.Exception mss)
            {
                // Logged under the code UDB16 with the tag GR, and shown with the ERRORINDB text.
                LogFile.Append("UDB16:" + mss.Message + " Code: GR");
                MessageBox.Show(StringRS.GetString(StringID.ERRORINDB) + mss.ToString());
            }
            finally
            {
                conn.Close();
            }
            return Cnt > 0;
        }
    }
}
