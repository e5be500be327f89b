/*
 * Stores and reads timed events for a data record in the TblEvent table, each event holding a time
 * in seconds, a type, a creation date and a note. The constructor first describes the table's
 * columns in the TableInfo list inherited from CommonDB, and every read and write then walks that
 * list by index. The EventField values act as those indices, so column order, enum order and the
 * parameter numbering in the add and update methods must all agree. Each database method opens its
 * own connection, logs any exception and shows it in a message box instead of rethrowing, and
 * closes the connection before returning.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace lanvavik
{
	public class EventDB : CommonDB
	{
        /// <summary>
        /// Each value is the position of its column in TableInfo as built by CreateInfo, so
        /// reordering either one without the other breaks reading and writing.
        /// </summary>
        public enum EventField
        {
            EF_EventID = 0,
            EF_DataID,
            EF_EventType,
            EF_Time,
            EF_DateCreate,
            EF_Note
        };

        public enum EventType
        {
            Period = 0,
            Note = 1
        };

        private static string TableName = "TblEvent";


        /// <summary>
        /// One event row held in memory; as a struct it is copied when added to a list or passed by
        /// value.
        /// </summary>
        [Serializable]
        public struct stEvent
        {
            public long EventID;
            public long DataID;
            public int EventType;
            public float Time;
            public DateTime DateCreate;
            public string Note;
            /// <summary>
            /// Not set from the database by GetList or GetRecord; its value only comes from the
            /// constructor or the caller.
            /// </summary>
            public bool bUpdated;

            /// <summary>
            /// Sets every field to a default, with DateCreate taken from the current local time;
            /// the argument's value is not used.
            /// </summary>
            public stEvent(int V)
            {
                EventID = 0;
                DataID = 0;
                EventType = 0;
                Time = 0.0F;
                DateCreate = System.DateTime.Now;
                Note = "";
                bUpdated = false;
            }

            /// <summary>
            /// Shows the formatted time followed by two spaces and the note, for example "2:05
            /// start".
            /// </summary>
            public override string ToString()
            {
                return getTime() + "  " + Note;
            }

            /// <summary>
            /// Truncates Time to whole seconds and formats it as minutes:seconds with two-digit
            /// seconds; for 125.7 it yields iSec 125, iMin 2, then "2:05".
            /// </summary>
            public string getTime()
            {
                int iSec = (int)Time;
                int iMin = iSec / 60;
                iSec = iSec % 60;
                string ssec = ":";
                if(iSec < 10)
                    ssec += "0";
                ssec += iSec.ToString();
                return iMin.ToString()+ssec;
            }
        }

        /// <summary>
        /// Rebuilds TableInfo from scratch in the order of EventField; one DataBaseField value is
        /// reused and changed between each Add.
        /// </summary>
        private void CreateInfo()
        {
            DataBaseProperties.DataBaseField Str = new DataBaseProperties.DataBaseField();
            TableInfo.Clear();

            Str.Name = "EventID";
            Str.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
            Str.ODType = DbType.UnsignedInt;
            Str.bPrimaryKey = true;
            TableInfo.Add(Str);
            // Cleared right after the first column so that no other column is flagged as the
            // primary key.
            Str.bPrimaryKey = false;

            Str.Name = "DataID";
            Str.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
            Str.ODType = DbType.UnsignedInt;
            TableInfo.Add(Str);

            Str.Name = "EventType";
            Str.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            Str.ODType = DbType.SmallInt;
            TableInfo.Add(Str);

            Str.Name = "Time";
            Str.Type = DataBaseProperties.DataBaseFieldType.DB_FLOAT;
            Str.ODType = DbType.Single;
            TableInfo.Add(Str);

            Str.Name = "DateCreate";
            Str.Type = DataBaseProperties.DataBaseFieldType.DB_DATE;
            Str.ODType = DbType.Date;
            TableInfo.Add(Str);

            Str.Name = "Note";
            Str.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            Str.ODType = DbType.BSTR;
            // Only the Note column sets a length, 200.
            Str.Lng = 200;
            TableInfo.Add(Str);

            return;
        }

        public EventDB()
        {
            // TableInfo must be filled before CheckFields runs, as the base class works from it.
            CreateInfo();
            CheckFields();
        }

        /// <summary>
        /// Checks the TblEvent table in the database whose name comes from DataBaseProperties.
        /// </summary>
        public bool CheckTable()
        {
            return CheckTable(TableName, DataBaseProperties.DataBaseName());
        }

        /*******************************************
         * 
         * Implementation des methodes de la class
         * 
         * *****************************************/
        public void GetList(long DataID, ref List<stEvent> Arr,bool bDesc)
        {
            DConnection BddConn = new DConnection();
            BddConn.ConnectionString(DataBaseProperties.DataBaseName());

            try
            {
                String Sql="";
                // bDesc picks newest-first or oldest-first ordering by the Time column.
                if(bDesc)
                {
                    Sql = "SELECT " + GetAllFields(false) + " FROM " + TableName+
                        " WHERE " + TableName + ".DataID = " + DataID.ToString() +
										" ORDER BY Time DESC";
                }
                else
                {
                    Sql = "SELECT " + GetAllFields(false) + " FROM " + TableName +
                        " WHERE " + TableName + ".DataID = " + DataID.ToString() +
										" ORDER BY Time ASC";
                }
                DCommand CommandSel = new DCommand(Sql, BddConn);

                BddConn.Open();

                DReader DReaderSel = CommandSel.ExecuteReader();

                // The list is emptied only after the query has started, so if the query fails the
                // caller's list keeps its earlier contents.
                Arr.Clear();
                // One struct is reused for every row; Arr.Add stores a copy, so later rows do not
                // overwrite earlier entries.
                stEvent Str = new stEvent(1);

                while (DReaderSel.Read())
                {
                    // Index restarts at zero for each row; GetPole advances it through the reader
                    // columns as fields are read in TableInfo order.
                    Int32 Index = 0;
                    Str.EventID = (Int32)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)EventField.EF_EventID, ref Index);
                    Str.DataID = (Int32)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)EventField.EF_DataID, ref Index);
                    Str.EventType = (Int32)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)EventField.EF_EventType, ref Index);
                    Str.Time = (float)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)EventField.EF_Time, ref Index);
                    Str.DateCreate = (System.DateTime)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)EventField.EF_DateCreate, ref Index);
                    Str.Note = (String)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)EventField.EF_Note, ref Index);
                    Arr.Add(Str);
                }

                DReaderSel.Close();

            }
            catch (Exception e)
            {
				LogFile.Append("EDB10:"+e.Message+" Code: GL ");
                MessageBox.Show(StringRS.GetString(StringID.DB_ERR) + e.ToString());
            }
            finally
            {
                BddConn.Close();
            }

        }

        /// <summary>
        /// Looks up a single event whose EventID equals the DataID argument; returns true only when
        /// a row was found and read, otherwise Event is left unchanged.
        /// </summary>
        public bool GetRecord(Int32 DataID, ref stEvent Event)
        {
            Boolean bReturn = false;
            DConnection BddConn = new DConnection();
            BddConn.ConnectionString(DataBaseProperties.DataBaseName());
            try
            {
                DCommand CommandSel = new DCommand("SELECT " + GetAllFields(true) + " FROM " + TableName +
                  " WHERE " + TableName + ".EventID = " + DataID.ToString(), BddConn);

                BddConn.Open();

                DReader DReaderSel = CommandSel.ExecuteReader();

                if (DReaderSel.Read())
                {
                    {
                        Int32 Index = 0;

                        Event.EventID = (Int32)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)EventField.EF_EventID, ref Index);
                        Event.DataID = (Int32)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)EventField.EF_DataID, ref Index);
                        Event.EventType = (Int32)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)EventField.EF_EventType, ref Index);
                        Event.Time = (float)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)EventField.EF_Time, ref Index);
                        Event.DateCreate = (System.DateTime)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)EventField.EF_DateCreate, ref Index);
                        Event.Note = (String)DataBaseProperties.GetPole(ref DReaderSel, ref TableInfo, (Int32)EventField.EF_Note, ref Index);
                        bReturn = true;
                    }
                }

                DReaderSel.Close();

            }
            catch (Exception e)
            {
				LogFile.Append("EDB11:" + e.Message + " Code: GR ");
                MessageBox.Show(StringRS.GetString(StringID.DB_ERR) + e.ToString());
            }
            finally
            {
                BddConn.Close();
            }

            return bReturn;
        }

        /// <summary>
        /// Writes every column except EventID back to the row whose EventID matches Str.EventID.
        /// </summary>
        public void UpdateRecord(ref stEvent Str)
        {
            // Mise a jour de la base de donnees

            DConnection BddConn = new DConnection();
            BddConn.ConnectionString(DataBaseProperties.DataBaseName());

            DCommand CommandUpdat = new DCommand("Update " + TableName + " Set " + GetAllUpdateFields()
                + " WHERE " + TableName + ".EventID = " + Str.EventID.ToString(), BddConn);

            // Starts at 1 because index 0 is EventID, which is used in the WHERE clause rather
            // than set; parameters are numbered @Par1 to @Par5 in column order.
            for (Int32 j = 1; j < TableInfo.Count; j++)
            {
                System.Object Va = null;
                switch ((EventField)j)
                {
                    case EventField.EF_EventID:
                        Va = Str.EventID;
                        break;
                    case EventField.EF_DataID:
                        Va = Str.DataID;
                        break;
                    case EventField.EF_EventType:
                        Va = Str.EventType;
                        break;
                    case EventField.EF_Time:
                        Va = Str.Time;
                        break;
                    case EventField.EF_DateCreate:
                        Va = Str.DateCreate;
                        break;
                    case EventField.EF_Note:
                        Va = Str.Note;
                        break;
                }
                
                DataBaseProperties.DataBaseField pInfo = (DataBaseProperties.DataBaseField)TableInfo[j];
	
                String sPar = "@Par" + j.ToString();
                // The value passed here is replaced on the next line by the struct's field value.
                CommandUpdat.Command.Parameters.AddWithValue(sPar, pInfo.ODType);

                CommandUpdat.Command.Parameters[sPar].Value = Va;
                Va = null;
            }

            // Opened before the try, so an exception from Open reaches the caller instead of being
            // logged.
            BddConn.Open();

            try
            {
                CommandUpdat.ExecuteNonQuery();
            }
            catch (Exception e)
            {
				LogFile.Append("EDB12:"+e.Message+" Code: UR ");
                MessageBox.Show(e.ToString());
            }
            BddConn.Close();
        }


        /// <summary>
        /// Inserts Str as a new row and returns true if at least one row was written; ID receives
        /// the new key.
        /// </summary>
        public Boolean AddRecord(ref stEvent Str, ref long ID)
        {
            // ID stays -1 unless the key read below succeeds, so a caller can get true together
            // with an ID of -1 if only the key lookup failed.
            ID = -1;
            int Answer = 0;

            // Mise a jour de la base de donnees
            DConnection BddConn = new DConnection();
            BddConn.ConnectionString(DataBaseProperties.DataBaseName());

            DCommand CommandStore = new DCommand("Insert INTO " + TableName
                + " (" + GetAllAddFields() + ") values ("
                + GetAllAddParFields() + ")", BddConn);
            // Runs on the same open connection right after the insert so that @@IDENTITY returns
            // the key generated by that insert.
            DCommand CommandID = new DCommand("Select @@IDENTITY ", BddConn);

            // Same column-to-parameter mapping as in UpdateRecord; EventID at index 0 is skipped
            // so the database generates it.
            for (Int32 j = 1; j < TableInfo.Count; j++)
            {
                System.Object Va = null;
                switch ((EventField)j)
                {
                    case EventField.EF_EventID:
                        Va = Str.EventID;
                        break;
                    case EventField.EF_DataID:
                        Va = Str.DataID;
                        break;
                    case EventField.EF_EventType:
                        Va = Str.EventType;
                        break;
                    case EventField.EF_Time:
                        Va = Str.Time;
                        break;
                    case EventField.EF_DateCreate:
                        Va = Str.DateCreate;
                        break;
                    case EventField.EF_Note:
                        Va = Str.Note;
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
                Answer = CommandStore.ExecuteNonQuery();
                // The key is only read when the insert reported affected rows.
                if (Answer > 0)
                {
                    try
                    {
                        ID = CommandID.IntExecuteScalar();

                    }
                    catch (Exception e)
					{
						LogFile.Append("EDB14:"+e.Message+" Code: AR ");
                        MessageBox.Show(e.ToString());
                    }
                    
                }
            }
            catch (Exception e)
            {
				LogFile.Append("EDB15:"+e.Message+" Code: AR ");
                MessageBox.Show(e.ToString());
            }
            
            BddConn.Close();

            return (Answer > 0);
        }

		/// <summary>
		/// Counts the entries of Arr whose DataID matches, for example three matches give "3"; with
		/// no match it returns a single space rather than "0". Each element must be an stEvent or
		/// the cast throws.
		/// </summary>
		public String GetSessionsNmb(long DataID,ref ArrayList Arr)
		{
			int iNmb=0;
			for(int i=0;i<Arr.Count;i++)
			{
				if(DataID == ((stEvent)Arr[i]).DataID)
				{
					iNmb++;
				}
			}
			if(iNmb>0)
				return iNmb.ToString();
			return " ";
		}

		/// <summary>
		/// Deletes the single event with the given EventID; returns false both when no row matched
		/// and when the command failed.
		/// </summary>
		public Boolean DeleteRecord(long ID)
        {
            Int32 NbOfDeletedRecord = 0;

            DConnection BddConn = new DConnection();
            BddConn.ConnectionString(DataBaseProperties.DataBaseName());
            try
            {

                BddConn.Open();

                DCommand CommandDel = new DCommand("DELETE FROM " + TableName +
                    " WHERE EventID = " + ID.ToString(), BddConn);

                NbOfDeletedRecord = CommandDel.ExecuteNonQuery();
            }
            catch (Exception E)
            {
				LogFile.Append("EDB16:" + E.Message + " Code: DR ");
                MessageBox.Show(StringRS.GetString(StringID.DB_ERR) + E.ToString());
            }
            finally
            {

                BddConn.Close();
            }

            return (NbOfDeletedRecord > 0);
        }

        // Delete all events of one data record
        public Boolean DeleteDataRecords(long ID)
        {
            Int32 NbOfDeletedRecord = 0;

            DConnection BddConn = new DConnection();
            BddConn.ConnectionString(DataBaseProperties.DataBaseName());
            try
            {

                BddConn.Open();

                DCommand CommandDel = new DCommand("DELETE FROM " + TableName +
                    " WHERE DataID = " + ID.ToString(), BddConn);

                NbOfDeletedRecord = CommandDel.ExecuteNonQuery();
            }
            catch (Exception E)
            {
				LogFile.Append("EDB17:" + E.Message + " Code: DDR ");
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
