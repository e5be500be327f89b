/*
 * Stores and reads records made of an ID, a small integer Tag and a text Content in one table of a
 * database file resolved from DBName. The constructor fills TableInfo with the column list, which
 * the field-list helpers and the read and write loops all use. GetList and GetRecord read rows
 * into stTest values, while UpdateRecord and AddRecord write them back through numbered
 * parameters. Each call opens and closes its own connection, and errors are shown in a message box
 * rather than thrown.
 */
namespace MISATIA
{
	using System;
	using System.Data;
	using System.Windows.Forms;

	// Test database: holds tagged text records
	public class TestDB : CommonDB
	{
		public string DBName = "test.mdb";
		/// <summary>
		/// Shared by all instances; every query uses it both as the table name and to qualify
		/// TestID in WHERE clauses.
		/// </summary>
		static string TableName ="TblTest";

		// Test fields
		public enum TestField
		{
			/// <summary>
			/// Values are used as indexes into TableInfo, so their order must match the Add order
			/// in CreateInfo.
			/// </summary>
			LG_TestID,			// uniqiue ID
			LG_Tag,				// part number
			LG_Content			// text content
		}

		public struct stTest
		{
			public int TestID;		// uniqiue ID
			public int Tag;			// part number
			public string Content;	// text content
			/// <summary>
			/// Gives a zero ID and Tag and an empty Content; GetList starts each row from these
			/// values.
			/// </summary>
			public stTest (int V)
			{
				TestID = 0; Tag = 0; Content = "";
			}
		}

		/// <summary>
		/// DBName must be set before CheckFields or any file access, since every method resolves
		/// the file through it.
		/// </summary>
		public TestDB (string Lng)
		{
			DBName = Lng;
			// TableInfo is filled here, before any query builds its column list from it.
			CreateInfo();
			CheckFields();
		}

		public bool CheckTable ()
		{
			return CheckTable (TableName,
				DataBaseProperties.DataBaseNameTest(DBName));
		}

		void CreateInfo ()
		{
			DataBaseProperties.DataBaseField	Field;
			Field = new DataBaseProperties.DataBaseField();
			// Clearing first keeps a repeated call from adding the columns twice.
			TableInfo.Clear ();
			Field.Name = "TestID"; Field.Type = DataBaseProperties.DataBaseFieldType.DB_LONG; Field.ODType = DbType.UnsignedInt; Field.bPrimaryKey = true;
			TableInfo.Add (Field);
			Field.bPrimaryKey = false; Field.Name = "Tag"; Field.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; Field.ODType = DbType.SmallInt;
			TableInfo.Add (Field);
			// Field is reused, so bPrimaryKey is cleared after TestID; otherwise Tag and Content
			// would inherit it.
			Field.Name = "Content"; Field.Type = DataBaseProperties.DataBaseFieldType.DB_STRING; Field.ODType = DbType.BSTR; Field.Lng = 500;
			TableInfo.Add (Field);
		}

