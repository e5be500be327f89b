/*
 * Maps rows of TblPeriod to the stPeriod struct and reads, inserts, updates and deletes them
 * through the DConnection/DCommand wrappers. The constructor fills the inherited TableInfo with
 * one column description per PeriodField value, in enum order, and the rest of the class relies on
 * that order. GetList and GetRecord read columns by PeriodField index, while UpdateRecord and
 * AddRecord bind @Par1 onward from TableInfo positions. Each method opens its own connection, runs
 * one statement built by string concatenation, and closes it again. Errors go to LogFile with a
 * short PDB code, and most of them are also shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Runtime.Serialization.Json;

namespace lanvavik
{
    public class PeriodDB : CommonDB
    {
        /// <summary>
        /// Table name spliced directly into every SQL string below.
        /// </summary>
        static String TableName = "TblPeriod";

        /// <summary>
        /// One period row plus run-time fields. Only the first seven fields are read or written by
        /// PeriodDB. SessionPart, PeriodTime, StartTime and bCompleted are set by PeriodManager.
        /// Because this is a struct, a copy taken from a list must be written back after it is
        /// changed.
        /// </summary>
        [Serializable]
        public struct stPeriod
        {
            public long PeriodID;
            public long ApplicationID;
            public String Name;
            public int Trials;
            public int TrialLength;
            public int PeriodColor;
            public int PeriodIndex;

            public float SessionPart;
            public float PeriodTime;
            public float StartTime;
            public bool bCompleted;
            public bool bStarted;
            /// <summary>
            /// Defaults are one trial of length 300, colour 0 and index 0, with every timing field
            /// zero and both flags false.
            /// </summary>
            public stPeriod(int ID, int AppID, string sName)
            {
                PeriodID = ID;
                ApplicationID = AppID;
                Name = sName;
                Trials = 1;
                TrialLength = 300;
                PeriodColor = 0;
                PeriodIndex = 0;

                SessionPart = 0;
                PeriodTime = 0;
                StartTime = 0;
                bCompleted = false;
                bStarted = false;
            }
            /// <summary>
            /// Returns Name, so any display that calls ToString shows the period name.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }
        public enum PeriodField : int
        {
            PF_PeriodID = 0,
            PF_ApplicationID = 1,
            PF_Name = 2,
            PF_Trials = 3,
            PF_TrialLength = 4,
            PF_PeriodColor = 5,
            PF_PeriodIndex = 6,
        }
        /// <summary>
        /// Rebuilds TableInfo from scratch. A single Field variable is reused for every column, so
        /// any property set for one column, such as bPrimaryKey or Lng, carries over to the next
        /// column unless it is reset.
        /// </summary>
        private void CreateInfo()
        {
            DataBaseProperties.DataBaseField Field = new DataBaseProperties.DataBaseField();
            TableInfo.Clear();

            Field.Name = "PeriodID";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
            Field.ODType = DbType.UnsignedInt;
            Field.bPrimaryKey = true;
            TableInfo.Add(Field);

            // Cleared here because Field still holds the PeriodID settings, and only the first
            // column is the primary key.
            Field.bPrimaryKey = false;
            Field.Name = "ApplicationID";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
            Field.ODType = DbType.Int;
            TableInfo.Add(Field);

            Field.Name = "Name";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType = DbType.BSTR;
            Field.Lng = 200;
            TableInfo.Add(Field);

            Field.Name = "Trials";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            Field.ODType = DbType.SmallInt;
            TableInfo.Add(Field);

            Field.Name = "TrialLength";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            Field.ODType = DbType.SmallInt;
            TableInfo.Add(Field);

            Field.Name = "PeriodColor";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            Field.ODType = DbType.SmallInt;
            TableInfo.Add(Field);

            Field.Name = "PeriodIndex";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            Field.ODType = DbType.SmallInt;
            TableInfo.Add(Field);

        }
        /// <summary>
        /// CreateInfo runs first so that TableInfo is populated before CheckFields is called.
        /// </summary>
        public PeriodDB()
        {
            CreateInfo();
            CheckFields();
        }
        /// <summary>
        /// Delegates to the base check, passing this table's name and the database named by
        /// DataBaseName2.
        /// </summary>
        public bool CheckTable()
        {
            return base.CheckTable(TableName, DataBaseProperties.DataBaseName2());
        }
        /// <summary>
        /// Fills Arr with every period of one application, ordered by PeriodIndex. Only the seven
        /// stored columns are set, so the timing fields keep the zero values from the stPeriod
        /// constructor.
        /// </summary>
        public void GetList(int ApplicationID, ref List<stPeriod> Arr)
        {
            DConnection Con = new DConnection();
            Con.ConnectionString(DataBaseProperties.DataBaseName2());
            
            try
            {
                // ApplicationID is an int, so concatenating it into the WHERE clause yields a
                // plain number.
                DCommand Cmd = new DCommand("SELECT " + GetAllFields(false) + " " +
                                             "FROM " + TableName + " " +
                                             "WHERE " + TableName + ".ApplicationID = " + ApplicationID.ToString() + " " +
                                             "ORDER BY PeriodIndex ASC", Con);
                Con.Open();
                DReader Reader = Cmd.ExecuteReader();
                // Arr is cleared only after the reader has opened. If the query fails, Arr keeps
                // its previous contents. If reading fails partway, Arr holds the rows read so far.
                Arr.Clear();
                // One struct is reused for every row. Arr.Add stores a copy, so later rows do not
                // overwrite earlier entries.
                stPeriod Str = new stPeriod(1, 1, "");
                while (Reader.Read())
                {
                    // Index restarts at 0 for each row before GetPole reads the columns.
                    int Index = 0;
                    // The value is cast to int even for PeriodID, which the struct holds as a
                    // long.
                    Str.PeriodID = (int)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)PeriodField.PF_PeriodID, ref Index);
                    Str.ApplicationID = (int)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)PeriodField.PF_ApplicationID, ref Index);
                    Str.Name = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)PeriodField.PF_Name, ref Index);
                    Str.Trials = (int)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)PeriodField.PF_Trials, ref Index);
                    Str.TrialLength = (int)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)PeriodField.PF_TrialLength, ref Index);
                    Str.PeriodColor = (int)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)PeriodField.PF_PeriodColor, ref Index);
                    Str.PeriodIndex = (int)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)PeriodField.PF_PeriodIndex, ref Index);
                    Arr.Add(Str);
                }
                Reader.Close();
            }
            catch (System.Exception ex)
            {
                // The PDB code identifies this catch site in the log.
                LogFile.Append("PDB90:" + ex.Message + " Code: GL");
                MessageBox.Show(StringRS.GetString(StringID.IDS_ERRORDBACCESS) + ex.ToString());
            }
            finally
            {
                // The finally block closes the connection on both the normal path and the error
                // path.
                Con.Close();
            }

        }
        /// <summary>
        /// Loads the row with the given PeriodID into Data. If no row matches, Data is left
        /// untouched and false is returned. An exception is logged and shown, and the method also
        /// returns false in that case.
        /// </summary>
        public bool GetRecord(int PeriodID, ref stPeriod Data)
        {
            bool bResult = false;
            DConnection Con = new DConnection();
            Con.ConnectionString(DataBaseProperties.DataBaseName2());
            try
            {
                DCommand Cmd = new DCommand("SELECT " + GetAllFields(true) + " " +
                                             "FROM " + TableName + " " +
                                             "WHERE " + TableName + ".PeriodID = " + PeriodID.ToString() + "", Con);
                Con.Open();
                DReader Reader = Cmd.ExecuteReader();

                // Only the first matching row is read. Because PeriodID is the primary key, there
                // is at most one match.
                if (Reader.Read())
                {
                    int Index = 0;
                    Data.PeriodID = (int)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)PeriodField.PF_PeriodID, ref Index);
                    Data.ApplicationID = (int)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)PeriodField.PF_ApplicationID, ref Index);
                    Data.Name = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)PeriodField.PF_Name, ref Index);
                    Data.Trials = (int)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)PeriodField.PF_Trials, ref Index);
                    Data.TrialLength = (int)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)PeriodField.PF_TrialLength, ref Index);
                    Data.PeriodColor = (int)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)PeriodField.PF_PeriodColor, ref Index);
                    Data.PeriodIndex = (int)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)PeriodField.PF_PeriodIndex, ref Index);
                    // Set only after all seven columns have been read, so a failure partway
                    // through still returns false.
                    bResult = true;
                }
                Reader.Close();
            }
            catch (System.Exception ex)
            {
                LogFile.Append("PDB92:" + ex.Message + " Code: GL");
                MessageBox.Show(StringRS.GetString(StringID.IDS_ERRORDBACCESS) + ex.ToString());
            }
            finally
            {
                Con.Close();
            }
            return bResult;
        }
        public void UpdateRecord(ref stPeriod Str)
        {
            DConnection Con = new DConnection();
            Con.ConnectionString(DataBaseProperties.DataBaseName2());
            DCommand Cmd = new DCommand("Update " + TableName + " Set " +
                                        GetAllUpdateFields() + " " +
                                        "WHERE " + TableName + ".PeriodID = " + Str.PeriodID.ToString(), Con);
            // The loop starts at 1 so the primary key at position 0 is never bound. PeriodID
            // appears only in the WHERE clause, so the PF_PeriodID case is never reached.
            for (int P = 1; P < TableInfo.Count; P++)
            {
                object Value = null;
                switch ((PeriodField)P)
                {
                    case PeriodField.PF_PeriodID: Value = Str.PeriodID; break;
                    case PeriodField.PF_ApplicationID: Value = Str.ApplicationID; break;
                    case PeriodField.PF_Name: Value = (string)Str.Name; break;
                    case PeriodField.PF_Trials: Value = (int)Str.Trials; break;
                    case PeriodField.PF_TrialLength: Value = (int)Str.TrialLength; break;
                    case PeriodField.PF_PeriodColor: Value = (int)Str.PeriodColor; break;
                    case PeriodField.PF_PeriodIndex: Value = (int)Str.PeriodIndex; break;
                }
                DataBaseProperties.DataBaseField Field = (DataBaseProperties.DataBaseField)(TableInfo[P]);
                string ParName = "@Par" + P.ToString();
                // The second argument only creates the parameter. The next line replaces its value
                // with the field value.
                Cmd.Command.Parameters.AddWithValue(ParName, Field.ODType);
                Cmd.Command.Parameters[ParName].Value = Value;
                Value = null;
            }
            // Open sits outside the try, so a failure to open the connection reaches the caller
            // instead of being logged.
            Con.Open();
            try
            {
                Cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                LogFile.Append("PDB94:" + ex.Message + " Code: UR");
                MessageBox.Show(ex.ToString());
            }
            Con.Close();
        }
        /// <summary>
        /// Inserts Str as a new row and reports the key the database assigned. ID is set to -1
        /// first and keeps that value if the insert affects no rows or the identity query fails.
        /// The return value reflects only the insert, so a result of true with ID still -1 is
        /// possible.
        /// </summary>
        public bool AddRecord(stPeriod Str, ref long ID)
        {
            ID = -1;
            int RowAffected = 0;
            DConnection Con = new DConnection();
            Con.ConnectionString(DataBaseProperties.DataBaseName2());
            DCommand Cmd = new DCommand("Insert INTO " + TableName + " (" +
                GetAllAddFields() + ") values (" + GetAllAddParFields() + ")", Con);
            // @@IDENTITY is read on the same connection right after the insert because it reports
            // the last identity value generated on that connection.
            DCommand CmdIdent = new DCommand("Select @@IDENTITY ", Con);

            // Binds the same six parameters as UpdateRecord. PeriodID is left out, and the new key
            // is read back through @@IDENTITY.
            for (int P = 1; P < TableInfo.Count; P++)
            {
                object Value = null;
                switch ((PeriodField)P)
                {
                    case PeriodField.PF_PeriodID: Value = Str.PeriodID; break;
                    case PeriodField.PF_ApplicationID: Value = Str.ApplicationID; break;
                    case PeriodField.PF_Name: Value = (string)Str.Name; break;
                    case PeriodField.PF_Trials: Value = (int)Str.Trials; break;
                    case PeriodField.PF_TrialLength: Value = (int)Str.TrialLength; break;
                    case PeriodField.PF_PeriodColor: Value = (int)Str.PeriodColor; break;
                    case PeriodField.PF_PeriodIndex: Value = (int)Str.PeriodIndex; break;
                }
                DataBaseProperties.DataBaseField Field = (DataBaseProperties.DataBaseField)(TableInfo[P]);
                string ParName = "@Par" + P.ToString();
                Cmd.Command.Parameters.AddWithValue(ParName, Field.ODType);
                Cmd.Command.Parameters[ParName].Value = Value;
                Value = null;
            }
            Con.Open();
            try
            {
                RowAffected = Cmd.ExecuteNonQuery();
                // The identity is read only when the insert actually added a row, so a zero-row
                // insert does not pick up an earlier identity value.
                if (RowAffected > 0)
                {
                    try
                    {
                        ID = CmdIdent.IntExecuteScalar();
                    }
                    catch (System.Exception ex)
                    {
                        LogFile.Append("PDB96:" + ex.Message + " Code: AR");
                        MessageBox.Show(ex.ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogFile.Append("PDB98:" + ex.Message + " Code: AR");
                MessageBox.Show(ex.ToString());
            }
            Con.Close();
            // True when at least one row was inserted, regardless of whether ID was retrieved.
            return (RowAffected > 0);
        }
        /// <summary>
        /// Deletes the row with the given PeriodID and returns true when at least one row was
        /// removed. An exception is logged without a message box and returns false, while the
        /// finally block still closes the connection.
        /// </summary>
        public bool DeleteRecord(long ID)
        {
            int RowAffected = 0;
            DConnection Con = new DConnection();
            Con.ConnectionString(DataBaseProperties.DataBaseName2());
            try
            {
                Con.Open();
                DCommand Cmd = new DCommand("DELETE FROM " + TableName + " WHERE PeriodID = " + ID.ToString(), Con);
                RowAffected = Cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                LogFile.Append("PDB100:" + ex.Message + " Code: DR");
                return false;
            }
            finally
            {
                Con.Close();
            }
            return (RowAffected > 0);
        }
    }
}
