/*
 * Reads and writes the rows of TblLanguage, a table of tagged text entries kept in one database
 * file per language. Each public method makes its own connection to
 * DataBaseProperties.DataBaseNameLG(Lang), opens it, runs one command and closes it, so no
 * connection is held between calls. The constructor fills TableInfo, the list of column
 * descriptions. GetList and GetRecord read columns by position through that list, and UpdateRecord
 * and AddRecord walk the same list to bind parameters. Errors thrown inside each method's try
 * block are shown in a message box and are not rethrown.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace lanvavik
{
	/// <summary>
	/// Data access for TblLanguage, held in a separate database for each language. The language
	/// code passed to the constructor chooses the file for every call.
	/// </summary>
	public class LanguageDB : CommonDB
	{
        /// <summary>
        /// These values are positions in TableInfo and must follow the order in CreateInfo.
        /// </summary>
        public enum LanguageField
        {
            LG_LanguageID = 0,
            LG_Tag,
            LG_Content
        };

        /// <summary>
        /// Every SQL string below is built from this name, including the WHERE clauses that qualify
        /// LanguageID with it.
        /// </summary>
        private static string TableName = "TblLanguage";


        /// <summary>
        /// Holds one row, with fields in the same order as LanguageField and TableInfo.
        /// </summary>
        public struct stLanguage
        {
            public int LanguageID;
            public int Tag;
            public string Content;

            /// <summary>
            /// Gives a row with ID 0, Tag 0 and empty Content, whatever V is.
            /// </summary>
            public stLanguage(int V)
            {
                LanguageID = 0;
                Tag = 0;
                Content = "";
            }
        }

        /// <summary>
        /// Language code that picks the database file on each call; it is set once in the
        /// constructor.
        /// </summary>
        string Lang = "";

        public LanguageDB(string Lng)
        {
            Lang = Lng;
            // CreateInfo fills TableInfo first, so the list is in place for CheckFields and every
            // later query.
            CreateInfo();
            CheckFields();
        }

        public bool CheckTable()
        {
            string ss = DataBaseProperties.DataBaseNameLG(Lang);
            return CheckTable(TableName,ss);
        }

        /// <summary>
        /// bPrimaryKey is set before the key field and cleared after it, so only LanguageID is
        /// marked as a key.
        /// </summary>
        private void CreateInfo()
        {
            DataBaseProperties.DataBaseField Str = new DataBaseProperties.DataBaseField();
            // Clearing first keeps the list at exactly three entries, so positions match
            // LanguageField.
            TableInfo.Clear();

            Str.bPrimaryKey = true;

            Str.Name = "LanguageID";
            Str.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
            Str.ODType = DbType.UnsignedInt;
            TableInfo.Add(Str);

            Str.bPrimaryKey = false;
            Str.Name = "Tag";
            Str.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            Str.ODType = DbType.SmallInt;
            TableInfo.Add(Str);

            Str.Name = "Content";
            Str.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            Str.ODType = DbType.BSTR;
            // Content is the only length-limited column here, set to 500.
            Str.Lng = 500;
            TableInfo.Add(Str);

            return;
        }


        /*******************************************
         * 
         * Implementation des methodes de la class
         * 
         * *****************************************/
        public void GetList(ref ArrayList Arr)
        {
            DConnection BddConn = new DConnection();
            BddConn.ConnectionString(DataBaseProperties.DataBaseNameLG(Lang));

            try
            {
                DCommand CommandSel = new DCommand("SELECT " + GetAllFields(false) + " FROM " + TableName, BddConn);

                BddConn.Open();

                DReader DReaderSel = CommandSel.ExecuteReader();

                // Arr is cleared only after the reader has opened, so if opening fails, the
                // caller's list keeps its old contents.
                Arr.Clear();
                // A single struct value is reused for every row. Each Arr.Add boxes a copy, so the
                // entries stay separate.
                stLanguage Str = new stLanguage(1);

                while (DReaderSel.Read())
                {
                    // Index starts at 0 for each row and is passed by ref through the three
                    // GetPole calls in field order.
                    Int32 Index = 0;
                    Str.LanguageID = (Int32)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)LanguageField.LG_LanguageID, ref Index);
                    Str.Tag = (Int32)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)LanguageField.LG_Tag, ref Index);
                    Str.Content = (String)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)LanguageField.LG_Content, ref Index);
                    Arr.Add(Str);
                }

                DReaderSel.Close();

            }
            catch (Exception e)
            {
                MessageBox.Show(StringRS.GetString(StringID.DB_ERR) + e.ToString());
            }
            finally
            {
                BddConn.Close();
            }

        }

        /// <summary>
        /// If no row matches, Data is left unchanged and the caller has no return value to tell
        /// whether a row was found.
        /// </summary>
        public void GetRecord(Int32 ID, ref stLanguage Data)
        {
            DConnection BddConn = new DConnection();
            BddConn.ConnectionString(DataBaseProperties.DataBaseNameLG(Lang));
            try
            {
                // The ID is written into the SQL as decimal text. For example, ID 7 gives "WHERE
                // TblLanguage.LanguageID = 7".
                DCommand CommandSel = new DCommand("SELECT " + GetAllFields(true) + " FROM " + TableName +
                  " WHERE " + TableName + ".LanguageID = " + ID.ToString(), BddConn);

                BddConn.Open();

                DReader DReaderSel = CommandSel.ExecuteReader();

                if (DReaderSel.Read())
                {
                    {
                        Int32 Index = 0;

                        Data.LanguageID = (Int32)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)LanguageField.LG_LanguageID, ref Index);
                        Data.Tag = (Int32)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)LanguageField.LG_Tag, ref Index);
                        Data.Content = (String)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)LanguageField.LG_Content, ref Index);
                    }
                }

                DReaderSel.Close();

            }
            catch (Exception e)
            {
                MessageBox.Show(StringRS.GetString(StringID.DB_ERR) + e.ToString());
            }
            finally
            {
                BddConn.Close();
            }
        }

        /// <summary>
        /// Writes Tag and Content for the row matching Str.LanguageID. Index 0, the ID, is skipped
        /// by the loop.
        /// </summary>
        public void UpdateRecord(ref stLanguage Str)
        {
            // Mise a jour de la base de donnees
            DConnection BddConn = new DConnection();
            BddConn.ConnectionString(DataBaseProperties.DataBaseNameLG(Lang));
            // The parameters are added in the loop below. With three TableInfo entries, j runs
            // over 1 and 2, giving @Par1 for Tag and @Par2 for Content.
            DCommand CommandUpdat = new DCommand("Update " + TableName + " Set " + GetAllUpdateFields()
                + " WHERE " + TableName + ".LanguageID = " + Str.LanguageID.ToString(), BddConn);

            for (Int32 j = 1; j < TableInfo.Count; j++)
            {
                System.Object Va = null;
                switch ((LanguageField)j)
                {
                    case LanguageField.LG_LanguageID:
                        Va = Str.LanguageID;
                        break;
                    case LanguageField.LG_Tag:
                        Va = Str.Tag;
                        break;
                    case LanguageField.LG_Content:
                        Va = Str.Content;
                        break;
                }

                DataBaseProperties.DataBaseField pInfo = (DataBaseProperties.DataBaseField)TableInfo[j];
                
                String sPar = "@Par" + j.ToString();
                // AddWithValue is given the column's ODType as its value, and the next line
                // replaces that value with the row's data.
                CommandUpdat.Command.Parameters.AddWithValue(sPar, pInfo.ODType);

                CommandUpdat.Command.Parameters[sPar].Value = Va;
                Va = null;
            }

            // Open is outside the try, so an error while opening the database reaches the caller
            // instead of a message box.
            BddConn.Open();

            try
            {
                CommandUpdat.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            // The catch takes every exception, so Close is reached whether or not the command
            // failed.
            BddConn.Close();
        }
        /// <summary>
        /// Returns true once the insert runs without throwing, even if no row was affected. The new
        /// ID is not read back.
        /// </summary>
        public Boolean AddRecord(ref stLanguage Str)
        {
            // Stays false unless ExecuteNonQuery returns without throwing.
            Boolean bReturn = false;

            // Mise a jour de la base de donnees
            DConnection BddConn = new DConnection();
            BddConn.ConnectionString(DataBaseProperties.DataBaseNameLG(Lang));

            DCommand CommandStore = new DCommand("Insert INTO " + TableName
                + " (" + GetAllAddFields() + ") values ("
                + GetAllAddParFields() + ")", BddConn);

            // As in UpdateRecord, only Tag (@Par1) and Content (@Par2) are bound, and LanguageID
            // gets no parameter.
            for (Int32 j = 1; j < TableInfo.Count; j++)
            {
                System.Object Va = null;
                switch ((LanguageField)j)
                {
                    case LanguageField.LG_LanguageID:
                        Va = Str.LanguageID;
                        break;
                    case LanguageField.LG_Tag:
                        Va = Str.Tag;
                        break;
                    case LanguageField.LG_Content:
                        Va = Str.Content;
                        break;
                }

                DataBaseProperties.DataBaseField pInfo = (DataBaseProperties.DataBaseField)TableInfo[j];
                
                String sPar = "@Par" + j.ToString();
                CommandStore.Command.Parameters.AddWithValue(sPar, pInfo.ODType);

                CommandStore.Command.Parameters[sPar].Value = Va;
                Va = null;
            }

            // As in UpdateRecord, an error while opening propagates to the caller, and AddRecord
            // then returns nothing.
            BddConn.Open();
            try
            {
                CommandStore.ExecuteNonQuery();
                bReturn = true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            BddConn.Close();

            return bReturn;
        }

        // Delete all Language
        public Boolean DeleteAllRecord()
        {
            // Starts at 0, so a failed delete leaves the result false.
            Int32 NbOfDeletedRecord = 0;
            DConnection BddConn = new DConnection();
            BddConn.ConnectionString(DataBaseProperties.DataBaseNameLG(Lang));
            try
            {

                BddConn.Open();

                DCommand CommandDel = new DCommand("DELETE FROM " + TableName, BddConn);

                // ExecuteNonQuery returns the number of rows removed.
                NbOfDeletedRecord = CommandDel.ExecuteNonQuery();
            }
            catch (Exception E)
            {
				// The error is written to the log file with a fixed code tag before the message
				// box is shown.
				LogFile.Append("UDB16:" + E.Message+" Code: GR");
                MessageBox.Show(StringRS.GetString(StringID.DB_ERR) + E.ToString());
            }
            finally
            {
                BddConn.Close();
            }

            // An empty table also gives false. Deleting 0 rows without error returns the same
            // value as a failure.
            return (NbOfDeletedRecord > 0);
        }
    }
}
