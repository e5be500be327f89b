/*
 * Stores per-client settings in TblSettings, in the database whose connection string
 * DataBaseProperties.DataBaseName returns. CreateInfo lists 58 columns in TableInfo and the
 * SettingsField enum numbers the same columns 0 to 57, so one index names a column, a TableInfo
 * entry and, through the switch statements, an stSettings member. GetList reads a client's row by
 * advancing through the columns in that order, while UpdateRecord and AddRecord walk indexes 1 to
 * 57 and bind each member as a positional OLE DB parameter. The stSettings struct also packs
 * options into the Mask, Mask2 and PC_Mask integers and converts its stored flash frequency to and
 * from a period, and its instance CheckSL clamps the flash values in place before every save.
 */
namespace lanvavik
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// TableInfo and the helpers that build the SELECT, SET, INSERT column and placeholder lists
    /// come from CommonDB; every method here assumes TableInfo holds exactly the CreateInfo columns
    /// in that order.
    /// </summary>
    public class SettingsDB : lanvavik.CommonDB
    {
        /// <summary>
        /// Shared by all instances and concatenated unquoted into each SQL statement below, so it
        /// has to stay a bare table name.
        /// </summary>
        private static string TableName = "TblSettings";

        /// <summary>
        /// The column list must be built before CheckFields, which works from TableInfo.
        /// </summary>
        public SettingsDB()
        {
            this.CreateInfo();
            this.CheckFields();
        }

        /// <summary>
        /// Hands the table name and connection string to the CommonDB overload of the same name;
        /// unlike LanguageDB, which passes a language code to DataBaseNameLG, this uses
        /// DataBaseName with no argument.
        /// </summary>
        public bool CheckTable()
        {
            return base.CheckTable(TableName, DataBaseProperties.DataBaseName());
        }

        /// <summary>
        /// Builds the column list in the order the table stores and reads it; this order defines
        /// the field positions used everywhere else in the class. The one field object is reused,
        /// so Lng set for a text column stays on the object for the numeric columns that follow.
        /// </summary>
        private void CreateInfo()
        {
            // bPrimaryKey is true only while SettingsID is added and is switched off before
            // ClientID, so SettingsID is the one key column.
            DataBaseProperties.DataBaseField field = new DataBaseProperties.DataBaseField();
            // Clearing first means TableInfo ends with exactly 58 entries, positions 0 to 57,
            // which is what the loops bounded by TableInfo.Count and the SettingsField casts rely
            // on.
            this.TableInfo.Clear();
            field.bPrimaryKey = true;
            field.Name = "SettingsID";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
            field.ODType = OleDbType.UnsignedInt;
            this.TableInfo.Add(field);
            field.bPrimaryKey = false;
            field.Name = "ClientID";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
            field.ODType = OleDbType.Integer;
            this.TableInfo.Add(field);
            field.Name = "InhaleTime";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            field.ODType = OleDbType.SmallInt;
            this.TableInfo.Add(field);
            field.Name = "ExhaleTime";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            field.ODType = OleDbType.SmallInt;
            this.TableInfo.Add(field);
            field.Name = "HoldInhaleTime";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            field.ODType = OleDbType.SmallInt;
            this.TableInfo.Add(field);
            field.Name = "HoldExhaleTime";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            field.ODType = OleDbType.SmallInt;
            this.TableInfo.Add(field);
            field.Name = "DifLevel";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            field.ODType = OleDbType.SmallInt;
            this.TableInfo.Add(field);
            // SessionTime is the only column besides SettingsID declared with the DB_LONG and
            // UnsignedInt pair; the Inhale, Exhale, Hold and AccTime columns are SmallInt.
            field.Name = "SessionTime";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
            field.ODType = OleDbType.UnsignedInt;
            this.TableInfo.Add(field);
            // Mask is a SmallInt column holding the 15 flag bits 0x1 to 0x4000 that stSettings
            // reads and sets; with every flag on the value is 0x7FFF, 32767, the largest a
            // SmallInt can hold, so there is no room for another positive flag bit in this column
            // type.
            field.Name = "Mask";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            field.ODType = OleDbType.SmallInt;
            this.TableInfo.Add(field);
            field.Name = "PacerId";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            field.ODType = OleDbType.SmallInt;
            this.TableInfo.Add(field);
            field.Name = "ScoreId";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            field.ODType = OleDbType.SmallInt;
            this.TableInfo.Add(field);
            field.Name = "Reserve";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            field.ODType = OleDbType.SmallInt;
            this.TableInfo.Add(field);
            field.Name = "Low";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 200;
            this.TableInfo.Add(field);
            field.Name = "Med";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 200;
            this.TableInfo.Add(field);
            field.Name = "High";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 200;
            this.TableInfo.Add(field);
            field.Name = "Superb";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 200;
            this.TableInfo.Add(field);
            field.Name = "AccTime";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            field.ODType = OleDbType.SmallInt;
            this.TableInfo.Add(field);
            // One of the three Single columns, together with SL_Freq and SL_Opacity; they map to
            // the struct's only float members.
            field.Name = "NeedBR";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_FLOAT;
            field.ODType = OleDbType.Single;
            this.TableInfo.Add(field);
            field.Name = "SL_Image";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 200;
            this.TableInfo.Add(field);
            field.Name = "FB_Image";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 200;
            this.TableInfo.Add(field);
            field.Name = "BK_Sound";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 200;
            this.TableInfo.Add(field);
            field.Name = "SL_Score";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            field.ODType = OleDbType.SmallInt;
            this.TableInfo.Add(field);
            field.Name = "FB_Score";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            field.ODType = OleDbType.SmallInt;
            this.TableInfo.Add(field);
            field.Name = "BK_Score";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            field.ODType = OleDbType.SmallInt;
            this.TableInfo.Add(field);
            field.Name = "SL_Text";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 200;
            this.TableInfo.Add(field);
            field.Name = "SL_BkImage";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 200;
            this.TableInfo.Add(field);
            field.Name = "Mask2";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
            field.ODType = OleDbType.Integer;
            this.TableInfo.Add(field);
            // The column is named ScoreAvr while the struct member and enum entry are ScoreAvrSL;
            // they are tied together only by position 27.
            field.Name = "ScoreAvr";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
            field.ODType = OleDbType.Integer;
            this.TableInfo.Add(field);
            field.Name = "SL_Duration";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
            field.ODType = OleDbType.Integer;
            this.TableInfo.Add(field);
            // The flash rate is stored as a frequency rather than a period; stSettings.GetPeriod
            // turns it into a period, 1000 / frequency, and SetPeriod converts back.
            field.Name = "SL_Freq";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_FLOAT;
            field.ODType = OleDbType.Single;
            this.TableInfo.Add(field);
            field.Name = "SL_Opacity";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_FLOAT;
            field.ODType = OleDbType.Single;
            this.TableInfo.Add(field);
            field.Name = "SL_Color";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
            field.ODType = OleDbType.Integer;
            this.TableInfo.Add(field);
            field.Name = "ScoreAvrAT";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
            field.ODType = OleDbType.Integer;
            this.TableInfo.Add(field);
            field.Name = "ScoreAvrFB";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
            field.ODType = OleDbType.Integer;
            this.TableInfo.Add(field);
            field.Name = "SL_Delay";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
            field.ODType = OleDbType.Integer;
            this.TableInfo.Add(field);
            field.Name = "SL_PersonalText";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 200;
            this.TableInfo.Add(field);
            // PC_Mask is an Integer column, wider than the SmallInt Mask, and holds the eleven
            // pacer flags 0x1 to 0x400.
            field.Name = "PC_Mask";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
            field.ODType = OleDbType.Integer;
            this.TableInfo.Add(field);
            field.Name = "PC_MovingText";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 300;
            this.TableInfo.Add(field);
            field.Name = "PC_BackgroundImage";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 300;
            this.TableInfo.Add(field);
            field.Name = "PC_ExpandingTextMaximizeSize";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            field.ODType = OleDbType.SmallInt;
            this.TableInfo.Add(field);
            field.Name = "PC_ExpandingTextMinimizeSize";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            field.ODType = OleDbType.SmallInt;
            this.TableInfo.Add(field);
            field.Name = "PC_FadingImage";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 300;
            this.TableInfo.Add(field);
            field.Name = "PC_FadingMinimalOpacity";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            field.ODType = OleDbType.SmallInt;
            this.TableInfo.Add(field);
            field.Name = "PC_FadingMaximalOpacity";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            field.ODType = OleDbType.SmallInt;
            this.TableInfo.Add(field);
            field.Name = "PC_MovingFontColor";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
            field.ODType = OleDbType.Integer;
            this.TableInfo.Add(field);
            field.Name = "PC_MovingFontSize";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            field.ODType = OleDbType.SmallInt;
            this.TableInfo.Add(field);
            field.Name = "PC_MovingDirection";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            field.ODType = OleDbType.SmallInt;
            this.TableInfo.Add(field);
            field.Name = "PC_ExpandingFontColor";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
            field.ODType = OleDbType.Integer;
            this.TableInfo.Add(field);
            // Length 10 applies to PC_ExpandingText, PC_FadingText and the five PC_ labels from
            // PC_Inhale to PC_MovingTextExhale; the image, moving-text and sound path columns get
            // 300.
            field.Name = "PC_ExpandingText";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 10;
            this.TableInfo.Add(field);
            field.Name = "PC_FadingFontColor";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
            field.ODType = OleDbType.Integer;
            this.TableInfo.Add(field);
            field.Name = "PC_FadingFontSize";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            field.ODType = OleDbType.SmallInt;
            this.TableInfo.Add(field);
            field.Name = "PC_FadingText";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 10;
            this.TableInfo.Add(field);
            field.Name = "PC_Inhale";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 10;
            this.TableInfo.Add(field);
            field.Name = "PC_InhalePause";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 10;
            this.TableInfo.Add(field);
            field.Name = "PC_Exhale";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 10;
            this.TableInfo.Add(field);
            field.Name = "PC_ExhalePause";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 10;
            this.TableInfo.Add(field);
            field.Name = "PC_MovingTextExhale";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 10;
            this.TableInfo.Add(field);
            // Position 57, the last column; with it TableInfo.Count is 58, the bound at which the
            // save loops stop.
            field.Name = "PacerSoundFile";
            field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            field.ODType = OleDbType.BSTR;
            field.Lng = 300;
            this.TableInfo.Add(field);
        }

        /// <summary>
        /// Loads the settings row for one client into Data; returns true only when a row was found
        /// and read without an exception. Data is left as passed in when no row matches.
        /// </summary>
        public bool GetList(long ClientID, ref stSettings Data)
        {
            // ClientID arrives as a long though stSettings stores an int; the number goes straight
            // into the SQL text, so no narrowing happens here.
            OleDbConnection connection = new OleDbConnection {
                ConnectionString = DataBaseProperties.DataBaseName()
            };
            // Set only after the final column has been read and cast, so a row that throws part
            // way still returns false.
            bool found = false;
            try
            {
                // ClientID is formatted with the invariant culture so the number in the SQL text
                // never takes locale-specific digit grouping.
                string[] parts = new string[8] { "SELECT ", this.GetAllFields(), " FROM ", TableName, " WHERE ", TableName, ".ClientID = ", ClientID.ToString(CultureInfo.InvariantCulture) };
                OleDbCommand command = new OleDbCommand(string.Concat(parts), connection);
                connection.Open();
                OleDbDataReader reader = command.ExecuteReader();
                // Only the first row for the client is read, so if several rows share a ClientID
                // the rest are ignored and the method still returns true.
                if (reader.Read())
                {
                    int pos = 0;
                    // Columns are read strictly in CreateInfo order, and pos is advanced by
                    // GetPole, so the indexes 0 to 0x39 here must match the SELECT field list one
                    // for one; reordering a line reads a value into the wrong member or throws on
                    // the cast.
                    Data.SettingsID = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_SettingsID, ref pos);
                    Data.ClientID = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_ClientID, ref pos);
                    Data.InhaleTime = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_InhaleTime, ref pos);
                    Data.ExhaleTime = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_ExhaleTime, ref pos);
                    Data.HoldInhaleTime = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_HoldInhaleTime, ref pos);
                    Data.HoldExhaleTime = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_HoldExhaleTime, ref pos);
                    Data.DifLevel = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_DifLevel, ref pos);
                    Data.SessionTime = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_SessionTime, ref pos);
                    Data.Mask = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_Mask, ref pos);
                    Data.PacerId = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PacerId, ref pos);
                    Data.ScoreId = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_ScoreId, ref pos);
                    Data.Reserve = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_Reserve, ref pos);
                    Data.Low = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_Low, ref pos);
                    Data.Med = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_Med, ref pos);
                    Data.High = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_High, ref pos);
                    Data.Superb = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_Superb, ref pos);
                    Data.AccTime = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_AccTime, ref pos);
                    Data.NeedBR = (float) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_NeedBR, ref pos);
                    // A stored NeedBR below 4 is replaced with the default of 6 on load only; the
                    // database row keeps the old value until the next save.
                    if (Data.NeedBR < 4f)
                    {
                        Data.NeedBR = 6f;
                    }
                    Data.SL_Image = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_SL_Image, ref pos);
                    Data.FB_Image = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_FB_Image, ref pos);
                    Data.BK_Sound = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_BK_Sound, ref pos);
                    Data.SL_Score = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_SL_Score, ref pos);
                    Data.FB_Score = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_FB_Score, ref pos);
                    Data.BK_Score = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_BK_Score, ref pos);
                    Data.SL_Text = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_SL_Text, ref pos);
                    Data.SL_BkImage = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_SL_BkImage, ref pos);
                    Data.Mask2 = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_Mask2, ref pos);
                    Data.ScoreAvrSL = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_ScoreAvrSL, ref pos);
                    Data.SL_Duration = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_Duration, ref pos);
                    // _SL_Freq is taken as stored; nothing here clamps it, so a value outside 0.1
                    // to 1 reaches the caller until CheckSL runs on the struct, as it does inside
                    // UpdateRecord and AddRecord.
                    Data._SL_Freq = (float) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_Freq, ref pos);
                    Data.SL_Opacity = (float) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_Opacity, ref pos);
                    Data.SL_Color = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_Color, ref pos);
                    Data.ScoreAvrAT = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_ScoreAvrAT, ref pos);
                    Data.ScoreAvrFB = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_ScoreAvrFB, ref pos);
                    Data.SL_Delay = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_SL_Delay, ref pos);
                    Data.SL_PersonalText = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_SL_PersonalText, ref pos);
                    Data.PC_Mask = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_Mask, ref pos);
                    Data.PC_MovingText = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_MovingText, ref pos);
                    Data.PC_BackgroundImage = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_BackgroundImage, ref pos);
                    Data.PC_ExpandingTextMaximizeSize = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_ExpandingTextMaximizeSize, ref pos);
                    Data.PC_ExpandingTextMinimizeSize = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_ExpandingTextMinimizeSize, ref pos);
                    Data.PC_FadingImage = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_FadingImage, ref pos);
                    Data.PC_FadingMinimalOpacity = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_FadingMinimalOpacity, ref pos);
                    Data.PC_FadingMaximalOpacity = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_FadingMaximalOpacity, ref pos);
                    Data.PC_MovingFontColor = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_MovingFontColor, ref pos);
                    Data.PC_MovingFontSize = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_MovingFontSize, ref pos);
                    Data.PC_MovingDirection = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_MovingDirection, ref pos);
                    Data.PC_ExpandingFontColor = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_ExpandingFontColor, ref pos);
                    Data.PC_ExpandingTextStr = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_ExpandingText, ref pos);
                    Data.PC_FadingFontColor = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_FadingFontColor, ref pos);
                    Data.PC_FadingFontSize = (int) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_FadingFontSize, ref pos);
                    Data.PC_FadingTextStr = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_FadingText, ref pos);
                    Data.PC_Inhale = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_Inhale, ref pos);
                    Data.PC_InhalePause = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_InhalePause, ref pos);
                    Data.PC_Exhale = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_Exhale, ref pos);
                    Data.PC_ExhalePause = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_ExhalePause, ref pos);
                    Data.PC_MovingTextExhale = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PC_MovingTextExhale, ref pos);
                    // Position 57, the last column; reaching the next line means every one of the
                    // 58 columns was read and cast.
                    Data.PacerSoundFile = (string) DataBaseProperties.GetPole(ref reader, ref this.TableInfo, (int)SettingsField.SF_PacerSoundFile, ref pos);
                    found = true;
                }
                reader.Close();
            }
            catch (Exception exception)
            {
                // Any failure, including a cast failing because a column holds an unexpected type
                // or null, is shown to the user and the method returns false with Data possibly
                // half filled.
                MessageBox.Show(StringRS.GetString(StringID.ID_FAILED_TO_CONNECT) + exception.ToString());
            }
            finally
            {
                // Runs on every path out of the try, so this method closes the connection whether
                // or not the query worked.
                connection.Close();
            }
            // False both when no row matched and when an exception occurred; only the second case
            // has shown the user a message.
            return found;
        }

        /// <summary>
        /// Writes every column except SettingsID to the row whose SettingsID matches Str. CheckSL
        /// runs first and clamps the flash frequency, duration and opacity in Str itself, so the
        /// caller sees the clamped values after the call.
        /// </summary>
        public void UpdateRecord(ref stSettings Str)
        {
            Str.CheckSL();
            OleDbConnection connection = new OleDbConnection {
                ConnectionString = DataBaseProperties.DataBaseName()
            };
            // The row is found by SettingsID, not ClientID, so Str should hold the key read by
            // GetList; a struct from the stSettings(int) defaults has SettingsID 0 and updates
            // only a row whose key is 0.
            string[] parts = new string[8] { "Update ", TableName, " Set ", this.GetAllUpdateFields(), " WHERE ", TableName, ".SettingsID = ", Str.SettingsID.ToString(CultureInfo.InvariantCulture) };
            OleDbCommand command = new OleDbCommand(string.Concat(parts), connection);
            // The loop starts at 1 because column 0 is SettingsID, the key; it is used in the
            // WHERE clause and not in the SET list, so parameter @Par1 is the first one and the
            // order must match GetAllUpdateFields.
            int index = 1;
            // With 58 columns the loop covers indexes 1 to 57 and adds 57 parameters, @Par1 to
            // @Par57.
            while (index < this.TableInfo.Count)
            {
                object value = null;
                // Trace for index 2: the cast gives SF_InhaleTime, the switch picks
                // Str.InhaleTime, TableInfo[2] supplies SmallInt, and the value is bound as @Par2,
                // the second placeholder in the SET list.
                switch (((SettingsField) index))
                {
                    // Never reached while the loop starts at 1; kept so the switch covers every
                    // SettingsField value.
                    case SettingsField.SF_SettingsID:
                        value = Str.SettingsID;
                        // The SettingsField enum, the column order built in CreateInfo and the
                        // stSettings members must stay in step: a loop index is cast to
                        // SettingsField and also used to pick TableInfo[index], so adding a column
                        // in one place only shifts every later value into the wrong column.
                        break;
                    case SettingsField.SF_ClientID:
                        value = Str.ClientID;
                        break;
                    case SettingsField.SF_InhaleTime:
                        value = Str.InhaleTime;
                        break;
                    case SettingsField.SF_ExhaleTime:
                        value = Str.ExhaleTime;
                        break;
                    case SettingsField.SF_HoldInhaleTime:
                        value = Str.HoldInhaleTime;
                        break;
                    case SettingsField.SF_HoldExhaleTime:
                        value = Str.HoldExhaleTime;
                        break;
                    // Case order inside the switch does not matter, only the enum value does;
                    // AccTime sits here but is column 16.
                    case SettingsField.SF_AccTime:
                        value = Str.AccTime;
                        break;
                    case SettingsField.SF_DifLevel:
                        value = Str.DifLevel;
                        break;
                    case SettingsField.SF_SessionTime:
                        value = Str.SessionTime;
                        break;
                    case SettingsField.SF_Mask:
                        value = Str.Mask;
                        break;
                    case SettingsField.SF_PacerId:
                        value = Str.PacerId;
                        break;
                    case SettingsField.SF_ScoreId:
                        value = Str.ScoreId;
                        break;
                    case SettingsField.SF_Reserve:
                        value = Str.Reserve;
                        break;
                    case SettingsField.SF_Low:
                        value = Str.Low;
                        break;
                    case SettingsField.SF_Med:
                        value = Str.Med;
                        break;
                    case SettingsField.SF_High:
                        value = Str.High;
                        break;
                    case SettingsField.SF_Superb:
                        value = Str.Superb;
                        break;
                    case SettingsField.SF_NeedBR:
                        value = Str.NeedBR;
                        break;
                    case SettingsField.SF_SL_Image:
                        value = Str.SL_Image;
                        break;
                    case SettingsField.SF_FB_Image:
                        value = Str.FB_Image;
                        break;
                    case SettingsField.SF_BK_Sound:
                        value = Str.BK_Sound;
                        break;
                    case SettingsField.SF_SL_Score:
                        value = Str.SL_Score;
                        break;
                    case SettingsField.SF_FB_Score:
                        value = Str.FB_Score;
                        break;
                    case SettingsField.SF_BK_Score:
                        value = Str.BK_Score;
                        break;
                    case SettingsField.SF_SL_Text:
                        value = Str.SL_Text;
                        break;
                    case SettingsField.SF_SL_BkImage:
                        value = Str.SL_BkImage;
                        break;
                    case SettingsField.SF_Mask2:
                        value = Str.Mask2;
                        break;
                    case SettingsField.SF_ScoreAvrSL:
                        value = Str.ScoreAvrSL;
                        break;
                    case SettingsField.SF_Duration:
                        value = Str.SL_Duration;
                        break;
                    case SettingsField.SF_Freq:
                        value = Str._SL_Freq;
                        break;
                    case SettingsField.SF_Opacity:
                        value = Str.SL_Opacity;
                        break;
                    case SettingsField.SF_Color:
                        value = Str.SL_Color;
                        break;
                    case SettingsField.SF_ScoreAvrAT:
                        value = Str.ScoreAvrAT;
                        break;
                    case SettingsField.SF_ScoreAvrFB:
                        value = Str.ScoreAvrFB;
                        break;
                    case SettingsField.SF_SL_Delay:
                        value = Str.SL_Delay;
                        break;
                    case SettingsField.SF_SL_PersonalText:
                        value = Str.SL_PersonalText;
                        break;
                    case SettingsField.SF_PC_Mask:
                        value = Str.PC_Mask;
                        break;
                    case SettingsField.SF_PC_MovingText:
                        value = Str.PC_MovingText;
                        break;
                    case SettingsField.SF_PC_BackgroundImage:
                        value = Str.PC_BackgroundImage;
                        break;
                    case SettingsField.SF_PC_ExpandingTextMaximizeSize:
                        value = Str.PC_ExpandingTextMaximizeSize;
                        break;
                    case SettingsField.SF_PC_ExpandingTextMinimizeSize:
                        value = Str.PC_ExpandingTextMinimizeSize;
                        break;
                    case SettingsField.SF_PC_FadingImage:
                        value = Str.PC_FadingImage;
                        break;
                    case SettingsField.SF_PC_FadingMinimalOpacity:
                        value = Str.PC_FadingMinimalOpacity;
                        break;
                    case SettingsField.SF_PC_FadingMaximalOpacity:
                        value = Str.PC_FadingMaximalOpacity;
                        break;
                    case SettingsField.SF_PC_MovingFontColor:
                        value = Str.PC_MovingFontColor;
                        break;
                    case SettingsField.SF_PC_MovingFontSize:
                        value = Str.PC_MovingFontSize;
                        break;
                    case SettingsField.SF_PC_MovingDirection:
                        value = Str.PC_MovingDirection;
                        break;
                    case SettingsField.SF_PC_ExpandingFontColor:
                        value = Str.PC_ExpandingFontColor;
                        break;
                    case SettingsField.SF_PC_ExpandingText:
                        value = Str.PC_ExpandingTextStr;
                        break;
                    case SettingsField.SF_PC_FadingFontColor:
                        value = Str.PC_FadingFontColor;
                        break;
                    case SettingsField.SF_PC_FadingFontSize:
                        value = Str.PC_FadingFontSize;
                        break;
                    case SettingsField.SF_PC_FadingText:
                        value = Str.PC_FadingTextStr;
                        break;
                    case SettingsField.SF_PC_Inhale:
                        value = Str.PC_Inhale;
                        break;
                    case SettingsField.SF_PC_InhalePause:
                        value = Str.PC_InhalePause;
                        break;
                    case SettingsField.SF_PC_Exhale:
                        value = Str.PC_Exhale;
                        break;
                    case SettingsField.SF_PC_ExhalePause:
                        value = Str.PC_ExhalePause;
                        break;
                    case SettingsField.SF_PC_MovingTextExhale:
                        value = Str.PC_MovingTextExhale;
                        break;
                    case SettingsField.SF_PacerSoundFile:
                        value = Str.PacerSoundFile;
                        break;
                }
                // The parameter takes its OLE DB type from TableInfo, so each value must convert
                // to that type: an int member bound to a SmallInt column has to lie between -32768
                // and 32767.
                DataBaseProperties.DataBaseField field = (DataBaseProperties.DataBaseField) this.TableInfo[index];
                string parameterName = "@Par" + index.ToString(CultureInfo.InvariantCulture);
                // OLE DB parameters are bound by position, not by name, so the parameters must be
                // added in the same order as the placeholders in the command text; the @Par names
                // only serve to look each one up again.
                command.Parameters.Add(parameterName, field.ODType);
                // Text columns get an empty string in place of null, because a null parameter
                // value would leave the parameter without a value and make the command fail;
                // numeric fields in a struct are never null.
                if ((field.ODType == OleDbType.BSTR) || (field.ODType == OleDbType.VarChar))
                {
                    if (value == null)
                    {
                        value = string.Empty;
                    }
                }
                command.Parameters[parameterName].Value = value;
                value = null;
                index++;
            }
            // A failed Open is reported but execution continues, so ExecuteNonQuery then fails too
            // and a second message is shown.
            try
            {
                connection.Open();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception exception2)
            {
                MessageBox.Show(exception2.ToString());
            }
            // Not in a finally block; an exception that MessageBox.Show itself throws would skip
            // the Close.
            connection.Close();
        }

        /// <summary>
        /// Inserts a new row from Str, leaving SettingsID out so the database assigns it;
        /// Str.SettingsID is not updated with the new key. CheckSL clamps Str before the values are
        /// taken.
        /// </summary>
        public void AddRecord(ref stSettings Str)
        {
            Str.CheckSL();
            OleDbConnection connection = new OleDbConnection {
                ConnectionString = DataBaseProperties.DataBaseName()
            };
            string[] parts = new string[7] { "Insert INTO ", TableName, " (", this.GetAllAddFields(), ") values (", this.GetAllAddParFields(), ")" };
            OleDbCommand command = new OleDbCommand(string.Concat(parts), connection);
            // Same start at 1 and same positional binding as in UpdateRecord; the order must match
            // GetAllAddFields and GetAllAddParFields.
            int index = 1;
            while (index < this.TableInfo.Count)
            {
                object value = null;
                // Trace for index 16: the cast gives SF_AccTime, so Str.AccTime is bound as @Par16
                // with the SmallInt type of TableInfo[16], the sixteenth placeholder of the
                // insert.
                switch (((SettingsField) index))
                {
                    case SettingsField.SF_SettingsID:
                        value = Str.SettingsID;
                        break;
                    case SettingsField.SF_ClientID:
                        value = Str.ClientID;
                        break;
                    case SettingsField.SF_InhaleTime:
                        value = Str.InhaleTime;
                        break;
                    case SettingsField.SF_ExhaleTime:
                        value = Str.ExhaleTime;
                        break;
                    case SettingsField.SF_HoldInhaleTime:
                        value = Str.HoldInhaleTime;
                        break;
                    case SettingsField.SF_HoldExhaleTime:
                        value = Str.HoldExhaleTime;
                        break;
                    case SettingsField.SF_DifLevel:
                        value = Str.DifLevel;
                        break;
                    case SettingsField.SF_AccTime:
                        value = Str.AccTime;
                        break;
                    case SettingsField.SF_SessionTime:
                        value = Str.SessionTime;
                        break;
                    case SettingsField.SF_Mask:
                        value = Str.Mask;
                        break;
                    case SettingsField.SF_PacerId:
                        value = Str.PacerId;
                        break;
                    case SettingsField.SF_ScoreId:
                        value = Str.ScoreId;
                        break;
                    case SettingsField.SF_Reserve:
                        value = Str.Reserve;
                        break;
                    case SettingsField.SF_Low:
                        value = Str.Low;
                        break;
                    case SettingsField.SF_Med:
                        value = Str.Med;
                        break;
                    case SettingsField.SF_High:
                        value = Str.High;
                        break;
                    case SettingsField.SF_Superb:
                        value = Str.Superb;
                        break;
                    case SettingsField.SF_NeedBR:
                        value = Str.NeedBR;
                        break;
                    case SettingsField.SF_SL_Image:
                        value = Str.SL_Image;
                        break;
                    case SettingsField.SF_FB_Image:
                        value = Str.FB_Image;
                        break;
                    case SettingsField.SF_BK_Sound:
                        value = Str.BK_Sound;
                        break;
                    case SettingsField.SF_SL_Score:
                        value = Str.SL_Score;
                        break;
                    case SettingsField.SF_FB_Score:
                        value = Str.FB_Score;
                        break;
                    case SettingsField.SF_BK_Score:
                        value = Str.BK_Score;
                        break;
                    case SettingsField.SF_SL_Text:
                        value = Str.SL_Text;
                        break;
                    case SettingsField.SF_SL_BkImage:
                        value = Str.SL_BkImage;
                        break;
                    case SettingsField.SF_Mask2:
                        value = Str.Mask2;
                        break;
                    case SettingsField.SF_ScoreAvrSL:
                        value = Str.ScoreAvrSL;
                        break;
                    case SettingsField.SF_Duration:
                        value = Str.SL_Duration;
                        break;
                    case SettingsField.SF_Freq:
                        value = Str._SL_Freq;
                        break;
                    case SettingsField.SF_Opacity:
                        value = Str.SL_Opacity;
                        break;
                    case SettingsField.SF_Color:
                        value = Str.SL_Color;
                        break;
                    case SettingsField.SF_ScoreAvrAT:
                        value = Str.ScoreAvrAT;
                        break;
                    case SettingsField.SF_ScoreAvrFB:
                        value = Str.ScoreAvrFB;
                        break;
                    case SettingsField.SF_SL_Delay:
                        value = Str.SL_Delay;
                        break;
                    case SettingsField.SF_SL_PersonalText:
                        value = Str.SL_PersonalText;
                        break;
                    case SettingsField.SF_PC_Mask:
                        value = Str.PC_Mask;
                        break;
                    case SettingsField.SF_PC_MovingText:
                        value = Str.PC_MovingText;
                        break;
                    case SettingsField.SF_PC_BackgroundImage:
                        value = Str.PC_BackgroundImage;
                        break;
                    case SettingsField.SF_PC_ExpandingTextMaximizeSize:
                        value = Str.PC_ExpandingTextMaximizeSize;
                        break;
                    case SettingsField.SF_PC_ExpandingTextMinimizeSize:
                        value = Str.PC_ExpandingTextMinimizeSize;
                        break;
                    case SettingsField.SF_PC_FadingImage:
                        value = Str.PC_FadingImage;
                        break;
                    case SettingsField.SF_PC_FadingMinimalOpacity:
                        value = Str.PC_FadingMinimalOpacity;
                        break;
                    case SettingsField.SF_PC_FadingMaximalOpacity:
                        value = Str.PC_FadingMaximalOpacity;
                        break;
                    case SettingsField.SF_PC_MovingFontColor:
                        value = Str.PC_MovingFontColor;
                        break;
                    case SettingsField.SF_PC_MovingFontSize:
                        value = Str.PC_MovingFontSize;
                        break;
                    case SettingsField.SF_PC_MovingDirection:
                        value = Str.PC_MovingDirection;
                        break;
                    case SettingsField.SF_PC_ExpandingFontColor:
                        value = Str.PC_ExpandingFontColor;
                        break;
                    case SettingsField.SF_PC_ExpandingText:
                        value = Str.PC_ExpandingTextStr;
                        break;
                    case SettingsField.SF_PC_FadingFontColor:
                        value = Str.PC_FadingFontColor;
                        break;
                    case SettingsField.SF_PC_FadingFontSize:
                        value = Str.PC_FadingFontSize;
                        break;
                    case SettingsField.SF_PC_FadingText:
                        value = Str.PC_FadingTextStr;
                        break;
                    case SettingsField.SF_PC_Inhale:
                        value = Str.PC_Inhale;
                        break;
                    case SettingsField.SF_PC_InhalePause:
                        value = Str.PC_InhalePause;
                        break;
                    case SettingsField.SF_PC_Exhale:
                        value = Str.PC_Exhale;
                        break;
                    case SettingsField.SF_PC_ExhalePause:
                        value = Str.PC_ExhalePause;
                        break;
                    case SettingsField.SF_PC_MovingTextExhale:
                        value = Str.PC_MovingTextExhale;
                        break;
                    case SettingsField.SF_PacerSoundFile:
                        value = Str.PacerSoundFile;
                        break;
                }
                DataBaseProperties.DataBaseField field = (DataBaseProperties.DataBaseField) this.TableInfo[index];
                string parameterName = "@Par" + index.ToString(CultureInfo.InvariantCulture);
                command.Parameters.Add(parameterName, field.ODType);
                if ((field.ODType == OleDbType.BSTR) || (field.ODType == OleDbType.VarChar))
                {
                    if (value == null)
                    {
                        value = string.Empty;
                    }
                }
                command.Parameters[parameterName].Value = value;
                value = null;
                index++;
            }
            // Open sits outside the try, so a connection failure propagates to the caller instead
            // of being shown here; only OleDbException from the insert is caught.
            connection.Open();
            try
            {
                command.ExecuteNonQuery();
            }
            catch (OleDbException exception)
            {
                MessageBox.Show(exception.ToString());
            }
            // Skipped when ExecuteNonQuery throws anything other than OleDbException, since that
            // exception propagates out of the method.
            connection.Close();
        }

        /// <summary>
        /// Removes every settings row of the client; returns true when at least one row was
        /// deleted, false when none matched or an error was shown.
        /// </summary>
        public bool DeleteClientRecords(long ID)
        {
            // Stays 0 when Open or the delete throws, so the method then returns false.
            int count = 0;
            OleDbConnection connection = new OleDbConnection {
                ConnectionString = DataBaseProperties.DataBaseName()
            };
            try
            {
                // Open is inside the try here, so a connection failure is shown and yields false
                // instead of propagating as it does in AddRecord.
                connection.Open();
                string cmdText = "DELETE FROM " + TableName + " WHERE ClientID = " + ID.ToString(CultureInfo.InvariantCulture);
                OleDbCommand command = new OleDbCommand(cmdText, connection);
                // ExecuteNonQuery returns the number of rows deleted, so two rows for one client
                // give 2 and the method returns true.
                count = command.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                MessageBox.Show(StringRS.GetString(StringID.ID_FAILED_TO_CONNECT) + exception.ToString());
            }
            finally
            {
                connection.Close();
            }
            return (count > 0);
        }

        /// <summary>
        /// Settings of one client as held in memory. Use the stSettings(int) constructor for
        /// defaults; the parameterless default leaves all strings null and numbers zero, which the
        /// save paths turn into empty strings and zeros.
        /// </summary>
        public struct stSettings
        {
            /// <summary>
            /// Key of the row: GetList fills it, UpdateRecord finds the row by it, and AddRecord
            /// does not send it.
            /// </summary>
            public int SettingsID;
            /// <summary>
            /// Held as an int although GetList and DeleteClientRecords take the client id as a
            /// long.
            /// </summary>
            public int ClientID;
            public int InhaleTime;
            public int ExhaleTime;
            public int HoldInhaleTime;
            public int HoldExhaleTime;
            public int DifLevel;
            public int SessionTime;
            /// <summary>
            /// Flag word read and set by the accessors from PacerAudio to Continue, one bit each
            /// from 0x1 up to 0x4000.
            /// </summary>
            public int Mask;
            public int PacerId;
            public int ScoreId;
            public int Reserve;
            /// <summary>
            /// Declared here although its column is 16, after Superb; member order in the struct
            /// has no effect on storage, because each load and save names the member explicitly.
            /// </summary>
            public int AccTime;
            public string Low;
            public string Med;
            public string High;
            public string Superb;
            /// <summary>
            /// Neither CheckSL looks at NeedBR, so a save writes whatever value it holds.
            /// </summary>
            public float NeedBR;
            public string SL_Image;
            public string FB_Image;
            public string BK_Sound;
            public int SL_Score;
            public int FB_Score;
            public int BK_Score;
            public string SL_Text;
            public string SL_BkImage;
            /// <summary>
            /// Flag word for Random (0x1), HRTFiltr (0x2) and SLPersonalText (0x4).
            /// </summary>
            public int Mask2;
            public int ScoreAvrSL;
            /// <summary>
            /// CheckSL keeps it between 0 and the period 1000 / _SL_Freq, truncated to an int; the
            /// static CheckSL and GetPeriod count that period in milliseconds.
            /// </summary>
            public int SL_Duration;
            /// <summary>
            /// Stored frequency; CheckSL holds it between 0.1 and 1, which GetPeriod turns into
            /// periods of about 10000 down to 1000, and GetFreq returns it unchanged.
            /// </summary>
            public float _SL_Freq;
            /// <summary>
            /// Held between 0 and 1 by CheckSL; the constructor default is 0.1.
            /// </summary>
            public float SL_Opacity;
            /// <summary>
            /// Packed ARGB value from Color.ToArgb; alpha occupies the top byte, so any opaque
            /// colour is a negative int, Color.Blue giving -16776961.
            /// </summary>
            public int SL_Color;
            public int ScoreAvrAT;
            public int ScoreAvrFB;
            public string SL_PersonalText;
            public int SL_Delay;
            public string PC_MovingText;
            public string PC_BackgroundImage;
            public int PC_ExpandingTextMaximizeSize;
            public int PC_ExpandingTextMinimizeSize;
            public string PC_FadingImage;
            public int PC_FadingMinimalOpacity;
            public int PC_FadingMaximalOpacity;
            /// <summary>
            /// Flag word for the accessors from PC_StandardPacer to BB_TrainingAudio5, one bit each
            /// from 0x1 up to 0x400.
            /// </summary>
            public int PC_Mask;
            public int PC_MovingFontColor;
            public int PC_MovingFontSize;
            public int PC_MovingDirection;
            public int PC_ExpandingFontColor;
            /// <summary>
            /// Cannot be called PC_ExpandingText, the name of the bit 0x2 accessor below; the
            /// column keeps that name and SF_PC_ExpandingText links the two.
            /// </summary>
            public string PC_ExpandingTextStr;
            public int PC_FadingFontColor;
            public int PC_FadingFontSize;
            /// <summary>
            /// Likewise kept apart from the PC_FadingText accessor, which tests bit 0x20.
            /// </summary>
            public string PC_FadingTextStr;
            public string PC_Inhale;
            public string PC_InhalePause;
            public string PC_Exhale;
            public string PC_ExhalePause;
            public string PC_MovingTextExhale;
            public string PacerSoundFile;
            /// <summary>
            /// Tests bit 0x1 of PC_Mask; each later accessor doubles the bit, and a test is true
            /// whenever its bit is set, whatever the other bits hold.
            /// </summary>
            public bool PC_StandardPacer()
            {
                return ((this.PC_Mask & 1) > 0);
            }

            /// <summary>
            /// Setters of this kind only set the bit; passing false leaves a bit already set
            /// unchanged, so clearing needs PC_Mask edited directly.
            /// </summary>
            public void PC_StandardPacer_Set(bool flag)
            {
                if (flag)
                {
                    this.PC_Mask |= 1;
                }
            }

            public bool PC_ExpandingText()
            {
                return ((this.PC_Mask & 2) > 0);
            }

            public void PC_ExpandingText_Set(bool flag)
            {
                if (flag)
                {
                    this.PC_Mask |= 2;
                }
            }

            public bool PC_ExpandingTextRandom()
            {
                return ((this.PC_Mask & 4) > 0);
            }

            public void PC_ExpandingTextRandom_Set(bool flag)
            {
                if (flag)
                {
                    this.PC_Mask |= 4;
                }
            }

            public bool PC_UseFadingImage()
            {
                return ((this.PC_Mask & 8) > 0);
            }

            public void PC_UseFadingImage_Set(bool flag)
            {
                if (flag)
                {
                    this.PC_Mask |= 8;
                }
            }

            public bool PC_FadingTextRandom()
            {
                return ((this.PC_Mask & 0x10) > 0);
            }

            public void PC_FadingTextRandom_Set(bool flag)
            {
                if (flag)
                {
                    this.PC_Mask |= 0x10;
                }
            }

            public bool PC_FadingText()
            {
                return ((this.PC_Mask & 0x20) > 0);
            }

            public void PC_FadingText_Set(bool flag)
            {
                if (flag)
                {
                    this.PC_Mask |= 0x20;
                }
            }

            public bool PC_TextInBall()
            {
                return ((this.PC_Mask & 0x40) > 0);
            }

            public void PC_TextInBall_Set(bool flag)
            {
                if (flag)
                {
                    this.PC_Mask |= 0x40;
                }
            }

            public bool PC_FontChangeColor()
            {
                return ((this.PC_Mask & 0x80) > 0);
            }

            public void PC_FontChangeColor_Set(bool flag)
            {
                if (flag)
                {
                    this.PC_Mask |= 0x80;
                }
            }

            public bool PC_TextPacer()
            {
                return ((this.PC_Mask & 0x100) > 0);
            }

            public void PC_TextPacer_Set(bool flag)
            {
                if (flag)
                {
                    this.PC_Mask |= 0x100;
                }
            }

            /// <summary>
            /// Bits 0x200 and 0x400 of the same PC_Mask word carry the two BB_ options alongside
            /// the pacer flags.
            /// </summary>
            public bool BB_TrainingAudioOn()
            {
                return ((this.PC_Mask & 0x200) > 0);
            }

            public void BB_TrainingAudioOn_Set(bool flag)
            {
                if (flag)
                {
                    this.PC_Mask |= 0x200;
                }
            }

            /// <summary>
            /// Example: PC_Mask 0x601 is 0x400 + 0x200 + 0x1, so this, BB_TrainingAudioOn and
            /// PC_StandardPacer return true and the other eight PC_Mask accessors false.
            /// </summary>
            public bool BB_TrainingAudio5()
            {
                return ((this.PC_Mask & 0x400) > 0);
            }

            public void BB_TrainingAudio5_Set(bool flag)
            {
                if (flag)
                {
                    this.PC_Mask |= 0x400;
                }
            }

            /// <summary>
            /// The argument V is not used; it exists because a struct cannot declare its own
            /// parameterless constructor. Every field must be assigned here for the struct
            /// constructor to compile.
            /// </summary>
            public stSettings(int V)
            {
                // SL_Duration 10 is below the 1000 period that _SL_Freq 1 gives, and SL_Opacity
                // 0.1 lies within 0 to 1, so the instance CheckSL changes none of these defaults.
                this.SL_Duration = 10;
                this._SL_Freq = 1f;
                this.SL_Opacity = 0.1f;
                this.SL_Color = Color.Blue.ToArgb();
                this.SL_Text = "";
                this.SL_Image = "";
                this.SL_BkImage = "";
                this.FB_Image = "";
                this.BK_Sound = "";
                this.SL_Score = 50;
                this.FB_Score = 50;
                this.BK_Score = 50;
                this.SettingsID = 0;
                this.ClientID = 0;
                this.InhaleTime = 4;
                this.ExhaleTime = 6;
                this.HoldInhaleTime = 1;
                this.HoldExhaleTime = 2;
                this.DifLevel = 0;
                this.AccTime = 120;
                this.SessionTime = 0;
                this.Mask = 0;
                this.PacerId = 0;
                this.ScoreId = 0;
                this.Reserve = 0;
                this.Low = "";
                this.Med = "";
                this.High = "";
                this.Superb = "";
                // Matches the value GetList substitutes for stored rates below 4.
                this.NeedBR = 6f;
                this.Mask2 = 0;
                this.ScoreAvrSL = 0;
                this.ScoreAvrAT = 0;
                this.ScoreAvrFB = 0;
                this.SL_PersonalText = "";
                this.SL_Delay = 0;
                // Bit 1 is the standard pacer flag, so a new client starts with the standard pacer
                // on and every other pacer display option off.
                this.PC_Mask = 1;
                this.PC_MovingText = "";
                this.PC_BackgroundImage = "";
                // Both pairs start with the minimum below the maximum: expanding text 50 to 100,
                // fading opacity 0 to 100.
                this.PC_ExpandingTextMaximizeSize = 100;
                this.PC_ExpandingTextMinimizeSize = 50;
                this.PC_FadingImage = "";
                this.PC_FadingMinimalOpacity = 0;
                this.PC_FadingMaximalOpacity = 100;
                this.PC_MovingFontColor = 0;
                this.PC_MovingFontSize = 10;
                this.PC_MovingDirection = 0;
                this.PC_ExpandingFontColor = 0;
                this.PC_ExpandingTextStr = "";
                this.PC_FadingFontColor = 0;
                this.PC_FadingFontSize = 10;
                this.PC_FadingTextStr = "";
                // The five labels are 5 or 6 characters long, within the length of 10 that
                // CreateInfo gives their columns.
                this.PC_Inhale = "Inhale";
                this.PC_InhalePause = "Pause";
                this.PC_Exhale = "Exhale";
                this.PC_ExhalePause = "Pause";
                this.PC_MovingTextExhale = "Exhale";
                this.PacerSoundFile = "";
            }

            /// <summary>
            /// Example: Mask2 5 is 0x4 + 0x1, so Random and SLPersonalText return true and HRTFiltr
            /// false.
            /// </summary>
            public bool Random()
            {
                return ((this.Mask2 & 1) > 0);
            }

            /// <summary>
            /// Flag setters on Mask2 and Mask only set bits; none of them clears one.
            /// </summary>
            public void SetRandom()
            {
                this.Mask2 |= 1;
            }

            public bool HRTFiltr()
            {
                return ((this.Mask2 & 2) > 0);
            }

            public void SetHRTFiltr()
            {
                this.Mask2 |= 2;
            }

            public bool SLPersonalText()
            {
                return ((this.Mask2 & 4) > 0);
            }

            public void SetSLPersonalText()
            {
                this.Mask2 |= 4;
            }

            /// <summary>
            /// Example: Mask 0x12 is 0x10 + 0x2, so ScoreAudio and AutoSave return true, PacerAudio
            /// false, and ShowNext true because bit 0x20 is clear.
            /// </summary>
            public bool PacerAudio()
            {
                return ((this.Mask & 1) > 0);
            }

            public void SetPacerAudio()
            {
                this.Mask |= 1;
            }

            public bool ScoreAudio()
            {
                return ((this.Mask & 2) > 0);
            }

            public void SetScoreAudio()
            {
                this.Mask |= 2;
            }

            public bool ShowPacer()
            {
                return ((this.Mask & 4) > 0);
            }

            public void SetShowPacer()
            {
                this.Mask |= 4;
            }

            public bool AutoStart()
            {
                return ((this.Mask & 8) > 0);
            }

            public void SetAutoStart()
            {
                this.Mask |= 8;
            }

            public bool AutoSave()
            {
                return ((this.Mask & 0x10) > 0);
            }

            public void SetAutoSave()
            {
                this.Mask |= 0x10;
            }

            /// <summary>
            /// Inverted flag: bit 0x20 set means hide, so a zero Mask shows the next item by
            /// default and DontShowNext sets the bit.
            /// </summary>
            public bool ShowNext()
            {
                return ((this.Mask & 0x20) == 0);
            }

            public void DontShowNext()
            {
                this.Mask |= 0x20;
            }

            public bool LoopLow()
            {
                return ((this.Mask & 0x40) > 0);
            }

            public void SetLoopLow()
            {
                this.Mask |= 0x40;
            }

            public bool LoopMed()
            {
                return ((this.Mask & 0x80) > 0);
            }

            public void SetLoopMed()
            {
                this.Mask |= 0x80;
            }

            public bool LoopHigh()
            {
                return ((this.Mask & 0x100) > 0);
            }

            public void SetLoopHigh()
            {
                this.Mask |= 0x100;
            }

            public bool LoopSuperb()
            {
                return ((this.Mask & 0x200) > 0);
            }

            public void SetLoopSuperb()
            {
                this.Mask |= 0x200;
            }

            public bool BkAudio()
            {
                return ((this.Mask & 0x400) > 0);
            }

            public void SetBkAudio()
            {
                this.Mask |= 0x400;
            }

            public bool SLImage()
            {
                return ((this.Mask & 0x800) > 0);
            }

            public void SetSLImage()
            {
                this.Mask |= 0x800;
            }

            public bool SLText()
            {
                return ((this.Mask & 0x1000) > 0);
            }

            public void SetSLText()
            {
                this.Mask |= 0x1000;
            }

            public bool FBImage()
            {
                return ((this.Mask & 0x2000) > 0);
            }

            public void SetFBImage()
            {
                this.Mask |= 0x2000;
            }

            /// <summary>
            /// 0x4000 is the highest bit used in Mask.
            /// </summary>
            public bool Continue()
            {
                return ((this.Mask & 0x4000) > 0);
            }

            public void SetContinue()
            {
                this.Mask |= 0x4000;
            }

            /// <summary>
            /// Validates a flash setup in milliseconds and returns false with a short reason in Err
            /// at the first failed rule. Rules: 0 &lt;= Delay &lt;= min(Period, 100), 1000 &lt;=
            /// Period &lt;= 10000, 0 &lt;= Duration &lt;= min(Period, 2000), and with bPersonal
            /// also 2*Duration + Delay &lt;= Period. Example: Period 1000, Duration 400, Delay 100
            /// passes; Duration 450 with bPersonal gives 1000 &gt; 1000 false, 2*450+100 = 1000
            /// passes, Duration 460 fails.
            /// </summary>
            public static bool CheckSL(int SLPeriod, float SLDuration, int SLDelay, bool bPersonal, ref string Err)
            {
                // Checks run in a fixed order and stop at the first failure, so the delay is
                // judged against SLPeriod before the period is validated: Period 500 with Delay 50
                // passes both delay checks and then fails with Period<1000, while Delay 600 would
                // fail first with the delay message.
                if (SLDelay < 0)
                {
                    Err = "Delay<0";
                    return false;
                }
                if ((SLDelay > SLPeriod) || (SLDelay > 100))
                {
                    // The message text says Delay>0 but the test is Delay greater than the period
                    // or than 100.
                    Err = "Delay>0 or Delay>100";
                    return false;
                }
                // 0x2710 is 10000 and 0x3e8 is 1000, the bounds in the two messages.
                if (SLPeriod > 0x2710)
                {
                    Err = "Period>10000";
                    return false;
                }
                if (SLPeriod < 0x3e8)
                {
                    Err = "Period<1000";
                    return false;
                }
                if (SLDuration < 0f)
                {
                    Err = "Duration<0";
                    return false;
                }
                // SLDuration is a float, so 2000.5 fails the 2000 limit while exactly 2000 passes,
                // given a period of at least 2000.
                if ((SLDuration > SLPeriod) || (SLDuration > 2000f))
                {
                    Err = "Duration>Period or Duration>2000";
                    return false;
                }
                // Example with bPersonal: Period 2000, Duration 900, Delay 100 gives 2*900 + 100 =
                // 1900, which is within the period and passes; without bPersonal this test is
                // skipped entirely.
                if (bPersonal && ((2f * SLDuration) + SLDelay) > SLPeriod)
                {
                    Err = "2*Duration+Delay > Period";
                    return false;
                }
                // Err is written on success as well, so after any call it holds either a reason or
                // OK.
                Err = "OK";
                return true;
            }

            /// <summary>
            /// Converts the stored frequency to a period in milliseconds, rounded up. Example:
            /// frequency 0.3 gives 1000 / 0.3 = 3333.3, returned as 3334. A zero or negative
            /// frequency returns 1000.
            /// </summary>
            public int GetPeriod()
            {
                // Also the result when _SL_Freq is 0, as in a struct made without the
                // stSettings(int) constructor.
                int num2 = 0x3e8;
                if (this._SL_Freq > 0f)
                {
                    float num = num2 / this._SL_Freq;
                    // Frequencies that divide 1000 exactly give whole results with nothing to
                    // round: 0.5 gives 2000 and 0.25 gives 4000.
                    return (int) Math.Ceiling((double) num);
                }
                return num2;
            }

            /// <summary>
            /// Stores the period as a frequency, 1000 / Period; a zero or negative period leaves
            /// the frequency unchanged. Example: 2500 ms gives 0.4. Because GetPeriod rounds up, a
            /// round trip can return one more than was set.
            /// </summary>
            public void SetPeriod(int Period)
            {
                float num2 = 1000f;
                // No range check here: a period of 500 stores 1000 / 500 = 2, which the instance
                // CheckSL later clamps to 1, a period of 1000.
                if (Period > 0)
                {
                    this._SL_Freq = num2 / ((float) Period);
                }
            }

            /// <summary>
            /// Returns the stored value, clamped only if CheckSL has already run on this copy of
            /// the struct.
            /// </summary>
            public float GetFreq()
            {
                return this._SL_Freq;
            }

            /// <summary>
            /// Clamps the frequency to 0.1..1 first, because the duration limit derives from it:
            /// the period is 1000 / frequency, so 100..1000 ms... wait, 1000 to 10000 ms, and
            /// SL_Duration is cut to that period. Opacity is clamped to 0..1. Example: frequency
            /// 0.05 becomes 0.1, period 10000, a duration of 12000 becomes 10000.
            /// </summary>
            public void CheckSL()
            {
                // Example: a frequency of 2 is cut to 1, so the duration limit becomes 1000 rather
                // than 500.
                if (this._SL_Freq < 0.1f)
                {
                    this._SL_Freq = 0.1f;
                }
                if (this._SL_Freq > 1f)
                {
                    this._SL_Freq = 1f;
                }
                // Computed after the frequency clamp, so it is never below 1000 nor above 10000
                // and never a division by zero.
                float num = 1000f / this._SL_Freq;
                // SL_Duration is an int compared with the float period and the cut truncates:
                // frequency 0.3 gives about 3333.33, so a duration of 5000 becomes 3333.
                if (this.SL_Duration < 0)
                {
                    this.SL_Duration = 0;
                }
                if (this.SL_Duration > num)
                {
                    this.SL_Duration = (int) num;
                }
                // Opacity is clamped independently of the frequency and duration.
                if (this.SL_Opacity < 0f)
                {
                    this.SL_Opacity = 0f;
                }
                if (this.SL_Opacity > 1f)
                {
                    this.SL_Opacity = 1f;
                }
            }
        }

        /// <summary>
        /// Values are the column positions in CreateInfo and the indexes used in GetList,
        /// UpdateRecord and AddRecord; new members go at the end, in the same place as the new
        /// column.
        /// </summary>
        public enum SettingsField
        {
            SF_SettingsID,
            SF_ClientID,
            SF_InhaleTime,
            SF_ExhaleTime,
            SF_HoldInhaleTime,
            SF_HoldExhaleTime,
            SF_DifLevel,
            SF_SessionTime,
            SF_Mask,
            SF_PacerId,
            SF_ScoreId,
            SF_Reserve,
            SF_Low,
            SF_Med,
            SF_High,
            SF_Superb,
            SF_AccTime,
            SF_NeedBR,
            SF_SL_Image,
            SF_FB_Image,
            SF_BK_Sound,
            SF_SL_Score,
            SF_FB_Score,
            SF_BK_Score,
            SF_SL_Text,
            SF_SL_BkImage,
            SF_Mask2,
            SF_ScoreAvrSL,
            /// <summary>
            /// SF_Duration, SF_Freq, SF_Opacity and SF_Color drop the SL_ prefix that their columns
            /// and struct members carry.
            /// </summary>
            SF_Duration,
            SF_Freq,
            SF_Opacity,
            SF_Color,
            SF_ScoreAvrAT,
            SF_ScoreAvrFB,
            SF_SL_Delay,
            SF_SL_PersonalText,
            /// <summary>
            /// The PC_ columns run from SF_PC_Mask at 36 to SF_PC_MovingTextExhale at 56, with
            /// SF_PacerSoundFile at 57 closing the list.
            /// </summary>
            SF_PC_Mask,
            SF_PC_MovingText,
            SF_PC_BackgroundImage,
            SF_PC_ExpandingTextMaximizeSize,
            SF_PC_ExpandingTextMinimizeSize,
            SF_PC_FadingImage,
            SF_PC_FadingMinimalOpacity,
            SF_PC_FadingMaximalOpacity,
            SF_PC_MovingFontColor,
            SF_PC_MovingFontSize,
            SF_PC_MovingDirection,
            SF_PC_ExpandingFontColor,
            SF_PC_ExpandingText,
            SF_PC_FadingFontColor,
            SF_PC_FadingFontSize,
            SF_PC_FadingText,
            SF_PC_Inhale,
            SF_PC_InhalePause,
            SF_PC_Exhale,
            SF_PC_ExhalePause,
            SF_PC_MovingTextExhale,
            SF_PacerSoundFile
        }
    }
}
