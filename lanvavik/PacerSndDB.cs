/*
 * Reads and writes the pacer sound themes in TblPacerSnd. Each theme is a name plus four
 * instrument numbers. The constructor fills TableInfo with one entry per column, in the same order
 * as PacerField, and every other method depends on that order. The readers pass PacerField values
 * to GetPole as indexes into TableInfo, and the writers bind the parameter @ParN to TableInfo[N].
 * FirstFill uses GetList and AddRecord to put four default themes into an empty table. Each method
 * opens its own connection. Errors from the queries are written to the log and shown in a message
 * box; they are not passed on to the caller.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace lanvavik
{
	/// <summary>
	/// Data access for TblPacerSnd, stored in the database that DataBaseName2 points to, not the
	/// main database.
	/// </summary>
	public class PacerSndDB : CommonDB
	{
        /****************************************************************/
        /*
         * Class PacerSndDB : class for storing and reading pacer sounds
         * 
         * 
         */
        /****************************************************************/

#region Reg
        public enum PacerField
        {
            PF_PacerSndID = 0,
            PF_Name,
            PF_Instr1,
            PF_Instr2,
            PF_Instr3,
            PF_Instr4
        };

        /// <summary>
        /// Every query is built by joining strings around this name.
        /// </summary>
        private static string TableName = "TblPacerSnd";


        [Serializable]
        public struct stPacerSnd
        {
            /// <summary>
            /// The key column. AddRecord and UpdateRecord start their loops at index 1, so this
            /// value is never sent as a parameter; UpdateRecord uses it only in its WHERE clause.
            /// </summary>
            public int PacerSndID;
            public string Name;
            /// <summary>
            /// FirstFill seeds these four fields in order from columns 1 to 4 of its Themes rows.
            /// </summary>
            public int Instr1;
            public int Instr2;
            public int Instr3;
            public int Instr4;

            /// <summary>
            /// The argument is unused. It exists only because a struct constructor must take a
            /// parameter.
            /// </summary>
            public stPacerSnd(int V)
            {
                PacerSndID = 0;
                Name = "";
                Instr1 = 0;
                Instr2 = 0;
                Instr3 = 0;
                Instr4 = 0;
            }
        }

        private void CreateInfo()
        {
            DataBaseProperties.DataBaseField Str = new DataBaseProperties.DataBaseField();
            // Clearing first means the list is rebuilt, not appended to, each time this runs.
            TableInfo.Clear();

            Str.Name = "PacerSndID";
            Str.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
            Str.ODType = DbType.UnsignedInt;
            Str.bPrimaryKey = true;
            TableInfo.Add(Str);
            // Reset so that Name and the Instr columns are not marked as keys.
            Str.bPrimaryKey = false;

            Str.Name = "Name";
            Str.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            Str.ODType = DbType.BSTR;
            // Lng stays 200 on Str for the Instr columns too, because the reused struct keeps it
            // after this Add.
            Str.Lng = 200;
            TableInfo.Add(Str);

            Str.Name = "Instr1";
            Str.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            Str.ODType = DbType.SmallInt;
            TableInfo.Add(Str);

            Str.Name = "Instr2";
            Str.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            Str.ODType = DbType.SmallInt;
            TableInfo.Add(Str);

            Str.Name = "Instr3";
            Str.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            Str.ODType = DbType.SmallInt;
            TableInfo.Add(Str);

            Str.Name = "Instr4";
            Str.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            Str.ODType = DbType.SmallInt;
            TableInfo.Add(Str);

            return;
        }

        public PacerSndDB()
        {
            CreateInfo();
            // Runs after CreateInfo, so the column list is already filled when it runs.
            CheckFields();
        }

        public bool CheckTable()
        {
            // Checks the table in the second database, the same one every query here connects to.
            return CheckTable(TableName, DataBaseProperties.DataBaseName2());
        }
