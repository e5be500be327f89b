/*
 * Reads and writes recording rows in the TblData table of the database named by
 * DataBaseProperties.DataBaseName(), moving each row between the stData struct and SQL parameters
 * or reader columns. The constructor fills TableInfo in DataField order, and that index is used
 * everywhere: as the column argument to GetPole, as N in the @ParN parameter names and as the
 * switch case that picks a struct member. Each public method opens its own DConnection, runs one
 * statement and closes it. Most errors go to LogFile and a MessageBox instead of being thrown. The
 * array columns are stored as binary through the DataBaseProperties byte-array converters.
 */
namespace lanvavik
{
   using System;
   using System.Collections;
   using System.Windows.Forms;

   /// <summary>
   /// Summary description for DB.
   /// </summary>
   public class DataDB : CommonDB
   {
      /// <summary>
      /// Holds one TblData row; bRespExist and bRawExist are not columns but flags that GetRecord
      /// sets.
      /// </summary>
      [Serializable]
      public struct stData
      {
         /// <summary>
         /// GetRecord clears this before reading and sets it when Resp comes back non-null.
         /// </summary>
         public bool   bRespExist;
         /// <summary>
         /// GetRecord sets this when Raw comes back non-null.
         /// </summary>
         public bool bRawExist;
         /// <summary>
         /// Declared long, but the readers fill it from an int cast, so only int-range values come
         /// back from the database.
         /// </summary>
         public long   DataID;
         public long   ClientID;
         public int    TestType;
         public int    Time;
         public int    SampleRate;
         public DateTime DateCreate;
         public int    PartType;
         public string Note;
         public int DeviceType;
         public int Window;
         /// <summary>
         /// Stored in the RR column as a DB_BIN_INT16 binary value and read back as short[].
         /// </summary>
         public short[] RR;
         public float[]   ECG;
         public int[]  QRS;
         public float[] Resp;
         public float[] Raw;
         //Constructor
         public stData(int V)
         {
            // V is not read. stData(1) gives non-null one-element arrays, an empty Note and the
            // current time, where default(stData) would leave the arrays and Note null.
            bRespExist  = false;
            bRawExist = false;
            DataID    = 0;
            ClientID  = 0;
            TestType  = 0;
            Time      = 0;
            SampleRate = 0;
            DateCreate = DateTime.Now;
            PartType = 0;
            Note = "";
            DeviceType = 0;
            Window = 0;
            RR = new short[1];
            ECG = new float[1];
            QRS = new int[1];
            Resp = new float[1];
            Raw = new float[1];
         }
      }
      //-----------------------------------------------------------------------------
      //Name field. Name must have only one "Name". 
      //First field is Primary Key
      public enum DataField
      {
         /// <summary>
         /// Each value must equal the index at which CreateInfo adds that column. A new column
         /// therefore needs the same position in CreateInfo, in this enum, and in the switches of
         /// UpdateRecord and AddRecord.
         /// </summary>
         DF_DataID            =0, 
         DF_ClientID          = 1,
         DF_TestType          = 2,
         DF_Time              = 3,
         DF_SampleRate        = 4,
         DF_DateCreate        = 5,
         DF_PartType          = 6,
         DF_Note              = 7,
         DF_DeviceType        = 8,
         DF_Window            = 9,
         DF_RR                = 10,
         DF_ECG               = 11,
         DF_QRS               = 12,
         DF_Resp              = 13,
         DF_Raw               = 14
      }
      //-----------------------------------------------------------------------------
      static string TableName = "TblData"; 
      //-----------------------------------------------------------------------------
      private void CreateInfo()
      {
         // One DataBaseField value is reused for all columns, and each Add stores the values Str
         // holds at that moment. Fields that are not reassigned carry over to later columns.
         DataBaseProperties.DataBaseField Str = new DataBaseProperties.DataBaseField();
         //Create info
         TableInfo.Clear();
         //--- DataID
         Str.Name = "DataID";
         Str.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
         // DataID is index 0 and the only primary key; AddRecord and UpdateRecord never bind it,
         // since their loops start at 1.
         Str.ODType = DbType.UnsignedInt;
         Str.bPrimaryKey = true;
         TableInfo.Add(Str);
         // Cleared right after the first Add so that later columns do not inherit the primary key
         // flag.
         Str.bPrimaryKey = false;
         //--- ClientID
         Str.Name = "ClientID";
         Str.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
         Str.ODType = DbType.UnsignedInt;
         TableInfo.Add(Str);
         //--- TestType
         Str.Name = "TestType";
         Str.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
         Str.ODType = DbType.SmallInt;
         TableInfo.Add(Str);
         //--- Time
         Str.Name = "Time";
         Str.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
         Str.ODType = DbType.SmallInt;
         TableInfo.Add(Str);
         //--- SampleRate
         Str.Name = "SampleRate";
         Str.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
         Str.ODType = DbType.SmallInt;
         TableInfo.Add(Str);
         //--- DateCreate
         Str.Name = "DateCreate";
         Str.Type = DataBaseProperties.DataBaseFieldType.DB_DATE;
         Str.ODType = DbType.Date;
         TableInfo.Add(Str);
         //--- PartType
         Str.Name = "PartType";
         Str.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
         Str.ODType = DbType.SmallInt;
         TableInfo.Add(Str);
         //--- Note
         Str.Name = "Note";
         Str.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
         // BSTR is the type DataBaseType.CheckFields maps to NVarChar when bSql is set.
         Str.ODType = DbType.BSTR;
         // Lng is never reset, so every column added after Note also carries 200.
         Str.Lng = 200;
         TableInfo.Add(Str);
         //--- DeviceType
         Str.Name = "DeviceType";
         Str.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
         Str.ODType = DbType.SmallInt;
         TableInfo.Add(Str);
         //--- Window
         Str.Name = "Window";
         Str.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
         Str.ODType = DbType.SmallInt;
         TableInfo.Add(Str);
         //--- RR
         Str.Name = "RR";
         // The DB_BIN_* kind records the element type of the stored array: short for RR, float for
         // ECG, Resp and Raw, and int for QRS, matching the casts in GetRecord.
         Str.Type = DataBaseProperties.DataBaseFieldType.DB_BIN_INT16;
         Str.ODType = DbType.Binary;
         TableInfo.Add(Str);
         //--- ECG
         Str.Name = "ECG";
         Str.Type = DataBaseProperties.DataBaseFieldType.DB_BIN_FLOAT;
         Str.ODType = DbType.Binary;
         TableInfo.Add(Str);
         //--- QRS
         Str.Name = "QRS";
         Str.Type = DataBaseProperties.DataBaseFieldType.DB_BIN_INT;
         Str.ODType = DbType.Binary;
         TableInfo.Add(Str);
         //--- Resp
         Str.Name = "Resp";
         Str.Type = DataBaseProperties.DataBaseFieldType.DB_BIN_FLOAT;
         Str.ODType = DbType.Binary;
         TableInfo.Add(Str);
         //--- Raw
         Str.Name = "Raw";
         Str.Type = DataBaseProperties.DataBaseFieldType.DB_BIN_FLOAT;
         Str.ODType = DbType.Binary;
         TableInfo.Add(Str);

      }
      //-----------------------------------------------------------------------------
      public DataDB()
      {
         // CreateInfo must fill TableInfo first, because CheckFields is then run on the finished
         // list.
         CreateInfo();   
         CheckFields();
      }
      public bool CheckTable()
      {
         // Passes the fixed table name and the current connection string to the base class
         // overload.
         return CheckTable(TableName, DataBaseProperties.DataBaseName());
      }

