/*
 * Maps the TblPacerSnd table, a name plus four small-integer settings, to the stPacerSnd struct
 * and back, using the database named by DataBaseProperties.DataBaseName2. The constructor fills
 * TableInfo with the column list before CheckFields runs; each PacerField value is the index of
 * its column there, which the read and write methods use to pair columns with struct fields.
 * GetList and GetRecord read through an OleDbDataReader, while UpdateRecord and AddRecord bind one
 * positional parameter per column after the key. Each of these four methods opens and closes its
 * own connection and shows caught errors in a message box.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;

namespace lanvavik
{
	public class PacerSndDB : CommonDB
	{
		static StaticLog Log = new StaticLog("PacerSndDB 1");

		static private string TableName = "TblPacerSnd";
		/// <summary>
		/// Values must follow the order of the Add calls in CreateInfo, since UpdateRecord and
		/// AddRecord cast a TableInfo index straight to PacerField.
		/// </summary>
		public enum PacerField
		{
			PF_PacerSndID,
			PF_Name,
			PF_Instr1,
			PF_Instr2,
			PF_Instr3,
			PF_Instr4,
		};

		public PacerSndDB()
		{
			CreateInfo();
			CheckFields();
		}

		public bool CheckTable()
		{
			return CheckTable(TableName,DataBaseProperties.DataBaseName2());
		}

		/// <summary>
		/// The key flag is set on the first entry and cleared before the second; the Lng set for
		/// Name is still 200 on dbf when the four Instr columns are added.
		/// </summary>
		void CreateInfo()
		{
			DataBaseProperties.DataBaseField dbf = new DataBaseProperties.DataBaseField();
			TableInfo.Clear();

			dbf.Name = "PacerSndID";
			dbf.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
			dbf.ODType = OleDbType.UnsignedInt;
			dbf.bPrimaryKey = true;
			TableInfo.Add(dbf);

			dbf.bPrimaryKey = false;
			dbf.Name = "Name";
			dbf.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
			dbf.ODType = OleDbType.BSTR;
			dbf.Lng = 200;
			TableInfo.Add(dbf);

			// The Instr columns are SmallInt while stPacerSnd holds them as int, so each value
			// must lie in -32768..32767 to fit its column.
			dbf.Name = "Instr1";
			dbf.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
			dbf.ODType = OleDbType.SmallInt;
			TableInfo.Add(dbf);

			dbf.Name = "Instr2";
			dbf.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
			dbf.ODType = OleDbType.SmallInt;
			TableInfo.Add(dbf);

			dbf.Name = "Instr3";
			dbf.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
			dbf.ODType = OleDbType.SmallInt;
			TableInfo.Add(dbf);

			dbf.Name = "Instr4";
			dbf.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
			dbf.ODType = OleDbType.SmallInt;
			TableInfo.Add(dbf);
		}

		/// <summary>
		/// One TblPacerSnd row in PacerField order; the constructor's argument plays no part, and
		/// it only sets Name to an empty string and the numbers to 0.
		/// </summary>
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
				Instr1=Instr2=Instr3=Instr4=0;
			}
		}

		/// <summary>
		/// Replaces Arr with one boxed copy of bp per row, so reusing bp does not make entries
		/// share values; Arr is cleared only once the reader is open, so a failed query leaves the
		/// old list in place.
		/// </summary>
		public void GetList(ref ArrayList Arr)
		{
			OleDbConnection conn = new OleDbConnection();
			conn.ConnectionString = DataBaseProperties.DataBaseName2(); 
			string cd;
			try
			{
				cd = "SELECT "+ GetAllFields(false) + " FROM " + TableName;
				OleDbCommand cmd = new OleDbCommand(cd, conn);
				conn.Open();
				OleDbDataReader sr;
				sr = cmd.ExecuteReader();
				Arr.Clear();
				stPacerSnd bp = new stPacerSnd(1);
				while(sr.Read())
				{
					// Id is reset to 0 for each row and passed by reference through all six reads
					// of that row.
					int Id=0;
					bp.PacerSndID = (int)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)PacerField.PF_PacerSndID,ref Id);
					bp.Name = (string)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)PacerField.PF_Name,ref Id);
					bp.Instr1 = (int)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)PacerField.PF_Instr1,ref Id);
					bp.Instr2 = (int)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)PacerField.PF_Instr2,ref Id);
					bp.Instr3 = (int)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)PacerField.PF_Instr3,ref Id);
					bp.Instr4 = (int)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)PacerField.PF_Instr4,ref Id);
					Arr.Add(bp);
				}
				sr.Close();
			}
			catch(Exception e) 
			{
				MessageBox.Show("Failed to connect to data source"+e.ToString());
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Leaves Data untouched when no row has PacerSndID equal to ID; an exception partway
		/// through leaves the fields already read changed.
		/// </summary>
		public void GetRecord(int ID,ref stPacerSnd Data)
		{
			OleDbConnection conn = new OleDbConnection();
			conn.ConnectionString = DataBaseProperties.DataBaseName2(); 
			string cd;
			try
			{
				cd = "SELECT "+ GetAllFields(true) + " FROM " + TableName +
					" WHERE " + TableName + ".PacerSndID = " + ID.ToString(); 
				OleDbCommand cmd = new OleDbCommand(cd, conn);
				conn.Open();
				OleDbDataReader sr;
				sr = cmd.ExecuteReader();
				if(sr.Read())
				{
					int Ind = 0;

					Data.PacerSndID = (int)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)PacerField.PF_PacerSndID,ref Ind);
					Data.Name = (string)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)PacerField.PF_Name,ref Ind);
					Data.Instr1 = (int)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)PacerField.PF_Instr1,ref Ind);
					Data.Instr2 = (int)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)PacerField.PF_Instr2,ref Ind);
					Data.Instr3 = (int)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)PacerField.PF_Instr3,ref Ind);
					Data.Instr4 = (int)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)PacerField.PF_Instr4,ref Ind);
				}
				sr.Close();
			}
			catch(Exception e) 
			{
				MessageBox.Show("Failed to connect to data source"+e.ToString());
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Writes Name and Instr1..Instr4 into the row whose PacerSndID is Str.PacerSndID; the key
		/// itself is not bound because the loop starts at 1.
		/// </summary>
		public void UpdateRecord(ref stPacerSnd Str)
		{
			OleDbConnection conn = new OleDbConnection();
			conn.ConnectionString = DataBaseProperties.DataBaseName2(); 
			OleDbCommand cmd = new OleDbCommand("Update "+ TableName + " Set " + GetAllUpdateFields()  + " WHERE " + 
				TableName + ".PacerSndID = " + Str.PacerSndID.ToString() ,conn);
			// @Par1..@Par5 are added in TableInfo order with each column's OleDbType; the OLE DB
			// provider binds by position, so this order must match the placeholders in the command
			// text.
			for(int i=1; i<TableInfo.Count; i++)
			{

				object Pole=null;
				switch((PacerField)i)
				{
					case PacerField.PF_PacerSndID: Pole = Str.PacerSndID; break;
					case PacerField.PF_Name: Pole = Str.Name; break;
					case PacerField.PF_Instr1: Pole = Str.Instr1; break;
					case PacerField.PF_Instr2: Pole = Str.Instr2; break;
					case PacerField.PF_Instr3: Pole = Str.Instr3; break;
					case PacerField.PF_Instr4: Pole = Str.Instr4; break;
				};
				DataBaseProperties.DataBaseField dbf = (DataBaseProperties.DataBaseField)TableInfo[i];
				string ParName = "@Par"+i.ToString();
				cmd.Parameters.Add(ParName,dbf.ODType);
				cmd.Parameters[ParName].Value = Pole;
				Pole=null;
			}
			conn.Open();
			try
			{
				// Only an OleDbException is caught and shown; other exceptions, including a
				// failure in conn.Open above, reach the caller.
				cmd.ExecuteNonQuery();
			}
			catch (OleDbException e)
			{
				MessageBox.Show(e.ToString());
			}
			conn.Close();
		}

		/// <summary>
		/// Inserts a row from Str's Name and Instr values without binding PacerSndID; Str is not
		/// changed afterwards.
		/// </summary>
		public void AddRecord(ref stPacerSnd Str)
		{
			OleDbConnection conn = new OleDbConnection();
			conn.ConnectionString = DataBaseProperties.DataBaseName2(); 
			OleDbCommand cmd = 
				new OleDbCommand("Insert INTO "+ TableName + " (" + GetAllAddFields() +") values (" + GetAllAddParFields() + ")",conn);
			for(int i=1; i<TableInfo.Count; i++)
			{
				object Pole=null;
				switch((PacerField)i)
				{
					case PacerField.PF_PacerSndID: Pole = Str.PacerSndID; break;
					case PacerField.PF_Name: Pole = Str.Name; break;
					case PacerField.PF_Instr1: Pole = Str.Instr1; break;
					case PacerField.PF_Instr2: Pole = Str.Instr2; break;
					case PacerField.PF_Instr3: Pole = Str.Instr3; break;
					case PacerField.PF_Instr4: Pole = Str.Instr4; break;
				};

				DataBaseProperties.DataBaseField dbf = (DataBaseProperties.DataBaseField)TableInfo[i];
				string ParName = "@Par"+i.ToString();
				cmd.Parameters.Add(ParName,dbf.ODType);
				cmd.Parameters[ParName].Value = Pole;
				Pole=null;
			}
			conn.Open();
			
			try
			{
				cmd.ExecuteNonQuery();
			}
			catch (OleDbException e)
			{
				MessageBox.Show(e.ToString());
			}
			conn.Close();
		}
	}
}
