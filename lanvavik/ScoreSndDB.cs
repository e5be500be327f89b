/*
 * Reads and writes rows of the TblScoreSnd table as stScoreSnd values, using the column list that
 * CreateInfo puts into the inherited TableInfo. Each public method opens its own connection to
 * DataBaseName2, runs one SQL statement and closes the connection again. GetList and GetRecord
 * read columns through GetPole by their ScoreField index, while UpdateRecord and AddRecord bind
 * the non-key columns as @Par parameters in TableInfo order. Database errors are written to
 * LogFile and shown in a message box, not passed on to the caller.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;

namespace lanvavik
{
	public class ScoreSndDB : CommonDB
	{
		[Serializable]
		public struct stScoreSnd
		{
			public int ScoreSndID;
			public string Name;
			public string File1;
			public string File2;
			public string File3;
			public string File4;

			/// <summary>
			/// Sets the ID to zero and every string to empty, so a record filled from a query that
			/// returns no row still has no null strings.
			/// </summary>
			public stScoreSnd(int V)
			{
				ScoreSndID = 0;
				Name = "";
				File1 = "";
				File2 = "";
				File3 = "";
				File4 = "";
			}
		}

		/// <summary>
		/// The values double as indexes into TableInfo, so their order has to match the order in
		/// which CreateInfo adds the columns, with index 0 being the primary key.
		/// </summary>
		public enum ScoreField
		{
			SF_ScoreSndID,
			SF_Name,
			SF_File1,
			SF_File2,
			SF_File3,
			SF_File4,
		}

		private static string TableName = "TblScoreSnd";

		/// <summary>
		/// TableInfo is filled before CheckFields runs.
		/// </summary>
		public ScoreSndDB()
		{
			CreateInfo();

			CheckFields();
		}

		public bool CheckTable()
		{
			return CheckTable(TableName, DataBaseProperties.DataBaseName2());
		}

		private void CreateInfo()
		{
			DataBaseProperties.DataBaseField f;

			// Clearing first keeps a second call from adding the six columns again.
			TableInfo.Clear();
			f = new DataBaseProperties.DataBaseField();

			f.bPrimaryKey = true;
			f.Name = "ScoreSndID";
			f.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
			f.ODType = DbType.UnsignedInt;
			TableInfo.Add(f);

			// Because f is reused, this false value carries over to every later column, and each
			// later column sets only its name, type and length.
			f.bPrimaryKey = false;
			f.Name = "Name";
			f.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
			f.ODType = DbType.BSTR;
			f.Lng = 200;
			TableInfo.Add(f);

			f.Name = "File1";
			f.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
			f.ODType = DbType.BSTR;
			f.Lng = 200;
			TableInfo.Add(f);

			f.Name = "File2";
			f.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
			f.ODType = DbType.BSTR;
			f.Lng = 200;
			TableInfo.Add(f);

			f.Name = "File3";
			f.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
			f.ODType = DbType.BSTR;
			f.Lng = 200;
			TableInfo.Add(f);

			f.Name = "File4";
			f.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
			f.ODType = DbType.BSTR;
			f.Lng = 200;
			TableInfo.Add(f);
		}

		/// <summary>
		/// Clears Arr and then adds one entry per row, so a table with three rows leaves three
		/// entries. If an error happens after the clear, Arr keeps whatever rows were added before
		/// it.
		/// </summary>
		public void GetList(ref ArrayList Arr)
		{
			DConnection conn = new DConnection();
			conn.ConnectionString(DataBaseProperties.DataBaseName2());

			int i;
			stScoreSnd Data;

			try
			{
				DCommand cmd = new DCommand("SELECT " + this.GetAllFields(false) + " FROM " + TableName, conn);

				conn.Open();

				DReader rdr = cmd.ExecuteReader();
				Arr.Clear();
				Data = new stScoreSnd(1);
				while (rdr.Read())
				{
					// The counter is passed by reference to GetPole, so it is reset to zero at the
					// start of every row.
					i = 0;
					Data.ScoreSndID = (int)DataBaseProperties.GetPole(ref rdr, ref TableInfo, (int)ScoreField.SF_ScoreSndID, ref i);
					Data.Name = (string)DataBaseProperties.GetPole(ref rdr, ref TableInfo, (int)ScoreField.SF_Name, ref i);
					Data.File1 =  (string)DataBaseProperties.GetPole(ref rdr, ref TableInfo, (int)ScoreField.SF_File1, ref i);
					Data.File2 =  (string)DataBaseProperties.GetPole(ref rdr, ref TableInfo, (int)ScoreField.SF_File2, ref i);
					Data.File3 =  (string)DataBaseProperties.GetPole(ref rdr, ref TableInfo, (int)ScoreField.SF_File3, ref i);
					Data.File4 =  (string)DataBaseProperties.GetPole(ref rdr, ref TableInfo, (int)ScoreField.SF_File4, ref i);
					// Data is a struct, so Add boxes a copy of it, and overwriting Data on the
					// next row does not change entries already in the list.
					Arr.Add(Data);
				}

				rdr.Close();
			}
			catch (Exception e)
			{
				LogFile.Append("SSDB10:" + e.Message + " Code: GL");
				System.Windows.Forms.MessageBox.Show(StringRS.GetString(StringID.STR_DB_ERROR) + e.ToString());
			}
			finally
			{
				conn.Close();
			}
		}


		/// <summary>
		/// Reads only the first matching row. If no row has this ID, Data is left exactly as the
		/// caller passed it.
		/// </summary>
		public void GetRecord(int ID, ref stScoreSnd Data)
		{
			DConnection conn = new DConnection();
			conn.ConnectionString(DataBaseProperties.DataBaseName2());

			int i;

			try
			{
				DCommand cmd = new DCommand("SELECT " + this.GetAllFields(true) + " FROM " + TableName +
											" WHERE " + TableName + ".ScoreSndID = " + ID.ToString(), conn);

				conn.Open();

				DReader rdr = cmd.ExecuteReader();

				if (rdr.Read())
				{
					i = 0;
					Data.ScoreSndID = (int)DataBaseProperties.GetPole(ref rdr, ref TableInfo, (int)ScoreField.SF_ScoreSndID, ref i);
					Data.Name = (string)DataBaseProperties.GetPole(ref rdr, ref TableInfo, (int)ScoreField.SF_Name, ref i);
					Data.File1 = (string)DataBaseProperties.GetPole(ref rdr, ref TableInfo, (int)ScoreField.SF_File1, ref i);
					Data.File2 = (string)DataBaseProperties.GetPole(ref rdr, ref TableInfo, (int)ScoreField.SF_File2, ref i);
					Data.File3 = (string)DataBaseProperties.GetPole(ref rdr, ref TableInfo, (int)ScoreField.SF_File3, ref i);
					Data.File4 = (string)DataBaseProperties.GetPole(ref rdr, ref TableInfo, (int)ScoreField.SF_File4, ref i);
				}

				rdr.Close();
			}
			catch (Exception e)
			{
				LogFile.Append("SSDB11:" + e.Message + " Code: GR");
				System.Windows.Forms.MessageBox.Show(StringRS.GetString(StringID.STR_DB_ERROR) + e.ToString());
			}
			finally
			{
				conn.Close();
			}
		}

		public void UpdateRecord(ref stScoreSnd Str)
		{
			DConnection conn = new DConnection();
			conn.ConnectionString(DataBaseProperties.DataBaseName2());

			DCommand cmd = new DCommand("Update " + TableName + " Set " + GetAllUpdateFields() +
										" WHERE " + TableName + ".ScoreSndID = " + Str.ScoreSndID.ToString(), conn);

			// Starting at 1 skips the primary key at index 0, so the parameter numbers follow the
			// TableInfo positions of the five non-key columns.
			for (int i = 1; i < TableInfo.Count; i++)
			{
				object temp = null;
				switch ((ScoreField)i)
				{
					case ScoreField.SF_ScoreSndID:
						temp = Str.ScoreSndID;
						break;
					case ScoreField.SF_Name:
						temp = Str.Name;
						break;
					case ScoreField.SF_File1:
						temp = Str.File1;
						break;
					case ScoreField.SF_File2:
						temp = Str.File2;
						break;
					case ScoreField.SF_File3:
						temp = Str.File3;
						break;
					case ScoreField.SF_File4:
						temp = Str.File4;
						break;
				}
				DataBaseProperties.DataBaseField f = (DataBaseProperties.DataBaseField)TableInfo[i];
				string parname = "@Par" + i.ToString();
				// The parameter is created here, and its Value is set to the struct field on the
				// next line.
				cmd.Command.Parameters.AddWithValue(parname, f.ODType);
				((System.Data.Common.DbParameter)cmd.Command.Parameters[parname]).Value = temp;
				temp = null;
			}
			// Open is outside the try, so a failure to connect goes to the caller rather than into
			// the log.
			conn.Open();
			try
			{
				cmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				LogFile.Append("SSDB12:" + e.Message + " Code: UR");
				System.Windows.Forms.MessageBox.Show(e.ToString());
			}
			conn.Close();
		}

		/// <summary>
		/// Returns true only when the insert runs without an exception. The loop again starts at 1,
		/// so Str.ScoreSndID is never bound as a parameter.
		/// </summary>
		public bool AddRecord(ref stScoreSnd Str)
		{
			bool sts = false;
			DConnection conn = new DConnection();
			conn.ConnectionString(DataBaseProperties.DataBaseName2());

			DCommand cmd = new DCommand("Insert INTO " + TableName +
										" (" + GetAllAddFields() +
										") values (" + GetAllAddParFields() + ")", conn);


			for (int i = 1; i < TableInfo.Count; i++)
			{
				object temp = null;
				switch ((ScoreField)i)
				{
					case ScoreField.SF_ScoreSndID:
						temp = Str.ScoreSndID;
						break;
					case ScoreField.SF_Name:
						temp = Str.Name;
						break;
					case ScoreField.SF_File1:
						temp = Str.File1;
						break;
					case ScoreField.SF_File2:
						temp = Str.File2;
						break;
					case ScoreField.SF_File3:
						temp = Str.File3;
						break;
					case ScoreField.SF_File4:
						temp = Str.File4;
						break;
				}
				DataBaseProperties.DataBaseField f = (DataBaseProperties.DataBaseField)TableInfo[i];
				string parname = "@Par" + i.ToString();
				cmd.Command.Parameters.AddWithValue(parname, f.ODType);
				((System.Data.Common.DbParameter)cmd.Command.Parameters[parname]).Value = temp;
				temp = null;
			}

			conn.Open();
			try
			{
				cmd.ExecuteNonQuery();
				sts = true;
			}
			catch (Exception e)
			{
				LogFile.Append("SSDB14:" + e.Message + " Code: AR");
				System.Windows.Forms.MessageBox.Show(e.ToString());
			}
			conn.Close();
			return sts;
		}

		/// <summary>
		/// Returns true only when at least one row was deleted, so an already empty table gives
		/// false, the same result as an error.
		/// </summary>
		public bool DeleteAllRecord()
		{
			int i = 0;
			DConnection conn = new DConnection();
			conn.ConnectionString(DataBaseProperties.DataBaseName2());

			try
			{
				conn.Open();
				DCommand cmd = new DCommand("DELETE FROM " + TableName, conn);
				i = cmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				LogFile.Append("UDB16:" + e.Message + " Code: GR");
				System.Windows.Forms.MessageBox.Show(StringRS.GetString(StringID.STR_DB_ERROR) + e.ToString());
			}
			finally
			{
				conn.Close();
			}
			return (i > 0);
		}
	}
}
