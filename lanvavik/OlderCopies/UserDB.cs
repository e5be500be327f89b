/*
 * Maps user accounts between the stUser struct and the TblUser table through OLE DB. The
 * constructor fills the inherited TableInfo list with one column description per UserField member,
 * in enum order. Every read and write then uses an enum value as an index into that list, so the
 * enum, TableInfo and the switch statements must stay in step. Each query method opens a fresh
 * connection from DataBaseProperties.DataBaseName2 for its own call. Errors are mostly shown in a
 * message box rather than thrown. FirstFill seeds an administrator row when no users are found.
 */
using System;
using System.Text;
using System.Collections;
using System.Data.OleDb;
using System.Windows.Forms;

namespace lanvavik
{
    /// <summary>
    /// UserDB inherits TableInfo, CheckFields, CheckTable and the Get...Fields helpers from
    /// CommonDB; the text those helpers return is spliced into the SQL built here.
    /// </summary>
    public class UserDB : CommonDB
    {
        /// <summary>
        /// Static, so every instance uses this name in its SQL and in CheckTable.
        /// </summary>
        static string TableName = "TblUser";
       
        /// <summary>
        /// Each member's numeric value is the index of its column description in TableInfo, so the
        /// order here must match the order of the Add calls in CreateInfo. Adding or moving a
        /// member without the same change there shifts every index used by GetPole and the
        /// parameter loops. Example: CF_PW is 16, and TableInfo[16] is the column named Message.
        /// </summary>
        public enum UserField {             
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
            CF_Tag,
            CF_AWS,            
            CF_SEmail,
            CF_Flags,
            CF_Question,
            CF_Response
	    };

        /// <summary>
        /// In-memory copy of one user row. Because it is a struct, it is copied on assignment and
        /// boxed as a separate copy when added to an ArrayList.
        /// </summary>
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
            public long Zip;
            public string Email;
            public string AddInfo;
            public DateTime DateCreated;
            public DateTime DateUpdated;
            public string HomePhone;            
            public string UserID;
            public string PW;
            public string sName;
            public string Tag;
            public int AWS;
            public string SEmail;
            /// <summary>
            /// Bit set tested and set against UserAccess values by the methods below.
            /// </summary>
            public int Flags;
            public string Question;
            public string Response;

            /// <summary>
            /// Every field is assigned, as a struct constructor must do. Strings start empty rather
            /// than null, the three dates start at the current time, and Zip starts at 1.
            /// </summary>
            public stUser(int V)
            {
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
            /// Whole years are found by dividing elapsed days by 365.25 and truncating. Example:
            /// 7305 days gives 20.0, so 20; 7304 days gives about 19.997, so 19. A future Birthday
            /// gives a negative span, which the int cast truncates toward zero, so a date less than
            /// a year ahead reports 0.
            /// </summary>
            public int Age()
            {
                TimeSpan delta = DateTime.Now - Birthday;
                int Age = (int)(delta.TotalDays / 365.25);
                return Age;
            }

            /// <summary>
            /// Sex 0 maps to the male string; any other value, not only 1, maps to the female
            /// string.
            /// </summary>
            public string Gender()
            {
                if (Sex == 0)
                    return StringRS.GetString(StringID.ID_TR_MALE);                
                    
                return StringRS.GetString(StringID.ID_TR_FEMALE); 
            }

            /// <summary>
            /// Joined with one space even when a part is empty, so the seeded administrator with an
            /// empty LastName yields "Administrator ".
            /// </summary>
            public string GetName()
            {
                return FirstName + " " + LastName;
            }

            /// <summary>
            /// True when the AC_SEARCH_USER_DATA bit is set in Flags; other bits do not affect the
            /// result.
            /// </summary>
            public bool GetAccessToUserData()
            {
                return ((Flags & (long)UserAccess.AC_SEARCH_USER_DATA) > 0);
            }

            public void ClearFlags()
            {
                Flags = 0;
            }

            /// <summary>
            /// ORs the bit in and keeps the other bits. The readers call ClearFlags first, so after
            /// them Flags holds this bit alone.
            /// </summary>
            public void SetAccessToUserData()
            {
                Flags |= (int)UserAccess.AC_SEARCH_USER_DATA;
            }
        };

        

