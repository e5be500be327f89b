/*
 * Stores and loads test recordings in one database table, using TableInfo as the column list that
 * drives SQL building, parameter binding and field reading. The constructor fills TableInfo
 * through CreateInfo before anything else, because every query and parameter loop indexes
 * TableInfo by DataField position. GetList loads header fields only, while GetRecord also loads
 * the five binary arrays and reports whether RR, ECG and QRS are all present. AddRecord and
 * UpdateRecord turn the struct into positional @ParN parameters. Each method opens its own
 * connection and closes it before returning, logging failures and showing them in a message box.
 */
namespace MISATIA
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Windows.Forms;

	public class DataDB: CommonDB
	{
		/// <summary>
		/// Single table shared by every query in this class.
		/// </summary>
		static string TableName ="TblData";

		// Data fields
		public enum DataField
		{
			/// <summary>
			/// Enum order must match the order in which CreateInfo adds fields to TableInfo,
			/// because the update and insert loops cast a TableInfo index straight to DataField.
			/// </summary>
			DF_DataID,					// Identification
			DF_ClientID,				// Client ID
			DF_TestType ,				// Test Type (see lanvavik.cs) 
			DF_Time ,					// Length of test (Time/Part..)
			DF_SampleRate ,				// Frequency Hz 
			DF_DateCreate ,				// Creation date 
			DF_PartType  ,				// Part Type 
			DF_Note ,					// User notes  
			DF_DeviceType ,				// 0 - default 
			DF_Window ,					// Window for part calculation in sec. 
			DF_RR ,						// Array with RRi 
			DF_ECG,						// Array with ECG signal (mV) 
			DF_QRS,						// Array with QRS 
			DF_Resp,					// Array with respiration 
			DF_Raw						// Array with raw heartbeat intervals
		}

		/// <summary>
		/// Holds one recording: ten scalar header fields plus five sample arrays, with bRespExist
		/// and bRawExist telling whether the optional Resp and Raw arrays were found when loaded.
		/// </summary>
		[Serializable] public struct stData
		{
			public bool bRespExist;		// Existence of Resp
			public bool bRawExist;		// Existence of Raw

			public long DataID;			// Identification
			public long ClientID;		// Client ID
			public int TestType;		// Test Type (see lanvavik.cs) 
			public int Time;			// Length of test (Time/Part..)
			public int SampleRate;		// Frequency Hz 
			public DateTime DateCreate;	// Creation date 
			public int PartType;		// Part Type 
			public string Note;			// User notes  
			public int DeviceType;		// 0 - default 
			public int Window;			// Window for part calculation in sec. 
			public short[] RR;			// Array with RRi 
			public float[] ECG;			// Array with ECG signal (mV) 
			public int[] QRS;			// Array with QRS 
			public float[] Resp;		// Array with respiration 
			public float[] Raw;			// Array with raw heartbeat intervals

			/// <summary>
			/// V is not read; this constructor only exists to give every field a starting value,
			/// with each array set to a one-element placeholder rather than null.
			/// </summary>
			public stData(int V)
			{
				bRespExist = false;
				bRawExist = false;
				DataID = 0;
				ClientID = 0;
				TestType = 0;			
				Time = 0;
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

		/// <summary>
		/// Rebuilds the column list from scratch, one entry per DataField member in the same order,
		/// reusing a single Field variable that is edited and added repeatedly.
		/// </summary>
		void CreateInfo ()
		{
			TableInfo.Clear ();
			DataBaseProperties.DataBaseField	Field;
			Field = new DataBaseProperties.DataBaseField();
			// DataID is the only field with bPrimaryKey set; it is cleared right after so no later
			// column carries it.
			Field.Name = "DataID"; Field.Type = DataBaseProperties.DataBaseFieldType.DB_LONG; Field.ODType = DbType.UnsignedInt; Field.bPrimaryKey = true;
			TableInfo.Add (Field);
			Field.bPrimaryKey = false;
			Field.Name = "ClientID"; Field.Type = DataBaseProperties.DataBaseFieldType.DB_LONG; Field.ODType = DbType.UnsignedInt;
			TableInfo.Add (Field);
		
			Field.Name = "TestType"; Field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; Field.ODType = DbType.SmallInt;
			TableInfo.Add (Field);
			Field.Name = "Time"; Field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; Field.ODType = DbType.SmallInt;
			TableInfo.Add (Field);
			Field.Name = "SampleRate"; Field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; Field.ODType = DbType.SmallInt;
			TableInfo.Add (Field);
			Field.Name = "DateCreate"; Field.Type = DataBaseProperties.DataBaseFieldType.DB_DATE; Field.ODType = DbType.Date;
			TableInfo.Add (Field);
			Field.Name = "PartType"; Field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; Field.ODType = DbType.SmallInt;
			TableInfo.Add (Field);
			Field.Name = "Note"; Field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; Field.ODType = DbType.BSTR; Field.Lng = 200;
			TableInfo.Add (Field);
			Field.Name = "DeviceType"; Field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; Field.ODType = DbType.SmallInt;
			TableInfo.Add (Field);
			Field.Name = "Window"; Field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; Field.ODType = DbType.SmallInt;
			TableInfo.Add (Field);
		
			// The five arrays are stored as binary columns; the Type value selects how bytes map
			// back to short, float or int arrays.
			Field.Name = "RR"; Field.Type = DataBaseProperties.DataBaseFieldType.DB_BIN_INT16; Field.ODType = DbType.Binary;
			TableInfo.Add (Field);
			Field.Name = "ECG"; Field.Type = DataBaseProperties.DataBaseFieldType.DB_BIN_FLOAT; Field.ODType = DbType.Binary;
			TableInfo.Add (Field);
			Field.Name = "QRS"; Field.Type = DataBaseProperties.DataBaseFieldType.DB_BIN_INT; Field.ODType = DbType.Binary;
			TableInfo.Add (Field);
			Field.Name = "Resp"; Field.Type = DataBaseProperties.DataBaseFieldType.DB_BIN_FLOAT; Field.ODType = DbType.Binary;
			TableInfo.Add (Field);
			Field.Name = "Raw"; Field.Type = DataBaseProperties.DataBaseFieldType.DB_BIN_FLOAT; Field.ODType = DbType.Binary;
			TableInfo.Add (Field);
		}

		/// <summary>
		/// TableInfo has to be filled before CheckFields runs.
		/// </summary>
		public DataDB() 
		{
			CreateInfo();
			CheckFields();
		}

		// checks table existence or creates new
		public bool CheckTable ()
		{
			// Checks this class's table within the database named by DataBaseProperties.
			return CheckTable (TableName,
				DataBaseProperties.DataBaseName());
		}

		/* get records into Array */
		public void GetList (int ClientID, ref ArrayList Arr, bool bDesc)
		{
			DConnection Conn = new DConnection();
			Conn.ConnectionString ( DataBaseProperties.DataBaseName());
			try
			{
				// Default query returns one client's records newest first; bDesc has no effect on
				// this branch.
				string SQL = "SELECT " + GetAllFields(false) + " FROM " + TableName + " WHERE " + TableName + ".ClientID = " + ClientID.ToString() + " ORDER BY DateCreate DESC";

				// A ClientID of 0 means every client, and only then does bDesc choose between
				// newest-first and oldest-first.
				if (ClientID == 0)
				{
					if (bDesc)	SQL =   "SELECT " + GetAllFields(false) + " FROM " + TableName + " ORDER BY DateCreate DESC";
					else SQL =   "SELECT " + GetAllFields(false) + " FROM " + TableName + " ORDER BY DateCreate ASC";
				}

				DCommand Command = new DCommand(SQL, Conn);
				Conn.Open();
				DReader Reader = Command.ExecuteReader();
				// Arr is cleared only after the reader opens, so a failure in building the query,
				// connecting or executing leaves the caller's list untouched.
				Arr.Clear ();
				// One struct is reused for every row; its arrays stay at the one-element
				// placeholders because only header fields are read here.
				stData Data = new stData(1);
				while (Reader.Read())
				{
					// get data fields
					int iField = 0;
					Data.DataID = (int)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_DataID, ref iField);
					Data.ClientID = (int)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_ClientID, ref iField);
					Data.TestType = (int)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_TestType, ref iField);
					Data.Time = (int)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_Time, ref iField);
					Data.SampleRate = (int)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_SampleRate, ref iField);
					Data.DateCreate = (DateTime)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_DateCreate, ref iField);
					Data.PartType = (int)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_PartType, ref iField);
					Data.Note = (string)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_Note, ref iField);
					Data.DeviceType = (int)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_DeviceType, ref iField);
					Data.Window = (int)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_Window, ref iField);
					// Adding a struct to an ArrayList boxes a copy, so reusing Data on the next
					// row does not change entries already added.
					Arr.Add (Data);
				}
				Reader.Close();
			}
			catch (Exception exp)
			{
				// Errors are logged and shown, not rethrown; the caller gets whatever Arr held at
				// that point.
				lanvavik.LogFile.Append ("DDB10:" + exp.Message + " Code: GL");
				MessageBox.Show(lanvavik.StringRS.GetString(lanvavik.StringID.MSG_CANNOT_OPEN_XDATABASE) +  exp.ToString());
			}
			finally
			{
				Conn.Close();
			}
		}

		/* get full record info */
		public bool GetRecord (int ClientID, ref stData Data)
		{
			bool bUsable = false;
			DConnection Conn = new DConnection();
			Conn.ConnectionString ( DataBaseProperties.DataBaseName());
			try
			{
				// Despite its name, the ClientID argument is matched against DataID, so this loads
				// one record by its own identifier.
				string SQL = "SELECT " + GetAllFields(true) + " FROM " + TableName + " WHERE " + 
					TableName + ".DataID = " + ClientID.ToString();
				DCommand Command = new DCommand(SQL, Conn);
				Conn.Open();
				DReader Reader = Command.ExecuteReader();

				// Reset before reading, so a record without Resp reports false even if Data held
				// an earlier true.
				Data.bRespExist = false;

				if (Reader.Read())
				{
					// get data fields
					int iField = 0;
					Data.DataID = (int)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_DataID, ref iField);
					Data.ClientID = (int)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_ClientID, ref iField);
					Data.TestType = (int)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_TestType, ref iField);
					Data.Time = (int)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_Time, ref iField);
					Data.SampleRate = (int)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_SampleRate, ref iField);
					Data.DateCreate = (DateTime)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_DateCreate, ref iField);
					Data.PartType = (int)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_PartType, ref iField);
					Data.Note = (string)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_Note, ref iField);
					Data.DeviceType = (int)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_DeviceType, ref iField);
					Data.Window = (int)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_Window, ref iField);

					// RR array
					Data.RR = (short []) DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_RR, ref iField);
					// ECG array
					Data.ECG = (float []) DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_ECG, ref iField);
					// QRS array
					Data.QRS = (int []) DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_QRS, ref iField);

					// Resp array
					Data.Resp = (float []) DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_Resp, ref iField);

					// Raw array
					Data.Raw = (float []) DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)DataField.DF_Raw, ref iField);

					// The record counts as usable only when RR, ECG and QRS were all returned; for
					// example, missing RR and QRS logs "DDB121: Code: NORRQR" and leaves bUsable
					// false.
					if ( (Data.RR != null) && (Data.ECG != null) && (Data.QRS != null) )
					{
						bUsable = true;
					}
					else
					{
						string Code = "DDB121: Code: NO";
						if (Data.RR == null) Code += "RR";
						if (Data.ECG == null) Code += "EC";
						if (Data.QRS == null) Code += "QR";
						lanvavik.LogFile.Append (Code);
					}

					// check physiologic data

					if (Data.Resp != null)	Data.bRespExist = true;
					if (Data.Raw != null)	Data.bRawExist = true;

				}
				else
				{
					// No row with that DataID: Data keeps its prior values except bRespExist, and
					// false is returned.
					lanvavik.LogFile.Append ("DDB122: Code: CNTRD");
				}
				Reader.Close();
			}
			catch (Exception exp)
			{
				lanvavik.LogFile.Append ("DDB11:" + exp.Message + " Code: GR");
				MessageBox.Show(lanvavik.StringRS.GetString(lanvavik.StringID.MSG_CANNOT_OPEN_XDATABASE) +  exp.ToString());
			}
			finally
			{
				Conn.Close();
			}
			// check if data is usable
			if (!bUsable) lanvavik.LogFile.Append ("DDB11: Code: GDER");
			return bUsable;
		}

		public void UpdateRecord (ref stData Str)
		{
			DConnection Conn = new DConnection();
			Conn.ConnectionString ( DataBaseProperties.DataBaseName());
			DCommand Command = new DCommand (
				"Update " + TableName + " Set " + GetAllUpdateFields() + " WHERE " + TableName + ".DataID = " + Str.DataID.ToString(), Conn);
			// assign parameters
			for (int i=1; i<TableInfo.Count; i++)
			{
				object Field = null;
				switch ( (DataField)i)
				{
					case DataField.DF_DataID:		Field = Str.DataID; break;
					case DataField.DF_ClientID:		Field = Str.ClientID; break;
					case DataField.DF_TestType:	Field = Str.TestType; break;
					case DataField.DF_Time:		Field = Str.Time; break;
					case DataField.DF_SampleRate:	Field = Str.SampleRate; break;
					case DataField.DF_DateCreate:	Field = Str.DateCreate; break;
					case DataField.DF_PartType:	Field = Str.PartType; break;
					case DataField.DF_Note:		Field = Str.Note; break;
					case DataField.DF_DeviceType:	Field = Str.DeviceType; break;
					case DataField.DF_Window:		Field = Str.Window; break;

					case DataField.DF_RR:		Field = DataBaseProperties.getByteArrayFromInt16Array(Str.RR); break;

					case DataField.DF_ECG:		Field = DataBaseProperties.getByteArrayFromFloatArray(Str.ECG); break;

					case DataField.DF_QRS:		Field = DataBaseProperties.getByteArrayFromIntArray(Str.QRS); break;
	
					// A null Resp is written as four zero bytes instead of null.
					case DataField.DF_Resp:
						if (Str.Resp != null)
							Field = DataBaseProperties.getByteArrayFromFloatArray(Str.Resp);
						else Field = new byte [4];
						break;

					case DataField.DF_Raw:
						if (Str.Raw != null)
							Field = DataBaseProperties.getByteArrayFromFloatArray(Str.Raw);
						else Field = new byte [4];
						break;
				}
				DataBaseProperties.DataBaseField			TInfo = (DataBaseProperties.DataBaseField)TableInfo [i];
				// Parameters are named by TableInfo index, so their order must match the
				// placeholders produced by GetAllUpdateFields.
				string				Par = "@Par" + i.ToString();
				// The DbType object passed here only creates the parameter; its value is replaced
				// on the next line by the real field.
				Command.Command.Parameters.AddWithValue (Par, TInfo.ODType);
				Command.Command.Parameters[Par].Value = Field;
				Field = null;
			}			
			// Opening happens outside the try, so a connection failure is not caught here and
			// reaches the caller.
			Conn.Open();
			try
			{
				Command.ExecuteNonQuery ();
			}
			catch (Exception exp)
			{
				lanvavik.LogFile.Append ("DDB12:" + exp.Message + " Code: UR");
				MessageBox.Show ( exp.ToString());
			}
			Conn.Close ();
		}

		public bool AddRecord (ref stData Str, ref long ID)
		{
			// ID stays -1 unless the insert affects a row and the identity query succeeds.
			ID = -1;
			int Res = 0;
			DConnection Conn = new DConnection();
			Conn.ConnectionString ( DataBaseProperties.DataBaseName());
			DCommand Command = new DCommand (
				"Insert INTO " + TableName + " (" + GetAllAddFields() + ") values (" + GetAllAddParFields() + ")", Conn);
			// @@IDENTITY returns the last identity value generated on this connection, so this
			// must run on the same open connection right after the insert.
			DCommand IDComm = new DCommand (
				"Select @@IDENTITY ", Conn);
			// assign parameters
			for (int i=1; i<TableInfo.Count; i++)
			{
				object Field = null;
				switch ( (DataField)i)
				{
					case DataField.DF_DataID:		Field = Str.DataID; break;
					case DataField.DF_ClientID:		Field = Str.ClientID; break;
					case DataField.DF_TestType:	Field = Str.TestType; break;
					case DataField.DF_Time:		Field = Str.Time; break;
					case DataField.DF_SampleRate:	Field = Str.SampleRate; break;
					case DataField.DF_DateCreate:	Field = Str.DateCreate; break;
					case DataField.DF_PartType:	Field = Str.PartType; break;
					case DataField.DF_Note:		Field = Str.Note; break;
					case DataField.DF_DeviceType:	Field = Str.DeviceType; break;
					case DataField.DF_Window:		Field = Str.Window; break;

					case DataField.DF_RR:		Field = DataBaseProperties.getByteArrayFromInt16Array(Str.RR); break;

					case DataField.DF_ECG:		Field = DataBaseProperties.getByteArrayFromFloatArray(Str.ECG); break;

					case DataField.DF_QRS:		Field = DataBaseProperties.getByteArrayFromIntArray(Str.QRS); break;
	
					case DataField.DF_Resp:		Field = DataBaseProperties.getByteArrayFromFloatArray(Str.Resp); break;

					case DataField.DF_Raw:		Field = DataBaseProperties.getByteArrayFromFloatArray(Str.Raw); break;
				}
				DataBaseProperties.DataBaseField			TInfo = (DataBaseProperties.DataBaseField)TableInfo [i];
				string				Par = "@Par" + i.ToString();
				Command.Command.Parameters.AddWithValue (Par, TInfo.ODType);
				Command.Command.Parameters[Par].Value = Field;
				Field = null;
			}			
			Conn.Open();
			try
			{
				Res = Command.ExecuteNonQuery ();
				// The identity is read only after a successful insert; its own failure is logged
				// but does not undo the insert.
				if (Res > 0)
				{
					try
					{
						ID = IDComm.IntExecuteScalar ();
					}
					catch (Exception exp)
					{
						lanvavik.LogFile.Append ("DDB14:" + exp.Message + " Code: AR");
						MessageBox.Show ( exp.ToString());
					}
				}
			}
			catch (Exception exp)
			{
				lanvavik.LogFile.Append ("DDB15:" + exp.Message + " Code: AR");
				MessageBox.Show ( exp.ToString());
			}
			Conn.Close ();
			// True means a row was inserted even when ID could not be fetched and is still -1.
			return (Res > 0);
		}

		/* get number of sessions for Client */
		public string GetSessionsNmb (long ClientID, ref ArrayList Arr)
		{
			// Counts entries in Arr whose ClientID matches; every entry must be a boxed stData or
			// the cast throws. Three matches give "3".
			int Cnt = 0;
			for (int i=0; i<Arr.Count; i++)
			{
				if (ClientID == ((DataDB.stData)Arr[i]).ClientID)
				{
					// count
					Cnt++;
				}
			}
			if (Cnt>0)
			{
				return Cnt.ToString();
			}
			// A single space rather than "0" when the client has no entries.
			return " ";
		}


		/// <summary>
		/// Returns true only when at least one row was deleted; no match or an exception gives
		/// false.
		/// </summary>
		public bool DeleteRecord (long ID)
		{
			int Res = 0;
			DConnection Conn = new DConnection();
			Conn.ConnectionString ( DataBaseProperties.DataBaseName());
			try
			{
				Conn.Open();
				string SQL = "DELETE FROM " + TableName + " WHERE DataID = " + ID.ToString();
				DCommand Command = new DCommand(SQL, Conn);
				Res = Command.ExecuteNonQuery();
			}
			catch (Exception exp)
			{
				lanvavik.LogFile.Append ("DDB16:" + exp.Message + " Code: DR");
				MessageBox.Show(lanvavik.StringRS.GetString(lanvavik.StringID.MSG_CANNOT_OPEN_XDATABASE) +  exp.ToString());
			}
			finally
			{
				Conn.Close();
			}
			return Res>0;
		}

		/// <summary>
		/// Deletes every record belonging to one client; true when at least one row was removed.
		/// </summary>
		public bool DeleteClientRecords (long ID)
		{
			int Res = 0;
			DConnection Conn = new DConnection();
			Conn.ConnectionString ( DataBaseProperties.DataBaseName());
			try
			{
				Conn.Open();
				string SQL = "DELETE FROM " + TableName + " WHERE ClientID = " + ID.ToString();
				DCommand Command = new DCommand(SQL, Conn);
				Res = Command.ExecuteNonQuery();
			}
			catch (Exception exp)
			{
				lanvavik.LogFile.Append ("DDB18:" + exp.Message + " Code: DCR");
				MessageBox.Show(lanvavik.StringRS.GetString(lanvavik.StringID.MSG_CANNOT_OPEN_XDATABASE) +  exp.ToString());
			}
			finally
			{
				Conn.Close();
			}
			return Res>0;
		}


		/* return true if db file exist */
		public override bool DBExist()
		{
			// Existence is judged only by the database file being on disk, not by the table being
			// present.
			return System.IO.File.Exists (
				DataBaseProperties.GetDataBaseName ());
		}
	}
}
