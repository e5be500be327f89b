/*
 * Stores and retrieves client records in the TblClient table of the application database. The
 * constructor runs CreateInfo, which fills the inherited TableInfo list with one column
 * description per ClientField value, in enum order. Whole-record reads and writes depend on that
 * shared ordering: readers map each index to an stClient field, and writers bind parameters @Par1
 * onward from the same indices. Each data method opens its own DConnection, runs one statement and
 * closes it, and inserts and updates run inside a transaction. Most failures are written to the
 * log file with a CLDB code, often shown in a message box, and caught rather than rethrown.
 */
using System;
using System.Data;
using ADOX;
using System.Collections;
using System.Windows.Forms;
using System.IO;


namespace MISATIA
{
    /// <summary>
    /// Every SQL statement here targets the single table named by TableName, and the column layout
    /// lives in the inherited TableInfo list.
    /// </summary>
    public class ClientDB : CommonDB
    {
        /// <summary>
        /// Concatenated directly into every SELECT, UPDATE, INSERT and DELETE string built below.
        /// </summary>
        private static string TableName = "TblClient";

        /// <summary>
        /// Each member's numeric value is used as an index: it is the column's position in
        /// TableInfo, the index given to GetPole when reading, and the loop counter i when writing.
        /// Adding or reordering members therefore needs the same change in CreateInfo and in both
        /// switch statements.
        /// </summary>
        public enum ClientField {
            CF_ClientID,
            CF_Alias,
            CF_FirstName,
            CF_LastName,
            CF_Birthday,
            CF_Sex,
            CF_Street,
            CF_City,
            CF_State,
            CF_Zip,
            CF_Email,
            CF_AddInfo,
            CF_DateCreated,
            CF_DateUpdated,
            CF_HomePhone,
            CF_UserID,
            CF_PW,
            CF_SendEmail,
            CF_TempUser,
            CF_Question,
            CF_Response
        } ;

        /// <summary>
        /// Holds one client row in memory. Because it is a struct, it is copied on assignment and
        /// when boxed into an ArrayList, so GetRecord takes it by ref to fill the caller's copy.
        /// </summary>
        [Serializable()]
        public struct stClient
        {
            public long ClientID;
            public string Alias;
            public string FirstName;
            public string LastName;
            public System.DateTime Birthday;
            public int Sex;
            public string Street;
            public string City;
            public string State;
            public long Zip;
            public string Email;
            public string AddInfo;
            public System.DateTime DateCreated;
            public System.DateTime DateUpdated;
            public string HomePhone;
            public string UserID;
            public string PW;
            public string SEmail;
            public string sName; // temp name for sorting
            public int TempUser;
            public string Question;
            public string Response;

            /// <summary>
            /// A struct constructor must assign every field, so strings start empty, numbers start
            /// at 0 except Zip at 1, and Birthday and both audit dates start at the current time.
            /// </summary>
            public stClient(int V)
            {
                this.ClientID = 0;
                this.Alias = "";
                this.FirstName = "";
                this.LastName = "";
                this.Birthday = System.DateTime.Now;
                this.Sex = 0;
                this.Street = "";
                this.City = "";
                this.State = "";
                this.Zip = 1;
                this.Email = "";
                this.AddInfo = "";
                this.DateCreated = System.DateTime.Now;
                this.DateUpdated = System.DateTime.Now;
                this.HomePhone = "";
                this.sName = "";
                this.UserID = "";
                this.PW ="";
                this.SEmail = "";
                this.TempUser = 0;
                this.Question = "";
                this.Response = "";
            }
            /// <summary>
            /// Any nonzero TempUser counts as temporary, not only 1.
            /// </summary>
            public bool IsTemporaryUser()
            {
                if (TempUser == 0) return false;
                else return true;
            }
            /// <summary>
            /// Whole years come from elapsed days divided by 365.25, truncated toward zero. For
            /// example, 3652 days gives 9.998, so 9, and a Birthday later than now gives zero or a
            /// negative number.
            /// </summary>
            public int Age()
            {
                System.TimeSpan Dif = System.DateTime.Now - Birthday;
                int Age = (int)((Dif.TotalDays / 365.25));
                return Age;
            }
            /// <summary>
            /// Returns "*" for any age of zero or below, which includes a freshly constructed
            /// stClient whose Birthday is the current time.
            /// </summary>
            public string GetAge()
            {
                int Age = this.Age();
                if (Age > 0) return Age.ToString();
                else return "*";
            }
            /// <summary>
            /// Sex 0 maps to the female string and every other value to the male string, through
            /// the resource lookup that takes no language argument.
            /// </summary>
            public string Gender()
            {
                if (Sex == 0) return lanvavik.StringRS.GetString(lanvavik.StringID.SID_FEMALE);
                else return lanvavik.StringRS.GetString(lanvavik.StringID.SID_MALE);                
            }
            /// <summary>
            /// Same mapping as above, but the string is looked up in the given language.
            /// </summary>
            public string Gender(lanvavik.tLanguage Language)
            {
                if (Sex == 0) return lanvavik.StringRS.GetString(lanvavik.StringID.SID_FEMALE,Language);
                else return lanvavik.StringRS.GetString(lanvavik.StringID.SID_MALE,Language);                
            }
            /// <summary>
            /// Always inserts one space between the names, so a record with both names empty yields
            /// a single space.
            /// </summary>
            public string GetName()
            {
                return FirstName +" "+ LastName;
            }
        };
    