        /// <summary>
        /// Builds TableInfo in UserField order by reusing one DBField variable; each block sets its
        /// fields and then calls Add. Only position links a column to its enum member, because
        /// several names differ. For example, CF_HomePhone is csHomePhone, CF_SEmail is SendEmail
        /// and CF_DateCreated is "Date Created".
        /// </summary>
        void CreateInfo()
        {
            DataBaseProperties.DataBaseField DBField = new DataBaseProperties.DataBaseField();            
            
            // Cleared first so that a repeated call rebuilds the list instead of appending a
            // second set of 23 entries.
            TableInfo.Clear();
            DBField.Name    = "ClientID";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_LONG;
            DBField.ODType  = OleDbType.UnsignedInt;
            // ClientID is the one column flagged as primary key; the flag is set false right after
            // its Add, so the remaining columns are added with it false.
            DBField.bPrimaryKey = true;
            TableInfo.Add(DBField);
            DBField.bPrimaryKey = false;
            
            DBField.Name = "Alias";
            DBField.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; 
            DBField.ODType = OleDbType.BSTR;
            DBField.Lng = 200;
            TableInfo.Add(DBField);

            DBField.Name    = "FirstName";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_STRING; 
            DBField.ODType  = OleDbType.BSTR;
            DBField.Lng = 200;
            TableInfo.Add(DBField);

            DBField.Name    = "LastName";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_STRING; 
            DBField.ODType = OleDbType.BSTR;
            DBField.Lng = 200;
            TableInfo.Add(DBField);

            DBField.Name    = "Birthday";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_DATE; 
            DBField.ODType  = OleDbType.Date;
            TableInfo.Add(DBField);

            DBField.Name    = "Sex";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_INT16; 
            DBField.ODType  = OleDbType.SmallInt;
            TableInfo.Add(DBField);

            DBField.Name    = "Street";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_STRING; 
            DBField.ODType = OleDbType.BSTR;
            DBField.Lng = 200;
            TableInfo.Add(DBField);

            DBField.Name    = "City";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_STRING; 
            DBField.ODType = OleDbType.BSTR;
            DBField.Lng = 200;
            TableInfo.Add(DBField);

            DBField.Name    = "State";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_STRING; 
            DBField.ODType = OleDbType.BSTR;
            DBField.Lng = 200;
            TableInfo.Add(DBField);

            DBField.Name    = "Zip";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_LONG; 
            DBField.ODType = OleDbType.UnsignedInt;
            TableInfo.Add(DBField);

            DBField.Name    = "Email";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_STRING; 
            DBField.ODType = OleDbType.BSTR;
            DBField.Lng = 200;
            TableInfo.Add(DBField);

            DBField.Name    = "AddInfo";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_STRING; 
            DBField.ODType = OleDbType.BSTR;
            DBField.Lng = 200;
            TableInfo.Add(DBField);

            DBField.Name    = "Date Created";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_DATE;             
            DBField.ODType  = OleDbType.Date; 
            TableInfo.Add(DBField);

            DBField.Name    = "Date Updated";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_DATE; 
            DBField.ODType  = OleDbType.Date; 
            TableInfo.Add(DBField);

            DBField.Name    = "csHomePhone";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_STRING; 
            DBField.ODType = OleDbType.BSTR;
            DBField.Lng = 200;
            TableInfo.Add(DBField);

            DBField.Name    = "UserID";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_STRING; 
            DBField.ODType = OleDbType.BSTR;
            DBField.Lng = 200;
            TableInfo.Add(DBField);

            // PW
            DBField.Name    = "Message";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_STRING; 
            DBField.ODType = OleDbType.BSTR;
            DBField.Lng = 200;
            TableInfo.Add(DBField);

            DBField.Name    = "Tag";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_STRING; 
            DBField.ODType = OleDbType.BSTR;
            DBField.Lng = 200;
            TableInfo.Add(DBField);

            DBField.Name    = "AWS";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_INT; 
            DBField.ODType  = OleDbType.Integer;
            TableInfo.Add(DBField);

            DBField.Name    = "SendEmail";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_STRING; 
            DBField.ODType = OleDbType.BSTR;
            DBField.Lng = 200;
            TableInfo.Add(DBField);

            DBField.Name    = "Flags";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_INT; 
            DBField.ODType  = OleDbType.Integer;
            TableInfo.Add(DBField);

            DBField.Name    = "Question";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_STRING; 
            DBField.ODType = OleDbType.BSTR;
            DBField.Lng = 200;
            TableInfo.Add(DBField);

            DBField.Name    = "Response";
            DBField.Type    = DataBaseProperties.DataBaseFieldType.DB_STRING; 
            DBField.ODType = OleDbType.BSTR;
            DBField.Lng = 200;
            TableInfo.Add(DBField);
        }