      //-----------------------------------------------------------------------------
      public void GetList(int ClientID, ref ArrayList Arr, bool bDesc)
      {
         // Each call makes and closes its own connection, so no connection is held between calls.
         DConnection Conn = new DConnection();
         Conn.ConnectionString(DataBaseProperties.DataBaseName());
         try
         {
            // By default only rows of the given client are selected, newest first, and bDesc is
            // ignored. For ClientID 5 the text ends "WHERE TblData.ClientID = 5 ORDER BY
            // DateCreate DESC".
            string SQLQ = "SELECT " + GetAllFields(false) + " FROM " + TableName + " WHERE " + TableName + ".ClientID = " + ClientID.ToString() + " ORDER BY DateCreate DESC";
            // ClientID 0 selects every client's rows, and only in that case does bDesc choose
            // between newest first and oldest first.
            if (ClientID == 0)
            {
               if (bDesc)
                  SQLQ = "SELECT " + GetAllFields(false) + " FROM " + TableName + " ORDER BY DateCreate DESC";
               else
                  SQLQ = "SELECT " + GetAllFields(false) + " FROM " + TableName + " ORDER BY DateCreate ASC";
            }
           
            DCommand Command = new DCommand(SQLQ, Conn);
            Conn.Open();
            DReader OReader = Command.ExecuteReader();
            
            // Arr is cleared only after the query has started, so if the open or the query fails,
            // Arr keeps its earlier contents.
            Arr.Clear();
            // One struct is reused for every row. Adding a struct to the ArrayList boxes a copy,
            // so each element stays separate, and the array fields keep stData(1)'s one-element
            // arrays because this loop never reads them.
            stData Data = new stData(1);
            int Count; 
            while(OReader.Read())
            {
               // Count is reset at the start of each row and passed by ref through every GetPole
               // call for that row.
               Count = 0;
               // GetPole returns object, and each cast must match the boxed type exactly or it
               // throws into the catch below. Only columns up to Window are read here.
               Data.DataID  = (int)DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_DataID, ref Count);
               Data.ClientID  = (int)DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_ClientID, ref Count);
               Data.TestType  = (int)DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_TestType, ref Count);
               Data.Time      = (int)DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_Time, ref Count);
               Data.SampleRate = (int)DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_SampleRate, ref Count);
               Data.DateCreate = (DateTime)DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_DateCreate, ref Count);
               Data.PartType   = (int)DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_PartType, ref Count);
               Data.Note       =  (string)DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_Note, ref Count);
               Data.DeviceType = (int)DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_DeviceType, ref Count);
               Data.Window = (int)DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_Window, ref Count);

               Arr.Add(Data);
            }
            // Reached only when the loop ends normally; the connection is closed in finally on
            // every path.
            OReader.Close();
         }
         catch(Exception e)
         {
                LogFile.Append("DDB10:" + e.Message + " Code: GL" );
                // The exception is shown and not rethrown, so the caller gets back an empty or
                // partly filled list.
                MessageBox.Show((string)StringRS.GetString(StringID.ODBC_DBr) + e.ToString());
         }
         finally
         {
            Conn.Close();
         }
      }
      //-----------------------------------------------------------------------------
      public bool GetRecord(int ClientID, ref stData Data)
      {
         // Becomes true only when a row is found and RR, ECG and QRS are all non-null; Resp and
         // Raw may be missing.
         bool bOK = false;
         DConnection Conn = new DConnection();
         Conn.ConnectionString(DataBaseProperties.DataBaseName());
         try
         {
            // The argument named ClientID is compared with the DataID column, so this fetches a
            // single record by its DataID.
            DCommand Command = new DCommand("SELECT " + GetAllFields(true) + " FROM " + TableName + " WHERE " + TableName + ".DataID = " + ClientID.ToString(), Conn);
            Conn.Open();
            DReader OReader = Command.ExecuteReader();
            // Cleared before the read, so a missing row or a null Resp leaves it false.
            Data.bRespExist = false;
            if (OReader.Read())
            {
               int Count = 0;
               Data.DataID     = (int)DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_DataID, ref Count);
               Data.ClientID    = (int)DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_ClientID, ref Count);
               Data.TestType    = (int)DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_TestType, ref Count);
               Data.Time        = (int)DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_Time, ref Count);
               Data.SampleRate  = (int)DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_SampleRate, ref Count);
               Data.DateCreate  = (DateTime)DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_DateCreate, ref Count);
               Data.PartType    = (int)DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_PartType, ref Count);
               Data.Note        =  (string)DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_Note, ref Count);
               Data.DeviceType  = (int)DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_DeviceType, ref Count);
               Data.Window      = (int)DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_Window, ref Count);
               Data.RR           = (short[])DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_RR, ref Count);
               Data.ECG          = (float[])DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_ECG, ref Count);
               Data.QRS          = (int[])DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_QRS, ref Count);
               Data.Resp         = (float[])DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_Resp, ref Count);
               Data.Raw           = (float[])DataBaseProperties.GetPole(ref OReader, ref TableInfo, (int)DataField.DF_Raw, ref Count);
               // If RR and QRS are null, for example, "DDB121: Code: NORRQR" is logged and false
               // is returned, though Data still holds the other values that were read.
               if ( (Data.RR == null)||(Data.ECG == null)||(Data.QRS == null) )
               {
                  string Str = "DDB121: Code: NO";
                  if (Data.RR == null)
                     Str += "RR";
                  if (Data.ECG == null)
                     Str += "EC";
                  if (Data.QRS == null)
                     Str += "QR";
                  LogFile.Append(Str);
               }
               else
                  bOK = true;
               if (Data.Resp != null)
                  Data.bRespExist = true;
               //----------
               if (Data.Raw != null)
                  Data.bRawExist = true;
            }
            else
            {
               // No row has that DataID; Data is left as passed in, apart from bRespExist.
               LogFile.Append("DDB122: Code: CNTRD" );
            }
            OReader.Close();
         }
         catch(Exception e)
         {
                LogFile.Append("DDB11:" + e.Message + " Code: GR" );
                MessageBox.Show((string)StringRS.GetString(StringID.ODBC_DBr) + e.ToString());
         }
         finally
         {
            Conn.Close();
         }

         // Every failure path, including an exception, adds this second log entry before false is
         // returned.
         if (bOK == false)
         {
            LogFile.Append("DDB11: Code: GDER" );
         }
         return bOK;
      }
      //-----------------------------------------------------------------------------
      public void UpdateRecord(ref stData Str)
      {
         // Unlike GetList and the delete methods, the connection here is opened outside the try,
         // so an exception from Open reaches the caller.
         DConnection Conn = new DConnection();
         Conn.ConnectionString(DataBaseProperties.DataBaseName());
         // The row to change is chosen by Str.DataID; the SET list comes from GetAllUpdateFields
         // in the base class.
         DCommand Command = new DCommand("Update " + TableName + " Set " + GetAllUpdateFields() + " WHERE " + TableName + ".DataID = " + Str.DataID.ToString(), Conn);
         // The loop starts at 1, so the DataID case below is never reached and the key is not
         // among the bound values.
         for (int i = 1; i < TableInfo.Count; i++)
         {
            object Val = null;
            switch (i)
            {
               case (int)DataField.DF_DataID:
                  Val = Str.DataID; break;
               case (int)DataField.DF_ClientID:
                  Val = Str.ClientID; break;
               case (int)DataField.DF_TestType:
                  Val = Str.TestType; break;
               case (int)DataField.DF_Time:
                  Val = Str.Time; break;
               case (int)DataField.DF_SampleRate:
                  Val = Str.SampleRate; break;
               case (int)DataField.DF_DateCreate:
                  Val = Str.DateCreate; break;
               case (int)DataField.DF_PartType:
                  Val = Str.PartType; break;
               case (int)DataField.DF_Note:
                  Val = Str.Note;break;
               case (int)DataField.DF_DeviceType:
                  Val = Str.DeviceType;break;
               case (int)DataField.DF_Window:
                  Val = Str.Window;break;
               case (int)DataField.DF_RR:
                  // RR, ECG and QRS have no null fallback here and go to the converters as they
                  // are.
                  Val = DataBaseProperties.getByteArrayFromInt16Array(Str.RR);break;
               case (int)DataField.DF_ECG:
                  Val = DataBaseProperties.getByteArrayFromFloatArray(Str.ECG);break;
               case (int)DataField.DF_QRS:
                  Val = DataBaseProperties.getByteArrayFromIntArray(Str.QRS);break;
               case (int)DataField.DF_Resp:
                  if (Str.Resp != null)
                     Val = DataBaseProperties.getByteArrayFromFloatArray(Str.Resp);
                  else
                     Val = new byte[]{0, 0, 0, 0}; // Write 0 to indicate that it has no array
                  break;
               case (int)DataField.DF_Raw:
                  if (Str.Raw != null)
                     Val = DataBaseProperties.getByteArrayFromFloatArray(Str.Raw);
                  else
                     Val = new byte[] { 0, 0, 0, 0 }; // Write 0 to indicate that it has no array
                  break;
            }
            DataBaseProperties.DataBaseField Str2 = (DataBaseProperties.DataBaseField)TableInfo[i];
            string PName = "@Par" + i.ToString();
            // AddWithValue gets ODType as its initial value; the next line replaces it with Val.
            // The names @Par1 to @Par14 follow the TableInfo index.
            Command.Command.Parameters.AddWithValue(PName,Str2.ODType);
            Command.Command.Parameters[PName].Value = Val;
            Val = null;
         }
         Conn.Open();
         try
         {
            // An update that matches no row raises no error, and its row count is not checked.
            Command.ExecuteNonQuery();
         }
         catch(Exception e)
         {
                LogFile.Append("DDB12:" + e.Message + " Code: UR" );
                MessageBox.Show(e.ToString());
         }
         // Runs after the catch, so the connection is closed whether or not the update failed.
         Conn.Close();
      }
      //-----------------------------------------------------------------------------
      public bool AddRecord(ref stData Str, ref long ID)
      {
         // ID stays -1 unless a row is inserted and the identity read succeeds.
         ID = -1;
         int ReturnValue = 0;
         DConnection Conn = new DConnection();
         Conn.ConnectionString(DataBaseProperties.DataBaseName());
         DCommand Command = new DCommand("Insert INTO " + TableName + " (" + GetAllAddFields() + ") values (" + GetAllAddParFields() + ")", Conn);
         // Runs on the same connection as the insert, so @@IDENTITY returns the identity value
         // that insert generated.
         DCommand Command1 = new DCommand("Select @@IDENTITY ", Conn);
         for (int i = 1; i < TableInfo.Count; i++)
         {
            object Val = null;
            switch (i)
            {
               case (int)DataField.DF_DataID:
                  Val = Str.DataID; break;
               case (int)DataField.DF_ClientID:
                  Val = Str.ClientID; break;
               case (int)DataField.DF_TestType:
                  Val = Str.TestType; break;
               case (int)DataField.DF_Time:
                  Val = Str.Time; break;
               case (int)DataField.DF_SampleRate:
                  Val = Str.SampleRate; break;
               case (int)DataField.DF_DateCreate:
                  Val = Str.DateCreate; break;
               case (int)DataField.DF_PartType:
                  Val = Str.PartType; break;
               case (int)DataField.DF_Note:
                  Val = Str.Note;break;
               case (int)DataField.DF_DeviceType:
                  Val = Str.DeviceType;break;
               case (int)DataField.DF_Window:
                  Val = Str.Window;break;
               case (int)DataField.DF_RR:
                  Val = DataBaseProperties.getByteArrayFromInt16Array(Str.RR);break;
               case (int)DataField.DF_ECG:
                  Val = DataBaseProperties.getByteArrayFromFloatArray(Str.ECG);break;
               case (int)DataField.DF_QRS:
                  Val = DataBaseProperties.getByteArrayFromIntArray(Str.QRS);break;
               case (int)DataField.DF_Resp:
                  // Resp and Raw go to the converter as they are; the four-zero-byte value
                  // UpdateRecord writes for a null array is not used here.
                  Val = DataBaseProperties.getByteArrayFromFloatArray(Str.Resp);break;
               case (int)DataField.DF_Raw:
                  Val = DataBaseProperties.getByteArrayFromFloatArray(Str.Raw);break;
            }
            DataBaseProperties.DataBaseField Str2 = (DataBaseProperties.DataBaseField)TableInfo[i];
            string PName = "@Par" + i.ToString();
            Command.Command.Parameters.AddWithValue(PName,Str2.ODType);
            Command.Command.Parameters[PName].Value = Val;
            Val = null;
         }
         // Open is outside the try, so a failure to open reaches the caller instead of being
         // logged.
         Conn.Open();
         try
         {
            ReturnValue = Command.ExecuteNonQuery();
            // The identity is fetched only when the insert reports at least one affected row.
            if (ReturnValue > 0)
            {

               try
               {
                  // IntExecuteScalar unboxes a decimal to int, and the result is widened to long.
                  // If this step fails, the insert still counts as a success and ID stays -1.
                  ID = (long)Command1.IntExecuteScalar();
               }
               catch(Exception e)
               {
                      LogFile.Append("DDB14:" + e.Message + " Code: AR" );
                      MessageBox.Show(e.ToString());
               }
            }
         }
         catch(Exception e)
         {
                LogFile.Append("DDB15:" + e.Message + " Code: AR" );
                MessageBox.Show(e.ToString());
         }
         Conn.Close();
         // True means a row was inserted, even if ID could not be read.
         return ReturnValue > 0;
      }
      //-----------------------------------------------------------------------------
      public string GetSessionsNmb(long ClientID, ref ArrayList Arr)
      {
         // Counts the stData entries in Arr whose ClientID matches; every element of Arr must be a
         // boxed stData or the cast throws.
         int Nmb = 0;
         for (int i = 0; i < Arr.Count; i++)
         {
            if (ClientID == ((stData)Arr[i]).ClientID)
               Nmb++;
         }
         // Three matches return "3"; no match returns a single space instead of "0".
         if (Nmb > 0)
            return Nmb.ToString();
         return " ";
      }
      //-----------------------------------------------------------------------------
      public bool DeleteRecord(long ID)
      {
         int ReturnValue = 0;
         DConnection Conn = new DConnection();
         Conn.ConnectionString(DataBaseProperties.DataBaseName());
         try
         {
            Conn.Open();
            // The ID is added to the SQL as number text; the delete affects at most the row with
            // that DataID.
            DCommand Command = new DCommand("DELETE FROM " + TableName + " WHERE DataID = " + ID.ToString(), Conn);
            ReturnValue = Command.ExecuteNonQuery();
         }
         catch(Exception e)
         {
                LogFile.Append("DDB16:" + e.Message + " Code: DR" );
                MessageBox.Show((string)StringRS.GetString(StringID.ODBC_DBr) + e.ToString());
         }
         finally
         {
            Conn.Close();
         }
         // False covers both no matching row and an error, which has already been logged and
         // shown.
         return (ReturnValue > 0);
      }
      //-----------------------------------------------------------------------------
      public bool DeleteClientRecords(long ID)
      {
         int ReturnValue = 0;
         DConnection Conn = new DConnection();
         Conn.ConnectionString(DataBaseProperties.DataBaseName());
         try
         {
            Conn.Open();
            // Removes every record that belongs to the client, and returns true if at least one
            // was deleted.
            DCommand Command = new DCommand("DELETE FROM " + TableName + " WHERE ClientID = " + ID.ToString(), Conn);
            ReturnValue = Command.ExecuteNonQuery();
         }
         catch (Exception e)
         {
                LogFile.Append("DDB18:" + e.Message + " Code: DCR" );
                MessageBox.Show((string)StringRS.GetString(StringID.ODBC_DBr) + e.ToString());
         }
         finally
         {
            Conn.Close();
         }
         return (ReturnValue > 0);
      }
      //-----------------------------------------------------------------------------
      public bool DeleteAllRecords()
      {
         int ReturnValue = 0;
         DConnection Conn = new DConnection();
         Conn.ConnectionString(DataBaseProperties.DataBaseName());
         try
         {
            Conn.Open();
            // With no WHERE clause this empties the table; false is returned when it was already
            // empty or the delete failed.
            DCommand Command = new DCommand("DELETE FROM " + TableName, Conn);
            ReturnValue = Command.ExecuteNonQuery();
         }
         catch(Exception e)
         {
                LogFile.Append("UDB16:" + e.Message + " Code: GR" );
                MessageBox.Show((string)StringRS.GetString(StringID.ODBC_DBr) + e.ToString());
         }
         finally
         {
            Conn.Close();
         }
         return (ReturnValue > 0);
      }
      //-----------------------------------------------------------------------------
   }//end DataDB
}
