/*
 * Holds the configuration table: stConfig carries one row of TblConfig in memory, with bit tests
 * and setters over its Flags and Version integers. ConfigDB moves rows between that struct and the
 * database named by DataBaseProperties.DataBaseName2. The constructor fills TableInfo with one
 * DataBaseField per column, in the same order as the ConfigField enum, and every read and write
 * depends on that order. Reads walk the reader column by column through GetPole, and writes bind
 * one parameter per TableInfo entry after the key. Each database method opens and closes its own
 * connection, and most failures are logged and shown in a message box rather than thrown.
 */
using Microsoft.Win32;
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;

using lanvavik;

namespace lanvavik
	{
	/// <summary>
	/// Summary description for ConfigDB.
	/// </summary>
	public class ConfigDB : CommonDB
		{
		private static string TableName = "TblConfig";

		/// <summary>
		/// Registry path under HKEY_LOCAL_MACHINE that GetRegistryAutoUpdate reads and
		/// SetRegistryAutoUpdate writes; AutoUpdateKey names the value inside it.
		/// </summary>
		public static string SSPKey = @"Software\AWS\updatesettings\stresssweeper";
		public static string AutoUpdateKey = "AutoUpdate";

		/// <summary>
		/// stConfig is a value type, so assignment, ArrayList.Add or passing without ref makes an
		/// independent copy. GetList relies on this when it reuses one instance for every row.
		/// </summary>
		[Serializable]
		public struct stConfig
			{
			/// <summary>
			/// Primary key, used in the WHERE clause of GetRecord and UpdateRecord. AddRecord and
			/// UpdateRecord do not bind it as a parameter, because their loops start at index 1.
			/// </summary>
			public int ConfigID;
			public string SiteName;
			/// <summary>
			/// Bit set stored in the SmallInt column named Mask. Bit 0x0001 is read by AutoUpdate,
			/// 0x0002 by ViewMenu, and 0x0004, 0x0008 and 0x0010 by the three Default language
			/// tests.
			/// </summary>
			public int Flags;
			public string Disclaimer;
			public string UserManual;
			public string AsqQuestions;
			public string OtherProducts;
			/// <summary>
			/// Bit set stored as a SmallInt. The highest bit tested here is 0x4000 (16384), which
			/// still fits in a positive 16-bit value. Example: Version 0x0005 makes ECG and
			/// PersonalEdition true and RespSensor false.
			/// </summary>
			public int Version;
            public int Code;
            public string VersionMarker;
            public string HardwareMarker;
			/// <summary>
			/// Sets every member to zero or an empty string, whereas new stConfig() would leave the
			/// string members null.
			/// </summary>
			public stConfig( int V )
				{
				ConfigID = 0;
				SiteName = "";
				Flags = 0;
				Disclaimer = "";
				UserManual = "";
				AsqQuestions = "";
				OtherProducts = "";
				Version = 0;
				Code = 0;
                VersionMarker = "";
                HardwareMarker = "";
				}
			/// <summary>
			/// Each getter masks one bit and each setter ORs it in. No setter clears a bit, so
			/// turning an option off means assigning Flags or Version directly.
			/// </summary>
			public bool  AutoUpdate()
				{
				return ((Flags & 0x0001) > 0);
				}
			public void SetAutoUpdate()
				{
				Flags = Flags | 0x0001;
				}

			public bool ECG()
				{
				return ((Version & 0x0001) > 0);
				}
			public void SetECG()
				{
				Version = Version | 0x0001;
				}
			public bool RespSensor()
				{
				return ((Version & 0x0002) > 0);
				}
			public void SetRespSensor()
				{
				Version = Version | 0x0002;
				}
			public bool PersonalEdition()
				{
				return ((Version & 0x0004) > 0);
				}
			public void SetPersonalEdition()
				{
				Version = Version | 0x0004;
				}
			/// <summary>
			/// Inverted sense: the score counts as on while bit 0x0008 is clear, so
			/// SetOffAccumulatedScore turns it off. With Version 0x0008 this returns false; with 0
			/// it returns true.
			/// </summary>
			public bool AccumulatedScore()
				{
				return ((Version & 0x0008) == 0);  // OFF
				}
			public void SetOffAccumulatedScore()
				{
				Version = Version | 0x0008;
				}

			public bool Raw()
				{
				return ((Version & 0x0010) > 0);
				}
			public void SetRaw()
				{
				Version = Version | 0x0010;
				}
			public bool BioBalanceEdition()
				{
				return ((Version & 0x0020) > 0);
				}
			public void SetBioBalanceEdition()
				{
				Version = Version | 0x0020;
				}
			public bool PCPPG()
				{
				return ((Version & 0x0040) > 0);
				}
			public void SetPCPPG()
				{
				Version = Version | 0x0040;
				}
			public bool BTPPG()
				{
				return ((Version & 0x0080) > 0);
				}
			public void SetBTPPG()
				{
				Version = Version | 0x0080;
				}
			/// <summary>
			/// Inverted like AccumulatedScore: this returns true while bit 0x0100 is clear, so
			/// calling SetMenuCheckUpdate makes it return false.
			/// </summary>
			public bool MenuCheckUpdate()
				{
				return ((Version & 0x0100) == 0); // OFF
				}
			public void SetMenuCheckUpdate()
				{
				Version = Version | 0x0100;
				}
			public bool BTECG()
				{
				return ((Version & 0x0200) > 0);
				}
			public void SetBTECG()
				{
				Version = Version | 0x0200;
				}
			public bool DratemexEdition()
				{
				return ((Version & 0x0400) > 0);
				}
			public void SetDratemexEdition()
				{
				Version = Version | 0x0400;
				}
			public bool PPG7U()
				{
				return ((Version & 0x0800) > 0);
				}
			public void SetPPG7U()
				{
				Version = Version | 0x0800;
				}
			public bool BC4000()
				{
				return ((Version & 0x1000) > 0);
				}
			public void SetBC4000()
				{
				Version = Version | 0x1000;
				}
			public bool Berry()
				{
				return ((Version & 0x2000) > 0);
				}
			public void SetBerry()
				{
				Version = Version | 0x2000;
			}
			public bool BerryBLE()
            {
                return ((Version & 0x4000) > 0);
            }
			public void SetBerryBLE()
            {
                Version = Version | 0x4000;
            }

			// Flags
			public bool ViewMenu()
				{
				// Returns true whenever CSH.bStressSweeperHomeEdition is false, whatever the bit.
				// Bit 0x0002 of Flags decides only when that field is true.
				return ((CSH.bStressSweeperHomeEdition == false) || ((Flags & 0x0002) > 0));
				}
			public void SetViewMenu()
				{
				Flags = Flags | 0x0002;
				}

			/// <summary>
			/// DefaultFrench, DefaultSpain and DefaultGerman test separate bits, so more than one
			/// can be set at once; nothing here makes them exclusive.
			/// </summary>
			public bool DefaultFrench()
			{
				return ((Flags & 0x0004) > 0);
			}
			public void SetDefaultFrench()
			{
				Flags = Flags | 0x0004;
			}

			public bool DefaultSpain()
			{
				return ((Flags & 0x0008) > 0);
			}
			public void SetDefaultSpain()
			{
				Flags = Flags | 0x0008;
			}

			public bool DefaultGerman()
			{
				return ((Flags & 0x0010) > 0);
			}
			public void SetDefaultGerman()
			{
				Flags = Flags | 0x0010;
			}

			/// <summary>
			/// OpenSubKey returns null when the key is absent, and the int cast throws when the
			/// value is missing or not an integer. Each such exception is caught and logged, so the
			/// result is false unless a stored value above zero was read.
			/// </summary>
			public bool GetRegistryAutoUpdate()
				{
				bool AU = false;
				try
					{
					RegistryKey myKey = Registry.LocalMachine.OpenSubKey( SSPKey );
					int V = (int)myKey.GetValue( AutoUpdateKey );
					AU = (V > 0);
					}
				catch( Exception e )
					{
					LogFile.Append("CDB10:" + e.Message + " Code: GRAU");
					}
				return AU;
				}

			/// <summary>
			/// Opens the key for writing and stores 1 or 0. Returns true only if the write
			/// completed; a missing key or no write access under HKEY_LOCAL_MACHINE raises an
			/// exception that is logged and leaves the result false.
			/// </summary>
			public bool SetRegistryAutoUpdate( bool AU )
				{
				bool OK = false;
				try
					{
					RegistryKey myKey = Registry.LocalMachine.OpenSubKey( SSPKey, true );
					if( AU )
						{
						myKey.SetValue(AutoUpdateKey, 1);
						}
					else
						{
						myKey.SetValue(AutoUpdateKey, 0);
						}
					OK = true;
					}
				catch( Exception e )
					{
					LogFile.Append("CDB51:" + e.Message + " Code: SRGRAU");
					}
				return OK;
				}

			}
		/// <summary>
		/// Each value is the index of a column's entry in TableInfo. GetList and GetRecord also
		/// consume reader columns in this order, so the order here must match the order of the Add
		/// calls in CreateInfo.
		/// </summary>
		public enum ConfigField
			{
			CF_ConfigID = 0,
			CF_SiteName,
			CF_Flags,
			CF_Disclaimer,			// 200 chars
			CF_UserManual,			// 200 chars
			CF_AsqQuestions,		// 200 chars
			CF_OtherProducts,		// 200 chars
			CF_Version,
			CF_Code,
            CF_VersionMarker,
            CF_HardwareMarker
			}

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
			// Checks TblConfig in the database given by DataBaseName2, not DataBaseName.
			return( CheckTable( TableName, DataBaseProperties.DataBaseName2() ) );
			}

		/// <summary>
		/// One DataBaseField is reused for every column; since it is a struct, each Add stores a
		/// boxed copy. Members not reassigned keep the previous entry's value, so bPrimaryKey stays
		/// false after ConfigID and the numeric columns carry over the Lng of the string column
		/// before them.
		/// </summary>
		private void CreateInfo()
			{
			DataBaseProperties.DataBaseField Fld = new DataBaseProperties.DataBaseField();
			// Clearing first means a repeated call rebuilds the list instead of appending a second
			// set of entries.
			TableInfo.Clear ();

			// ConfigID
			Fld.bPrimaryKey = true;
			Fld.Name = "ConfigID";
			Fld.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
			Fld.ODType = DbType.UnsignedInt;
			TableInfo.Add (Fld);

			// Site Name
			Fld.bPrimaryKey = false;
			Fld.Name = "SiteName";
			Fld.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
			Fld.ODType = DbType.BSTR;
			Fld.Lng = 200;
			TableInfo.Add (Fld);

			// The column is named Mask, but as the third entry (CF_Flags) it holds stConfig.Flags.
			Fld.Name = "Mask";
			Fld.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
			Fld.ODType = DbType.SmallInt;
			TableInfo.Add (Fld);

			Fld.Name = "Disclaimer";
			Fld.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
			Fld.ODType = DbType.BSTR;
			Fld.Lng = 200;
			TableInfo.Add (Fld);

			Fld.Name = "UserManual";
			Fld.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
			Fld.ODType = DbType.BSTR;
			Fld.Lng = 200;
			TableInfo.Add (Fld);

			Fld.Name = "AsqQuestions";
			Fld.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
			Fld.ODType = DbType.BSTR;
			Fld.Lng = 200;
			TableInfo.Add (Fld);

			Fld.Name = "OtherProducts";
			Fld.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
			Fld.ODType = DbType.BSTR;
			Fld.Lng = 200;
			TableInfo.Add (Fld);

			Fld.Name = "Version";
			Fld.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
			Fld.ODType = DbType.SmallInt;
			TableInfo.Add (Fld);

			Fld.Name = "Code";
			Fld.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
			Fld.ODType = DbType.Integer;
			TableInfo.Add (Fld);

            Fld.Name = "VersionMarker";
            Fld.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            Fld.ODType = DbType.BSTR;
            Fld.Lng = 200;
            TableInfo.Add(Fld);

            Fld.Name = "HardwareMarker";
            Fld.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            Fld.ODType = DbType.BSTR;
            Fld.Lng = 100;
            TableInfo.Add(Fld);
			}

		/// <summary>
		/// Replaces the contents of Arr with one stConfig per row of TblConfig.
		/// </summary>
		public void GetList( ref ArrayList Arr )
			{
			DConnection myDConnection = new DConnection();
			myDConnection.ConnectionString( DataBaseProperties.DataBaseName2() );

			try
				{
				string Sql = "SELECT " + GetAllFields (false) + " FROM " + TableName;
				DCommand myCommand = new DCommand( Sql, myDConnection );
				myDConnection.Open();
				DReader myReader = myCommand.ExecuteReader();
				// Arr is cleared only after the query has run, so if connecting or executing fails
				// the caller's list keeps its old contents.
				Arr.Clear();
				// This one instance is overwritten for each row. Arr.Add boxes a copy, so later
				// rows do not change earlier entries.
				stConfig Data = new stConfig(1);
				while (myReader.Read())
					{
					// Pos is the reader column index, reset to 0 for each row. Each GetPole call
					// reads one column and advances Pos, so the assignments below must stay in
					// ConfigField order.
					int Pos = 0;
					Data.ConfigID				= (int) DataBaseProperties.GetPole (ref myReader, ref TableInfo, (int)ConfigField.CF_ConfigID, ref Pos);
					Data.SiteName				= (string) DataBaseProperties.GetPole (ref myReader, ref TableInfo, (int)ConfigField.CF_SiteName, ref Pos);
					Data.Flags					= (int) DataBaseProperties.GetPole (ref myReader, ref TableInfo, (int)ConfigField.CF_Flags, ref Pos);
					Data.Disclaimer				= (string) DataBaseProperties.GetPole (ref myReader, ref TableInfo, (int)ConfigField.CF_Disclaimer, ref Pos);
					Data.UserManual				= (string) DataBaseProperties.GetPole (ref myReader, ref TableInfo, (int)ConfigField.CF_UserManual, ref Pos);
					Data.AsqQuestions			= (string) DataBaseProperties.GetPole (ref myReader, ref TableInfo, (int)ConfigField.CF_AsqQuestions, ref Pos);
					Data.OtherProducts 			= (string) DataBaseProperties.GetPole (ref myReader, ref TableInfo, (int)ConfigField.CF_OtherProducts, ref Pos);
					Data.Version 				= (int) DataBaseProperties.GetPole (ref myReader, ref TableInfo, (int)ConfigField.CF_Version, ref Pos);
					Data.Code 					= (int) DataBaseProperties.GetPole (ref myReader, ref TableInfo, (int)ConfigField.CF_Code, ref Pos);
                    Data.VersionMarker          = (string)DataBaseProperties.GetPole(ref myReader, ref TableInfo, (int)ConfigField.CF_VersionMarker, ref Pos);
                    Data.HardwareMarker         = (string)DataBaseProperties.GetPole(ref myReader, ref TableInfo, (int)ConfigField.CF_HardwareMarker, ref Pos);
					Arr.Add(Data);
					}
				myReader.Close();
				}
			catch( Exception e)
				{
				LogFile.Append("CDB30:" + e.Message + " Code: GL");
				MessageBox.Show(StringRS.GetString(StringID.DataBaseProblem)+ e.ToString () );
				}
			finally
				{
				myDConnection.Close();
				}
			}

		/// <summary>
		/// Loads the row whose ConfigID equals ID into Data. If no row matches, Data is left as the
		/// caller passed it. Errors are shown in a message box but not written to LogFile.
		/// </summary>
		public void GetRecord( int ID, ref stConfig Data )
			{
			DConnection myDConnection = new DConnection();
			myDConnection.ConnectionString( DataBaseProperties.DataBaseName2() );

			try
				{
				string Sql = "SELECT " + GetAllFields (true) + " FROM " + TableName + " WHERE " + TableName + ".ConfigID = " + ID.ToString();
				DCommand myCommand = new DCommand( Sql, myDConnection );
				myDConnection.Open();
				DReader myReader = myCommand.ExecuteReader();
				if (myReader.Read())
					{
					int Pos = 0;
					Data.ConfigID				= (int) DataBaseProperties.GetPole (ref myReader, ref TableInfo, (int)ConfigField.CF_ConfigID, ref Pos);
					Data.SiteName				= (string) DataBaseProperties.GetPole (ref myReader, ref TableInfo, (int)ConfigField.CF_SiteName, ref Pos);
					Data.Flags					= (int) DataBaseProperties.GetPole (ref myReader, ref TableInfo, (int)ConfigField.CF_Flags, ref Pos);
					Data.Disclaimer				= (string) DataBaseProperties.GetPole (ref myReader, ref TableInfo, (int)ConfigField.CF_Disclaimer, ref Pos);
					Data.UserManual				= (string) DataBaseProperties.GetPole (ref myReader, ref TableInfo, (int)ConfigField.CF_UserManual, ref Pos);
					Data.AsqQuestions			= (string) DataBaseProperties.GetPole (ref myReader, ref TableInfo, (int)ConfigField.CF_AsqQuestions, ref Pos);
					Data.OtherProducts 			= (string) DataBaseProperties.GetPole (ref myReader, ref TableInfo, (int)ConfigField.CF_OtherProducts, ref Pos);
					Data.Version 				= (int) DataBaseProperties.GetPole (ref myReader, ref TableInfo, (int)ConfigField.CF_Version, ref Pos);
					Data.Code 					= (int) DataBaseProperties.GetPole (ref myReader, ref TableInfo, (int)ConfigField.CF_Code, ref Pos);
                    Data.VersionMarker          = (string)DataBaseProperties.GetPole(ref myReader, ref TableInfo, (int)ConfigField.CF_VersionMarker, ref Pos);
                    Data.HardwareMarker         = (string)DataBaseProperties.GetPole(ref myReader, ref TableInfo, (int)ConfigField.CF_HardwareMarker, ref Pos);
					}
				myReader.Close();
				}
			catch( Exception e)
				{
				MessageBox.Show(StringRS.GetString(StringID.DataBaseProblem)+ e.ToString () );
				}
			finally
				{
				myDConnection.Close();
				}
			}

		/// <summary>
		/// Writes every member except ConfigID to the row whose ConfigID equals Str.ConfigID. If no
		/// row has that ID, nothing changes and nothing is reported.
		/// </summary>
		public void UpdateRecord( ref stConfig Str )
			{
			DConnection myDConnection = new DConnection();
			myDConnection.ConnectionString( DataBaseProperties.DataBaseName2() );

			string Sql = "Update " + TableName + " Set " + GetAllUpdateFields() + " WHERE " + TableName + ".ConfigID = " + Str.ConfigID.ToString();
			DCommand myCommand = new DCommand( Sql, myDConnection );
			// Starts at 1 because entry 0 is the key, which appears only in the WHERE clause.
			// Entries 1 to 10 become parameters @Par1 to @Par10, added in TableInfo order.
			for (int i=1;i<TableInfo.Count;i++)
				{
				Object Obj = default(Object);
				switch(((ConfigField)i))
					{
					case(ConfigField.CF_ConfigID):
						Obj = Str.ConfigID;
						break;
					case(ConfigField.CF_SiteName):
						Obj = Str.SiteName;
						break;
					case(ConfigField.CF_Flags):
						Obj = Str.Flags;
						break;
					case(ConfigField.CF_Disclaimer):
						Obj = Str.Disclaimer;
						break;
					case(ConfigField.CF_UserManual):
						Obj = Str.UserManual;
						break;
					case(ConfigField.CF_AsqQuestions):
						Obj = Str.AsqQuestions;
						break;
					case(ConfigField.CF_OtherProducts):
						Obj = Str.OtherProducts;
						break;
					case(ConfigField.CF_Version):
						Obj = Str.Version;
						break;
					case(ConfigField.CF_Code):
						Obj = Str.Code;
						break;
					case ConfigField.CF_VersionMarker:
						Obj = Str.VersionMarker;
						break;
                    case ConfigField.CF_HardwareMarker:
						Obj = Str.HardwareMarker;
						break;
					}
				DataBaseProperties.DataBaseField Fld = (DataBaseProperties.DataBaseField)TableInfo [i];
				string Par = "@Par" + i.ToString ();
				// The parameter is first created with the field's DbType as its value. The next
				// line replaces that value with the struct member, so the value sent is Obj.
				myCommand.Command.Parameters.AddWithValue(Par,Fld.ODType);
				myCommand.Command.Parameters[Par].Value = Obj;
		        
				Obj = default(Object);
				}

			// Open is outside the try, so a connection failure propagates to the caller; only a
			// failure of the UPDATE itself is logged and shown.
			myDConnection.Open();
			try
				{
				myCommand.ExecuteNonQuery();
				}
			catch( Exception e )
				{
				LogFile.Append("CDB31:" + e.Message + " Code: UL");
				MessageBox.Show( e.ToString () );
				}

			myDConnection.Close();
			}

		/// <summary>
		/// Inserts Str as a new row and returns true only when the INSERT ran without an exception.
		/// ConfigID is not among the parameters, so Str.ConfigID does not reach the row.
		/// </summary>
		public bool AddRecord( ref stConfig Str )
			{
			bool OK = false;
			DConnection myDConnection = new DConnection();
			myDConnection.ConnectionString( DataBaseProperties.DataBaseName2() );
			string Sql = "Insert INTO " + TableName + " (" + GetAllAddFields () + ") values (" + GetAllAddParFields () + ")";
			DCommand myCommand = new DCommand( Sql, myDConnection );

			// Same binding as UpdateRecord: entries 1 to 10 become @Par1 to @Par10.
			for (int i=1;i<TableInfo.Count;i++)
				{
				Object Obj = default(Object);
				switch(((ConfigField)i))
					{
					case(ConfigField.CF_ConfigID):
						Obj = Str.ConfigID;
						break;
					case(ConfigField.CF_SiteName):
						Obj = Str.SiteName;
						break;
					case(ConfigField.CF_Flags):
						Obj = Str.Flags;
						break;
					case(ConfigField.CF_Disclaimer):
						Obj = Str.Disclaimer;
						break;
					case(ConfigField.CF_UserManual):
						Obj = Str.UserManual;
						break;
					case(ConfigField.CF_AsqQuestions):
						Obj = Str.AsqQuestions;
						break;
					case(ConfigField.CF_OtherProducts):
						Obj = Str.OtherProducts;
						break;
					case(ConfigField.CF_Version):
						Obj = Str.Version;
						break;
					case(ConfigField.CF_Code):
						Obj = Str.Code;
						break;
					case ConfigField.CF_VersionMarker:
						Obj = Str.VersionMarker;
						break;
                    case ConfigField.CF_HardwareMarker:
						Obj = Str.HardwareMarker;
						break;
					}
				DataBaseProperties.DataBaseField Fld = (DataBaseProperties.DataBaseField)TableInfo [i];
				string Par = "@Par" + i.ToString ();
				myCommand.Command.Parameters.AddWithValue(Par,Fld.ODType);
				myCommand.Command.Parameters[Par].Value = Obj;
		        
				Obj = default(Object);
				}

			// As in UpdateRecord, a failure to open the connection propagates to the caller
			// instead of returning false.
			myDConnection.Open();
			try
				{
				myCommand.ExecuteNonQuery();
				OK = true;
				}
			catch( Exception e )
				{
				LogFile.Append("CDB35:" + e.Message + " Code: AR");
				MessageBox.Show( e.ToString () );
				}

			myDConnection.Close();

			return (OK);
			}

		/// <summary>
		/// Deletes every row of TblConfig and returns true only if at least one row was removed. An
		/// already empty table and any error both give false, because Count stays 0.
		/// </summary>
		public bool DeleteAllRecord()
			{
			
			int Count = 0;
			DConnection myDConnection = new DConnection();
			myDConnection.ConnectionString( DataBaseProperties.DataBaseName2() );

			try
				{
				myDConnection.Open();
				string Sql = "DELETE FROM " + TableName;
				DCommand myCommand = new DCommand( Sql, myDConnection );
				Count = myCommand.ExecuteNonQuery();
				}
			catch( Exception e)
				{
				LogFile.Append("UDB16:" + e.Message + " Code: GR");
				MessageBox.Show(StringRS.GetString(StringID.DataBaseProblem)+ e.ToString () );
				}
			finally
				{
				myDConnection.Close();
				}

			return Count > 0;
			}
		
		}
	}