        /// <summary>
        /// The order matters: CreateInfo must fill TableInfo before the inherited CheckFields runs
        /// against it.
        /// </summary>
        public UserDB():base()
        {
            CreateInfo();
            CheckFields();
        }

        /// <summary>
        /// Uses the same connection string as the query methods, so the check applies to the
        /// database those methods read and write.
        /// </summary>
        public bool CheckTable()
        {
            return CheckTable(TableName, DataBaseProperties.DataBaseName2() );            
        }

        /// <summary>
        /// Replaces the contents of Arr with one stUser per row, ordered by FirstName. Arr is
        /// cleared only after the reader has opened, so if connecting or querying fails the
        /// caller's list keeps its old contents. Errors are logged and shown, not rethrown.
        /// </summary>
        public  void GetList(ref ArrayList Arr)
        {
            LogFile.Append("User GL 0");
            OleDbConnection myConnection = new OleDbConnection();
            myConnection.ConnectionString = DataBaseProperties.DataBaseName2();

            try
            {
                string sSQLCmd = "SELECT " + GetAllFields() + " FROM " + TableName + " ORDER BY FirstName ";

                OleDbCommand myCommand = new OleDbCommand(sSQLCmd, myConnection);

                LogFile.Append("User GL 2");

                myConnection.Open();

                OleDbDataReader dr = myCommand.ExecuteReader();

                LogFile.Append("User GL 3");

                // Cleared here, after ExecuteReader succeeded, rather than at entry.
                Arr.Clear();

                // One variable is reused for every row. Each pass overwrites all fields that have
                // a column before Add stores a copy.
                stUser User = new UserDB.stUser(1);

                while (dr.Read())
                {
                    LogFile.Append("User GLR A");

                    int N=0;
                    // The casts unbox the objects GetPole returns, so each column must come back
                    // boxed as exactly the cast type. ClientID and Zip are unboxed as int and then
                    // widened to long. A mismatch throws InvalidCastException, and the catch below
                    // ends the whole read.
                    User.ClientID   = (int)    (DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_ClientID, ref N));
                    User.Alias  = (string) (DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_Alias, ref N));
                    User.FirstName  = (string) (DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_FirstName, ref N));
                    User.LastName   = (string) (DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_LastName, ref N));
                    User.Birthday   = (DateTime)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_Birthday, ref N));
                    User.Sex    = (int)    (DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_Sex, ref N));
                    User.Street = (string) (DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_Street, ref N));
                    User.City   = (string) (DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_City, ref N));
                    User.State  = (string) (DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_State, ref N));
                    User.Zip    = (int)    (DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_Zip, ref N));
                    User.Email  = (string) (DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_Email, ref N));
                    User.AddInfo = (string) (DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_AddInfo, ref N));
                    User.DateCreated = (DateTime)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_DateCreated, ref N));
                    User.DateUpdated = (DateTime)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_DateUpdated, ref N));
                    User.HomePhone   = (string) (DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_HomePhone, ref N));
                    User.UserID   =   (string) (DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_UserID, ref N));
                    User.PW   =   (string) (DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_PW, ref N));
                    User.Tag  =   (string) (DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_Tag, ref N));
                    User.AWS  =   (int)    (DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_AWS, ref N));
                    User.SEmail=  (string) (DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_SEmail, ref N));
                    User.Flags = (int) (DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_Flags, ref N));
                    User.Question = (string)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_Question, ref N));
                    User.Response = (string)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_Response, ref N));

                    // Surrounding whitespace is stripped from the stored password. A null value
                    // here would throw, which the catch reports like any other failure.
                    User.PW = User.PW.Trim();

                    LogFile.Append("User GLR B");

                    // Outside the home edition, the stored Flags are discarded and every user gets
                    // only the search-user-data access bit.
                    if (!Form1.bStressSweeperHomeEdition)
                    {
                        User.ClearFlags();
                        User.SetAccessToUserData();
                    }

                    LogFile.Append("User GLR C");

                    // Add boxes a copy of User, so overwriting User for the next row does not
                    // alter entries already in Arr.
                    Arr.Add(User);
                }

                dr.Close();
            }
            catch (Exception e)
            {                
                // A failure on any row stops the loop. Rows added before it stay in Arr, and the
                // error goes to both the log and a message box.
                LogFile.Append("User GLR C " + StringRS.GetString(StringID.ID_FAILED_TO_CONNECT) + e.ToString());
                MessageBox.Show(StringRS.GetString(StringID.ID_FAILED_TO_CONNECT) + e.ToString());
            }
            finally
            {
                // Runs on success and failure alike, so the connection is closed even when the
                // query or a cast threw.
                myConnection.Close();
            }

            LogFile.Append("User GL E");

        }

        /// <summary>
        /// Writes every column except ClientID back to the row whose ClientID equals
        /// Client.ClientID. Client is passed by ref but is not modified.
        /// </summary>
        public void UpdateRecord(ref stUser Client)
        {
            OleDbConnection myConnection = new OleDbConnection();

            myConnection.ConnectionString = DataBaseProperties.DataBaseName2();
            
            // ClientID is placed in the WHERE clause as text, while all other values go through
            // parameters. The SET list comes from the inherited GetAllUpdateFields and must line
            // up with the parameters added below.
            string sCmd = "Update " + TableName + " Set " + GetAllUpdateFields() + " WHERE " + TableName + ".ClientID = " + Client.ClientID.ToString();
            OleDbCommand myCommand = new OleDbCommand(sCmd, myConnection);

            // The loop starts at 1, so index 0 (ClientID) gets no parameter and the CF_ClientID
            // case is not reached. With 23 entries, i runs from 1 to 22 and adds @Par1 through
            // @Par22. OleDb binds parameters by position, so this order must match the order of
            // the fields in the command text.
            for (int i = 1; i < TableInfo.Count; i++)
            {
                object obj = null;

                // Casting the loop index to UserField relies on the enum and TableInfo sharing one
                // order.
                switch ((UserField)i)
                {                     
                    case UserField.CF_ClientID:     obj = (Client.ClientID);        break;
                    case UserField.CF_Alias:        obj = (Client.Alias);           break;
                    case UserField.CF_FirstName:    obj = (Client.FirstName);       break;
                    case UserField.CF_LastName:     obj = (Client.LastName);        break;
                    case UserField.CF_Birthday:     obj = (Client.Birthday);        break;
                    case UserField.CF_Sex:          obj = (Client.Sex);             break;
                    case UserField.CF_Street:       obj = (Client.Street);          break;
                    case UserField.CF_City:         obj = (Client.City);            break;
                    case UserField.CF_State:        obj = (Client.State);           break;
                    case UserField.CF_Zip:          obj = (Client.Zip);             break;
                    case UserField.CF_Email:        obj = (Client.Email);           break;
                    case UserField.CF_AddInfo:      obj = (Client.AddInfo);         break;
                    case UserField.CF_DateCreated:  obj = (Client.DateCreated);     break;
                    case UserField.CF_DateUpdated:  obj = (Client.DateUpdated);     break;
                    case UserField.CF_HomePhone:    obj = (Client.HomePhone);       break;
                    case UserField.CF_UserID:       obj = (Client.UserID);          break;
                    case UserField.CF_PW:           obj = (Client.PW);              break;                    
                    case UserField.CF_Tag:          obj = (Client.Tag);             break;
                    case UserField.CF_AWS:          obj = (Client.AWS);             break;
                    case UserField.CF_SEmail:       obj = (Client.SEmail);          break;
                    case UserField.CF_Flags:        obj = (Client.Flags);           break;
                    case UserField.CF_Question:     obj = (Client.Question);        break;
                    case UserField.CF_Response:     obj = (Client.Response);        break;
                }

                DataBaseProperties.DataBaseField DBField = (DataBaseProperties.DataBaseField)TableInfo[i];
                string sPar = "@Par" + i.ToString();
                // The parameter type comes from the column description, so Birthday is sent as
                // Date, Sex as SmallInt and Flags as Integer.
                myCommand.Parameters.Add(sPar, DBField.ODType);
                myCommand.Parameters[sPar].Value = obj;
                obj = null;
            }

            // Open sits outside the try, so a failure to connect propagates to the caller instead
            // of being shown in a message box.
            myConnection.Open();

            try
            {
                myCommand.ExecuteNonQuery();
            }
            catch (OleDbException e)
            {
                // Only OleDbException is caught and shown. The method returns nothing, so callers
                // get no signal that the update did not happen.
                MessageBox.Show(e.ToString());
            }

            myConnection.Close();
        }

        /// <summary>
        /// Inserts Client as a new row with the same parameter loop as UpdateRecord. Because index
        /// 0 is skipped, Client.ClientID is not sent.
        /// </summary>
        public void AddRecord(ref stUser Client)
        {
            OleDbConnection myConnection = new OleDbConnection();

            myConnection.ConnectionString = DataBaseProperties.DataBaseName2();

            // Both the column list and the placeholder list come from inherited helpers. They must
            // follow TableInfo order from index 1 so that each positional @ParN lands in its
            // column.
            string sCmd = "Insert INTO " + TableName + " (" + GetAllAddFields() + ") values (" + GetAllAddParFields() + ")";
            OleDbCommand myCommand = new OleDbCommand(sCmd, myConnection);

            for (int i = 1; i < TableInfo.Count; i++)
            {
                object obj = null;

                switch ((UserField)i)
                {                 
                    case UserField.CF_ClientID:     obj = (Client.ClientID);        break;
                    case UserField.CF_Alias:        obj = (Client.Alias);           break;
                    case UserField.CF_FirstName:    obj = (Client.FirstName);       break;
                    case UserField.CF_LastName:     obj = (Client.LastName);        break;
                    case UserField.CF_Birthday:     obj = (Client.Birthday);        break;
                    case UserField.CF_Sex:          obj = (Client.Sex);             break;
                    case UserField.CF_Street:       obj = (Client.Street);          break;
                    case UserField.CF_City:         obj = (Client.City);            break;
                    case UserField.CF_State:        obj = (Client.State);           break;
                    case UserField.CF_Zip:          obj = (Client.Zip);             break;
                    case UserField.CF_Email:        obj = (Client.Email);           break;
                    case UserField.CF_AddInfo:      obj = (Client.AddInfo);         break;
                    case UserField.CF_DateCreated:  obj = (Client.DateCreated);     break;
                    case UserField.CF_DateUpdated:  obj = (Client.DateUpdated);     break;
                    case UserField.CF_HomePhone:    obj = (Client.HomePhone);       break;
                    case UserField.CF_UserID:       obj = (Client.UserID);          break;
                    case UserField.CF_PW:           obj = (Client.PW);              break;                    
                    case UserField.CF_Tag:          obj = (Client.Tag);             break;
                    case UserField.CF_AWS:          obj = (Client.AWS);             break;
                    case UserField.CF_SEmail:       obj = (Client.SEmail);          break;
                    case UserField.CF_Flags:        obj = (Client.Flags);           break;
                    case UserField.CF_Question:     obj = (Client.Question);        break;
                    case UserField.CF_Response:     obj = (Client.Response);        break;
                }

                DataBaseProperties.DataBaseField DBField = (DataBaseProperties.DataBaseField)TableInfo[i];
                string sPar = "@Par" + i.ToString();
                myCommand.Parameters.Add(sPar, DBField.ODType);
                myCommand.Parameters[sPar].Value = obj;
                obj = null;
            }

            myConnection.Open();

            try
            {
                myCommand.ExecuteNonQuery();
            }
            catch (OleDbException e)
            {
                MessageBox.Show(e.ToString());
            }

            myConnection.Close();
        }

        /// <summary>
        /// Loads the row whose ClientID equals ID into Client and returns true. If no row matches,
        /// it returns false and leaves Client as passed in. On an exception it returns false, but
        /// fields assigned before the failure stay changed.
        /// </summary>
        public bool GetRecord(long ID, ref stUser Client)
        {
            bool Res = false;

            OleDbConnection myConnection = new OleDbConnection();

            myConnection.ConnectionString = DataBaseProperties.DataBaseName2();

            try
            {
                string sSQLCmd = "SELECT " + GetAllFields() + " FROM " + TableName + " WHERE ClientID = " + ID.ToString();               

                OleDbCommand myCommand = new OleDbCommand(sSQLCmd, myConnection);

                myConnection.Open();

                OleDbDataReader dr = myCommand.ExecuteReader();

                // Only the first row is read; any further rows with the same ClientID are ignored.
                if ( dr.Read() )
                {
                    int N = 0;
                    
                    Client.ClientID   =   (int)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_ClientID, ref N));
                    Client.Alias      =(string)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_Alias, ref N));
                    Client.FirstName  =(string)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_FirstName, ref N));
                    Client.LastName   =(string)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_LastName, ref N));
                    Client.Birthday   =(DateTime)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_Birthday, ref N));
                    Client.Sex        =   (int)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_Sex, ref N));
                    Client.Street     =(string)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_Street, ref N));
                    Client.City       =(string)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_City, ref N));
                    Client.State      =(string)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_State,ref N));
                    Client.Zip        =   (int)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_Zip, ref N));
                    Client.Email      =(string)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_Email, ref N));
                    Client.AddInfo    =(string)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_AddInfo, ref N));
                    Client.DateCreated =(DateTime)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_DateCreated, ref N));
                    Client.DateUpdated =(DateTime)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_DateUpdated, ref N));
                    Client.HomePhone  =(string)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_HomePhone, ref N));
                    Client.UserID =(string)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_UserID, ref N));
                    Client.PW =(string)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_PW, ref N));                    
                    Client.Tag    =(string)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_Tag, ref N));
                    Client.AWS    =  (int)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_AWS, ref N));
                    Client.SEmail =(string)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_SEmail, ref N));
                    Client.Flags = (int)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_Flags, ref N));
                    Client.Question = (string)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_Question, ref N));
                    Client.Response = (string)(DataBaseProperties.GetPole(ref dr, ref TableInfo, (int)UserField.CF_Response, ref N));
                   
                    
                    // Trimmed as in GetList, so passwords read through either path compare the
                    // same way.
                    Client.PW = Client.PW.Trim();

                    // Applies the same edition rule as GetList, so a record fetched here carries
                    // the same Flags as its list entry.
                    if (!Form1.bStressSweeperHomeEdition)
                    {
                        Client.ClearFlags();
                        Client.SetAccessToUserData();
                    }

                    Res = true;
                }

                dr.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(StringRS.GetString(StringID.ID_FAILED_TO_CONNECT) + e.ToString());            
            }
            finally
            {
                myConnection.Close();
            }

            return Res;
        }

        /// <summary>
        /// Returns true when at least one row was deleted. A missing ID returns false, and so does
        /// any failure, which is shown in a message box and leaves Res at 0.
        /// </summary>
        public bool DeleteRecord(long ID)
        {
            int Res = 0;
            OleDbConnection myConnection = new OleDbConnection();

            myConnection.ConnectionString = DataBaseProperties.DataBaseName2();

            try
            {
                myConnection.Open();
                string sSQLCmd = "DELETE FROM " + TableName + " WHERE ClientID = " + ID.ToString();                
                OleDbCommand myCommand = new OleDbCommand(sSQLCmd, myConnection);

                // ExecuteNonQuery returns the number of rows affected; that count becomes the
                // result below.
                Res = myCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                MessageBox.Show(StringRS.GetString(StringID.ID_FAILED_TO_CONNECT) + e.ToString());
            }
            finally
            {
                myConnection.Close();
            }

            return (Res > 0);
        }

        /// <summary>
        /// Runs only when Form1.bSQL is set and GetList finds no users. Because GetList shows
        /// errors instead of throwing, a failed read also leaves Arr empty and leads to an insert
        /// attempt.
        /// </summary>
        public void FirstFill()
        {
            if (Form1.bSQL)
            {
                ArrayList Arr = new ArrayList();
                GetList(ref Arr);
                if (Arr.Count == 0)
                {
                    // Starts from the stUser defaults and gives the account UserID "Admin", first
                    // name "Administrator" and an empty password.
                    UserDB.stUser Client = new UserDB.stUser(0);
                    Client.FirstName = "Administrator";
                    // Twenty calendar years back spans 7304 or 7305 days depending on leap days,
                    // so Age reports 19 or 20 for this account.
                    Client.Birthday = DateTime.Now.AddYears(-20);
                    Client.DateCreated = DateTime.Now;
                    Client.DateUpdated = DateTime.Now;
                    Client.UserID = "Admin";
                    Client.PW = "";
                    Client.Question = "";
                    Client.Response = "";
                    AddRecord(ref Client);
                }
            }
        }
    }
}
