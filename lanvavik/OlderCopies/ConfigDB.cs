/*
 * Maps the TblConfig table of the database named by DataBaseProperties.DataBaseName2 to the
 * stConfig struct and back, and reads or writes an auto-update switch in the registry. The
 * constructor builds TableInfo, the ordered column list, before CheckFields runs. The position of
 * each column in that list is the ConfigField value that GetList, GetRecord, UpdateRecord and
 * AddRecord use to pair columns with struct fields. Reads open a connection per call, fill
 * stConfig values from an OleDbDataReader and report failures in a message box; writes bind one
 * positional parameter per column after the key. stConfig packs feature switches as bits in Flags
 * and Version.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;
using Microsoft.Win32;

namespace lanvavik
{
	public class ConfigDB : CommonDB
	{
		/// <summary>
		/// Registry path under HKEY_LOCAL_MACHINE that holds the AutoUpdate value;
		/// GetRegistryAutoUpdate and SetRegistryAutoUpdate open it, and neither creates it when it
		/// is absent.
		/// </summary>
		public static string SSPKey = @"Software\AWS\updatesettings\stresssweeper";
		public static string AutoUpdateKey = "AutoUpdate";
		static private string TableName = "TblConfig";
		/// <summary>
		/// Each member's numeric value is the index of its column in TableInfo, so this order must
		/// match the order of the Add calls in CreateInfo; CF_Flags sits at index 2, the column
		/// CreateInfo names Mask.
		/// </summary>
		public enum ConfigField
		{
			CF_ConfigID,
			CF_SiteName,
			CF_Flags,
			CF_Disclaimer,
			CF_UserManual,
			CF_AsqQuestions,
			CF_OtherProducts,
			CF_Version,
			CF_Code
		};

		/// <summary>
		/// CreateInfo runs first so that TableInfo is filled before CheckFields is called.
		/// </summary>
		public ConfigDB()
		{
			CreateInfo();
			CheckFields();
		}

		public bool CheckTable()
		{
			return CheckTable(TableName,DataBaseProperties.DataBaseName2());
		}

		/// <summary>
		/// Rebuilds TableInfo from scratch by reusing one dbf value and changing only the settings
		/// that differ per column, so bPrimaryKey stays false after the key and Lng is still 200 on
		/// dbf when the number columns are added.
		/// </summary>
		void CreateInfo()
		{
			DataBaseProperties.DataBaseField dbf = new DataBaseProperties.DataBaseField();
			TableInfo.Clear();

			// Only ConfigID, at index 0, is marked as the key; UpdateRecord and AddRecord start
			// their loops at index 1 and never bind it.
			dbf.bPrimaryKey = true;
			dbf.Name = "ConfigID";
			dbf.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
			dbf.ODType = OleDbType.UnsignedInt;
			TableInfo.Add(dbf);

			dbf.bPrimaryKey = false;
			dbf.Name = "SiteName";
			dbf.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
			dbf.ODType = OleDbType.BSTR;
			dbf.Lng = 200;
			TableInfo.Add(dbf);

			dbf.Name = "Mask";
			dbf.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
			dbf.ODType = OleDbType.SmallInt;
			TableInfo.Add(dbf);

			dbf.Name = "Disclaimer";
			dbf.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
			dbf.ODType = OleDbType.BSTR;
			dbf.Lng = 200;
			TableInfo.Add(dbf);

			dbf.Name = "UserManual";
			dbf.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
			dbf.ODType = OleDbType.BSTR;
			dbf.Lng = 200;
			TableInfo.Add(dbf);

			dbf.Name = "AsqQuestions";
			dbf.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
			dbf.ODType = OleDbType.BSTR;
			dbf.Lng = 200;
			TableInfo.Add(dbf);

			dbf.Name = "OtherProducts";
			dbf.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
			dbf.ODType = OleDbType.BSTR;
			dbf.Lng = 200;
			TableInfo.Add(dbf);

			dbf.Name = "Version";
			dbf.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
			dbf.ODType = OleDbType.SmallInt;
			TableInfo.Add(dbf);

			dbf.Name = "Code";
			dbf.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
			dbf.ODType = OleDbType.Integer;
			TableInfo.Add(dbf);

		}

		/// <summary>
		/// One TblConfig row in ConfigField order. Flags and Version are bit sets: each getter
		/// tests a bit and each setter only ORs it in, so nothing here clears a bit once set.
		/// </summary>
		public struct stConfig
		{
			public int ConfigID;
			public string SiteName;
			public int Flags;
			public string Disclaimer;
			public string UserManual;
			public string AsqQuestions;
			public string OtherProducts;
			public int Version;
			public int Code;

			/// <summary>
			/// V plays no part; the constructor exists so every field starts at 0 or an empty
			/// string instead of null strings.
			/// </summary>
			public stConfig(int V)
			{
				ConfigID = 0;
				SiteName = "";
				Flags = 0;
				Disclaimer ="";
				UserManual = "";
				AsqQuestions = "";
				OtherProducts = "";
				Version = 0;
				Code = 0;
			}
			public bool AutoUpdate(){return (Flags&1)>0;}
			public void SetAutoUpdate(){Flags |= 1;}

			/// <summary>
			/// Version bits: 1 ECG, 2 RespSensor, 4 PersonalEdition, 8 turns accumulated score off,
			/// 16 Raw, 32 BioBalanceEdition, 64 PCPPG. For Version = 13 (8+4+1), ECG and
			/// PersonalEdition are true while RespSensor and AccumulatedScore are false.
			/// </summary>
			public bool ECG() {bool bECG = (Version&1)>0; return bECG;}
			public void SetECG(){Version |= 1;}

			public bool RespSensor()        {return (Version&2)>0;}
			public void SetRespSensor()     {Version |= 2;}

			public bool PersonalEdition()   {return (Version&4) > 0;}
			public void SetPersonalEdition(){Version |= 4;}

			/// <summary>
			/// Inverted test: true while bit 8 is clear, so a default Version of 0 reports the
			/// score as on.
			/// </summary>
			public bool AccumulatedScore()  {return (Version&8) == 0;}
			public void SetOffAccumulatedScore(){Version |= 8;}
	
			public bool Raw(){return (Version&16)>0;}
			public void SetRaw(){Version |= 16;}

			public bool BioBalanceEdition(){return (Version&32)>0;}
			public void SetBioBalanceEdition(){Version |= 32;}

			public bool PCPPG(){return (Version&64)>0;}

			/// <summary>
			/// True whenever Form1.bStressSweeperHomeEdition is false; otherwise only when Flags
			/// bit 2 is set. Flags = 3 makes both AutoUpdate and ViewMenu true.
			/// </summary>
			public bool ViewMenu(){return !Form1.bStressSweeperHomeEdition || (Flags&2)>0;}
			public void SetViewMenu(){Flags |= 2;}

			/// <summary>
			/// Returns false on any exception: a missing key leaves rgk null, a missing value gives
			/// null to the int cast, and a value not stored as REG_DWORD fails the cast. A DWORD
			/// comes back as a signed int, so 0xFFFFFFFF arrives as -1 and also yields false.
			/// </summary>
			public bool GetRegistryAutoUpdate()
			{
				bool Enable = false;
				try
				{
					RegistryKey rgk = Registry.LocalMachine.OpenSubKey(SSPKey);
					long RegAU = (int)rgk.GetValue(AutoUpdateKey); //registry REG_DWORD	
					Enable = RegAU>0;
				}
				catch
				{
				}
				return Enable;
			}

			/// <summary>
			/// Opens the key for writing and stores 1 or 0; an int passed to SetValue is written as
			/// REG_DWORD. Returns true only when the write completes; a missing key leaves rgk
			/// null, the write throws and false is returned.
			/// </summary>
			public bool SetRegistryAutoUpdate(bool AU)
			{
				bool Stored = false;
				try
				{
					RegistryKey rgk = Registry.LocalMachine.OpenSubKey(SSPKey,true);
					//registry REG_DWORD
					if(AU) rgk.SetValue(AutoUpdateKey, 1);
					else rgk.SetValue(AutoUpdateKey, 0); 
					Stored = true;
				}
				catch
				{
				}
				return Stored;
			}



		}

		/// <summary>
		/// Replaces Arr's contents with one boxed stConfig per row. Arr is cleared only after the
		/// reader opens, so a failed connection or query leaves the earlier contents in place, and
		/// a failure partway through keeps the rows already added.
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
				// Reusing one struct is harmless because Arr.Add boxes a copy of it, so each list
				// entry keeps its own values.
				stConfig bp = new stConfig(1);
				while(sr.Read())
				{
					// Id is passed by reference through all nine reads of a row and reset to 0
					// before the next row.
					int Id=0;
					bp.ConfigID = (int)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)ConfigField.CF_ConfigID,ref Id);
					bp.SiteName = (string)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)ConfigField.CF_SiteName,ref Id);
					bp.Flags = (int)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)ConfigField.CF_Flags,ref Id);
					bp.Disclaimer = (string)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)ConfigField.CF_Disclaimer,ref Id);
					bp.UserManual = (string)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)ConfigField.CF_UserManual,ref Id);
					bp.AsqQuestions = (string)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)ConfigField.CF_AsqQuestions,ref Id);
					bp.OtherProducts = (string)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)ConfigField.CF_OtherProducts,ref Id);
					bp.Version = (int)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)ConfigField.CF_Version,ref Id);
					bp.Code = (int)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)ConfigField.CF_Code,ref Id);
					Arr.Add(bp);
				}
				sr.Close();
			}
			catch(Exception e) 
			{
				// StringRS supplies the message prefix; the full exception text, stack trace
				// included, is appended.
				MessageBox.Show(StringRS.GetString(StringID.ID_FAILED_TO_CONNECT)+e.ToString());
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Fills Data from the row whose ConfigID equals ID. When no row matches, Data keeps what
		/// the caller passed in; when a read throws midway, the fields already set stay changed and
		/// the error goes to a message box.
		/// </summary>
		public void GetRecord(int ID,ref stConfig Data)
		{
			OleDbConnection conn = new OleDbConnection();
			conn.ConnectionString = DataBaseProperties.DataBaseName2(); 
			string cd;
			try
			{
				cd = "SELECT "+ GetAllFields(true) + " FROM " + TableName +
					" WHERE " + TableName + ".ConfigID = " + ID.ToString(); 
				OleDbCommand cmd = new OleDbCommand(cd, conn);
				conn.Open();
				OleDbDataReader sr;
				sr = cmd.ExecuteReader();
				if(sr.Read())
				{
					int Ind = 0;
					Data.ConfigID = (int)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)ConfigField.CF_ConfigID,ref Ind);
					Data.SiteName = (string)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)ConfigField.CF_SiteName,ref Ind);
					Data.Flags = (int)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)ConfigField.CF_Flags,ref Ind);
					Data.Disclaimer = (string)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)ConfigField.CF_Disclaimer,ref Ind);
					Data.UserManual = (string)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)ConfigField.CF_UserManual,ref Ind);
					Data.AsqQuestions = (string)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)ConfigField.CF_AsqQuestions,ref Ind);
					Data.OtherProducts = (string)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)ConfigField.CF_OtherProducts,ref Ind);
					Data.Version = (int)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)ConfigField.CF_Version,ref Ind);
					Data.Code = (int)DataBaseProperties.GetPole(ref sr,ref TableInfo,(int)ConfigField.CF_Code,ref Ind);
				}
				sr.Close();
			}
			catch(Exception e) 
			{
				MessageBox.Show(StringRS.GetString(StringID.ID_FAILED_TO_CONNECT)+e.ToString());
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Writes every column except ConfigID into the row whose ConfigID is Str.ConfigID; when no
		/// row matches, nothing changes and nothing is reported.
		/// </summary>
		public void UpdateRecord(ref stConfig Str)
		{
			OleDbConnection conn = new OleDbConnection();
			conn.ConnectionString = DataBaseProperties.DataBaseName2(); 
			OleDbCommand cmd = new OleDbCommand("Update "+ TableName + " Set " + GetAllUpdateFields()  + " WHERE " + 
				TableName + ".ConfigID = " + Str.ConfigID.ToString() ,conn);
			// Parameters @Par1..@Par8 are added in TableInfo order, each with its column's
			// OleDbType (Flags as SmallInt, Code as Integer); the OLE DB provider binds by
			// position, so this order must match the placeholders in the command text.
			for(int i=1; i<TableInfo.Count; i++)
			{

				object Pole=null;
				switch((ConfigField)i)
				{
					case ConfigField.CF_ConfigID: Pole = Str.ConfigID; break;
					case ConfigField.CF_SiteName: Pole = Str.SiteName; break;
					case ConfigField.CF_Flags:     Pole = Str.Flags; break;
					case ConfigField.CF_Disclaimer: Pole = Str.Disclaimer; break;
					case ConfigField.CF_UserManual: Pole = Str.UserManual; break;
					case ConfigField.CF_AsqQuestions: Pole = Str.AsqQuestions; break;
					case ConfigField.CF_OtherProducts: Pole = Str.OtherProducts; break;
					case ConfigField.CF_Version: Pole = Str.Version; break;
					case ConfigField.CF_Code: Pole = Str.Code; break;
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
				// Only an OleDbException is caught and shown; the method then returns normally, so
				// callers cannot tell a failed write from a good one.
				cmd.ExecuteNonQuery();
			}
			catch (OleDbException e)
			{
				MessageBox.Show(e.ToString());
			}
			conn.Close();
		}

		/// <summary>
		/// Inserts a row built from every field of Str except ConfigID, which is not bound;
		/// Str.ConfigID is left as it was.
		/// </summary>
		public void AddRecord(ref stConfig Str)
		{
			OleDbConnection conn = new OleDbConnection();
			conn.ConnectionString = DataBaseProperties.DataBaseName2(); 
			OleDbCommand cmd = 
				new OleDbCommand("Insert INTO "+ TableName + " (" + GetAllAddFields() +") values (" + GetAllAddParFields() + ")",conn);
			for(int i=1; i<TableInfo.Count; i++)
			{
				object Pole=null;
				switch((ConfigField)i)
				{
					case ConfigField.CF_ConfigID: Pole = Str.ConfigID; break;
					case ConfigField.CF_SiteName: Pole = Str.SiteName; break;
					case ConfigField.CF_Flags:     Pole = Str.Flags; break;
					case ConfigField.CF_Disclaimer: Pole = Str.Disclaimer; break;
					case ConfigField.CF_UserManual: Pole = Str.UserManual; break;
					case ConfigField.CF_AsqQuestions: Pole = Str.AsqQuestions; break;
					case ConfigField.CF_OtherProducts: Pole = Str.OtherProducts; break;
					case ConfigField.CF_Version: Pole = Str.Version; break;
					case ConfigField.CF_Code: Pole = Str.Code; break;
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