        /// <summary>
        /// Rebuilds TableInfo with 21 entries in ClientField order. Some table column names differ
        /// from the struct names: the two date columns contain a space, HomePhone is stored in
        /// csHomePhone, and PW is stored in Message.
        /// </summary>
        private void CreateInfo()
        {
            // One descriptor is reused for all columns. Any property not assigned before an Add
            // keeps the previous column's value; for example, Lng is still 200 when Birthday and
            // UserID are added.
            DataBaseProperties.DataBaseField Field = new DataBaseProperties.DataBaseField();

            // now create structure
            TableInfo.Clear();

            Field.Name = "ClientID";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
            Field.ODType = DbType.UnsignedInt;            
            Field.bPrimaryKey = true;
            Field.Lng = 0;
            TableInfo.Add(Field);
            // Clears the key flag right after ClientID is added, so the reused descriptor does not
            // mark later columns as the key.
            Field.bPrimaryKey = false;

            Field.Name = "Alias";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType = DbType.BSTR;
            Field.Lng = 200;
            TableInfo.Add(Field);

            Field.Name = "FirstName";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType = DbType.BSTR;
            Field.Lng = 200;
            TableInfo.Add(Field);

            Field.Name = "LastName";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType = DbType.BSTR;
            Field.Lng = 200;
            TableInfo.Add(Field);

            Field.Name = "Birthday";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_DATE;
            Field.ODType = DbType.Date;
            TableInfo.Add(Field);

            Field.Name = "Sex";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            Field.ODType = DbType.SmallInt;
            TableInfo.Add(Field);

            Field.Name = "Street";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType = DbType.BSTR;
            Field.Lng = 200;
            TableInfo.Add(Field);

            Field.Name = "City";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType = DbType.BSTR;
            Field.Lng = 200;
            TableInfo.Add(Field);

            Field.Name = "State";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType = DbType.BSTR;
            Field.Lng = 200;
            TableInfo.Add(Field);

            Field.Name = "Zip";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
            Field.ODType = DbType.UnsignedInt;            
            TableInfo.Add(Field);

            Field.Name = "Email";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType = DbType.BSTR;            
            Field.Lng = 200;
            TableInfo.Add(Field);

            Field.Name = "AddInfo";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType = DbType.BSTR;            
            Field.Lng = 200;
            TableInfo.Add(Field);

            // This column name contains a space, unlike the struct field DateCreated; the same
            // holds for Date Updated.
            Field.Name = "Date Created";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_DATE;
            Field.ODType = DbType.Date;
            Field.Lng = 200;
            TableInfo.Add(Field);

            Field.Name = "Date Updated";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_DATE;
            Field.ODType = DbType.Date;
            TableInfo.Add(Field);

            // HomePhone is persisted under the column name csHomePhone.
            Field.Name = "csHomePhone";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType = DbType.BSTR;            
            Field.Lng = 200;
            TableInfo.Add(Field);

            Field.Name = "UserID";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType = DbType.BSTR;
            TableInfo.Add(Field);

            // The CF_PW slot, which fills stClient.PW, is the column named Message.
            Field.Name = "Message";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType = DbType.BSTR;
            Field.Lng = 200;
            TableInfo.Add(Field);

            Field.Name = "SendEmail";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType = DbType.BSTR;
            Field.Lng = 200;
            TableInfo.Add(Field);

            Field.Name = "TempUser";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
            Field.ODType = DbType.Integer;
            TableInfo.Add(Field);

            Field.Name = "Question";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType = DbType.BSTR;
            Field.Lng = 200;
            TableInfo.Add(Field);

            Field.Name = "Response";
            Field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType = DbType.BSTR;
            Field.Lng = 200;
            TableInfo.Add(Field);

        }

