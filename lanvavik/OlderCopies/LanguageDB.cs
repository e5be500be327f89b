/*
 * Reads and writes TblLanguage rows, each a LanguageID key, a Tag and a Content text, in the
 * database whose connection string DataBaseProperties.DataBaseNameLG builds from the language code
 * given to the constructor. The constructor builds the inherited TableInfo column list that every
 * method relies on: reads fetch columns through GetPole by TableInfo position, and saves bind one
 * positional parameter per TableInfo entry after the key.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace lanvavik
{
	public class LanguageDB: CommonDB
	{
	
		private static string TableName = "TblLanguage";
        private string Lang = "";

		/// <summary>
		/// CreateInfo has to come before CheckFields so the column list is already in place when
		/// CheckFields runs; Lng is kept in Lang and turned into the connection string by each
		/// method.
		/// </summary>
		public LanguageDB ( string Lng)
		{
            Lang = Lng;
			CreateInfo ();
			CheckFields ();
		}
		public struct stLanguage
		{
			public int	LanguageID;
			public int Tag;
			public string Content;
			public stLanguage (int V) 
			{
				LanguageID = 0;
				Tag = 0;
				Content = "";
			}
		}
		/// <summary>
		/// Values 0, 1 and 2 equal the TableInfo positions from CreateInfo; the save loops cast
		/// their index to this enum to pick the struct member.
		/// </summary>
		public enum LanguageField 
		{
			LG_LanguageID	, 
			LG_Tag	 		,
			LG_Content		
		}

		private void CreateInfo() 
		{
			DataBaseProperties.DataBaseField S;
			S = new DataBaseProperties.DataBaseField ();
			TableInfo.Clear();
			// Only LanguageID is marked as key; bPrimaryKey is cleared before Tag is added, and
			// Lng is set only on the Content entry, to 500.
			S.bPrimaryKey = true;
			S.Name		= "LanguageID";
			S.Type		= DataBaseProperties.DataBaseFieldType.DB_LONG;
			S.ODType	= OleDbType.UnsignedInt;
			TableInfo.Add (S);

			S.bPrimaryKey = false;
			S.Name		= "Tag";
			S.Type		= DataBaseProperties.DataBaseFieldType.DB_INT16;
			S.ODType	= OleDbType.SmallInt;
			TableInfo.Add (S);

			S.Name		= "Content";
			S.Type		= DataBaseProperties.DataBaseFieldType.DB_STRING;
			S.ODType	= OleDbType.BSTR;
			S.Lng = 500;
			TableInfo.Add (S);
		}
		
		public bool CheckTable () 
		{
            return CheckTable (LanguageDB.TableName, DataBaseProperties.DataBaseNameLG (Lang));
		}

		public void GetList (ref ArrayList Arr) 
		{
			OleDbConnection	conn = new OleDbConnection ();
            conn.ConnectionString = DataBaseProperties.DataBaseNameLG (Lang);
			try 
			{
				string SQL = "SELECT " + GetAllFields (false) + " FROM " + LanguageDB.TableName; 
				OleDbCommand cmd = new OleDbCommand (SQL,conn);
				conn.Open ();
				OleDbDataReader rd = cmd.ExecuteReader ();
				// Cleared only after the query has run, so a failure to connect leaves the
				// caller's list unchanged.
				Arr.Clear ();
				stLanguage C = new stLanguage (1);
				int StartIndex;
				while (rd.Read ()) 
				{
					StartIndex = 0;
					C.LanguageID =  (Int32) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 0,ref StartIndex);
					C.Tag		 =  (Int32) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 1,ref StartIndex);
					C.Content	 =  (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 2,ref StartIndex);
					// stLanguage is a struct, so Add boxes a copy and overwriting C for the next
					// row leaves earlier entries intact.
					Arr.Add (C);
				}
				rd.Close ();
			}
			catch (Exception Ex) 
			{
				MessageBox.Show (StringRS.GetString (StringID.ID_FAILED_TO_CONNECT) + Ex.ToString ());
			}
			finally 
			{	
				conn.Close ();
			}
		}

		public void GetRecord (int ID, ref stLanguage Data) 
		{
			OleDbConnection	conn = new OleDbConnection ();
			conn.ConnectionString = DataBaseProperties.DataBaseNameLG (Lang);
			try 
			{
				string SQL = "SELECT " + GetAllFields (true) + " FROM " + LanguageDB.TableName + 
					" WHERE " + LanguageDB.TableName + ".LanguageID = " + ID.ToString () ;
				OleDbCommand cmd = new OleDbCommand (SQL,conn);
				conn.Open ();
				OleDbDataReader rd = cmd.ExecuteReader ();
				// With no row for ID, Data keeps what the caller passed and nothing tells the
				// caller so.
				if (rd.Read ()) 
				{
					int StartIndex = 0;
					Data.LanguageID = (Int32) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 0,ref StartIndex);
					Data.Tag		= (Int32) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 1,ref StartIndex);
					Data.Content	= (string) DataBaseProperties.GetPole (ref rd, ref TableInfo,(int) 2,ref StartIndex);
				}
				rd.Close ();
			}
			catch (Exception Ex) 
			{
				MessageBox.Show (StringRS.GetString (StringID.ID_FAILED_TO_CONNECT) + Ex.ToString ());
			}
			finally 
			{	
				conn.Close ();
			}
		}

		public void UpdateRecord (ref stLanguage Str) 
		{
			OleDbConnection	conn = new OleDbConnection ();
			conn.ConnectionString = DataBaseProperties.DataBaseNameLG (Lang);
			
			string SQL = "Update " + LanguageDB.TableName + " Set " + GetAllUpdateFields () + 
				" WHERE " + LanguageDB.TableName + ".LanguageID = " + Str.LanguageID.ToString () ; 
			OleDbCommand odbC = new OleDbCommand (SQL,conn);

			// Starts at 1 so LanguageID, which is only in the WHERE clause, gets no parameter; Tag
			// and Content become @Par1 and @Par2, bound by position.
			for (int xxx = 1;xxx < TableInfo.Count ; xxx ++) 
			{
				object O = null;
				switch ((LanguageField) xxx) 
				{
					case LanguageField.LG_LanguageID		:	O =  Str.LanguageID		; break;
					case LanguageField.LG_Tag		:	O =  Str.Tag			; break;
					case LanguageField.LG_Content	:	O =  Str.Content		; break;							
				}
				DataBaseProperties.DataBaseField pd =	(DataBaseProperties.DataBaseField) TableInfo[xxx];
				string parameter = "@Par"+xxx;
				odbC.Parameters.Add(parameter,pd.ODType);
				odbC.Parameters[parameter].Value = O;
				O = null;
			}
			// Open is outside the try, so a connection error reaches the caller; only an
			// OleDbException from the statement is shown.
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

		public void AddRecord (ref stLanguage Str) 
		{
			OleDbConnection	conn = new OleDbConnection ();
			conn.ConnectionString = DataBaseProperties.DataBaseNameLG (Lang);
			
			string SQL = "Insert INTO " + LanguageDB.TableName + " (" + GetAllAddFields () + 
				") values (" + GetAllAddParFields () + ")"; 
			
			OleDbCommand cmdAdd = new OleDbCommand (SQL,conn);

			// Same loop as UpdateRecord: LanguageID is never bound, so Str.LanguageID plays no
			// part in the insert and is not updated afterwards.
			for (int xxx = 1;xxx < TableInfo.Count ; xxx ++) 
			{
				object O = null;
				switch ((LanguageField) xxx) 
				{
					case LanguageField.LG_LanguageID		:	O =  Str.LanguageID		; break;
					case LanguageField.LG_Tag		:	O =  Str.Tag			; break;
					case LanguageField.LG_Content	:	O =  Str.Content		; break;							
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
			}
			catch (OleDbException Ex) 
			{
				MessageBox.Show  (Ex.ToString ()); 
			}
			conn.Close ();
		}

	}
}
