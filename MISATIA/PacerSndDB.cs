/*
 * Stores and loads rows of the TblPacerSnd table, each a name plus four instrument numbers under
 * an integer PacerSndID. The constructor fills the inherited TableInfo field list in the same
 * order as the PacerField enum, and the read and write methods rely on that order to read columns
 * through DataBaseProperties.GetPole or to bind parameters by index. Each method opens its own
 * connection on DataBaseProperties.DataBaseName2() and closes it before returning. Errors in the
 * read methods and in the execute step of the write methods are logged with a short code and shown
 * in a message box instead of being thrown.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Windows.Forms;

namespace MISATIA
{
	public class PacerSndDB : CommonDB
	{
		/// <summary>
		/// Value type, so adding it to an ArrayList stores a boxed copy; V is not read, and the
		/// constructor sets Name to an empty string and every number to 0.
		/// </summary>
		[Serializable]
		public struct stPacerSnd
		{
			public int PacerSndID;
			public string Name;
			public int Instr1;
			public int Instr2;
			public int Instr3;
			public int Instr4;
			public stPacerSnd(int V)
			{
				PacerSndID = 0;
				Name = "";
				Instr1 = 0; Instr2 = 0;	Instr3 = 0;	Instr4 = 0;
			}
		}
		/// <summary>
		/// Values are the positions of the fields in TableInfo, so they must stay in step with the
		/// order used in CreateInfo.
		/// </summary>
		public enum PacerField
		{
			PF_PacerSndID = 0,
			PF_Name = 1,
			PF_Instr1 = 2,
			PF_Instr2 = 3,
			PF_Instr3 = 4,
			PF_Instr4 = 5
		}

		private static string TableName = "TblPacerSnd";
		/// <summary>
		/// CreateInfo runs first so that CheckFields sees the complete field list.
		/// </summary>
		public PacerSndDB()
		{
			CreateInfo();
			CheckFields();
		}
		public bool CheckTable()
		{
			return CheckTable(TableName, DataBaseProperties.DataBaseName2());
		}

		/// <summary>
		/// InfStr is reused for every field and anything not reassigned carries over, so
		/// bPrimaryKey is cleared after the ID entry and the Instr entries keep Lng = 200 from
		/// Name.
		/// </summary>
		private void CreateInfo()
		{
			DataBaseProperties.DataBaseField InfStr = new DataBaseProperties.DataBaseField();
			TableInfo.Clear();
			InfStr.Name = "PacerSndID"; InfStr.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;  InfStr.ODType = DbType.UnsignedInt; InfStr.bPrimaryKey = true; TableInfo.Add(InfStr);
			InfStr.bPrimaryKey = false;
			InfStr.Name = "Name"; InfStr.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;  InfStr.ODType = DbType.BSTR; InfStr.Lng = 200; TableInfo.Add(InfStr);
			InfStr.Name = "Instr1"; InfStr.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; InfStr.ODType = DbType.SmallInt; TableInfo.Add(InfStr);
			InfStr.Name = "Instr2"; InfStr.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; InfStr.ODType = DbType.SmallInt; TableInfo.Add(InfStr);
			InfStr.Name = "Instr3"; InfStr.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; InfStr.ODType = DbType.SmallInt; TableInfo.Add(InfStr);
			InfStr.Name = "Instr4"; InfStr.Type = DataBaseProperties.DataBaseFieldType.DB_INT16; InfStr.ODType = DbType.SmallInt; TableInfo.Add(InfStr);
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
				// Data is reused across rows; because it is a struct, Arr.Add stores a boxed copy
				// and earlier entries are not changed by the next row.
				stPacerSnd Data = new stPacerSnd(1);
				while(reader.Read() == true)
				{
					// Ind restarts at 0 for each row and is passed by reference through the
					// GetPole calls, which are made in PacerField order.
					int Ind = 0;
					Data.PacerSndID = (int)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)PacerField.PF_PacerSndID, ref Ind);
					Data.Name = (string)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)PacerField.PF_Name, ref Ind);
					Data.Instr1 = (int)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)PacerField.PF_Instr1, ref Ind);
					Data.Instr2 = (int)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)PacerField.PF_Instr2, ref Ind);
					Data.Instr3 = (int)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)PacerField.PF_Instr3, ref Ind);
					Data.Instr4 = (int)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)PacerField.PF_Instr4, ref Ind);
					Arr.Add(Data);
				}
				reader.Close();
			}
			catch(Exception ex) 
			{
				lanvavik.LogFile.Append("PSDB10:" + ex.Message + " Code: GL");
				MessageBox.Show("Failed to connect to data source" + ex.ToString());
			}
			finally 
			{
				conn.Close();
			}
		}

		public void GetRecord(int ID, ref stPacerSnd Data)
		{
			DConnection conn = new DConnection();
			conn.ConnectionString(DataBaseProperties.DataBaseName2());
			try
			{
				// ID is an int, so its text goes straight into the WHERE clause; if no row
				// matches, Data is left as the caller passed it.
				string textSelectQuery = "SELECT " + GetAllFields(true) + " FROM " + TableName + " WHERE " + TableName + ".PacerSndID = "+ ID.ToString();
				DCommand cmd = new DCommand(textSelectQuery ,conn);
				conn.Open();
				DReader reader = cmd.ExecuteReader();
				if(reader.Read() == true)
				{
					int Ind = 0;
					Data.PacerSndID = (int)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)PacerField.PF_PacerSndID, ref Ind);
					Data.Name = (string)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)PacerField.PF_Name, ref Ind);
					Data.Instr1 = (int)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)PacerField.PF_Instr1, ref Ind);
					Data.Instr2 = (int)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)PacerField.PF_Instr2, ref Ind);
					Data.Instr3 = (int)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)PacerField.PF_Instr3, ref Ind);
					Data.Instr4 = (int)MISATIA.DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)PacerField.PF_Instr4, ref Ind);
				}
				reader.Close();
			}
			catch(Exception ex) 
			{
				lanvavik.LogFile.Append("PSDB11:" + ex.Message + " Code: GR");
				MessageBox.Show("Failed to connect to data source" + ex.ToString());
			}
			finally 
			{
				conn.Close();
			}
		}
		public void UpdateRecord(ref stPacerSnd Str)
		{
			DConnection conn = new DConnection();
			conn.ConnectionString(DataBaseProperties.DataBaseName2());
			// The key goes into the WHERE clause, so the loop below binds only fields from index 1
			// on and the PF_PacerSndID case is never reached.
			DCommand cmd = new DCommand("Update "+ TableName + " Set " + GetAllUpdateFields() + " WHERE " + TableName + ".PacerSndID = "+ Str.PacerSndID.ToString(), conn);
			for (int i =1; i < TableInfo.Count; i++)
			{
				Object obj = null;
				switch((PacerField)i)
				{
					case PacerField.PF_PacerSndID: obj = Str.PacerSndID; break;
					case PacerField.PF_Name:	obj = Str.Name; break;
					case PacerField.PF_Instr1:	obj = Str.Instr1; break;
					case PacerField.PF_Instr2:	obj = Str.Instr2; break;
					case PacerField.PF_Instr3:	obj = Str.Instr3; break;
					case PacerField.PF_Instr4:	obj = Str.Instr4; break;
				}

				DataBaseProperties.DataBaseField dStrem = (DataBaseProperties.DataBaseField) TableInfo[i];			
				// OleDb binds parameters by position, so they are added in TableInfo order, and
				// that order must match the placeholders in the SQL text; the name only labels
				// each one.
				string Par = "@Par" + i.ToString();
				// AddWithValue receives the field's DbType as the initial value, which the next
				// line replaces with the value from the struct.
				cmd.Command.Parameters.AddWithValue(Par, dStrem.ODType);
				cmd.Command.Parameters[Par].Value = obj;
				obj = null;
			}
			// The connection is opened outside the try, so an open failure propagates to the
			// caller; only ExecuteNonQuery errors are logged and shown.
			conn.Open();		
			try{
				cmd.ExecuteNonQuery();
			}catch (Exception ex)
			{
				lanvavik.LogFile.Append("PSDB12:" + ex.Message + " Code: UR");
				MessageBox.Show(ex.ToString());
			}	
			conn.Close();
		}
		public void AddRecord(ref stPacerSnd Str)
		{
			DConnection conn = new DConnection();
			conn.ConnectionString(DataBaseProperties.DataBaseName2());
			// The insert binds the same fields from index 1 on as UpdateRecord, so no value is
			// bound for PacerSndID.
			DCommand cmd = new DCommand("Insert INTO " + TableName + " (" + GetAllAddFields() + ") values (" + GetAllAddParFields()+")", conn); 
			for (int i =1; i < TableInfo.Count; i++)
			{
				Object obj = null;
				switch((PacerField)i)
				{
					case PacerField.PF_PacerSndID: obj = Str.PacerSndID; break;
					case PacerField.PF_Name:	obj = Str.Name; break;
					case PacerField.PF_Instr1:	obj = Str.Instr1; break;
					case PacerField.PF_Instr2:	obj = Str.Instr2; break;
					case PacerField.PF_Instr3:	obj = Str.Instr3; break;
					case PacerField.PF_Instr4:	obj = Str.Instr4; break;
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
				lanvavik.LogFile.Append("PSDB14:" + ex.Message + " Code: AR");
				MessageBox.Show(ex.ToString());
			}	
			conn.Close();
		}
		/// <summary>
		/// Returns true when a file exists at the path from GetDataBaseName2(); it does not open
		/// the database or look at the table.
		/// </summary>
		public override bool DBExist()
		{
			return System.IO.File.Exists(DataBaseProperties.GetDataBaseName2());
		}
	}
}