        /// <summary>
        /// CreateInfo must run before CheckFields, so the column list is already filled when
        /// CheckFields is called.
        /// </summary>
        public ClientDB():base()
        {
            CreateInfo();
            CheckFields();
        }

        public bool CheckTable()
        {
            // Passes this class's table name and the configured database name to the CommonDB
            // overload.
            return CheckTable(TableName, DataBaseProperties.DataBaseName());
        }

        /// <summary>
        /// Replaces the contents of Arr with one boxed stClient per row, sorted by first name. On
        /// failure the error is logged and shown, and the method returns normally.
        /// </summary>
        public void GetList(ref ArrayList Arr)
        {
            DConnection Conn = new DConnection();

            Conn.ConnectionString(DataBaseProperties.DataBaseName());

            try
            {
                string sqlQuery;
                DCommand Command;
                DReader Reader;
                stClient Client;
                int i;

                // GetPole is given each value's ClientField index, so the select list from
                // GetAllFields and TableInfo are used with one shared column order.
                sqlQuery = "SELECT " + GetAllFields() + " FROM " + TableName+ " ORDER BY FirstName ";

                Command = new DCommand(sqlQuery, Conn);

                Conn.Open();

                Reader = Command.ExecuteReader();

                // Cleared only after the query has executed, so a failed open or query leaves the
                // caller's previous entries in place.
                Arr.Clear();

                // One struct is reused for every row; Arr.Add boxes a copy, so filling the next
                // row does not change entries already added.
                Client = new stClient(1);

                while (Reader.Read())
                {
                    // i is reset for each row and passed by ref to every GetPole call in the row.
                    i = 0;
                    // These (int) casts unbox, so the boxed value must be exactly an int here and
                    // for Sex, Zip and TempUser. Any other boxed type raises InvalidCastException,
                    // which the catch below handles.
                    Client.ClientID = (int)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_ClientID, ref i);
                    Client.Alias = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_Alias, ref i);
                    Client.FirstName = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_FirstName, ref i);
                    Client.LastName = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_LastName, ref i);
                    Client.Birthday = (System.DateTime)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_Birthday, ref i);
                    Client.Sex = (int)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_Sex, ref i);
                    Client.Street = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_Street, ref i);
                    Client.City = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_City, ref i);
                    Client.State = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_State, ref i);
                    Client.Zip = (int)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_Zip, ref i);
                    Client.Email = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_Email, ref i);
                    Client.AddInfo = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_AddInfo, ref i);
                    Client.DateCreated = (System.DateTime)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_DateCreated, ref i);
                    Client.DateUpdated = (System.DateTime)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_DateUpdated, ref i);
                    Client.HomePhone = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_HomePhone, ref i);
                    Client.UserID = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_UserID, ref i);
                    Client.PW = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_PW, ref i);
                    Client.SEmail = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_SendEmail, ref i);
                    Client.TempUser = (int)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_TempUser, ref i);
                    Client.Question = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_Question, ref i);
                    Client.Response = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_Response, ref i);

                    // Removes surrounding white space from the stored password before the record
                    // is handed out.
                    Client.PW = Client.PW.Trim();

                    Arr.Add(Client);
                }
                // Runs only on the success path; the finally block closes the connection in every
                // case.
                Reader.Close();
            }
            catch (Exception Err)
            {
                // Logged with code CLDB10 and then shown in full. Rows added before the failure
                // stay in Arr.
                lanvavik.LogFile.Append("CLDB10:"+Err.Message+" Code: GL");
                MessageBox.Show(lanvavik.StringRS.GetString(lanvavik.StringID.SID_ERROR) + Err.ToString());
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// Overwrites every column except ClientID in the row whose ClientID equals
        /// Client.ClientID. Client is only read. If no row matches, the statement changes nothing
        /// and no error is raised.
        /// </summary>
        public void UpdateRecord(ref stClient Client)
        {
            // construct command
            DConnection Conn = new DConnection();
            Conn.ConnectionString(DataBaseProperties.DataBaseName());

            // The key goes into the WHERE clause as the text of a long, while the column values
            // are passed as parameters.
            DCommand com = new DCommand("Update " + TableName + " Set " + GetAllUpdateFields() + " WHERE "+TableName+".ClientID = " + Client.ClientID.ToString(), Conn);
            int i;
            object Value;
            DataBaseProperties.DataBaseField Field;
            string Name;

            // Starting at 1 leaves out ClientID at index 0, so parameters run from @Par1 to @Par20
            // for the 20 remaining columns.
            for (i = 1; i < TableInfo.Count; i++)
            {
                Value = null;

                // This cast works because ClientField values equal TableInfo indices, so index i
                // selects the matching struct field.
                switch ((ClientField)i)
                {
                    case ClientField.CF_ClientID: Value = Client.ClientID; break;
                    case ClientField.CF_Alias: Value = Client.Alias; break;
                    case ClientField.CF_FirstName: Value = Client.FirstName; break;
                    case ClientField.CF_LastName: Value = Client.LastName; break;
                    case ClientField.CF_Birthday: Value = Client.Birthday; break;
                    case ClientField.CF_Sex: Value = Client.Sex; break;
                    case ClientField.CF_Street: Value = Client.Street; break;
                    case ClientField.CF_City: Value = Client.City; break;
                    case ClientField.CF_State: Value = Client.State; break;
                    case ClientField.CF_Zip: Value = Client.Zip; break;
                    case ClientField.CF_Email: Value = Client.Email; break;
                    case ClientField.CF_AddInfo: Value = Client.AddInfo; break;
                    case ClientField.CF_DateCreated: Value = Client.DateCreated; break;
                    case ClientField.CF_DateUpdated: Value = Client.DateUpdated; break;
                    case ClientField.CF_HomePhone: Value = Client.HomePhone; break;
                    case ClientField.CF_UserID: Value = Client.UserID; break;
                    case ClientField.CF_PW: Value = Client.PW; break;
                    case ClientField.CF_SendEmail: Value = Client.SEmail; break;
                    case ClientField.CF_TempUser: Value = Client.TempUser; break;
                    case ClientField.CF_Question: Value = Client.Question; break;
                    case ClientField.CF_Response: Value = Client.Response; break;
                }

                Field = (DataBaseProperties.DataBaseField)TableInfo[i];
                Name = "@Par" + i.ToString();
                // The parameter is created with AddWithValue, and its Value is then set on the
                // next line to the value taken from Client.
                com.Command.Parameters.AddWithValue(Name, Field.ODType);
                com.Command.Parameters[Name].Value = Value;

                Value = null;
            }

            // Opened outside the try, so a failure to open reaches the caller instead of being
            // logged.
            Conn.Open();
            try
            {
                DTransaction trans = new DTransaction(Conn.BeginTransaction());
                try
                {
                    // The command is attached to the transaction before it executes, so the update
                    // belongs to it.
                    com.Command.Transaction = trans.Transaction;
                    com.ExecuteNonQuery();

                    trans.Commit();
                }
                catch (Exception E)
                {
                    lanvavik.LogFile.Append("CLDB11:" + E.Message + " Code: UR");
                    MessageBox.Show(E.ToString());
                    // A failed statement or commit is logged as CLDB11, shown, and then rolled
                    // back.
                    trans.Rollback();
                }
            }
            catch (Exception E )
            {
                // Reached when the transaction cannot be started or the rollback itself throws.
                // This error is only logged, not shown.
                lanvavik.LogFile.Append("CLDB14:"+E.Message+" Code: UR");
            }
            Conn.Close();
        }

        /// <summary>
        /// Inserts Client as a new row and returns the identity value the database assigned. It
        /// returns -1 when no row was inserted or any caught step failed. Client.ClientID is not
        /// updated, so callers take the new ID from the return value.
        /// </summary>
        public long AddRecord(ref stClient Client)
        {
            long theID = -1;

            // construct command
            DConnection Conn = new DConnection();
            Conn.ConnectionString(DataBaseProperties.DataBaseName());

            // GetAllAddFields and GetAllAddParFields supply the column list and its placeholders.
            // The loop below binds @Par1 onward from the same TableInfo indices.
            DCommand com = new DCommand("Insert INTO " + TableName + " (" + GetAllAddFields() + ") values (" + GetAllAddParFields() + ")", Conn);
            // Bound to the same connection and, below, to the same transaction, because @@IDENTITY
            // reports the last identity value generated on that connection.
            DCommand com2 = new DCommand("Select @@IDENTITY " , Conn);

            int i;
            object Value;
            DataBaseProperties.DataBaseField Field;
            string Name;

            // Binds parameters the same way as UpdateRecord. ClientID at index 0 is left out, so
            // its value comes from the database and is read back through com2.
            for (i = 1; i < TableInfo.Count; i++)
            {
                Value = null;

                switch ((ClientField)i)
                {
                    case ClientField.CF_ClientID: Value = Client.ClientID; break;
                    case ClientField.CF_Alias: Value = Client.Alias; break;
                    case ClientField.CF_FirstName: Value = Client.FirstName; break;
                    case ClientField.CF_LastName: Value = Client.LastName; break;
                    case ClientField.CF_Birthday: Value = Client.Birthday; break;
                    case ClientField.CF_Sex: Value = Client.Sex; break;
                    case ClientField.CF_Street: Value = Client.Street; break;
                    case ClientField.CF_City: Value = Client.City; break;
                    case ClientField.CF_State: Value = Client.State; break;
                    case ClientField.CF_Zip: Value = Client.Zip; break;
                    case ClientField.CF_Email: Value = Client.Email; break;
                    case ClientField.CF_AddInfo: Value = Client.AddInfo; break;
                    case ClientField.CF_DateCreated: Value = Client.DateCreated; break;
                    case ClientField.CF_DateUpdated: Value = Client.DateUpdated; break;
                    case ClientField.CF_HomePhone: Value = Client.HomePhone; break;
                    case ClientField.CF_UserID: Value = Client.UserID; break;
                    case ClientField.CF_PW: Value = Client.PW; break;
                    case ClientField.CF_SendEmail: Value = Client.SEmail; break;
                    case ClientField.CF_TempUser: Value = Client.TempUser; break;
                    case ClientField.CF_Question: Value = Client.Question; break;
                    case ClientField.CF_Response: Value = Client.Response; break;
                }

                Field = (DataBaseProperties.DataBaseField)TableInfo[i];
                Name = "@Par" + i.ToString();
                com.Command.Parameters.AddWithValue(Name, Field.ODType);
                com.Command.Parameters[Name].Value = Value;

                Value = null;
            }

            // Opened outside the try, so a failure to open propagates to the caller.
            Conn.Open();
            DTransaction trans = null;
            try
            {
                trans = new DTransaction(Conn.BeginTransaction());
                if (trans != null)
                {
                    try
                    {
                        com.Command.Transaction = trans.Transaction;
                        com2.Command.Transaction = trans.Transaction;
                        // i1 is the number of inserted rows; the identity is read only when it is
                        // positive.
                        int i1 = com.ExecuteNonQuery();
                        if (i1>0)
                        {
                            try
                            {
                                // Commits only after the ID has been read. If reading the ID or
                                // committing fails, the insert is rolled back and -1 is returned.
                                theID = (long)com2.IntExecuteScalar();
                                trans.Commit();
                            }
                            catch (Exception E)
                            {
                                lanvavik.LogFile.Append("CLDB15:" + E.Message + " Code: AR");
                                MessageBox.Show(E.ToString());
                                trans.Rollback();
                            }
                        }                        
                        else
                        {
                            // No row was inserted, so the empty transaction is committed and theID
                            // stays -1.
                            trans.Commit();
                        }

                    }
                    catch (Exception E)
                    {
                        lanvavik.LogFile.Append("CLDB16:"+E.Message+" Code: AR");
                        MessageBox.Show(E.ToString());
                        // A failed insert is logged as CLDB16, shown, and rolled back, and theID
                        // stays -1.
                        trans.Rollback();
                    }
                }
            }
            catch (Exception E)
            {
                // Catches a failure to begin the transaction or an exception from a rollback. It
                // is only logged, and -1 is returned.
                lanvavik.LogFile.Append("CLDB15:" + E.Message + " Code: AR");
                String S = E.Message;
            }

            Conn.Close();

            return theID;
        }

        /// <summary>
        /// Fills Client from the row with the given ID and returns true. It returns false when no
        /// row matches, leaving Client untouched. On an error it also returns false, but any fields
        /// read before the failure have already been overwritten.
        /// </summary>
        public bool GetRecord(long ID, ref stClient Client)
        {
            bool Found = false;

            DConnection Conn = new DConnection();

            Conn.ConnectionString(DataBaseProperties.DataBaseName());

            try
            {
                string sqlQuery;
                DCommand Command;
                DReader Reader;
                int i;

                // The ID is written into the SQL text from a long, so only digits and a minus sign
                // can appear.
                sqlQuery = "SELECT " + GetAllFields() + " FROM " + TableName + " WHERE ClientID = "+ID.ToString();

                Command = new DCommand(sqlQuery, Conn);

                Conn.Open();

                Reader = Command.ExecuteReader();

                // Only the first row is read. ClientID is declared as the key in CreateInfo, so at
                // most one row is expected.
                if (Reader.Read())
                {
                    i = 0;
                    Client.ClientID = (int)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_ClientID, ref i);
                    Client.Alias = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_Alias, ref i);
                    Client.FirstName = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_FirstName, ref i);
                    Client.LastName = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_LastName, ref i);
                    Client.Birthday = (System.DateTime)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_Birthday, ref i);
                    Client.Sex = (int)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_Sex, ref i);
                    Client.Street = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_Street, ref i);
                    Client.City = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_City, ref i);
                    Client.State = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_State, ref i);
                    Client.Zip = (int)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_Zip, ref i);
                    Client.Email = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_Email, ref i);
                    Client.AddInfo = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_AddInfo, ref i);
                    Client.DateCreated = (System.DateTime)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_DateCreated, ref i);
                    Client.DateUpdated = (System.DateTime)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_DateUpdated, ref i);
                    Client.HomePhone = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_HomePhone, ref i);
                    Client.UserID = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_UserID, ref i);
                    Client.PW = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_PW, ref i);
                    Client.SEmail = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_SendEmail, ref i);
                    Client.TempUser = (int)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_TempUser, ref i);
                    Client.Question = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_Question, ref i);
                    Client.Response = (string)DataBaseProperties.GetPole(ref Reader, ref TableInfo, (int)ClientField.CF_Response, ref i);

                    // Trimmed the same way as in GetList.
                    Client.PW = Client.PW.Trim();

                    Found = true;

                }
                Reader.Close();
            }
            catch (Exception Err)
            {
                lanvavik.LogFile.Append("CLDB20:"+Err.Message+" Code: GR");
                MessageBox.Show(lanvavik.StringRS.GetString(lanvavik.StringID.SID_ERROR) + Err.ToString());
            }
            finally
            {
                Conn.Close();
            }

            return Found;
        }

        /// <summary>
        /// Returns true when at least one row with this ClientID was deleted. It returns false if
        /// none matched or the delete failed, after logging and showing the error.
        /// </summary>
        public bool DeleteRecord(long ID)
        {
            int RowsAffected = 0;

            DConnection Conn = new DConnection();

            Conn.ConnectionString(DataBaseProperties.DataBaseName());

            try
            {
                Conn.Open();

                string sqlQuery = "DELETE FROM " + TableName + " WHERE ClientID = " + ID.ToString();

                DCommand Command = new DCommand(sqlQuery, Conn);

                RowsAffected = Command.ExecuteNonQuery();
            }
            catch (Exception Err)
            {
                lanvavik.LogFile.Append("CLDB21:"+Err.Message+" Code: DR");
                MessageBox.Show(lanvavik.StringRS.GetString(lanvavik.StringID.SID_ERROR) + Err.ToString());
            }
            finally
            {
                Conn.Close();
            }

            // Stays false when the catch ran, because RowsAffected keeps its initial 0.
            return RowsAffected > 0;
        }
        

        /// <summary>
        /// Reports whether the file named by GetDataBaseName exists on disk; it does not open the
        /// file or look for the table.
        /// </summary>
        public override bool DBExist()
        {
            return File.Exists(DataBaseProperties.GetDataBaseName());
        }

    }
}
