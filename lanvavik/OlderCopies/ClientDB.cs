/*
 * Reads, lists, inserts, updates and deletes client rows in one OleDb table, moving each row
 * between the database and the stClient struct. CreateInfo fills the inherited TableInfo list with
 * one entry per column, and the ClientField enum follows the same order. The read methods fetch
 * columns by their TableInfo position, and the write methods turn each loop index into a
 * ClientField to pick the struct member to bind. Each method opens its own connection from
 * DataBaseProperties.DataBaseName() and closes it before returning. Errors are shown in a message
 * box rather than passed to the caller.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Collections;

namespace lanvavik
{
	/// <summary>
	/// Column layout lives in TableInfo, inherited from CommonDB, so every method here depends on
	/// CreateInfo having run in the constructor.
	/// </summary>
	public class ClientDB : CommonDB
	{
		public ClientDB()
		{
			// CreateInfo runs before CheckFields so that TableInfo already holds the full column
			// list when CheckFields is called.
			CreateInfo ();
			CheckFields ();
		}
		/// <summary>
		/// One client row in memory. Because this is a struct, assigning it or adding it to an
		/// ArrayList boxes or copies it, so changing a copy does not change the stored one.
		/// </summary>
		public struct stClient
		{
			public Int64 ClientID;
			public string Alias;
			public string FirstName;
			public string LastName;
			public DateTime Birthday;
			/// <summary>
			/// Sex 0 is read as male by Gender; any other value is read as female.
			/// </summary>
			public int Sex;
			public string Street;
			public string City;
			public string State;
			/// <summary>
			/// Zip is held as a number, so leading zeros in a postal code are not kept.
			/// </summary>
			public Int64 Zip;
			public string Email;
			public string AddInfo;
			public DateTime DateCreated;
			public DateTime DateUpdated;
			public string HomePhone;
			public string UserID;
			public string PW;
			public string SEmail;
			public string sName;
			/// <summary>
			/// TempUser is a flag where any value other than 0 counts as a temporary user.
			/// </summary>
			public int TempUser;
			public string Question;
			public string Response;

			/// <summary>
			/// Sets every string to "", both record dates and Birthday to the current time, Sex and
			/// TempUser to 0 and Zip to 1, so no member is left null when the record is saved.
			/// </summary>
			public stClient (int V)
			{
				ClientID = 0;
				Alias = "";
				FirstName = "";
				LastName = "";
				Birthday = DateTime.Now;
				Sex = 0;
				Street = "";
				City  = "";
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

			public bool IsTemporaryUser () 
			{
				if (TempUser == 0) return false;
				return true;
			}
			
			/// <summary>
			/// Whole years since Birthday, found by dividing elapsed days by 365.25 and cutting off
			/// the fraction: 3652 days gives 9.998, so the result is 9. A Birthday in the future
			/// gives zero or a negative number.
			/// </summary>
			public int Age() 
			{
				TimeSpan span = DateTime.Now - Birthday;
				int age = (int) (span.TotalDays / 365.25);
				return age;
			}

			/// <summary>
			/// Shows "*" instead of a number when Age is 0 or negative, such as for a Birthday left
			/// at its default of the current time.
			/// </summary>
			public string GetAge () 
			{
				int t = Age ();
				if ( t > 0)  return t.ToString ();
				return "*";
			}

			/// <summary>
			/// Returns the localized male or female text from StringRS in the current language; the
			/// overload below takes the language as an argument.
			/// </summary>
			public string Gender () 
			{
				if (Sex == 0) 
					return StringRS.GetString (StringID.ID_TR_MALE);
				return StringRS.GetString (StringID.ID_TR_FEMALE);
			}

			public string Gender (tLanguage Language) 
			{
				if (Sex == 0) 
					return StringRS.GetString (StringID.ID_TR_MALE, Language);
				return StringRS.GetString (StringID.ID_TR_FEMALE, Language);
			}

			/// <summary>
			/// Joins the names with one space, so two empty names give a single space rather than
			/// an empty string.
			/// </summary>
			public string GetName ()
			{
				return FirstName + " " + LastName;
			}	

		}
		private static string TableName = "TblClient";
		
		/// <summary>
		/// Member order must match the order of TableInfo entries in CreateInfo: UpdateRecord and
		/// AddRecord cast their loop index to this enum, so inserting or moving a member here
		/// without doing the same there binds values to the wrong columns.
		/// </summary>
		public enum ClientField 
		{
			CF_ClientID			,
			CF_Alias			,
			CF_FirstName		,
			CF_LastName			,
			CF_Birthday			,
			CF_Sex				,
			CF_Street			,
			CF_City				,
			CF_State			,
			CF_Zip				,
			CF_Email			,
			CF_AddInfo			,
			CF_DateCreated		,
			CF_DateUpdated		,
			CF_HomePhone		,
			CF_UserID			,
			CF_PW				,
			CF_SendEmail		,
			CF_TempUser			,
			CF_Question			,
			CF_Response
		}
		/// <summary>
		/// Builds the column list in the order the readers and writers rely on: position 0 is the
		/// ClientID primary key and positions 1 to 20 follow ClientField.
		/// </summary>
		private void CreateInfo() 
		{
			DataBaseProperties.DataBaseField S;
			// One DataBaseField variable is reused for every column, so any property not set for
			// an entry keeps the value from the entry before it.
			S = new DataBaseProperties.DataBaseField ();
			// Clearing first keeps a repeated call from adding the columns twice.
			TableInfo.Clear();
			S.Name		= "ClientID";
			S.Type		= DataBaseProperties.DataBaseFieldType.DB_LONG;
			S.ODType	= OleDbType.UnsignedInt;
			S.bPrimaryKey = true;
			S.Lng = 0;
			TableInfo.Add (S);

			// bPrimaryKey is turned off once here and stays off for all later columns.
			S.bPrimaryKey = false;
			S.Name		= "Alias";
			S.Type		= DataBaseProperties.DataBaseFieldType.DB_STRING;
			S.ODType	= OleDbType.BSTR;
			S.Lng = 200;
			TableInfo.Add (S);

			S.Name		= "FirstName";
			S.Type		= DataBaseProperties.DataBaseFieldType.DB_STRING;
			S.ODType	= OleDbType.BSTR;
			S.Lng = 200;
			TableInfo.Add (S);

			S.Name		= "LastName";
			S.Type		= DataBaseProperties.DataBaseFieldType.DB_STRING;
			S.ODType	= OleDbType.BSTR;
			S.Lng = 200;
			TableInfo.Add (S);

			// Lng is not set for this column, so it keeps 200 from LastName; Sex, Zip, Date
			// Updated, UserID and TempUser carry over 200 in the same way.
			S.Name		= "Birthday";
			S.Type		= DataBaseProperties.DataBaseFieldType.DB_DATE;
			S.ODType	= OleDbType.Date;
			TableInfo.Add (S);

			S.Name		= "Sex";
			S.Type		= DataBaseProperties.DataBaseFieldType.DB_INT16;
			S.ODType	= OleDbType.SmallInt;
			TableInfo.Add (S);

			S.Name		= "Street";
			S.Type		= DataBaseProperties.DataBaseFieldType.DB_STRING;
			S.ODType	= OleDbType.BSTR;
			S.Lng = 200;
			TableInfo.Add (S);

			S.Name		= "City";
			S.Type		= DataBaseProperties.DataBaseFieldType.DB_STRING;
			S.ODType	= OleDbType.BSTR;
			S.Lng = 200;
			TableInfo.Add (S);

			S.Name		= "State";
			S.Type		= DataBaseProperties.DataBaseFieldType.DB_STRING;
			S.ODType	= OleDbType.BSTR;
			S.Lng = 200;
			TableInfo.Add (S);

			S.Name		= "Zip";
			S.Type		= DataBaseProperties.DataBaseFieldType.DB_LONG;
			S.ODType	= OleDbType.UnsignedInt;
			TableInfo.Add (S);

			S.Name		= "Email";
			S.Type		= DataBaseProperties.DataBaseFieldType.DB_STRING;
			S.ODType	= OleDbType.BSTR;
			S.Lng = 200;
			TableInfo.Add (S);

			S.Name		= "AddInfo";
			S.Type		= DataBaseProperties.DataBaseFieldType.DB_STRING;
			S.ODType	= OleDbType.BSTR;
			S.Lng = 200;
			TableInfo.Add (S);
			
			S.Name		= "Date Created";
			S.Type		= DataBaseProperties.DataBaseFieldType.DB_DATE;
			S.ODType	= OleDbType.Date;
			S.Lng = 200;
			TableInfo.Add (S);

			S.Name		= "Date Updated";
			S.Type		= DataBaseProperties.DataBaseFieldType.DB_DATE;
			S.ODType	= OleDbType.Date;
			TableInfo.Add (S);

			S.Name		= "csHomePhone";
			S.Type		= DataBaseProperties.DataBaseFieldType.DB_STRING;
			S.ODType	= OleDbType.BSTR;
			S.Lng = 200;
			TableInfo.Add (S);

			S.Name	= "UserID";
			S.Type	= DataBaseProperties.DataBaseFieldType.DB_STRING;
			S.ODType= OleDbType.BSTR;
			TableInfo.Add (S);

			// The column at position 16 is named Message but carries the PW member of stClient, as
			// the readers and ClientField.CF_PW show.
			S.Name	= "Message";
			S.Type	= DataBaseProperties.DataBaseFieldType.DB_STRING;
			S.ODType= OleDbType.BSTR;
			S.Lng = 200;
			TableInfo.Add (S);

			S.Name	= "SendEmail";
			S.Type	= DataBaseProperties.DataBaseFieldType.DB_STRING;
			S.ODType= OleDbType.BSTR;
			S.Lng = 200;
			TableInfo.Add (S);

			S.Name	= "TempUser";
			S.Type	= DataBaseProperties.DataBaseFieldType.DB_INT;
			S.ODType= OleDbType.Integer;
			TableInfo.Add (S);

			S.Name	= "Question";
			S.Type	= DataBaseProperties.DataBaseFieldType.DB_STRING;
			S.ODType= OleDbType.BSTR;
			S.Lng = 200;
			TableInfo.Add (S);

			S.Name	= "Response";
			S.Type	= DataBaseProperties.DataBaseFieldType.DB_STRING;
			S.ODType= OleDbType.BSTR;
			S.Lng = 200;
			TableInfo.Add (S);
		}

 
		/// <summary>
		/// Passes this table's name and the connection string to the CommonDB overload.
		/// </summary>
		public bool CheckTable () 
		{
			return CheckTable (ClientDB.TableName,DataBaseProperties.DataBaseName ());
		}

		/// <summary>
		/// Replaces the contents of Arr with every client row ordered by first name, each stored as
		/// a boxed stClient.
		/// </summary>
		public void GetList (ref ArrayList Arr) 
		{
			LogFile.Append ("Client GL0");
				
			OleDbConnection	conn = new OleDbConnection ();
			conn.ConnectionString = DataBaseProperties.DataBaseName ();
			try 
			{
				LogFile.Append ("Client GL1");
				// The SELECT column list comes from GetAllFields, and its order must match
				// TableInfo, because the row is read by position below.
				string SQL = "SELECT " + GetAllFields () + " FROM " + ClientDB.TableName + " ORDER BY FirstName "; 
				OleDbCommand cmd = new OleDbCommand (SQL,conn);
				conn.Open ();
				LogFile.Append ("Client GL2");
				OleDbDataReader rd = cmd.ExecuteReader ();
				// Clearing happens only after the reader opens, so if the connection or query
				// fails Arr keeps its earlier contents.
				Arr.Clear ();
				// One struct is reused for every row; each Arr.Add boxes a copy, so later rows do
				// not overwrite earlier entries.
				stClient C = new stClient (1);
				int StartIndex;
				while (rd.Read ()) 
				{
					// StartIndex goes back to 0 for each row and is passed by ref so GetPole can
					// move it along the row; its final value is written to the log.
					StartIndex = 0;
					LogFile.Append ("Client GLR A");
					// The value from GetPole is unboxed as Int32, which needs the boxed value to
					// be exactly an int, and is then widened to Int64; a value of another type
					// throws InvalidCastException, which the catch below handles.
					C.ClientID				=  (Int32) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 0,ref StartIndex);
					C.Alias					= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 1,ref StartIndex);
					C.FirstName				= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 2,ref StartIndex);
					C.LastName				= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 3,ref StartIndex);
					C.Birthday				=   (DateTime) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 4,ref StartIndex);
					C.Sex					=  (Int32) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 5,ref StartIndex);
					C.Street					= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 6,ref StartIndex);
					C.City					= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 7,ref StartIndex);
					C.State					= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 8,ref StartIndex);
					C.Zip					=  (Int32) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 9,ref StartIndex);
					C.Email					= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 10,ref StartIndex);
					C.AddInfo				= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 11,ref StartIndex);
					C.DateCreated			=   (DateTime) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 12,ref StartIndex);
					C.DateUpdated			=   (DateTime) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 13,ref StartIndex);
					C.HomePhone				= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 14,ref StartIndex);
					C.UserID				= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 15,ref StartIndex);
					C.PW					= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 16,ref StartIndex);
					C.SEmail				= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 17,ref StartIndex);
					C.TempUser				= (int) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 18,ref StartIndex);
					C.Question				= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 19,ref StartIndex);
					C.Response				= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 20,ref StartIndex);
					// The password is trimmed, so trailing padding stored with the column is
					// removed before it is compared or shown.
					C.PW = C.PW.Trim ();
					LogFile.Append ("Client GLR B "+StartIndex);
					Arr.Add (C);
				}
				rd.Close ();
			}
			catch (Exception Ex) 
			{
				// Any failure is shown to the user and logged; rows added before the failure stay
				// in Arr.
				MessageBox.Show (StringRS.GetString (StringID.ID_FAILED_TO_CONNECT) + Ex.ToString ());
				LogFile.Append ("Client GLR "+ StringRS.GetString (StringID.ID_FAILED_TO_CONNECT) + Ex.ToString ());
			}
			finally 
			{	
				conn.Close ();
			}
			LogFile.Append ("Client GL E");

		}

		/// <summary>
		/// Writes every column except ClientID to the row whose ClientID equals Client.ClientID.
		/// </summary>
		public void UpdateRecord (ref stClient Client) 
		{
			OleDbConnection	conn = new OleDbConnection ();
			conn.ConnectionString = DataBaseProperties.DataBaseName ();
			
			// The ID goes into the WHERE clause as text; GetAllUpdateFields supplies the SET list
			// that the parameters below must match.
			string SQL = "Update " + ClientDB.TableName + " Set " + GetAllUpdateFields () + " WHERE " + ClientDB.TableName + ".ClientID = " + Client.ClientID.ToString () ; 
			OleDbCommand odbC = new OleDbCommand (SQL,conn);

			// The loop starts at 1 so the primary key is never in the SET list. OleDb binds
			// parameters by position, so the @Par names matter less than adding them in TableInfo
			// order.
			for (int xxx = 1;xxx < TableInfo.Count ; xxx ++) 
			{
				object O = null;
				switch ((ClientField) xxx) 
				{
					case ClientField.CF_ClientID		:	O =  Client.ClientID	; break;
					case ClientField.CF_Alias			:	O =  Client.Alias		; break;
					case ClientField.CF_FirstName		:	O =  Client.FirstName	; break;
					case ClientField.CF_LastName		:	O =  Client.LastName	; break;
					case ClientField.CF_Birthday		:	O =  Client.Birthday	; break;
					case ClientField.CF_Sex				:   O =  Client.Sex			; break;
					case ClientField.CF_Street			:   O =  Client.Street		; break;
					case ClientField.CF_City			:   O =  Client.City		; break;
					case ClientField.CF_State			:   O =  Client.State		; break;
					case ClientField.CF_Zip				: 	O =  Client.Zip			; break;	
					case ClientField.CF_Email			:   O =  Client.Email		; break;
					case ClientField.CF_AddInfo			:   O =  Client.AddInfo		; break;
					case ClientField.CF_DateCreated		:   O =  Client.DateCreated		; break;
					case ClientField.CF_DateUpdated		:   O =  Client.DateUpdated		; break;
					case ClientField.CF_HomePhone		:   O =  Client.HomePhone	; break;
					case ClientField.CF_UserID			:   O =  Client.UserID	; break;
					case ClientField.CF_PW				:   O =  Client.PW	; break;
					case ClientField.CF_SendEmail			:   O =  Client.SEmail	; break;
					case ClientField.CF_TempUser				:   O =  Client.TempUser		; break;
					case ClientField.CF_Question				:   O =  Client.Question		; break;
					case ClientField.CF_Response				:   O =  Client.Response		; break;
				}
				DataBaseProperties.DataBaseField pd =	(DataBaseProperties.DataBaseField) TableInfo[xxx];
				string parameter = "@Par"+xxx;
				// Each parameter takes the OleDb type from its TableInfo entry, so a struct member
				// must box to a value that type can accept.
				odbC.Parameters.Add(parameter,pd.ODType);
				odbC.Parameters[parameter].Value = O;
				O = null;
			}
			// Opening the connection is outside the try, so a failure to connect is thrown to the
			// caller instead of shown.
			conn.Open ();
			try 
			{
				int z = odbC.ExecuteNonQuery ();
			}
			catch (OleDbException Ex) 
			{
				MessageBox.Show  (Ex.ToString ());
			}
			conn.Close ();

		}

		/// <summary>
		/// Inserts Client as a new row and returns the new ClientID, or -1 if the insert affected
		/// no row or the ID could not be read.
		/// </summary>
		public Int64 AddRecord (ref stClient Client) 
		{
			Int64 ClientID = -1;

			OleDbConnection	conn = new OleDbConnection ();
			conn.ConnectionString = DataBaseProperties.DataBaseName ();
			
			string SQL = "Insert INTO " + ClientDB.TableName + " (" + GetAllAddFields () + 
				") values (" + GetAllAddParFields () + ")"; 
			
			OleDbCommand cmdAdd = new OleDbCommand (SQL,conn);

			// @@IDENTITY returns the last identity made on this connection, so it is run on the
			// same open connection right after the insert and before the connection is closed.
			OleDbCommand cmdGetID = new OleDbCommand ("Select @@IDENTITY ",conn);

			// As in UpdateRecord, ClientID is left out, so the database assigns it, and the
			// parameters follow TableInfo order to match GetAllAddParFields.
			for (int xxx = 1;xxx < TableInfo.Count ; xxx ++) 
			{
				object O = null;

				switch ((ClientField) xxx) 
				{
					case ClientField.CF_ClientID		:	O =  Client.ClientID	; break;
					case ClientField.CF_Alias			:	O =  Client.Alias		; break;
					case ClientField.CF_FirstName		:	O =  Client.FirstName	; break;
					case ClientField.CF_LastName		:	O =  Client.LastName	; break;
					case ClientField.CF_Birthday		:	O =  Client.Birthday	; break;
					case ClientField.CF_Sex				:   O =  Client.Sex			; break;
					case ClientField.CF_Street			:   O =  Client.Street		; break;
					case ClientField.CF_City			:   O =  Client.City		; break;
					case ClientField.CF_State			:   O =  Client.State		; break;
					case ClientField.CF_Zip				: 	O =  Client.Zip			; break;	
					case ClientField.CF_Email			:   O =  Client.Email		; break;
					case ClientField.CF_AddInfo			:   O =  Client.AddInfo		; break;
					case ClientField.CF_DateCreated		:   O =  Client.DateCreated		; break;
					case ClientField.CF_DateUpdated		:   O =  Client.DateUpdated		; break;
					case ClientField.CF_HomePhone		:   O =  Client.HomePhone	; break;
					case ClientField.CF_UserID			:   O =  Client.UserID	; break;
					case ClientField.CF_PW				:   O =  Client.PW	; break;
					case ClientField.CF_SendEmail			:   O =  Client.SEmail	; break;
					case ClientField.CF_TempUser				:   O =  Client.TempUser		; break;
					case ClientField.CF_Question				:   O =  Client.Question		; break;
					case ClientField.CF_Response				:   O =  Client.Response		; break;
				}
				DataBaseProperties.DataBaseField pd =	(DataBaseProperties.DataBaseField) TableInfo[xxx];
				string parameter = "@Par"+xxx;
				cmdAdd.Parameters.Add(parameter,pd.ODType);
				cmdAdd.Parameters[parameter].Value = O;
				O = null;
			}
			conn.Open ();
			try 
			{
				int z = cmdAdd.ExecuteNonQuery ();
				if (z > 0) 
				{
					try 
					{
						object O =cmdGetID.ExecuteScalar ();
						// The boxed type of the identity depends on the back end: with Form1.bSQL
						// set it comes as Decimal and is converted, so 42m becomes 42; otherwise
						// it must already be a boxed int.
						if (Form1.bSQL)
						{
							ClientID =  (int) (Decimal)  O;
						}
						else
						{
							ClientID =  (int) O;
						}
					}
					catch (Exception Exx) 
					{
						MessageBox.Show (Exx.ToString ()); 
					}
				}

			}
			catch (OleDbException Ex) 
			{
				MessageBox.Show  (Ex.ToString ());
			}
			conn.Close ();
			return ClientID;
		}

		/// <summary>
		/// Loads the row with the given ID into Client and returns true; returns false when no row
		/// matches or an error occurs.
		/// </summary>
		public bool GetRecord (Int64 ID, ref stClient Client) 
		{
			bool bRes = false;

			OleDbConnection	conn = new OleDbConnection ();
			conn.ConnectionString = DataBaseProperties.DataBaseName ();
			try 
			{
				string SQL = "SELECT " + GetAllFields () + " FROM " + ClientDB.TableName + " WHERE ClientID = " + ID.ToString ();
				OleDbCommand cmd = new OleDbCommand (SQL,conn);
				conn.Open ();
				OleDbDataReader rd = cmd.ExecuteReader ();
				// Only the first matching row is read; if none matches, Client is left as the
				// caller passed it.
				if (rd.Read ()) 
				{
					int StartIndex = 0;
					// Fields are assigned one by one, so a cast that fails partway leaves Client
					// holding a mix of new and earlier values while the method returns false.
					Client.ClientID				=  (Int32) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 0,ref StartIndex);
					Client.Alias				= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 1,ref StartIndex);
					Client.FirstName			= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 2,ref StartIndex);
					Client.LastName				= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 3,ref StartIndex);
					Client.Birthday				=   (DateTime) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 4,ref StartIndex);
					Client.Sex					=  (Int32) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 5,ref StartIndex);
					Client.Street				= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 6,ref StartIndex);
					Client.City					= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 7,ref StartIndex);
					Client.State				= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 8,ref StartIndex);
					Client.Zip					=  (Int32) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 9,ref StartIndex);
					Client.Email				= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 10,ref StartIndex);
					Client.AddInfo				= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 11,ref StartIndex);
					Client.DateCreated			=   (DateTime) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 12,ref StartIndex);
					Client.DateUpdated			=   (DateTime) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 13,ref StartIndex);
					Client.HomePhone			= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 14,ref StartIndex);
					Client.UserID				= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 15,ref StartIndex);
					Client.PW					= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 16,ref StartIndex);
					Client.SEmail				= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 17,ref StartIndex);
					Client.TempUser				= (int) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 18,ref StartIndex);
					Client.Question				= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 19,ref StartIndex);
					Client.Response				= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 20,ref StartIndex);
					Client.PW = Client.PW.Trim ();
					bRes = true;
				}
				rd.Close ();
			}
			catch (Exception Ex) 
			{
				// Unlike GetList, this failure is shown but not written to the log.
				MessageBox.Show (StringRS.GetString (StringID.ID_FAILED_TO_CONNECT) + Ex.ToString ());
			}
			finally 
			{	
				conn.Close ();
			}
			return bRes;
		}

		/// <summary>
		/// Returns true when at least one row was deleted; an unknown ID and a failed connection
		/// both give false.
		/// </summary>
		public bool DeleteRecord (Int64 ID) 
		{
			int nRes = 0;

			OleDbConnection	conn = new OleDbConnection ();
			conn.ConnectionString = DataBaseProperties.DataBaseName ();
			try 
			{
				conn.Open ();
				string SQL = "DELETE FROM " + ClientDB.TableName + " WHERE ClientID = " + ID.ToString ();
				OleDbCommand cmd = new OleDbCommand (SQL,conn);
				nRes = cmd.ExecuteNonQuery ();
			}
			catch (Exception Ex) 
			{
				MessageBox.Show (StringRS.GetString (StringID.ID_FAILED_TO_CONNECT) + Ex.ToString ());
			}
			finally 
			{	
				conn.Close ();
			}
			return nRes > 0;
		}
	}
}