#endregion
        /*******************************************
         * 
         * Implementation des methodes de la class
         * 
         * *****************************************/
        public void GetList(ref ArrayList Arr)
        {
            DConnection BddConn = new DConnection();
            BddConn.ConnectionString(DataBaseProperties.DataBaseName2());

            try
            {
                DCommand CommandSel = new DCommand("SELECT " + GetAllFields(false) + " FROM " + TableName, BddConn);

                BddConn.Open();

                DReader DReaderSel = CommandSel.ExecuteReader();

                // Clearing happens only after the connection has opened and the query has run. If
                // either step throws, the caller's list keeps its old contents.
                Arr.Clear();
                // Str is one struct that is reused for every row. Because stPacerSnd is a value
                // type, each Arr.Add boxes a separate copy, so later rows do not overwrite earlier
                // entries.
                stPacerSnd Str = new stPacerSnd(1);

                while (DReaderSel.Read())
                {
                    // Index starts at 0 for every row and is passed by reference through all the
                    // GetPole calls for that row.
                    Int32 Index = 0;
                    Str.PacerSndID = (Int32)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)PacerField.PF_PacerSndID, ref Index);
                    Str.Name = (String)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)PacerField.PF_Name, ref Index);
                    // The Instr columns are stored as SmallInt, but each value is read through an
                    // unboxing cast to int.
                    Str.Instr1 = (int)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (int)PacerField.PF_Instr1, ref Index);
                    Str.Instr2 = (int)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (int)PacerField.PF_Instr2, ref Index);
                    Str.Instr3 = (int)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (int)PacerField.PF_Instr3, ref Index);
                    Str.Instr4 = (int)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (int)PacerField.PF_Instr4, ref Index);
                    Arr.Add(Str);
                }

                DReaderSel.Close();

            }
            catch (Exception e)
            {
				// If a read fails partway through, the rows added before the error stay in Arr.
				// The caller gets no other sign of the failure.
				LogFile.Append("PSDB10:"+e.Message+" Code: GL");
                MessageBox.Show("Failed to connect to data source" + e.ToString());
            }
            finally
            {
                // The connection is closed here whether or not the read succeeded. The reader is
                // closed only on the success path.
                BddConn.Close();
            }

        }

        /// <summary>
        /// When no row matches PacerSndID, Data keeps whatever values the caller passed in.
        /// </summary>
        public void GetRecord(Int32 ID, ref stPacerSnd Data)
        {
            DConnection BddConn = new DConnection();
            BddConn.ConnectionString(DataBaseProperties.DataBaseName2());
            try
            {
                // The row is chosen by its key. Only the first row the reader returns is copied
                // into Data.
                DCommand CommandSel = new DCommand("SELECT " + GetAllFields(true) + " FROM " + TableName +
                  " WHERE " + TableName + ".PacerSndID = " + ID.ToString(), BddConn);

                BddConn.Open();

                DReader DReaderSel = CommandSel.ExecuteReader();

                if (DReaderSel.Read())
                {
                    {
                        Int32 Index = 0;

                        Data.PacerSndID = (Int32)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)PacerField.PF_PacerSndID, ref Index);
                        Data.Name = (String)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)PacerField.PF_Name, ref Index);
                        Data.Instr1 = (int)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (int)PacerField.PF_Instr1, ref Index);
                        Data.Instr2 = (int)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (int)PacerField.PF_Instr2, ref Index);
                        Data.Instr3 = (int)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (int)PacerField.PF_Instr3, ref Index);
                        Data.Instr4 = (int)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (int)PacerField.PF_Instr4, ref Index);
                    }
                }

                DReaderSel.Close();

            }
            catch (Exception e)
            {
				LogFile.Append("PSDB11:" + e.Message+" Code: GR");
                MessageBox.Show("Failed to connect to data source" + e.ToString());
            }
            finally
            {
                BddConn.Close();
            }
        }

        /// <summary>
        /// Updates Name and the four instruments of the row matching Str.PacerSndID.
        /// </summary>
        public void UpdateRecord(ref stPacerSnd Str)
        {
            // Mise a jour de la base de donnees
            DConnection BddConn = new DConnection();
            BddConn.ConnectionString(DataBaseProperties.DataBaseName2());
            // The SET list comes from GetAllUpdateFields; the loop below then binds a value to
            // each @ParN it refers to.
            DCommand CommandUpdat = new DCommand("Update " + TableName + " Set " + GetAllUpdateFields()
                + " WHERE " + TableName + ".PacerSndID = " + Str.PacerSndID.ToString(), BddConn);

            // Starting at 1 skips the key, so each @ParN lines up with PacerField N.
            for (Int32 j = 1; j < TableInfo.Count; j++)
            {
                System.Object Va = null;
                switch ((PacerField)j)
                {
                    case PacerField.PF_PacerSndID:
                        Va = Str.PacerSndID;
                        break;
                    case PacerField.PF_Name:
                        Va = Str.Name;
                        break;
                    case PacerField.PF_Instr1:
                        Va = Str.Instr1;
                        break;
                    case PacerField.PF_Instr2:
                        Va = Str.Instr2;
                        break;
                    case PacerField.PF_Instr3:
                        Va = Str.Instr3;
                        break;
                    case PacerField.PF_Instr4:
                        Va = Str.Instr4;
                        break;
                }

                DataBaseProperties.DataBaseField pInfo = (DataBaseProperties.DataBaseField)TableInfo[j];
                
                String sPar = "@Par" + j.ToString();
                // Each parameter is named @Par plus the column index, so @Par1 is Name and @Par2
                // to @Par5 are Instr1 to Instr4.
                CommandUpdat.Command.Parameters.AddWithValue(sPar, pInfo.ODType);

                CommandUpdat.Command.Parameters[sPar].Value = Va;
                Va = null;
            }

            BddConn.Open();

            try
            {
                // The count of affected rows is ignored. An ID with no matching row updates
                // nothing and reports no error.
                CommandUpdat.ExecuteNonQuery();
            }
            catch (Exception e)
            {
				LogFile.Append("PSDB12:" + e.Message+" Code: UR");
                MessageBox.Show(e.ToString());
            }
            BddConn.Close();
        }
        /// <summary>
        /// Success only means no exception was thrown. The generated PacerSndID is not read back
        /// into Str.
        /// </summary>
        public Boolean AddRecord(ref stPacerSnd Str)
        {
            Boolean bReturn = false;

            // Mise a jour de la base de donnees
            DConnection BddConn = new DConnection();
            BddConn.ConnectionString(DataBaseProperties.DataBaseName2());

            // The key column is not in the insert, because the binding loop below starts at index
            // 1.
            DCommand CommandStore = new DCommand("Insert INTO " + TableName
                + " (" + GetAllAddFields() + ") values ("
                + GetAllAddParFields() + ")", BddConn);

            // Values are bound in the same order as in UpdateRecord, so @ParN again means
            // PacerField N.
            for (Int32 j = 1; j < TableInfo.Count; j++)
            {
                System.Object Va = null;
                switch ((PacerField)j)
                {
                    case PacerField.PF_PacerSndID:
                        Va = Str.PacerSndID;
                        break;
                    case PacerField.PF_Name:
                        Va = Str.Name;
                        break;
                    case PacerField.PF_Instr1:
                        Va = Str.Instr1;
                        break;
                    case PacerField.PF_Instr2:
                        Va = Str.Instr2;
                        break;
                    case PacerField.PF_Instr3:
                        Va = Str.Instr3;
                        break;
                    case PacerField.PF_Instr4:
                        Va = Str.Instr4;
                        break;
                }

                DataBaseProperties.DataBaseField pInfo = (DataBaseProperties.DataBaseField)TableInfo[j];
                
                String sPar = "@Par" + j.ToString();
                CommandStore.Command.Parameters.AddWithValue(sPar, pInfo.ODType);

                CommandStore.Command.Parameters[sPar].Value = Va;
                Va = null;
            }

            BddConn.Open();
            try
            {
                CommandStore.ExecuteNonQuery();
                // Set only once the insert has run without throwing.
                bReturn = true;
            }
            catch (Exception e)
            {
				LogFile.Append("PSDB14:" + e.Message+" Code: AR");
                MessageBox.Show(e.ToString());
            }
            BddConn.Close();

            return bReturn;
        }

        /// <summary>
        /// Gives an empty table its pacer sound themes: a name and the General MIDI programs for
        /// inhale, hold, exhale and pause.
        /// </summary>
        public void FirstFill()
        {
            ArrayList arr = new ArrayList();

            // GetList leaves arr empty both for an empty table and when it cannot connect. In
            // either case the themes below are inserted.
            GetList(ref arr);
            if (arr.Count == 0)
            {
                // Each row holds a name followed by Instr1 to Instr4. For example, "Flute and
                // Cello" gives Instr1 = 73, Instr2 = 73, Instr3 = 42, Instr4 = 42: one instrument
                // for the first two phases and another for the last two.
                object[,] Themes = {
                    { "Flute and Cello", 73, 73, 42, 42 },
                    { "Harp and Choir", 46, 52, 46, 52 },
                    { "Piano and Strings", 0, 48, 0, 48 },
                    { "Vibraphone and Warm Pad", 11, 89, 11, 89 } };

                for (int i = 0; i < Themes.GetLength(0); i++)
                {
                    stPacerSnd New = new stPacerSnd(0);
                    New.Name = (string)Themes[i, 0];
                    // The array stores boxed ints, so each unboxing cast to int matches the stored
                    // type.
                    New.Instr1 = (int)Themes[i, 1];
                    New.Instr2 = (int)Themes[i, 2];
                    New.Instr3 = (int)Themes[i, 3];
                    New.Instr4 = (int)Themes[i, 4];
                    // The result of AddRecord is ignored. If one insert fails, its error is shown
                    // and the loop goes on to the next theme.
                    AddRecord(ref New);
                }
            }
        }

        // Delete all pacer sounds
        public Boolean DeleteAllRecord()
        {
            // Stays 0 if the delete throws, so an empty table and a failed delete both return
            // false.
            Int32 NbOfDeletedRecord = 0;
            DConnection BddConn = new DConnection();
            BddConn.ConnectionString(DataBaseProperties.DataBaseName2());
            try
            {

                BddConn.Open();

                DCommand CommandDel = new DCommand("DELETE FROM " + TableName, BddConn);

                // ExecuteNonQuery returns the number of rows removed, which becomes the result of
                // this method.
                NbOfDeletedRecord = CommandDel.ExecuteNonQuery();
            }
            catch (Exception E)
            {
				LogFile.Append("UDB16:" + E.Message+" Code: GR");
                MessageBox.Show(StringRS.GetString(StringID.DB_ERR) + E.ToString());
            }
            finally
            {
                BddConn.Close();
            }

            return (NbOfDeletedRecord > 0);
        }
	}
}
