/*
 * Stores and loads user records in the TblUser table. CreateInfo builds an ordered field list in
 * TableInfo whose positions match the UserField enum, and every read or write walks that list by
 * index. GetList and GetRecord run a SELECT and copy each column into an stUser value.
 * UpdateRecord and AddRecord bind the stUser fields as numbered parameters starting at @Par1, and
 * DeleteRecord removes a row by ClientID. Most database errors are logged with a UDB code and
 * shown in a message box rather than thrown, and FirstFill uses GetList to seed an Administrator
 * user when the table is empty.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MISATIA
{
    public class UserDB : CommonDB
    {
        /// <summary>
        /// Table name placed directly into every SQL statement built below and passed to
        /// CheckTable.
        /// </summary>
        static string TableName = "TblUser";

        /// <summary>
        /// Each value is an index into TableInfo and must equal the order in which CreateInfo adds
        /// the matching column, ClientID 0 through Response 22. The reads, the parameter loops and
        /// GetPole all look fields up by this number, so a new column has to be appended in both
        /// places at the same position.
        /// </summary>
        public enum UserField { CF_ClientID = 0, CF_Alias, CF_FirstName, CF_LastName, CF_Birthday,
            CF_Sex, CF_Street, CF_City, CF_State, CF_Zip, CF_Email, CF_AddInfo, CF_DateCreated,
            CF_DateUpdated, CF_HomePhone, CF_UserID, CF_PW, CF_Tag, CF_AWS, CF_SEmail, CF_Flags,
        CF_Question, CF_Response
        } ;

        /// <summary>
        /// As a struct, an stUser is copied on assignment and boxed as a copy when added to an
        /// ArrayList, which is why GetList can reuse one variable for every row.
        /// </summary>
        [SerializableAttribute]
        public struct stUser
        {
            public long ClientID;
            public string Alias;
            public string FirstName;
            public string LastName;
            public DateTime Birthday;
            public int Sex;
            public string Street;
            public string City;
            public string State;
            public Int64 Zip;
            public string Email;
            public string AddInfo;
            public DateTime DateCreated;
            public DateTime DateUpdated;
            public string HomePhone;
            public string UserID;
            public string PW;
            /// <summary>
            /// sName has no UserField entry and no column in CreateInfo, so the database methods
            /// here neither load nor save it.
            /// </summary>
            public string sName;
            public string Tag;
            public int AWS;
            public string SEmail;

            /// <summary>
            /// Bit flags; bit 0 (value 1) grants access to user data, as tested by
            /// GetAccessToUserData.
            /// </summary>
            public int Flags;
            public string Question;
            public string Response;

            /// <summary>
            /// The int argument is not used; the constructor gives every field a value, which a
            /// struct constructor must do before returning. Strings start empty rather than null,
            /// Zip starts at 1, and all three dates start at the current time.
            /// </summary>
            public stUser(int V) {
                ClientID = 0;
                AWS = 0;
                Alias = "";
                FirstName = "";
                LastName = "";
                Birthday = DateTime.Now;
                Sex = 0;
                Street = "";
                City = "";
                State = "";
                Zip = 1;
                Email = "";
                SEmail = "";
                AddInfo = "";
                DateCreated = DateTime.Now;
                DateUpdated = DateTime.Now;
                HomePhone = "";
                sName = "";
                UserID = "";
                PW = "";
                Tag = "";
                Flags = 0;
                Question = "";
                Response = "";
          }

            /// <summary>
            /// Whole years since Birthday, from total days divided by 365.25 and truncated toward
            /// zero. For example, 7305 days gives exactly 20.0 and returns 20, while 7304 days
            /// gives about 19.997 and returns 19. A Birthday less than a year in the future
            /// truncates to 0, and one further ahead gives a negative age.
            /// </summary>
            public int Age() {
                TimeSpan ts = DateTime.Now - Birthday;
                int iAge = (int)((double)ts.TotalDays / 365.25);
                return iAge;
            }

            /// <summary>
            /// Sex value 0 maps to the female string; any other value, not only 1, maps to the male
            /// string.
            /// </summary>
            public string Gender() {
                if (Sex == 0) return (lanvavik.StringRS.GetString(lanvavik.StringID.IDs_Female));
                else return (lanvavik.StringRS.GetString(lanvavik.StringID.IDs_Male));
            }

            /// <summary>
            /// First and last name joined by one space; with both empty the result is a single
            /// space.
            /// </summary>
            public string GetName() {
                return FirstName + " " + LastName;
            }
            /// <summary>
            /// True when bit 0 of Flags is set; all other bits are ignored.
            /// </summary>
            public bool GetAccessToUserData() {
                return (Flags & 0x00000001) > 0; ;
            }

            /// <summary>
            /// Clears every bit, so calling it before SetAccessToUserData leaves Flags at exactly
            /// 1.
            /// </summary>
            public void ClearFlags() {
                Flags = 0;
            }

            /// <summary>
            /// Sets bit 0 and leaves the other bits as they are.
            /// </summary>
            public void SetAccessToUserData() {
                Flags |= 0x00000001;
            }
        }

        /// <summary>
        /// Rebuilds TableInfo in column order. The stField variable is reused for every entry, so
        /// any property not set again keeps its previous value when the next entry is added. That
        /// is why bPrimaryKey is turned off after ClientID, and why Lng still holds 200 on the date
        /// and integer entries that follow string entries.
        /// </summary>
        private void CreateInfo()
        {
            DataBaseProperties.DataBaseField stField;
            stField = new DataBaseProperties.DataBaseField();

            // Cleared first, so a second call does not append another set of 23 entries.
            TableInfo.Clear();
            stField.Name = "ClientID";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
            stField.ODType = DbType.UnsignedInt;
            // Only this first entry is marked as primary key; the flag is switched off immediately
            // after Add.
            stField.bPrimaryKey = true;
            TableInfo.Add(stField);

            stField.bPrimaryKey = false;
            stField.Name = "Alias";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            stField.ODType = DbType.BSTR;
            stField.Lng = 200;
            TableInfo.Add(stField);

            stField.Name = "FirstName";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            stField.ODType = DbType.BSTR;
            stField.Lng = 200;
            TableInfo.Add(stField);

            stField.Name = "LastName";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            stField.ODType = DbType.BSTR;
            stField.Lng = 200;
            TableInfo.Add(stField);

            stField.Name = "Birthday";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_DATE;
            stField.ODType = DbType.Date;
            TableInfo.Add(stField);

            stField.Name = "Sex";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            stField.ODType = DbType.SmallInt;
            TableInfo.Add(stField);

            stField.Name = "Street";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            stField.ODType = DbType.BSTR;
            stField.Lng = 200;
            TableInfo.Add(stField);

            stField.Name = "City";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            stField.ODType = DbType.BSTR;
            stField.Lng = 200;
            TableInfo.Add(stField);

            stField.Name = "State";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            stField.ODType = DbType.BSTR;
            stField.Lng = 200;
            TableInfo.Add(stField);

            stField.Name = "Zip";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
            stField.ODType = DbType.UnsignedInt;
            TableInfo.Add(stField);

            stField.Name = "Email";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            stField.ODType = DbType.BSTR;
            stField.Lng = 200;
            TableInfo.Add(stField);


            stField.Name = "AddInfo";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            stField.ODType = DbType.BSTR;
            stField.Lng = 200;
            TableInfo.Add(stField);

            // Column names need not match the stUser names. This one contains a space, and further
            // down HomePhone is stored as csHomePhone, PW as Message and SEmail as SendEmail. Only
            // the position ties a column to a field.
            stField.Name = "Date Created";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_DATE;
            stField.ODType = DbType.Date;
            TableInfo.Add(stField);

            stField.Name = "Date Updated";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_DATE;
            stField.ODType = DbType.Date;
            TableInfo.Add(stField);

            stField.Name = "csHomePhone";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            stField.ODType = DbType.BSTR;
            stField.Lng = 200;
            TableInfo.Add(stField);

            stField.Name = "UserID";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            stField.ODType = DbType.BSTR;
            stField.Lng = 200;
            TableInfo.Add(stField);

            // Position 16, which the read and write methods map to CF_PW and the PW field.
            stField.Name = "Message";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            stField.ODType = DbType.BSTR;
            stField.Lng = 200;
            TableInfo.Add(stField);

            stField.Name = "Tag";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            stField.ODType = DbType.BSTR;
            stField.Lng = 200;
            TableInfo.Add(stField);

            stField.Name = "AWS";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
            stField.ODType = DbType.Integer;
            TableInfo.Add(stField);

            stField.Name = "SendEmail";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            stField.ODType = DbType.BSTR;
            stField.Lng = 200;
            TableInfo.Add(stField);

            stField.Name = "Flags";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
            stField.ODType = DbType.Integer;
            TableInfo.Add(stField);

            stField.Name = "Question";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            stField.ODType = DbType.BSTR;
            stField.Lng = 200;
            TableInfo.Add(stField);

            stField.Name = "Response";
            stField.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            stField.ODType = DbType.BSTR;
            stField.Lng = 200;
            TableInfo.Add(stField);

        }
        /// <summary>
        /// Fills TableInfo before CheckFields runs, so the base class sees the complete user field
        /// list.
        /// </summary>
        public UserDB()
        {
            CreateInfo();
            CheckFields();

        }
        /// <summary>
        /// Checks TblUser in the database named by DataBaseName2, the same source every query in
        /// this class connects to.
        /// </summary>
        public bool CheckTable()
        {
           return CheckTable(TableName, DataBaseProperties.DataBaseName2());
        }

        /// <summary>
        /// Fills Arr with one stUser per row, ordered by FirstName. Arr is cleared only after the
        /// reader opens, so a failed connection or command leaves its old contents. A failure part
        /// way through leaves the rows already added.
        /// </summary>
        public void GetList(ref ArrayList Arr)
        {
            DConnection sCon = new DConnection();
            sCon.ConnectionString(DataBaseProperties.DataBaseName2());
            try
            {
                string sCommand;
                sCommand = "SELECT " + GetAllFields() + " FROM " + TableName + " ORDER BY FirstName ";
                DCommand sCommandObj = new DCommand(sCommand, sCon);
                sCon.Open();
                DReader dbReader = sCommandObj.ExecuteReader();
                Arr.Clear();
                // One variable serves every row: Add boxes a copy, and each stored field is
                // overwritten for every row, so no values carry over between entries.
                stUser Client = new stUser(1);
                while (dbReader.Read())
                {
                    // iPole restarts at 0 for each row and is passed by reference to every GetPole
                    // call, in field order.
                    int iPole = 0;
                    // Each cast unboxes the object GetPole returns, so that object must be boxed
                    // as exactly the cast type. The int result is then widened to long here and
                    // for Zip. A mismatch throws InvalidCastException, which the catch below logs
                    // and reports.
                    Client.ClientID = (int)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_ClientID, ref iPole);
                    Client.Alias = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_Alias, ref iPole);
                    Client.FirstName = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_FirstName, ref iPole);
                    Client.LastName = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_LastName, ref iPole);
                    Client.Birthday = (DateTime)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_Birthday, ref iPole);
                    Client.Sex = (int)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_Sex, ref iPole);
                    Client.Street = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_Street, ref iPole);
                    Client.City = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_City, ref iPole);
                    Client.State = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_State, ref iPole);
                    Client.Zip = (int)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_Zip, ref iPole);
                    Client.Email = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_Email, ref iPole);
                    Client.AddInfo = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_AddInfo, ref iPole);
                    Client.DateCreated = (DateTime)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_DateCreated, ref iPole);
                    Client.DateUpdated = (DateTime)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_DateUpdated, ref iPole);
                    Client.HomePhone = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_HomePhone, ref iPole);
                    Client.UserID = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_UserID, ref iPole);
                    Client.PW = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_PW, ref iPole);
                    Client.Tag = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_Tag, ref iPole);
                    Client.AWS = (int)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_AWS, ref iPole);
                    Client.SEmail = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_SEmail, ref iPole);
                    Client.Flags = (int)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_Flags, ref iPole);
                    Client.Question = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_Question, ref iPole);
                    Client.Response = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_Response, ref iPole);

                    // Trimmed, so leading or trailing spaces in the stored value are dropped.
                    Client.PW = Client.PW.Trim();
                    // When this CSH edition flag is false, the stored Flags are discarded and
                    // every loaded user ends with Flags equal to 1, meaning access to user data.
                    // When it is true, the stored value is kept.
                    if (!lanvavik.CSH.bStressSweeperHomeEdition) {
                        Client.ClearFlags();
                        Client.SetAccessToUserData();
                    }
                    Arr.Add(Client);
                }
                dbReader.Close();
            }
            catch (Exception eAll) {
                // The UDB10 prefix and GL code identify this method in the log.
                lanvavik.LogFile.Append("UDB10:" + eAll.Message + " Code: GL");
                MessageBox.Show(lanvavik.StringRS.GetString(lanvavik.StringID.IDs_SQLErr) + eAll.ToString());
            }
            finally
            {
                // Closes the connection on both success and failure; the reader itself is closed
                // only on the success path.
                sCon.Close();
            }
        }

        /// <summary>
        /// Writes every field except ClientID back to the row whose ClientID matches
        /// Client.ClientID. The ID goes into the SQL text as a number, while the other values
        /// travel as parameters.
        /// </summary>
        public void UpdateRecord(ref stUser Client)
        {
            DConnection sCon = new DConnection();
            sCon.ConnectionString(DataBaseProperties.DataBaseName2());
            string sCommand = "Update " + TableName + " Set " + GetAllUpdateFields() +
                                " WHERE " + TableName + ".ClientID = " + Client.ClientID.ToString();
            DCommand sCommandObj = new DCommand(sCommand, sCon);
 
            // Starting at 1 skips ClientID, so the CF_ClientID case below is never reached. With a
            // 23-entry TableInfo the parameters are @Par1 to @Par22, and an index with no matching
            // UserField case leaves ow null.
            for (int i = 1; i < TableInfo.Count; i++)
            {
                Object ow = null;
                switch ((UserDB.UserField)i)
                {
                    case UserDB.UserField.CF_ClientID:
                        ow = Client.ClientID;
                        break;
                    case UserDB.UserField.CF_Alias:
                        ow = Client.Alias;
                        break;
                    case UserDB.UserField.CF_FirstName:
                        ow = Client.FirstName;
                        break;
                    case UserDB.UserField.CF_LastName:
                        ow = Client.LastName;
                        break;
                    case UserDB.UserField.CF_Birthday:
                        ow = Client.Birthday;
                        break;
                    case UserDB.UserField.CF_Sex:
                        ow = Client.Sex;
                        break;
                    case UserDB.UserField.CF_Street:
                        ow = Client.Street;
                        break;
                    case UserDB.UserField.CF_City:
                        ow = Client.City;
                        break;
                    case UserDB.UserField.CF_State:
                        ow = Client.State;
                        break;
                    case UserDB.UserField.CF_Zip:
                        ow = Client.Zip;
                        break;
                    case UserDB.UserField.CF_Email:
                        ow = Client.Email;
                        break;
                    case UserDB.UserField.CF_AddInfo:
                        ow = Client.AddInfo;
                        break;
                    case UserDB.UserField.CF_DateCreated:
                        ow = Client.DateCreated;
                        break;
                    case UserDB.UserField.CF_DateUpdated:
                        ow = Client.DateUpdated;
                        break;
                    case UserDB.UserField.CF_HomePhone:
                        ow = Client.HomePhone;
                        break;
                    case UserDB.UserField.CF_UserID:
                        ow = Client.UserID;
                        break;
                    case UserDB.UserField.CF_PW:
                        ow = Client.PW;
                        break;
                    case UserDB.UserField.CF_Tag:
                        ow = Client.Tag;
                        break;
                    case UserDB.UserField.CF_AWS:
                        ow = Client.AWS;
                        break;
                    case UserDB.UserField.CF_SEmail:
                        ow = Client.SEmail;
                        break;
                    case UserDB.UserField.CF_Flags:
                        ow = Client.Flags;
                        break;
                    case UserDB.UserField.CF_Question:
                        ow = Client.Question;
                        break;
                    case UserDB.UserField.CF_Response:
                        ow = Client.Response;
                        break;
                }

                DataBaseProperties.DataBaseField stField = (DataBaseProperties.DataBaseField)TableInfo[i];
                string sParName = "@Par" + i.ToString();
                // The parameter is created with the field's ODType as its initial value, and that
                // value is replaced by ow on the next line.
                sCommandObj.Command.Parameters.AddWithValue(sParName, stField.ODType);
                sCommandObj.Command.Parameters[sParName].Value = ow;
                ow = null;
            }
            // Open is outside the try, so a connection failure propagates to the caller. Only
            // command errors are logged, as UDB11, and shown.
            sCon.Open();
            try
            {
                sCommandObj.ExecuteNonQuery();
            }
            catch (Exception eAB)
            {
                lanvavik.LogFile.Append("UDB11:" + eAB.Message + " Code: UR");
                MessageBox.Show(eAB.ToString());
            }
            // Not in a finally, but the catch does not rethrow, so this still runs after a command
            // error.
            sCon.Close();
        }

        public void AddRecord(ref stUser Client)
        {
            DConnection sCon = new DConnection();
            sCon.ConnectionString(DataBaseProperties.DataBaseName2());
            DCommand sCommandObj = new DCommand("Insert INTO " + TableName + " (" + GetAllAddFields() +
                                ") values (" + GetAllAddParFields() + ")", sCon); ;
            for (int i = 1; i < TableInfo.Count; i++)
            {
                Object ow = null;
                switch ((UserDB.UserField)i)
                {
                    case UserDB.UserField.CF_ClientID:
                        ow = Client.ClientID;
                        break;
                    case UserDB.UserField.CF_Alias:
                        ow = Client.Alias;
                        break;
                    case UserDB.UserField.CF_FirstName:
                        ow = Client.FirstName;
                        break;
                    case UserDB.UserField.CF_LastName:
                        ow = Client.LastName;
                        break;
                    case UserDB.UserField.CF_Birthday:
                        ow = Client.Birthday;
                        break;
                    case UserDB.UserField.CF_Sex:
                        ow = Client.Sex;
                        break;
                    case UserDB.UserField.CF_Street:
                        ow = Client.Street;
                        break;
                    case UserDB.UserField.CF_City:
                        ow = Client.City;
                        break;
                    case UserDB.UserField.CF_State:
                        ow = Client.State;
                        break;
                    case UserDB.UserField.CF_Zip:
                        ow = Client.Zip;
                        break;
                    case UserDB.UserField.CF_Email:
                        ow = Client.Email;
                        break;
                    case UserDB.UserField.CF_AddInfo:
                        ow = Client.AddInfo;
                        break;
                    case UserDB.UserField.CF_DateCreated:
                        ow = Client.DateCreated;
                        break;
                    case UserDB.UserField.CF_DateUpdated:
                        ow = Client.DateUpdated;
                        break;
                    case UserDB.UserField.CF_HomePhone:
                        ow = Client.HomePhone;
                        break;
                    case UserDB.UserField.CF_UserID:
                        ow = Client.UserID;
                        break;
                    case UserDB.UserField.CF_PW:
                        ow = Client.PW;
                        break;
                    case UserDB.UserField.CF_Tag:
                        ow = Client.Tag;
                        break;
                    case UserDB.UserField.CF_AWS:
                        ow = Client.AWS;
                        break;
                    case UserDB.UserField.CF_SEmail:
                        ow = Client.SEmail;
                        break;
                    case UserDB.UserField.CF_Flags:
                        ow = Client.Flags;
                        break;
                    case UserDB.UserField.CF_Question:
                        ow = Client.Question;
                        break;
                    case UserDB.UserField.CF_Response:
                        ow = Client.Response;
                        break;
                }
                DataBaseProperties.DataBaseField stField = (DataBaseProperties.DataBaseField)TableInfo[i];
                string sParName = "@Par" + i.ToString();
                sCommandObj.Command.Parameters.AddWithValue(sParName, stField.ODType);
                sCommandObj.Command.Parameters[sParName].Value = ow;
                ow = null;
            }
            // As in UpdateRecord, an Open failure is not caught here. An insert error is logged as
            // UDB12 and shown, and the method then returns with no sign of failure.
            sCon.Open();
            try
            {
                sCommandObj.ExecuteNonQuery();
            }
            catch (Exception eA) {
                lanvavik.LogFile.Append("UDB12:" + eA.Message + " Code: AR");
                MessageBox.Show(eA.ToString());
            }
            sCon.Close();
        }

        /// <summary>
        /// Loads the row whose ClientID equals ID into Client and returns true. With no such row,
        /// Client is left as passed in and the result is false. An error part way through the row
        /// leaves Client partly overwritten and also returns false.
        /// </summary>
        public bool GetRecord(Int64 ID, ref stUser Client)
        {
            bool bRet = false;
            DConnection sCon = new DConnection();
            sCon.ConnectionString(DataBaseProperties.DataBaseName2());
            try
            {
                string sCommand;
                sCommand = "SELECT " + GetAllFields() + " FROM " + TableName +
                    " WHERE ClientID = " + ID.ToString();
                DCommand sCommandObj = new DCommand(sCommand, sCon);
                sCon.Open();
                DReader dbReader = sCommandObj.ExecuteReader();
                // Only the first row is read; ClientID is marked as the primary key in TableInfo.
                if(dbReader.Read())
                {
                    int iPole = 0;
                    Client.ClientID = (int)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_ClientID, ref iPole);
                    Client.Alias = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_Alias, ref iPole);
                    Client.FirstName = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_FirstName, ref iPole);
                    Client.LastName = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_LastName, ref iPole);
                    Client.Birthday = (DateTime)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_Birthday, ref iPole);
                    Client.Sex = (int)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_Sex, ref iPole);
                    Client.Street = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_Street, ref iPole);
                    Client.City = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_City, ref iPole);
                    Client.State = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_State, ref iPole);
                    Client.Zip = (int)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_Zip, ref iPole);
                    Client.Email = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_Email, ref iPole);
                    Client.AddInfo = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_AddInfo, ref iPole);
                    Client.DateCreated = (DateTime)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_DateCreated, ref iPole);
                    Client.DateUpdated = (DateTime)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_DateUpdated, ref iPole);
                    Client.HomePhone = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_HomePhone, ref iPole);
                    Client.UserID = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_UserID, ref iPole);
                    Client.PW = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_PW, ref iPole);
                    Client.Tag = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_Tag, ref iPole);
                    Client.AWS = (int)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_AWS, ref iPole);
                    Client.SEmail = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_SEmail, ref iPole);
                    Client.Flags = (int)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_Flags, ref iPole);
                    Client.Question = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_Question, ref iPole);
                    Client.Response = (string)DataBaseProperties.GetPole(ref dbReader, ref TableInfo, (int)UserDB.UserField.CF_Response, ref iPole);

                    // Trimmed, as in GetList, before the edition rule below sets Flags to 1 when
                    // the CSH flag is false.
                    Client.PW = Client.PW.Trim();
                    if (!lanvavik.CSH.bStressSweeperHomeEdition) {
                        Client.ClearFlags();
                        Client.SetAccessToUserData();
                    }
                    // Set only after every field is copied, so an exception during the copy keeps
                    // the result false.
                    bRet = true;
                }
                dbReader.Close();
            }
            catch (Exception eAI) {
                lanvavik.LogFile.Append("UDB14:" + eAI.Message + " Code: GR");
                MessageBox.Show(lanvavik.StringRS.GetString(lanvavik.StringID.IDs_SQLErr) + eAI.ToString());
            }
            finally
            {
                sCon.Close();
            }
            return bRet;
        }
        /// <summary>
        /// Returns true only when the DELETE reports at least one row removed. A missing ID or an
        /// error, logged as UDB16, gives false.
        /// </summary>
        public bool DeleteRecord(Int64 ID)
        {
            int iRes = 0;
            DConnection sCon = new DConnection();
            sCon.ConnectionString(DataBaseProperties.DataBaseName2());
            try
            {
                string sCommand;
                sCon.Open();
                sCommand = "DELETE FROM " + TableName + " WHERE ClientID = " + ID.ToString();
                DCommand sCommandObj = new DCommand(sCommand, sCon);
                iRes = sCommandObj.ExecuteNonQuery();
            }
             catch (Exception eAE) {
                // Shares the GR code with GetRecord; the UDB16 prefix tells the two apart.
                lanvavik.LogFile.Append("UDB16:" + eAE.Message + " Code: GR");
                MessageBox.Show(lanvavik.StringRS.GetString(lanvavik.StringID.IDs_SQLErr) + eAE.ToString());
            }
           finally
            {
                sCon.Close();
            }
            // iRes stays 0 when Open or the command throws, so errors fall through to false.
            if (iRes > 0) return true;
            return false;
        }
        /// <summary>
        /// When the SQL flag is set and the table has no rows, seeds an Administrator account with
        /// UserID Admin and an empty password; otherwise it does nothing. GetList reports its own
        /// errors and leaves the fresh list empty, so a failed read also leads to this insert.
        /// </summary>
        public void FirstFill()
        {
            if (DataBaseType.bSql)
            {
                ArrayList Arr = new ArrayList();
                GetList(ref Arr);
                if (Arr.Count == 0)
                {
                    stUser Loc = new stUser(0);
                    Loc.FirstName = "Administrator";
                    // Twenty years back, so Age returns 19 or 20 depending on how many leap days
                    // fall in that span.
                    Loc.Birthday = DateTime.Now.AddYears(-20);
                    Loc.DateCreated = DateTime.Now;
                    Loc.DateUpdated = DateTime.Now;
                    Loc.UserID = "Admin";
                    // Set again here, although the constructor already made these empty.
                    Loc.PW = "";
                    Loc.Question = "";
                    Loc.Response = "";
                    AddRecord(ref Loc);
                }
            }
        }
        /// <summary>
        /// Checks for a file at the path from GetDataBaseName2, a different member from the
        /// DataBaseName2 that the queries connect with.
        /// </summary>
        public override bool DBExist()
        {
            if (File.Exists(DataBaseProperties.GetDataBaseName2()))
                return true;
            else
                return false;
        }
    }
}
