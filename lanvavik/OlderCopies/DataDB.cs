/*
 * Stores and loads measurement records in the TblData table over OleDb. The constructor fills the
 * inherited TableInfo list with one column entry per DataField member, in enum order, and every
 * reader and writer below indexes TableInfo by those enum values, so the list and the enum must
 * stay in step. GetList and GetRecord build SELECT text, pull each column through
 * DataBaseProperties.GetPole and fill stData values. AddRecord and UpdateRecord bind one parameter
 * per column after DataID. Each method opens and closes its own connection from
 * DataBaseProperties.DataBaseName() and shows most failures in a message box rather than throwing;
 * in UpdateRecord and AddRecord an exception from Open or from building parameters reaches the
 * caller.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;


namespace lanvavik
{
    /// <summary>
    /// One instance describes the TblData columns in TableInfo, and its instance methods then read,
    /// write and delete rows of that table using that description.
    /// </summary>
    public class DataDB : CommonDB
    {
        /// <summary>
        /// Used in every SQL string built below and passed to the base CheckTable, so renaming the
        /// table means changing only this value.
        /// </summary>
        private static string TableName = "TblData";

        /// <summary>
        /// One TblData row held as a value type; GetRecord and UpdateRecord take it by ref so the
        /// caller's own copy is filled or read. bRespExist and bRawExist have no column in
        /// CreateInfo and are set only by GetRecord.
        /// </summary>
        public struct stData
        {
            public long DataID;
            public long ClientID;
            public int TestType;
            public int Time;
            public int SampleRate;
            public DateTime DateCreate;
            public int PartType;
            public String Note;
            public int DeviceType;
            public int Window;
            public Int16[] RR;
            public float[] ECG;
            public int[] QRS;
            //
            // additional fields
            //
            public float[] Resp;
            public Boolean  bRespExist;
            public Boolean  bRawExist;
            public float[] Raw;

            /// <summary>
            /// V is never read. Every array field gets a one-element array, so a freshly built
            /// stData has no null arrays, and AddRecord's converters receive those arrays rather
            /// than null.
            /// </summary>
            public stData(int V)
            {
                bRespExist = false;
                bRawExist  = false;

                DataID = 0;
                ClientID = 0;
                TestType = 0;
                Time = 0;
                SampleRate = 0;
                DateCreate = System.DateTime.Now;
                PartType = 0;
                Note = "";
                DeviceType = 0;
                Window = 0;
                RR = new Int16[1];
                ECG = new float[1];
                QRS = new int[1];

                Resp = new float[1];
                Raw = new float[1];
            }
        }

        /// <summary>
        /// Each value (DF_DataID = 0 through DF_Raw = 14) is the index of its column in TableInfo,
        /// and UpdateRecord and AddRecord cast their loop index back to this enum, so inserting or
        /// reordering a member shifts every later column.
        /// </summary>
        public enum DataField : int

        {
            DF_DataID,
            DF_ClientID,
            DF_TestType,
            DF_Time,
            DF_SampleRate,
            DF_DateCreate,
            DF_PartType,
            DF_Note,
            DF_DeviceType,
            DF_Window,
            DF_RR,
            DF_ECG,
            DF_QRS,
            DF_Resp,
            DF_Raw        
        }

        /// <summary>
        /// Clears TableInfo and appends fifteen entries in DataField order. One bfield variable is
        /// reused for all of them, so a setting made for one entry stays on the variable for the
        /// following entries until it is set again.
        /// </summary>
        private void CreateInfo()
        {
            DataBaseProperties.DataBaseField bfield = new DataBaseProperties.DataBaseField();
            TableInfo.Clear();

            //
            // DataID
            //
            bfield.Name = "DataID";
            bfield.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
            bfield.ODType = OleDbType.UnsignedInt;
            // Only DataID is flagged as primary key; the flag is cleared again before ClientID
            // because bfield is reused.
            bfield.bPrimaryKey = true;
            TableInfo.Add(bfield);

            //
            // ClientID - long
            //
            bfield.bPrimaryKey = false;
            bfield.Name = "ClientID";
            bfield.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
            bfield.ODType = OleDbType.UnsignedInt;
            TableInfo.Add(bfield);

            //
            // TestType - int
            //
            bfield.Name = "TestType";
            bfield.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            bfield.ODType = OleDbType.SmallInt;
            TableInfo.Add(bfield);

            //
            // Time - int
            //
            bfield.Name = "Time";
            bfield.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            bfield.ODType = OleDbType.SmallInt;
            TableInfo.Add(bfield);

            //
            // SampleRate - int
            //
            bfield.Name = "SampleRate";
            bfield.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            bfield.ODType = OleDbType.SmallInt;
            TableInfo.Add(bfield);
            //
            // Date - DateTime
            //
            bfield.Name = "DateCreate";
            bfield.Type = DataBaseProperties.DataBaseFieldType.DB_DATE;
            bfield.ODType = OleDbType.Date;
            TableInfo.Add(bfield);

             //
            // PartType - int
            //
            bfield.Name = "PartType";
            bfield.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            bfield.ODType = OleDbType.SmallInt;
            TableInfo.Add(bfield);           

             //
            // Note - string
            //
            bfield.Name = "Note";
            bfield.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            bfield.ODType = OleDbType.BSTR;
            // Note is the only entry given a length; Lng stays 200 on the variable for every entry
            // added after this one.
            bfield.Lng = 200;
            TableInfo.Add(bfield);           
 
             //
            // DeviceType - int
            //
            bfield.Name = "DeviceType";
            bfield.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            bfield.ODType = OleDbType.SmallInt;
            TableInfo.Add(bfield);                      
 
            
             //
            // Window - int
            //
            bfield.Name = "Window";
            bfield.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            bfield.ODType = OleDbType.SmallInt;
            TableInfo.Add(bfield);

            //
            // RR - binary
            //
            bfield.Name = "RR";
            // RR, ECG, QRS, Resp and Raw are all Binary columns; their DB_BIN_ types give the
            // element type, matching the byte-array converters used for each of them in
            // UpdateRecord and AddRecord.
            bfield.Type = DataBaseProperties.DataBaseFieldType.DB_BIN_INT16;
            bfield.ODType = OleDbType.Binary;
            TableInfo.Add(bfield);

            //
            // ECG - binary
            //
            bfield.Name = "ECG";
            bfield.Type = DataBaseProperties.DataBaseFieldType.DB_BIN_FLOAT;
            bfield.ODType = OleDbType.Binary;
            TableInfo.Add(bfield);

            //
            // QRS - binary
            //
            bfield.Name = "QRS";
            bfield.Type = DataBaseProperties.DataBaseFieldType.DB_BIN_INT;
            bfield.ODType = OleDbType.Binary;
            TableInfo.Add(bfield);

            //
            // Resp - binary
            bfield.Name = "Resp";
            bfield.Type = DataBaseProperties.DataBaseFieldType.DB_BIN_FLOAT;
            bfield.ODType = OleDbType.Binary;
            TableInfo.Add(bfield);

            //
            // Raw - binary
            bfield.Name = "Raw";
            bfield.Type = DataBaseProperties.DataBaseFieldType.DB_BIN_FLOAT;
            bfield.ODType = OleDbType.Binary;
            TableInfo.Add(bfield);
        }

        /// <summary>
        /// TableInfo is filled by CreateInfo before CheckFields runs, so that call sees this
        /// table's columns rather than an empty list.
        /// </summary>
        public DataDB() : base()
        {
            CreateInfo();

            CheckFields();
        }

        public Boolean CheckTable()
        {
            // DataBaseName() is the same string every method here uses as its connection string.
            return CheckTable(TableName, DataBaseProperties.DataBaseName());
        }

    /// <summary>
    /// Replaces Arr's contents with stData values holding only DataID through Window; the binary
    /// columns are not read here. Errors are shown in a message box and the connection is closed in
    /// the finally block.
    /// </summary>
    public void GetList(int ClientID, ref ArrayList Arr, bool bDesc)
        {
            OleDbConnection con = new OleDbConnection();

            con.ConnectionString = DataBaseProperties.DataBaseName();

            try
            {
                string strSQL;

                //
                // Prepare SQL string
                //
                strSQL =
                  "SELECT " +
                  GetAllFields(false) +
                   " FROM " +
                  TableName + " WHERE " + TableName + ".ClientID = " + ClientID.ToString() + " ORDER BY DateCreate DESC";

                // ClientID 0 means every client; only in that case does bDesc pick the sort order.
                // A nonzero ClientID is always sorted newest first by DateCreate.
                if (ClientID == 0)
                {
                    if (bDesc)
                        strSQL = "SELECT " +
                            GetAllFields(false) +
                             " FROM " +
                            TableName + " ORDER BY DateCreate DESC";
                    else
                        strSQL = "SELECT " +
                            GetAllFields(false) +
                             " FROM " +
                            TableName + " ORDER BY DateCreate ASC";
                }
                OleDbCommand cmd = new OleDbCommand(strSQL, con);

                con.Open();

                OleDbDataReader rs = cmd.ExecuteReader();
                // The list is cleared only after the query has run, so a failure in Open or
                // ExecuteReader leaves Arr as it was.
                Arr.Clear();
                // stRecord is reused for every row; ArrayList.Add boxes a copy, so the scalar
                // fields stay separate per entry, but every entry keeps the same one-element
                // arrays created by this constructor call.
                stData stRecord = new stData(1);
                int counter;
                while (rs.Read())
                {
                    // counter restarts at zero per row and is passed by ref to each GetPole call,
                    // which are made in column order.
                    counter = 0;
                    // GetPole returns an object; the (int) unbox needs the boxed value to be
                    // exactly an int, otherwise an InvalidCastException ends the loop and is
                    // reported by the catch below.
                    stRecord.DataID      = (int)DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_DataID, ref counter);
                    stRecord.ClientID    = (int)DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_ClientID, ref counter);
                    stRecord.TestType    = (int)DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_TestType, ref counter);
                    stRecord.Time        = (int)DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_Time, ref counter);
                    stRecord.SampleRate  = (int)DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_SampleRate, ref counter);
                    stRecord.DateCreate  = (DateTime)DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_DateCreate, ref counter);
                    stRecord.PartType    = (int)DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_PartType, ref counter);
                    stRecord.Note        = (String)DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_Note, ref counter);
                    stRecord.DeviceType  = (int)DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_DeviceType, ref counter);
                    stRecord.Window      = (int)DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_Window, ref counter);
       
                    Arr.Add(stRecord);
                }

                //
                // Release resources
                //
                rs.Close();
            }
            catch (Exception ep)
            {
                MessageBox.Show(StringRS.GetString(StringID.ID_FAILED_TO_CONNECT) + ep.ToString()); //Failed to Connect to data source
            }

            finally
            {
                con.Close();
            }
        }
        //
        //   Return - if the measurement exist
        //
        public bool GetRecord(int ClientID, ref stData Data)
        {
            Boolean Etv = false;
            OleDbConnection con = new OleDbConnection();

            con.ConnectionString = DataBaseProperties.DataBaseName();

            try
            {
                string strSQL;

                //
                // Prepare SQL string
                //
                strSQL =
                  "SELECT " +
                  GetAllFields(true) +
                   " FROM " +
                  TableName + " WHERE " + TableName + ".DataID = " + ClientID.ToString();

                OleDbCommand cmd = new OleDbCommand(strSQL, con);

                con.Open();

                OleDbDataReader rs = cmd.ExecuteReader();

                // Reset before reading so a true left in Data from an earlier call does not
                // survive when no row is found; if no row is found, the other fields of Data are
                // left unchanged.
                Data.bRespExist = false;
                Data.bRawExist = false;

                // Only the first returned row is read.
                if (rs.Read())
                {
                    int counter;
                    counter = 0;
                    Data.DataID     = (int)DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_DataID, ref counter);
                    Data.ClientID = (int)DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_ClientID, ref counter);
                    Data.TestType = (int)DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_TestType, ref counter);
                    Data.Time = (int)DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_Time, ref counter);
                    Data.SampleRate = (int)DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_SampleRate, ref counter);
                    Data.DateCreate = (DateTime)DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_DateCreate, ref counter);
                    Data.PartType = (int)DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_PartType, ref counter);
                    Data.Note = (String)DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_Note, ref counter);
                    Data.DeviceType = (int)DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_DeviceType, ref counter);
                    Data.Window = (int)DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_Window, ref counter);
                    Data.RR = (Int16[])DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_RR, ref counter);
                    Data.ECG = (float[])DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_ECG, ref counter);
                    Data.QRS = (int[])DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_QRS, ref counter);
                    Data.Resp = (float[])DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_Resp, ref counter);
                    Data.Raw  = (float[])DataBaseProperties.GetPole(ref rs, ref TableInfo, (int)DataField.DF_Raw, ref counter);

                    // Etv becomes true only when all three arrays came back non-null; Resp and Raw
                    // do not affect the return value and set only their flags.
                    if ((Data.RR != null) && (Data.ECG != null) && (Data.QRS != null))
                    {
                        Etv = true;
                    }

                    if (Data.Resp != null)
                    {
                        Data.bRespExist = true;
                    }

                    if (Data.Raw != null )
                    {
                        Data.bRawExist = true;
                    }
                }
                //
                // Release resources
                //
                rs.Close();
            }
            catch (Exception ep)
            {
                MessageBox.Show(StringRS.GetString(StringID.ID_FAILED_TO_CONNECT) + ep.ToString()); //Failed to Connect to data source
            }

            finally
            {
                con.Close();
            }
            return Etv; 
        }

        /// <summary>
        /// Writes every column except DataID to the row whose DataID equals Str.DataID. If no row
        /// has that DataID, nothing changes and no error is shown because the affected count is not
        /// checked.
        /// </summary>
        public void UpdateRecord(ref stData Str)
        {

            OleDbConnection con = new OleDbConnection();

            con.ConnectionString = DataBaseProperties.DataBaseName();

            //
            // Prepare SQL string
            //
            OleDbCommand cmd =
                new OleDbCommand( "Update "+ TableName + 
                                    " Set " + GetAllUpdateFields() + 
                                    " WHERE " + TableName + ".DataID = " + Str.DataID.ToString(), //64 bit!
                                  con);

            object par;
            // Starts at 1 so DataID, entry 0, is never bound as a parameter and appears only in
            // the WHERE text. fld is advanced at the end of the body.
            for(int fld=1;fld<TableInfo.Count;)
            {
                par = null;
                switch((DataField)fld)
                {
                case DataField.DF_DataID:
                      par = Str.DataID; 
                      break;    
                case DataField.DF_ClientID:
                      par = Str.ClientID; 
                      break;    
                case DataField.DF_TestType:
                      par = Str.TestType; 
                      break;    
                case DataField.DF_Time:
                      par = Str.Time; 
                      break;    
                case DataField.DF_SampleRate:
                      par = Str.SampleRate; 
                      break;    
                case DataField.DF_DateCreate:
                      par = Str.DateCreate; 
                      break;    
                case DataField.DF_PartType:
                      par = Str.PartType; 
                      break;    
                case DataField.DF_Note:
                      par = Str.Note; 
                      break;    
                case DataField.DF_DeviceType:
                      par = Str.DeviceType; 
                      break;    
                case DataField.DF_Window:
                      par = Str.Window;
                      break;
                case DataField.DF_RR:
                      par = DataBaseProperties.getByteArrayFromInt16Array(Str.RR);
                      break;
                case DataField.DF_ECG:
                      par = DataBaseProperties.getByteArrayFromFloatArray(Str.ECG);
                      break;
                case DataField.DF_QRS:
                      par = DataBaseProperties.getByteArrayFromIntArray(Str.QRS);
                      break;
                        case DataField.DF_Resp:
                       // A null Resp is stored as a four-byte array of zeros instead of a null
                       // parameter value; Raw is handled the same way below.
                       if (Str.Resp != null) par = DataBaseProperties.getByteArrayFromFloatArray(Str.Resp);
                       else   par = new byte[4];                            
                        break;
                case DataField.DF_Raw:
                    if (Str.Raw != null)
                        par = DataBaseProperties.getByteArrayFromFloatArray(Str.Raw);
                    else par = new byte[4];
                        break;
                }
                DataBaseProperties.DataBaseField fldInfo = (DataBaseProperties.DataBaseField)TableInfo[fld];
                // OleDb text commands bind parameters by position, not by name, so the order of
                // these Add calls (TableInfo order, from 1 up) must match the order of the
                // placeholders produced by GetAllUpdateFields.
                String parName = "@Par"+fld.ToString();//Par1 etc.
                cmd.Parameters.Add(parName, fldInfo.ODType);
                cmd.Parameters[parName].Value = par;             
                par = null;             
                fld++;
            }
            // Open is outside the try, so a connection failure here is thrown to the caller
            // instead of being shown in a message box.
            con.Open();

            try
            {

                int cnt = cmd.ExecuteNonQuery();
            }
            catch (OleDbException err)
            {
                MessageBox.Show(err.ToString());
            }
            con.Close();

        }

        /// <summary>
        /// Inserts Str as a new row and returns true when the insert affected at least one row. ID
        /// receives the identity value read back on success, or stays -1 if that read fails.
        /// </summary>
        public Boolean AddRecord(ref stData Str, ref long ID)
        {
            // -1 marks "no identity read" for the caller.
            ID = -1;
            int CountSuccess=0;
            OleDbConnection con = new OleDbConnection();
            con.ConnectionString = DataBaseProperties.DataBaseName();
            //
            // Prepare command string
            //
            OleDbCommand cmdIns =
                new OleDbCommand( "Insert INTO "+ TableName + 
                                  " ("         + GetAllAddFields() + ") " +
                                  " values ("  + GetAllAddParFields() + ")",
                                   con);

            // @@IDENTITY gives the last identity value generated on the current connection, so
            // this command shares con and runs right after the insert, before con is closed.
            OleDbCommand cmdID = new OleDbCommand("Select @@IDENTITY ", con);

            object par;
            // Same column order and parameter binding as UpdateRecord, but Resp and Raw are
            // converted without a null check, so stData values built with the stData(int)
            // constructor pass one-element arrays here.
            for(int fld=1;fld<TableInfo.Count;fld++)
            {
                par = null;
                switch((DataField)fld)
                {
                case DataField.DF_DataID:
                      par = Str.DataID; 
                      break;
                case DataField.DF_ClientID:
                      par = Str.ClientID; 
                      break;
                case DataField.DF_TestType:
                      par = Str.TestType; 
                      break;
                case DataField.DF_Time:
                      par = Str.Time; 
                      break;
                case DataField.DF_SampleRate:
                      par = Str.SampleRate; 
                      break;
                case DataField.DF_DateCreate:
                      par = Str.DateCreate; 
                      break;
                case DataField.DF_PartType:
                      par = Str.PartType; 
                      break;
                case DataField.DF_Note:
                      par = Str.Note; 
                      break;
                case DataField.DF_DeviceType:
                      par = Str.DeviceType; 
                      break;
                case DataField.DF_Window:
                      par = Str.Window; 
                      break;
                case DataField.DF_RR:
                      par = DataBaseProperties.getByteArrayFromInt16Array(Str.RR);
                      break;
                case DataField.DF_ECG:
                      par = DataBaseProperties.getByteArrayFromFloatArray(Str.ECG);
                      break;
                case DataField.DF_QRS:
                      par = DataBaseProperties.getByteArrayFromIntArray(Str.QRS);
                      break;
                case DataField.DF_Resp:
                       par = DataBaseProperties.getByteArrayFromFloatArray(Str.Resp);
                    break;
                case DataField.DF_Raw:
                       par = DataBaseProperties.getByteArrayFromFloatArray(Str.Raw);
                    break;
                }
                DataBaseProperties.DataBaseField fldInfo = (DataBaseProperties.DataBaseField)TableInfo[fld];
                String parName = "@Par"+fld.ToString();//Par1 etc.
                cmdIns.Parameters.Add(parName, fldInfo.ODType);
                cmdIns.Parameters[parName].Value = par;
                par = null;
            }           
 
            con.Open();

            try
            {
                CountSuccess = cmdIns.ExecuteNonQuery();
                if (CountSuccess > 0)
                {
                    object Temp;

                    try
                    {

                        Temp = cmdID.ExecuteScalar();

                        // Form1.bSQL picks how the boxed identity is unboxed: when it is true the
                        // value is expected as a boxed decimal, for example 42m, unboxed to
                        // decimal and then converted to int 42; otherwise it is expected as a
                        // boxed int. An unboxing mismatch throws and is caught below.
                        if (Form1.bSQL)
                        {
                            ID = (int)(decimal)Temp;
                        }
                        else
                        {
                            ID = (int)Temp;
                        }
                    }
                    catch (Exception err)
                    {
                        // An identity read failure is only shown; ID stays -1 while the method
                        // still returns true because the insert itself succeeded.
                        MessageBox.Show(err.ToString());
                    }

                }
            }
            catch (OleDbException err)
            {
                MessageBox.Show(err.ToString());
            }
            con.Close();

            return  (CountSuccess > 0);
        }

        /// <summary>
        /// Counts the entries in Arr whose ClientID equals the argument; every entry must be an
        /// stData or the cast throws. Example: with ClientIDs 5, 7, 5 in Arr, ClientID 5 gives "2"
        /// and ClientID 9 gives " ".
        /// </summary>
        public String GetSessionsNmb(long ClientID, ref ArrayList Arr) 
        {
            int k=0;
            for(int rec=0;rec<Arr.Count;rec++)
            {
                if (ClientID == ((stData)Arr[rec]).ClientID) k++;
            }
            if (k > 0)
            {
                return k.ToString();
            }

            // A single space rather than "0" is returned when no entry matches, including when Arr
            // is empty.
            return " ";

        }
        /// <summary>
        /// Deletes the row whose DataID equals ID; returns true only when at least one row was
        /// removed, so a missing DataID and a caught error both give false.
        /// </summary>
        public Boolean DeleteRecord(long ID)
        {
            int CountSuccess=0;
            OleDbConnection con = new OleDbConnection();
            con.ConnectionString = DataBaseProperties.DataBaseName();
            //
            // Prepare command string
            //
            try
            {
                con.Open();

                string strSQL = "DELETE FROM " + TableName + " WHERE DataID = " + ID.ToString();
                OleDbCommand cmd = new OleDbCommand(strSQL, con);
                CountSuccess = cmd.ExecuteNonQuery();
            }
            catch (Exception ep)
            {
                MessageBox.Show(StringRS.GetString(StringID.ID_FAILED_TO_CONNECT) + ep.ToString()); //Failed to Connect to data source
            }

            finally
            {
                con.Close();
            }
            return (CountSuccess > 0);
        }

        /// <summary>
        /// Deletes every row whose ClientID equals ID. Returns false both on a caught error and
        /// when the client had no rows, so false alone does not mean the delete failed.
        /// </summary>
        public Boolean DeleteClientRecords(long ID)
        {
            int CountSuccess = 0;
            OleDbConnection con = new OleDbConnection();
            con.ConnectionString = DataBaseProperties.DataBaseName();
            //
            // Prepare command string
            //
            try
            {
                con.Open();

                string strSQL = "DELETE FROM " + TableName + " WHERE ClientID = " + ID.ToString();
                OleDbCommand cmd = new OleDbCommand(strSQL, con);
                CountSuccess = cmd.ExecuteNonQuery();
            }
            catch (Exception ep)
            {
                MessageBox.Show(StringRS.GetString(StringID.ID_FAILED_TO_CONNECT) + ep.ToString()); //Failed to Connect to data source
            }

            finally
            {
                con.Close();
            }
            return (CountSuccess > 0);
        }


    }


   
}