		/* get records into Array */
		public void GetList (ref System.Collections.ArrayList Arr)
		{
			DConnection Conn = new DConnection();
			Conn.ConnectionString (	DataBaseProperties.DataBaseNameTest(DBName));
			try
			{
				string SQL = "SELECT " + GetAllFields(false) + " FROM " + TableName ;
				DCommand Command = new DCommand(SQL, Conn);
				Conn.Open();
				DReader Reader = Command.ExecuteReader();
				// Arr is cleared only after the reader opens, so if the open fails the caller's
				// old contents stay.
				Arr.Clear ();
				// One stTest is reused for every row; Add boxes a copy of the struct, so each list
				// entry keeps its own values.
				stTest Data = new stTest(1);
				while (Reader.Read())
				{
					// get data fields
					int iField = 0;
					// iField is passed by ref to all three reads, which are kept in TestField
					// order.
					Data.TestID = (int)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)TestField.LG_TestID, ref iField);
					Data.Tag = (int)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)TestField.LG_Tag, ref iField);
					Data.Content = (string)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)TestField.LG_Content, ref iField);
					Arr.Add (Data);
				}
				Reader.Close();
			}
			catch (Exception exp)
			{
				MessageBox.Show(lanvavik.StringRS.GetString(lanvavik.StringID.MSG_CANNOT_OPEN_XDATABASE) +  exp.ToString());
			}
			finally
			{
				// Runs on success and failure alike, so the connection is closed either way.
				Conn.Close();
			}
		}

		/* get full record info */
		public void GetRecord (int ID, ref stTest Data)
		{
			DConnection Conn = new DConnection();
			Conn.ConnectionString (DataBaseProperties.DataBaseNameTest(DBName));
			try
			{
				// ID is written into the SQL text, so only the row with that TestID is requested.
				string SQL = "SELECT " + GetAllFields(true) + " FROM " + TableName + 
					" WHERE " + TableName + ".TestID = " + ID.ToString();
				DCommand Command = new DCommand(SQL, Conn);
				Conn.Open();
				DReader Reader = Command.ExecuteReader();
				// If no row matches, Data is left exactly as the caller passed it.
				if (Reader.Read())
				{
					// get data fields
					int iField = 0;
					Data.TestID = (int)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)TestField.LG_TestID, ref iField);
					Data.Tag = (int)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)TestField.LG_Tag, ref iField);
					Data.Content = (string)DataBaseProperties.GetPole (ref Reader, ref TableInfo, (int)TestField.LG_Content, ref iField);
				}
				Reader.Close();
			}
			catch (Exception exp)
			{
				MessageBox.Show(lanvavik.StringRS.GetString(lanvavik.StringID.MSG_CANNOT_OPEN_XDATABASE) +  exp.ToString());
			}
			finally
			{
				Conn.Close();
			}
		}

		public void UpdateRecord (ref stTest Str)
		{
			DConnection Conn = new DConnection();
			Conn.ConnectionString (	DataBaseProperties.DataBaseNameTest(DBName));
			DCommand Command = new DCommand (
				"Update " + TableName + " Set " + GetAllUpdateFields() + " WHERE " + TableName + ".TestID = " + Str.TestID.ToString(), Conn);
			// assign parameters
			for (int i=1; i<TableInfo.Count; i++)
			{
				object Field = null;
				switch ( (TestField)i)
				{
					case TestField.LG_TestID:		Field = Str.TestID; break;
					case TestField.LG_Tag:		Field = Str.Tag; break;
					case TestField.LG_Content:	Field = Str.Content; break;
				}
				DataBaseProperties.DataBaseField			TInfo = (DataBaseProperties.DataBaseField)TableInfo [i];
				string				Par = "@Par" + i.ToString();
				// AddWithValue first stores the column's DbType as the value, and the next line
				// replaces it with the field value.
				Command.Command.Parameters.AddWithValue (Par, TInfo.ODType);
				Command.Command.Parameters [Par].Value = Field;
				Field = null;
			}			
			Conn.Open();
			try
			{
				Command.ExecuteNonQuery ();
			}
			catch (Exception exp)
			{
				// A failed update only shows the exception text; the caller gets no result.
				MessageBox.Show ( exp.ToString());
			}
			Conn.Close ();
		}

		/// <summary>
		/// The key is not inserted and is left for the database to assign. No new ID is returned,
		/// and failures only show a message.
		/// </summary>
		public void AddRecord (ref stTest Str)
		{
			DConnection Conn = new DConnection();
			Conn.ConnectionString ( DataBaseProperties.DataBaseNameTest(DBName));
			DCommand Command = new DCommand (
				"Insert INTO " + TableName + " (" + GetAllAddFields() + ") values (" + GetAllAddParFields() + ")", Conn);
			// assign parameters
			for (int i=1; i<TableInfo.Count; i++)
			{
				object Field = null;
				switch ( (TestField)i)
				{
					case TestField.LG_TestID:		Field = Str.TestID; break;
					case TestField.LG_Tag:		Field = Str.Tag; break;
					case TestField.LG_Content:	Field = Str.Content; break;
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
				Command.ExecuteNonQuery ();
			}
			catch (Exception exp)
			{
				// A failed insert only shows the exception text, and the connection is still
				// closed afterwards.
				System.Windows.Forms.MessageBox.Show ( exp.ToString());
			}
			Conn.Close ();
		}
	}
}
