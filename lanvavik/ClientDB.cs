/*
 * Stores, reads and deletes client records in the table TblClient, one record at a time or all at
 * once. CreateInfo fills the inherited TableInfo with 21 column descriptors in a fixed order, and
 * the ClientField values are positions in that list. The readers (GetList, GetRecord) copy each
 * column into an stClient by position, while the writers (AddRecord, UpdateRecord) bind the
 * stClient fields to parameters @Par1 to @Par20 in the same order. Each data method opens its own
 * DConnection from DataBaseProperties.DataBaseName() and closes it before returning. Most failures
 * are logged to LogFile with a tag such as CLDB10 and shown in a message box instead of being
 * thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Forms;
using System.Collections;
using System.Data.Odbc;
namespace lanvavik
{
    /// <summary>
    /// TableInfo is not declared in this class, so it comes from CommonDB, along with the helpers
    /// that build field lists for the SQL text, such as GetAllFields and GetAllUpdateFields.
    /// </summary>
    public class ClientDB : CommonDB
    {
        /// <summary>
        /// Static, so every instance shares it; every SQL statement here and CheckTable use this
        /// name.
        /// </summary>
        private static string TableName="TblClient";

        /// <summary>
        /// Rebuilds TableInfo as 21 entries whose order defines the positions used by ClientField,
        /// the readers and the parameter loops. A single Field variable is reused, so any property
        /// not reassigned before an Add keeps its previous value. bPrimaryKey stays false after the
        /// first entry, and entries that skip Lng still carry 200 from the entry before.
        /// </summary>
        private void CreateInfo()
        {
            DataBaseProperties.DataBaseField Field = new DataBaseProperties.DataBaseField();
            // Clearing first means a second call rebuilds the list instead of appending another 21
            // entries.
            TableInfo.Clear();
            Field.Name="ClientID";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_LONG;
            Field.ODType=DbType.UnsignedInt;
            Field.bPrimaryKey=true;
            Field.Lng=0;
            TableInfo.Add(Field);
            Field.bPrimaryKey=false;
            Field.Name="Alias";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType=DbType.BSTR;
            Field.Lng=200;
            TableInfo.Add(Field);
            
            Field.Name="FirstName";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType=DbType.BSTR;
            Field.Lng=200;
            TableInfo.Add(Field);

            Field.Name="LastName";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType=DbType.BSTR;
            Field.Lng=200;
            TableInfo.Add(Field);
      
            // Lng is not set here, so at this Add the variable still holds 200 from LastName; the
            // same happens for Sex, Zip, Date Updated, UserID and TempUser.
            Field.Name="Birthday";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_DATE;
            Field.ODType=DbType.Date;
            TableInfo.Add(Field);

            Field.Name="Sex";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_INT16;
            Field.ODType=DbType.SmallInt;
            TableInfo.Add(Field);

            Field.Name="Street";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType=DbType.BSTR;
            Field.Lng=200;
            TableInfo.Add(Field);

            Field.Name="City";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType=DbType.BSTR;
            Field.Lng=200;
            TableInfo.Add(Field);

            Field.Name="State";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType=DbType.BSTR;
            Field.Lng=200;
            TableInfo.Add(Field);

            Field.Name="Zip";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_LONG;
            Field.ODType=DbType.UnsignedInt;
            TableInfo.Add(Field);

            Field.Name="Email";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType=DbType.BSTR;
            Field.Lng=200;
            TableInfo.Add(Field);

            Field.Name="AddInfo";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType=DbType.BSTR;
            Field.Lng=200;
            TableInfo.Add(Field);

            // These column names contain a space; they pair with DateCreated and DateUpdated in
            // stClient only by position (12 and 13), not by name.
            Field.Name="Date Created";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_DATE;
            Field.ODType=DbType.Date;
            Field.Lng=200;
            TableInfo.Add(Field);

            Field.Name="Date Updated";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_DATE;
            Field.ODType=DbType.Date;
            TableInfo.Add(Field);

            // Position 14, which pairs with CF_HomePhone and stClient.HomePhone.
            Field.Name="csHomePhone";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType=DbType.BSTR;
            Field.Lng=200;
            TableInfo.Add(Field);
            
            Field.Name="UserID";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType=DbType.BSTR;
            TableInfo.Add(Field);

            // Position 16 is CF_PW, so the value read and written as stClient.PW goes through the
            // entry named Message.
            Field.Name="Message";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType=DbType.BSTR;
            Field.Lng=200;
            TableInfo.Add(Field);

            // Position 17, which pairs with stClient.SEmail.
            Field.Name="SendEmail";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType=DbType.BSTR;
            Field.Lng=200;
            TableInfo.Add(Field);

            Field.Name="TempUser";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_INT;
            Field.ODType=DbType.Integer;
            TableInfo.Add(Field);

            Field.Name="Question";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType=DbType.BSTR;
            Field.Lng=200;
            TableInfo.Add(Field);

            Field.Name="Response";
            Field.Type=DataBaseProperties.DataBaseFieldType.DB_STRING;
            Field.ODType=DbType.BSTR;
            Field.Lng=200;
            TableInfo.Add(Field);
        }

        /// <summary>
        /// Each value is an index into TableInfo and must follow the Add order in CreateInfo
        /// exactly. A new column needs a matching entry here, a case in both switch blocks and a
        /// GetPole line in both readers, all at the same position.
        /// </summary>
        public enum ClientField
        { CF_ClientID = 0, CF_Alias, CF_FirstName,CF_LastName,CF_Birthday,CF_Sex,
              CF_Street,CF_City,CF_State,CF_Zip,
              CF_Email,CF_AddInfo, CF_DateCreated,CF_DateUpdated,CF_HomePhone,CF_UserID,
              CF_PW,CF_SendEmail,CF_TempUser,CF_Question,CF_Response
        };
        /// <summary>
        /// CreateInfo must run before CheckFields so that TableInfo is already filled when the base
        /// class check runs.
        /// </summary>
        public ClientDB()
        {
            CreateInfo();
            
            CheckFields();

        }

        /// <summary>
        /// Delegates to the CommonDB overload, passing this table's name and the current database
        /// name.
        /// </summary>
        public bool CheckTable()
        {
            return CheckTable(TableName, DataBaseProperties.DataBaseName());
        }

        /// <summary>
        /// A value type, so assigning it or adding it to an ArrayList makes a copy; the readers
        /// depend on this when they reuse one variable for many rows.
        /// </summary>
        [Serializable]
		public struct stClient
        {
            public long  ClientID;
            public string  Alias;
            public string  FirstName;
            public string  LastName;
            public DateTime Birthday;
            public int     Sex;
            public string  Street;
            public string  City;
            public string  State;
            public long    Zip;
            public string  Email;
            public string  AddInfo;
            public DateTime DateCreated;
            public DateTime DateUpdated;
            public string  HomePhone;
            public string  UserID;
            public string  PW;
            public string  SEmail;
            /// <summary>
            /// sName has no column in TableInfo, so none of the read or write methods here touch
            /// it; only the constructor sets it.
            /// </summary>
            public string  sName;
            public int     TempUser;
            public string  Question;
            public string  Response;

            /// <summary>
            /// V is never read. Calling this constructor instead of the default one sets every
            /// string to "" rather than null, and sets Zip to 1 and the three dates to
            /// DateTime.Now.
            /// </summary>
            public stClient(int V)
            {
                ClientID = 0;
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
                AddInfo = "";
                DateCreated = DateTime.Now;
                DateUpdated = DateTime.Now;
                HomePhone = "";
                sName = "";
                UserID = "";
                PW = "";
                SEmail = "";
                TempUser = 0;
                Question = "";
                Response = "";
            }

            /// <summary>
            /// Any non-zero TempUser, including negative values, counts as temporary.
            /// </summary>
            public bool IsTemporaryUser()
            {
                if (this.TempUser == 0) 
                    return false;
                else
                    return true;
            }

            /// <summary>
            /// Uses whole years of 365.25 days, truncated toward zero. For example, 3652.5 days
            /// since Birthday gives 10, and 3652 days gives 9.99, which becomes 9. A Birthday up to
            /// a year in the future also truncates to 0.
            /// </summary>
            public int Age()
            {
                TimeSpan dt;
                dt = DateTime.Now - Birthday;
                return (int) (dt.TotalDays/365.25);
            }

            /// <summary>
            /// A result of zero or less becomes "*". A freshly constructed stClient, whose Birthday
            /// is DateTime.Now, therefore shows "*".
            /// </summary>
            public string GetAge()
            {
                int age=Age();
                if(age>0)
                    return age.ToString();
                else
                    return "*";
            }

            // get clent gender
            public string Gender()
            {
                string S;
                // Only 0 selects the male string; every other value, such as 1, 2 or -1, selects
                // the female string.
                if (Sex == 0  )
                    S=StringRS.GetString(StringID.STR_CM_MALE);
                else
                    S=StringRS.GetString(StringID.STR_CM_FEMALE);
                return S;
            }

            // get clent gender with language
            public string Gender(tLanguage Language)
            {
                string S;
                // The same 0-versus-anything-else rule, with the text looked up in the given
                // language.
                if (Sex == 0  )
                    S=StringRS.GetString(StringID.STR_CM_MALE,Language);
                else
                    S=StringRS.GetString(StringID.STR_CM_FEMALE, Language);
                return S;
            }

            /// <summary>
            /// "Ann" and "Lee" give "Ann Lee"; two empty names give a single space.
            /// </summary>
            public string GetName()
            {
                return FirstName+" "+LastName;
            }

            /// <summary>
            /// "Ann" and "Lee" give "Ann_Lee". Trim removes only outer whitespace, so empty names
            /// still give "_", and inner spaces such as in "Mary Ann" stay.
            /// </summary>
            public string GetFileName()
            {
                string tmp=FirstName+"_"+LastName;
                return tmp.Trim();
            }

        }

        /// <summary>
        /// Replaces the contents of Arr with every client row, sorted by first name, as boxed
        /// stClient values. On error it returns without throwing.
        /// </summary>
        public void GetList(ref ArrayList Arr )
        {
            DConnection Con= new DConnection();

            Con.ConnectionString(DataBaseProperties.DataBaseName());
            try
            {
                string S= "SELECT "+GetAllFields()+" FROM "+TableName+" "+
                    "ORDER BY FirstName ";

                DCommand myCommand = new DCommand(S,Con);
                Con.Open();
                DReader MyDR=myCommand.ExecuteReader();
                // Clearing happens only after the query has run. A failure in the query leaves the
                // caller's old entries in Arr, while a failure part way through the rows leaves
                // the rows read so far.
                Arr.Clear();
                // One variable is refilled for each row; because Arr.Add boxes a copy of the
                // struct, earlier entries are not changed by later rows.
                stClient Client= new stClient(1);
                while (MyDR.Read() )
                {
                    int I=0;
                    // These casts unbox, so GetPole must return exactly a boxed int, string or
                    // DateTime for each position; any other boxed type throws
                    // InvalidCastException, which lands in the catch below.
                    Client.ClientID=(int) DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_ClientID, ref I);
                    Client.Alias=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_Alias, ref I);
                    Client.FirstName=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_FirstName, ref I);
                    Client.LastName=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_LastName,ref I);
                    Client.Birthday=(DateTime)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_Birthday,ref I);
                    Client.Sex=(int)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_Sex,ref I);
                    Client.Street=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_Street,ref I);
                    Client.City=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_City,ref I);
                    Client.State=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_State,ref I);
                    Client.Zip=(int)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_Zip,ref I);
                    Client.Email=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_Email,ref I);
                    Client.AddInfo=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_AddInfo,ref I);
                    Client.DateCreated=(DateTime)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_DateCreated,ref I);
                    Client.DateUpdated=(DateTime)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_DateUpdated,ref I);
                    Client.HomePhone=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_HomePhone,ref I);
                    Client.UserID=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_UserID,ref I);
                    Client.PW=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_PW,ref I);
                    Client.SEmail=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_SendEmail,ref I);
                    Client.TempUser=(int)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_TempUser,ref I);
                    Client.Question=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_Question,ref I);
                    Client.Response=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_Response,ref I);
                    // The password is trimmed of outer whitespace every time it is read, in
                    // GetRecord as well as here.
                    Client.PW=Client.PW.Trim();
                    Arr.Add(Client);			
                }
                MyDR.Close();
                return ;
            }
            catch(Exception ex)
            {
                // Error path: the failure is logged with tag CLDB10, then shown to the user.
                LogFile.Append("CLDB10:"+ex.Message+" Code: GL");
                System.Windows.Forms.MessageBox.Show(StringRS.GetString(StringID.STR_EI)+ex.ToString());
                return ;
            }
            finally
            {
                // Runs on both the normal and the error path, so the connection is closed
                // whichever way the method returns.
                Con.Close();
            }

        }

        /// <summary>
        /// Writes every column except ClientID from Client into the row with the same ClientID. It
        /// returns nothing, so the caller cannot tell whether a row matched or the update failed.
        /// </summary>
        public void UpdateRecord(ref stClient Client )
        {
            DConnection Con= new DConnection();
            Con.ConnectionString(DataBaseProperties.DataBaseName());
            DCommand myCommandUpd;
            // The row is chosen by the numeric ClientID written directly into the text; the SET
            // list comes from the base class helper.
            string S="Update "+TableName+" Set "+GetAllUpdateFields()+ " WHERE "+
                TableName+".ClientID = "+Client.ClientID.ToString();

            myCommandUpd = new DCommand(S,Con);
            // Starts at 1, so ClientID, at position 0, is never bound; this gives 20 parameters in
            // TableInfo order.
            for (int i=1; i<TableInfo.Count; i++)
            {
                object pv = null;
                switch ((ClientField)i)
                {

                    case ClientField.CF_ClientID:
                        pv=Client.ClientID;
                        break;
                    case ClientField.CF_Alias:
                        pv=Client.Alias;
                        break;
                    case ClientField.CF_FirstName:
                        pv=Client.FirstName;
                        break;
                    case ClientField.CF_LastName:
                        pv=Client.LastName;
                        break;
                    case ClientField.CF_Birthday:
                        pv=Client.Birthday;
                        break;
                    case ClientField.CF_Sex:
                        pv=Client.Sex;
                        break;
                    case ClientField.CF_Street:
                        pv=Client.Street;
                        break;
                    case ClientField.CF_City:
                        pv=Client.City;
                        break;
                    case ClientField.CF_State:
                        pv=Client.State;
                        break;
                    case ClientField.CF_Zip:
                        pv=Client.Zip;
                        break;
                    case ClientField.CF_Email:
                        pv=Client.Email;
                        break;
                    case ClientField.CF_AddInfo:
                        pv=Client.AddInfo;
                        break;
                    case ClientField.CF_DateCreated:
                        pv=Client.DateCreated;
                        break;
                    case ClientField.CF_DateUpdated:
                        pv=Client.DateUpdated;
                        break;
                    case ClientField.CF_HomePhone:
                        pv=Client.HomePhone;
                        break;
                    case ClientField.CF_UserID:
                        pv=Client.UserID;
                        break;
                    case ClientField.CF_PW:
                        pv=Client.PW;
                        break;
                    case ClientField.CF_SendEmail:
                        pv=Client.SEmail;
                        break;
                    case ClientField.CF_TempUser:
                        pv=Client.TempUser;
                        break;
                    case ClientField.CF_Question:
                        pv=Client.Question;
                        break;
                    case ClientField.CF_Response:
                        pv=Client.Response;
                        break;
                }

                DataBaseProperties.DataBaseField Field=(DataBaseProperties.DataBaseField) TableInfo[i];
                // For example, i = 17 maps to CF_SendEmail, so pv holds Client.SEmail and the
                // parameter is named "@Par17". @c is the same variable as c; the "@" in the name
                // comes from the string.
                string c="@Par"+i.ToString();
                // The parameter is created with the field's ODType as its value, and that value is
                // replaced by pv on the next line, so the client field is what gets sent.
                myCommandUpd.Command.Parameters.AddWithValue(@c, Field.ODType);
                myCommandUpd.Command.Parameters[@c].Value=pv;
                pv = null;
            }
                

            // Open is outside the try, so a failure to connect reaches the caller uncaught and the
            // Close at the end is skipped.
            Con.Open();
            try
            {
                // The update runs inside a transaction, so a failure in ExecuteNonQuery is rolled
                // back instead of being left half applied.
                DTransaction MyTran= new DTransaction(Con.BeginTransaction());
                try
                {
                    myCommandUpd.Command.Transaction = MyTran.Transaction;
                    myCommandUpd.ExecuteNonQuery();
                    MyTran.Commit();
                }
                catch(Exception e)
                {
                    LogFile.Append("CLDB11:"+e.Message+" Code: UR");
                    MessageBox.Show(e.ToString());
                    MyTran.Rollback();
                }

            }
            catch(Exception ex)
            {
                // Reached when BeginTransaction or Rollback throws; this path only logs, with no
                // message box.
                LogFile.Append("CLDB14:"+ex.Message+" Code: UR");
            }
            Con.Close();
        }

        /// <summary>
        /// Inserts Client as a new row and returns the key read back from the database. It returns
        /// -1 when nothing was inserted or any step failed.
        /// </summary>
        public long AddRecord(ref stClient Client )
        {
            
            long NewClientID=-1;
            DConnection Con= new DConnection();
            Con.ConnectionString(DataBaseProperties.DataBaseName());
            string S=  "Insert INTO "+TableName+" ("+
                GetAllAddFields()+
                ") values ("+
                GetAllAddParFields()+")";
            
            DCommand myCommandInsert = new DCommand(S,Con);

            // Runs on the same connection and transaction as the insert, so it reports the
            // identity value produced by that insert.
            string S1="Select @@IDENTITY ";
            DCommand myCommandCurrentKey = new DCommand(S1,Con);

            // Same binding as in UpdateRecord: ClientID is skipped, and the new key is obtained
            // from the identity query instead of from Client.
            for (int i=1; i<TableInfo.Count; i++)
            {
                object pv = null;
                switch ((ClientField)i)
                {

                    case ClientField.CF_ClientID:
                        pv=Client.ClientID;
                        break;
                    case ClientField.CF_Alias:
                        pv=Client.Alias;
                        break;
                    case ClientField.CF_FirstName:
                        pv=Client.FirstName;
                        break;
                    case ClientField.CF_LastName:
                        pv=Client.LastName;
                        break;
                    case ClientField.CF_Birthday:
                        pv=Client.Birthday;
                        break;
                    case ClientField.CF_Sex:
                        pv=Client.Sex;
                        break;
                    case ClientField.CF_Street:
                        pv=Client.Street;
                        break;
                    case ClientField.CF_City:
                        pv=Client.City;
                        break;
                    case ClientField.CF_State:
                        pv=Client.State;
                        break;
                    case ClientField.CF_Zip:
                        pv=Client.Zip;
                        break;
                    case ClientField.CF_Email:
                        pv=Client.Email;
                        break;
                    case ClientField.CF_AddInfo:
                        pv=Client.AddInfo;
                        break;
                    case ClientField.CF_DateCreated:
                        pv=Client.DateCreated;
                        break;
                    case ClientField.CF_DateUpdated:
                        pv=Client.DateUpdated;
                        break;
                    case ClientField.CF_HomePhone:
                        pv=Client.HomePhone;
                        break;
                    case ClientField.CF_UserID:
                        pv=Client.UserID;
                        break;
                    case ClientField.CF_PW:
                        pv=Client.PW;
                        break;
                    case ClientField.CF_SendEmail:
                        pv=Client.SEmail;
                        break;
                    case ClientField.CF_TempUser:
                        pv=Client.TempUser;
                        break;
                    case ClientField.CF_Question:
                        pv=Client.Question;
                        break;
                    case ClientField.CF_Response:
                        pv=Client.Response;
                        break;
                }
                DataBaseProperties.DataBaseField Field=(DataBaseProperties.DataBaseField) TableInfo[i];
                string c="@Par"+i.ToString();
                myCommandInsert.Command.Parameters.AddWithValue(@c, Field.ODType);
                myCommandInsert.Command.Parameters[@c].Value=pv;
                pv = null;
            }

            Con.Open();
            DTransaction MyTran=null;
            try
            {
                MyTran= new DTransaction(Con.BeginTransaction());
                if(MyTran!=null)
                {
                    try
                    {	

                        myCommandInsert.Command.Transaction = MyTran.Transaction;
                        // Both commands must share the transaction, or the key query would run
                        // outside the uncommitted insert.
                        myCommandCurrentKey.Command.Transaction = MyTran.Transaction;
                        // The key is fetched only when at least one row was inserted. If zero rows
                        // are affected, the else branch commits and the method returns -1.
                        if (myCommandInsert.ExecuteNonQuery()>0)
                        {
                            
                            try {
                                // If reading the key throws, the insert is rolled back and
                                // NewClientID stays -1.
                                NewClientID = myCommandCurrentKey.IntExecuteScalar();
                                MyTran.Commit();
                            }
                            catch(Exception e)
                            {
                                LogFile.Append("CLDB15:"+e.Message+" Code: AR");
                                MessageBox.Show(e.ToString());
                                MyTran.Rollback();
                            }
                        }
                        else
                            MyTran.Commit();
                    }
                    catch(Exception e)
                    {
                        LogFile.Append("CLDB16:"+e.Message+" Code: AR");
                        MessageBox.Show(e.ToString());
                        // Reached when the insert itself throws; nothing is kept and -1 is
                        // returned.
                        MyTran.Rollback();
                    }				
                }	
                }
            catch(Exception ex)
            {
                // Reached when BeginTransaction or Rollback throws; it only logs, and -1 is still
                // returned unless a key had already been assigned.
                LogFile.Append("CLDB15:"+ex.Message+" Code: AR");
            }
            Con.Close();
                return NewClientID;
            }


        /// <summary>
        /// Fills Client from the row whose ClientID equals ID and returns true when such a row
        /// exists.
        /// </summary>
        public bool GetRecord(long ID, ref stClient Client)
        {
            
            bool ret=false;
            DConnection Con= new DConnection();
            Con.ConnectionString(DataBaseProperties.DataBaseName());
            try
            {
                string S= "SELECT "+GetAllFields()+" "+
                    "FROM "+TableName+" "+
                    "WHERE ClientID = "+ID.ToString();

                DCommand myCommand = new DCommand(S,Con);
                Con.Open();
                DReader MyDR=myCommand.ExecuteReader();
                // Only the first row is read. When no row matches, Client is left exactly as
                // passed in and false is returned.
                if (MyDR.Read() )
                {
                    // If a cast fails part way through, the fields assigned before it keep their
                    // new values and the rest keep the caller's values; ret stays false.
                    int I=0;
                    Client.ClientID=(int) DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_ClientID, ref I);
                    Client.Alias=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_Alias, ref I);
                    Client.FirstName=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_FirstName, ref I);
                    Client.LastName=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_LastName,ref I);
                    Client.Birthday=(DateTime)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_Birthday,ref I);
                    Client.Sex=(int)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_Sex,ref I);
                    Client.Street=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_Street,ref I);
                    Client.City=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_City,ref I);
                    Client.State=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_State,ref I);
                    Client.Zip=(int)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_Zip,ref I);
                    Client.Email=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_Email,ref I);
                    Client.AddInfo=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_AddInfo,ref I);
                    Client.DateCreated=(DateTime)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_DateCreated,ref I);
                    Client.DateUpdated=(DateTime)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_DateUpdated,ref I);
                    Client.HomePhone=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_HomePhone,ref I);
                    Client.UserID=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_UserID,ref I);
                    Client.PW=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_PW,ref I);
                    Client.SEmail=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_SendEmail,ref I);
                    Client.TempUser=(int)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_TempUser,ref I);
                    Client.Question=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_Question,ref I);
                    Client.Response=(string)DataBaseProperties.GetPole(ref MyDR, ref TableInfo, (int) ClientField.CF_Response,ref I);
                    Client.PW=Client.PW.Trim();
                    ret=true;
                }
                MyDR.Close();
                return ret;
            }
            catch(Exception ex)
            {
                // Logs with tag CLDB20 and shows the error. ret is still false here unless the
                // failure came after the row was fully read, for example from MyDR.Close.
                LogFile.Append("CLDB20:"+ex.Message+" Code: GR");
                MessageBox.Show(StringRS.GetString(StringID.STR_EI)+ex.ToString());
                return ret;
            }
            finally
            {
                Con.Close();
            }

        }		


        /// <summary>
        /// Deletes the row with this ClientID and returns true only when at least one row was
        /// removed. An ID that matches no row returns false.
        /// </summary>
        public bool DeleteRecord(long ID)
        {
            int ret=0;
            DConnection Con= new DConnection();
            Con.ConnectionString(DataBaseProperties.DataBaseName());

            try
            {
                Con.Open();
                // Runs as a single statement without a transaction.
                string S= "DELETE FROM "+TableName+" WHERE ClientID = "+ID.ToString();

                DCommand myCommand = new DCommand(S,Con);
                ret=myCommand.ExecuteNonQuery();
                return (ret>0);
            }
            catch(Exception ex)
            {
                LogFile.Append("CLDB21:"+ex.Message+" Code: DR");
                MessageBox.Show(StringRS.GetString(StringID.STR_EI)+ex.ToString());
                // ret is assigned only when ExecuteNonQuery returns, so on this path it is still 0
                // and the result is false.
                return (ret>0);
            }
            finally
            {
                Con.Close();
            }
        }

         
        /// <summary>
        /// Removes every row in the table. It returns true when at least one row was deleted, so an
        /// already empty table returns false.
        /// </summary>
        public bool DeleteAllRecord()
        {
            int ret=0;
            DConnection Con= new DConnection();
            Con.ConnectionString(DataBaseProperties.DataBaseName());
            try
            {
                Con.Open();
                string S= "DELETE FROM "+TableName;
                DCommand myCommand = new DCommand(S,Con);
                ret=myCommand.ExecuteNonQuery();
                return (ret>0);
            }
            catch(Exception ex)
            {
                // Logged with tag UDB16 and shown to the user; ret is still 0 here, so the method
                // returns false.
                LogFile.Append("UDB16:"+ex.Message+" Code: GR");
                MessageBox.Show(StringRS.GetString(StringID.STR_EI)+ex.ToString());
                return (ret>0);
            }
            finally
            {
                Con.Close();
            }
        }
    }
}
