/*
 * Stores and loads rows of TblScoreSnd, each holding a name and four string fields File1 to File4
 * under an integer ScoreSndID. It follows the same pattern as PacerSndDB: the constructor builds
 * the inherited TableInfo list in ScoreField order, the read methods pull columns in that order
 * through DataBaseProperties.GetPole, and the write methods bind parameters in that same order.
 * Every method uses a connection of its own on DataBaseProperties.DataBaseName2() and closes it
 * before returning. Read errors are logged and shown with a message from lanvavik.StringRS; errors
 * from the execute step of writes are logged and shown as the raw exception.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Windows.Forms;

namespace MISATIA
{
	public class ScoreSndDB : CommonDB
	{
		/// <summary>
		/// Value type; V is not read, and the constructor sets Name and all four File strings to
		/// empty and the ID to 0, so ArrayList entries hold boxed copies.
		/// </summary>
		[Serializable]
		public struct stScoreSnd
		{
			public int ScoreSndID;
			public string Name;
			public string File1;
			public string File2;
			public string File3;
			public string File4;
			public stScoreSnd(int V)
			{
				ScoreSndID = 0;
				Name = "";
				File1 = ""; File2 = ""; File3 = ""; File4= "";
			}
		}
		/// <summary>
		/// SF_File4 has no explicit value and so takes 5, the next after SF_File3; the values are
		/// TableInfo positions and must match CreateInfo.
		/// </summary>
		public enum ScoreField
		{
			SF_ScoreSndID = 0,
			SF_Name = 1,
			SF_File1 = 2,
			SF_File2 = 3,
			SF_File3 = 4,
			SF_File4
		}

		private static string TableName = "TblScoreSnd";
		/// <summary>
		/// TableInfo is built before CheckFields runs.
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
		/// <summary>
		/// bPrimaryKey is set before the first entry and cleared after it, so only ScoreSndID is
		/// the key; the other five entries share type BSTR and length 200, which
		/// DataBaseType.CheckFields would turn into NVarChar when bSql is set.
		/// </summary>
		private void CreateInfo()
		{
			DataBaseProperties.DataBaseField InfStr = new DataBaseProperties.DataBaseField();
			TableInfo.Clear();
			InfStr.bPrimaryKey = true;
			InfStr.Name = "ScoreSndID"; InfStr.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;  InfStr.ODType = DbType.UnsignedInt; TableInfo.Add(InfStr);
			InfStr.bPrimaryKey = false;
			InfStr.Name = "Name"; InfStr.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;  InfStr.ODType = DbType.BSTR; InfStr.Lng = 200; TableInfo.Add(InfStr);
			InfStr.Name = "File1"; InfStr.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;  InfStr.ODType = DbType.BSTR; InfStr.Lng = 200; TableInfo.Add(InfStr);
			InfStr.Name = "File2"; InfStr.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;  InfStr.ODType = DbType.BSTR; InfStr.Lng = 200; TableInfo.Add(InfStr);
			InfStr.Name = "File3"; InfStr.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;  InfStr.ODType = DbType.BSTR; InfStr.Lng = 200; TableInfo.Add(InfStr);
			InfStr.Name = "File4"; InfStr.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;  InfStr.ODType = DbType.BSTR; InfStr.Lng = 200; TableInfo.Add(InfStr);
		}

		public void GetList(ref ArrayList Arr)
		{
			DConnection conn = new DConnection();
			conn.ConnectionString(DataBaseProperties.DataBaseName2());
			try
			{
				string textSelectQuery = "SELECT " + GetAllFields(false) + " FROM " + TableName;
				DCommand cmd = new DCommand(textSelectQuery ,conn);
				conn.Open();
				DReader reader = cmd.ExecuteReader();
				Arr.Clear();
				// One struct is refilled per row; each Arr.Add boxes the current values, so
				// entries stay distinct.
				stScoreSnd Data = new stScoreSnd(1);
				while(reader.Read() == true)
				{
					// Ind starts at 0 for every row and is threaded through the GetPole calls,
					// which follow ScoreField order.
					int Ind = 0;
					Data.ScoreSndID = (int)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ScoreField.SF_ScoreSndID, ref Ind);
					Data.Name = (string)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ScoreField.SF_Name, ref Ind);
					Data.File1 = (string)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ScoreField.SF_File1, ref Ind);
					Data.File2 = (string)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ScoreField.SF_File2, ref Ind);
					Data.File3 = (string)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ScoreField.SF_File3, ref Ind);
					Data.File4 = (string)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ScoreField.SF_File4, ref Ind);
					Arr.Add(Data);
				}
				reader.Close();
			}
			catch(Exception ex) 
			{
				lanvavik.LogFile.Append("SSDB10:" + ex.Message + " Code: GL");
				MessageBox.Show(lanvavik.StringRS.GetString(lanvavik.StringID.UF_ConnectToDS) + ex.ToString());
			}
			finally 
			{
				conn.Close();
			}
		}

		public void GetRecord(int ID, ref stScoreSnd Data)
		{
			DConnection conn = new DConnection();
			conn.ConnectionString(DataBaseProperties.DataBaseName2());
			try
			{
				// A missing ID leaves Data untouched, because nothing is assigned when Read
				// returns false.
				string textSelectQuery = "SELECT " + GetAllFields(true) + " FROM " + TableName + " WHERE " + TableName + ".ScoreSndID = "+ ID.ToString();
				DCommand cmd = new DCommand(textSelectQuery ,conn);
				conn.Open();
				DReader reader = cmd.ExecuteReader();
				if(reader.Read() == true)
				{
					int Ind = 0;
					Data.ScoreSndID = (int)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ScoreField.SF_ScoreSndID, ref Ind);
					Data.Name = (string)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ScoreField.SF_Name, ref Ind);
					Data.File1 = (string)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ScoreField.SF_File1, ref Ind);
					Data.File2 = (string)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ScoreField.SF_File2, ref Ind);
					Data.File3 = (string)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ScoreField.SF_File3, ref Ind);
					Data.File4 = (string)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ScoreField.SF_File4, ref Ind);
				}
				reader.Close();
			}
			catch(Exception ex) 
			{
				lanvavik.LogFile.Append("SSDB11:" + ex.Message + " Code: GR");
				MessageBox.Show(lanvavik.StringRS.GetString(lanvavik.StringID.UF_ConnectToDS) + ex.ToString());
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
			// The WHERE clause carries ScoreSndID and the loop starts at index 1, so SF_ScoreSndID
			// is never chosen by the switch.
			DCommand cmd = new DCommand("Update "+ TableName + " Set " + GetAllUpdateFields() + " WHERE " + TableName + ".ScoreSndID = "+ Str.ScoreSndID.ToString(), conn);
			for (int i =1; i < TableInfo.Count; i++)
			{
				Object obj = null;
				switch((ScoreField)i)
				{
					case ScoreField.SF_ScoreSndID: obj = Str.ScoreSndID; break;
					case ScoreField.SF_Name:	obj = Str.Name; break;
					case ScoreField.SF_File1:	obj = Str.File1; break;
					case ScoreField.SF_File2:	obj = Str.File2; break;
					case ScoreField.SF_File3:	obj = Str.File3; break;
					case ScoreField.SF_File4:	obj = Str.File4; break;
				}
				DataBaseProperties.DataBaseField dStrem = (DataBaseProperties.DataBaseField) TableInfo[i];			
				// Parameters are positional in OleDb, so adding them in TableInfo order is what
				// ties each value to its placeholder; the @Par name does not decide the binding.
				string Par = "@Par" + i.ToString();
				// The DbType passed to AddWithValue is only a temporary value, overwritten on the
				// next line by the string from the struct.
				cmd.Command.Parameters.AddWithValue(Par, dStrem.ODType);
				cmd.Command.Parameters[Par].Value = obj;
				obj = null;
			}
			// Failures while opening reach the caller; only the execute step is wrapped in try.
			conn.Open();		
			try{
				cmd.ExecuteNonQuery();
			}catch (Exception ex)
			{
				lanvavik.LogFile.Append("SSDB12:" + ex.Message + " Code: UR");
				MessageBox.Show(ex.ToString());
			}	
			conn.Close();
		}
		public void AddRecord(ref stScoreSnd Str)
		{
			DConnection conn = new DConnection();
			conn.ConnectionString(DataBaseProperties.DataBaseName2());
			// The column and placeholder lists come from the inherited GetAllAddFields and
			// GetAllAddParFields and must list the fields in TableInfo order from index 1 for the
			// positional binding below to line up.
			DCommand cmd = new DCommand("Insert INTO " + TableName + " (" + GetAllAddFields() + ") values (" + GetAllAddParFields()+")", conn); 
			for (int i =1; i < TableInfo.Count; i++)
			{
				Object obj = null;
				switch((ScoreField)i)
				{
					case ScoreField.SF_ScoreSndID: obj = Str.ScoreSndID; break;
					case ScoreField.SF_Name:	obj = Str.Name; break;
					case ScoreField.SF_File1:	obj = Str.File1; break;
					case ScoreField.SF_File2:	obj = Str.File2; break;
					case ScoreField.SF_File3:	obj = Str.File3; break;
					case ScoreField.SF_File4:	obj = Str.File4; break;
				}
				DataBaseProperties.DataBaseField dStrem = (DataBaseProperties.DataBaseField) TableInfo[i];			
				string Par = "@Par" + i.ToString();
				cmd.Command.Parameters.AddWithValue(Par, dStrem.ODType);
				cmd.Command.Parameters[Par].Value = obj;
				obj = null;
			}
			conn.Open();		
			try{
				cmd.ExecuteNonQuery();
			}catch (Exception ex)
			{	
				lanvavik.LogFile.Append("SSDB14:" + ex.Message + " Code: AR");
				MessageBox.Show(ex.ToString());
			}	
			conn.Close();
		}
		/// <summary>
		/// Checks only that a file exists at GetDataBaseName2(); it neither opens that file nor
		/// checks for the table.
		/// </summary>
		public override bool DBExist()
		{
			return System.IO.File.Exists(DataBaseProperties.GetDataBaseName2());
		}
	}
}
