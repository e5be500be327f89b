/*
 * Stores site configuration in the TblConfig table through the CommonDB schema methods and exposes
 * on/off switches as bits of two integer fields. The constructor fills TableInfo with eleven
 * columns whose order matches the ConfigField enum. That enum value is the index used both for
 * reading a row with DataBaseProperties.GetPole and for numbering the @Par parameters when
 * writing. Reads come back as stConfig structs, and UpdateRecord and AddRecord send every non-key
 * member of one. The auto-update setting is also kept in a registry value under the local machine
 * hive, which stConfig reads and writes.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;
using lanvavik;
using System.IO;

namespace MISATIA
{
    public class ConfigDB : CommonDB
    {
        /// <summary>
        /// Registry path under HKEY_LOCAL_MACHINE that holds the AutoUpdate value; both registry
        /// methods use this one location.
        /// </summary>
        public static string SSPKey = @"Software\ExampleVendor\updatesettings\stresssweeper";
        public static string AutoUpdateKey = "AutoUpdate";
        private static string TableName = "TblConfig";

        /// <summary>
        /// One config row. Flags is stored in the column named Mask, with bit 1 for auto-update and
        /// bit 2 for showing the menu, and Version holds the bits the methods below test. The
        /// setters only set bits; nothing in the struct clears one.
        /// </summary>
        [Serializable()]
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
            public string VersionMarker;
            public string HardwareMarker;
            /// <summary>
            /// V is not read; the constructor exists so every string starts empty instead of the
            /// null that default(stConfig) would leave.
            /// </summary>
            public stConfig(int V)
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
            public bool AutoUpdate()
            {
                // Example: Flags 3 has bits 1 and 2 set, so AutoUpdate is true and so is
                // ViewMenu's flag test.
                return (Flags & 1) > 0;
            }
            public void SetAutoUpdate()
            {
                Flags |= 1;
            }
            /// <summary>
            /// Version bits: 1 ECG, 2 RespSensor, 4 PersonalEdition, 8 turns the accumulated score
            /// off, 16 Raw, 32 BioBalanceEdition, 64 PCPPG, 128 BTPPG, 256 turns the update menu
            /// item off.
            /// </summary>
            public bool ECG()
            {
                bool a = (Version & 1) > 0;
                return a;
            }

            public void SetECG()
            {
                Version |= 1;
            }

            public bool RespSensor()
            {
                return (Version & 2) > 0;
            }

            public void SetRespSensor()
            {
                Version |= 2;
            }

            public bool PersonalEdition()
            {
                return (Version & 4) > 0;
            }

            public void SetPersonalEdition()
            {
                Version |= 4;
            }

            /// <summary>
            /// Inverted bit: the score is on while bit 8 is clear, so a zero Version means on.
            /// Example: Version 13 (1+4+8) gives ECG and PersonalEdition true, and RespSensor and
            /// AccumulatedScore false.
            /// </summary>
            public bool AccumulatedScore()
            {
                return (Version & 8) == 0;
            }

            public void SetOffAccumulatedScore()
            {
                Version |= 8;
            }
            public bool Raw()
            {
                return (Version & 16) > 0;
            }

            public void SetRaw()
            {
                Version |= 16;
            }
            public bool BioBalanceEdition()
            {
                return (Version & 32) > 0;
            }

            public void SetBioBalanceEdition()
            {
                Version |= 32;
            }
            public bool PCPPG()
            {
                return (Version & 64) > 0;
            }
            public bool BTPPG()
            {
                return (Version & 128) > 0;
            }
            /// <summary>
            /// Also inverted: the menu item stays on until bit 256 is set; 256 still fits the
            /// SmallInt Version column.
            /// </summary>
            public bool MenuCheckUpdate()//0 - Menu is on
            {
                return (Version & 256) == 0;
            }
            /// <summary>
            /// True whenever the flag read from lanvavik.CSH is false; only when that flag is true
            /// does Flags bit 2 decide.
            /// </summary>
            public bool ViewMenu()
            {
                return (!lanvavik.CSH.bStressSweeperHomeEdition || ((Flags & 2) > 0));
            }
            public void SetViewMenu()
            {
                Flags |= 2;
            }
            /// <summary>
            /// Reads AutoUpdate from the local-machine key as an int. A missing key, a missing
            /// value or a value that is not a 32-bit integer throws inside the try, is logged and
            /// yields false, so true means the value exists and is positive.
            /// </summary>
            public bool GetRegistryAutoUpdate()
            {
                bool bAU = false;
                try
                {
                    RegistryKey LM = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(SSPKey);
                    object obj = LM.GetValue(AutoUpdateKey);
                    long AutoUpdate = (int)obj;
                    bAU = (AutoUpdate > 0);
                }
                catch (Exception Err)
                {
                    LogFile.Append("CDB10:" + Err.Message+" Code: GRAU");
                }
                return bAU;
            }
            /// <summary>
            /// Opens the key for writing and stores 1 or 0 as a DWORD. It does not create the key;
            /// when the key is absent or cannot be opened for writing, the exception is logged and
            /// the method returns false.
            /// </summary>
            public bool SetRegistryAutoUpdate(bool AU)
            {
                bool bRet = false;
                try
                {
                    RegistryKey LM = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(SSPKey, true);
                    if (AU)
                        LM.SetValue(AutoUpdateKey, 1);
                    else
                        LM.SetValue(AutoUpdateKey, 0);
                    bRet = true;
                }
                catch (Exception Err)
                {
                    LogFile.Append("CDB51:" + Err.Message + " Code: SRGRAU");
                }
                return bRet;
            }

        }

        /// <summary>
        /// CheckFields works on the list CreateInfo has just built, so this order matters.
        /// </summary>
        public ConfigDB()
        {
            CreateInfo();
            CheckFields();
        }
        /// <summary>
        /// Runs CommonDB's create-or-migrate check for TblConfig in the database named by
        /// DataBaseProperties.DataBaseName2.
        /// </summary>
        public bool CheckTable()
        {
            return CheckTable(TableName, DataBaseProperties.DataBaseName2());
        }

        /// <summary>
        /// Rebuilds TableInfo from one reused struct. Each Add stores a copy, so later changes to
        /// typeStruct do not alter entries already added, but unchanged members carry over.
        /// bPrimaryKey stays false after the key, and the SmallInt and Integer entries keep the
        /// previous Lng of 200, which their type mappings ignore.
        /// </summary>
        private void CreateInfo()
        {
            DataBaseProperties.DataBaseField typeStruct = new DataBaseProperties.DataBaseField();
            TableInfo.Clear();
            typeStruct.bPrimaryKey = true;
            typeStruct.Name = "ConfigID";
            typeStruct.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
            typeStruct.ODType = DbType.UnsignedInt;
            TableInfo.Add(typeStruct);

            typeStruct.bPrimaryKey = false;
            typeStruct.Name = "SiteName";
            typeStruct.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            typeStruct.ODType = DbType.BSTR;
            typeStruct.Lng = 200;
            TableInfo.Add(typeStruct);

            // The Mask column backs stConfig.Flags; it sits at index 2 to match
            // ConfigField.CF_Flags.
            typeStruct.Name = "Mask";
            typeStruct.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            typeStruct.ODType = DbType.SmallInt;
            TableInfo.Add(typeStruct);
            
            typeStruct.Name = "Disclaimer";
            typeStruct.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            typeStruct.ODType = DbType.BSTR;
            typeStruct.Lng = 200;
            TableInfo.Add(typeStruct);
            
            typeStruct.Name = "UserManual";
            typeStruct.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            typeStruct.ODType = DbType.BSTR;
            typeStruct.Lng = 200;
            TableInfo.Add(typeStruct);
            
            typeStruct.Name = "AsqQuestions";
            typeStruct.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            typeStruct.ODType = DbType.BSTR;
            typeStruct.Lng = 200;
            TableInfo.Add(typeStruct);
            
            typeStruct.Name = "OtherProducts";
            typeStruct.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            typeStruct.ODType = DbType.BSTR;
            typeStruct.Lng = 200;
            TableInfo.Add(typeStruct);

            typeStruct.Name = "Version";
            typeStruct.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            typeStruct.ODType = DbType.SmallInt;
            TableInfo.Add(typeStruct);

            typeStruct.Name = "Code";
            typeStruct.Type = DataBaseProperties.DataBaseFieldType.DB_INT;
            typeStruct.ODType = DbType.Integer;
            TableInfo.Add(typeStruct);
            
            typeStruct.Name = "VersionMarker";
            typeStruct.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            typeStruct.ODType = DbType.BSTR;
            typeStruct.Lng = 200;
            TableInfo.Add(typeStruct);

            typeStruct.Name = "HardwareMarker";
            typeStruct.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            typeStruct.ODType = DbType.BSTR;
            typeStruct.Lng = 100;
            TableInfo.Add(typeStruct);
			

        }

        /// <summary>
        /// Index of each column in TableInfo. GetPole reads by it and the write loops switch on it,
        /// so a new column must take the same position in CreateInfo and here.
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
            CF_Code,
            CF_VersionMarker,
			CF_HardwareMarker
        }

        /// <summary>
        /// Reads every row of TblConfig into Arr as stConfig values. Arr is cleared only after the
        /// reader opens, so a failure before that leaves its old contents and a failure while
        /// reading leaves the rows read so far. Errors are logged and shown in a message box.
        /// </summary>
        public void GetList(ref ArrayList Arr)
        {
            DConnection Command = new DConnection();
            Command.ConnectionString(DataBaseProperties.DataBaseName2());
            try
            {
                // GetAllFields(false) skips Binary columns; TblConfig has none, so all columns are
                // selected in TableInfo order.
                string SqlRequest = "SELECT " + GetAllFields(false) + " FROM " + TableName;
                DCommand command = new DCommand(SqlRequest, Command);

                Command.Open();
                DReader reader = command.ExecuteReader();
                Arr.Clear();
                // One struct serves all rows; Arr.Add boxes a copy and every member is overwritten
                // for each row, so entries do not share values.
                stConfig Struct = new stConfig(1);
                while (reader.Read())
                {
                    // count restarts at 0 for each row and is passed by reference through the
                    // GetPole calls, which run in ConfigField order.
                    int count = 0;
                    Struct.ConfigID = ((int)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_ConfigID, ref count));
                    Struct.SiteName = ((string)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_SiteName, ref count));
                    Struct.Flags = ((int)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_Flags, ref count));
                    Struct.Disclaimer = ((string)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_Disclaimer, ref count));
                    Struct.UserManual = ((string)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_UserManual, ref count));
                    Struct.AsqQuestions = ((string)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_AsqQuestions, ref count));
                    Struct.OtherProducts = ((string)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_OtherProducts, ref count));
                    Struct.Version = ((int)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_Version, ref count));
                    Struct.Code = ((int)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_Code, ref count));
                    Struct.VersionMarker = (string)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_VersionMarker, ref count);
                    Struct.HardwareMarker = ((string)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_HardwareMarker, ref count));
                    Arr.Add(Struct);
                }
                reader.Close();
            }
            catch (Exception Err)
            {
                    LogFile.Append("CDB30:"+Err.Message+" Code: GL");
                MessageBox.Show(StringRS.GetString(StringID.TXT_AdvChange) + Err.ToString());
            }
            finally
            {
                Command.Close();    
            }
        }
        /// <summary>
        /// Fills Data from the row whose ConfigID equals ID; ID is an int, so the WHERE text holds
        /// only its digits. With no matching row Data is left unchanged, and errors are shown in a
        /// message box but not logged.
        /// </summary>
        public void GetRecord(int ID, ref stConfig Data)
        {
            DConnection Command = new DConnection();
            Command.ConnectionString(DataBaseProperties.DataBaseName2());
            try
            {
                // GetAllFields(true) also selects Binary columns, unlike GetList.
                string SqlRequest = "SELECT " + GetAllFields(true) + " FROM "
                    + TableName
                    + " WHERE " + TableName + ".ConfigID = " + ID.ToString();
                DCommand command = new DCommand(SqlRequest, Command);

                Command.Open();
                DReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int count = 0;
                    Data.ConfigID = ((int)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_ConfigID, ref count));
                    Data.SiteName = ((string)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_SiteName, ref count));
                    Data.Flags = ((int)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_Flags, ref count));
                    Data.Disclaimer = ((string)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_Disclaimer, ref count));
                    Data.UserManual = ((string)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_UserManual, ref count));
                    Data.AsqQuestions = ((string)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_AsqQuestions, ref count));
                    Data.OtherProducts = ((string)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_OtherProducts, ref count));
                    Data.Version = ((int)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_Version, ref count));
                    Data.Code = ((int)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_Code, ref count));
                    Data.VersionMarker = ((string)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_VersionMarker, ref count));
                    Data.HardwareMarker = ((string)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)ConfigField.CF_HardwareMarker, ref count));
				}
                reader.Close();
            }
            catch (Exception Err)
            {
                MessageBox.Show(StringRS.GetString(StringID.TXT_AdvChange) + Err.ToString());
            }
            finally
            {
                Command.Close();    
            }
        }
        public void UpdateRecord(ref stConfig Str)
        {
            DConnection Command = new DConnection();
            Command.ConnectionString(DataBaseProperties.DataBaseName2());

            DCommand myADODBCommand = new DCommand("Update " + TableName + " Set " + GetAllUpdateFields()
                + " WHERE " + TableName + ".ConfigID = " + Str.ConfigID.ToString(), Command);


            // Starts at 1 because the key appears only in the WHERE clause.
            for (int i = 1; i < TableInfo.Count; i++)
            {
                object obj = null;
                switch (i)
                {
                    case (int)ConfigField.CF_ConfigID:
                        obj = Str.ConfigID;
                        break;
                    case (int)ConfigField.CF_SiteName:
                        obj = Str.SiteName;
                        break;
                    case (int)ConfigField.CF_Flags:
                        obj = Str.Flags;
                        break;
                    case (int)ConfigField.CF_Disclaimer:
                        obj = Str.Disclaimer;
                        break;
                    case (int)ConfigField.CF_UserManual:
                        obj = Str.UserManual;
                        break;
                    case (int)ConfigField.CF_AsqQuestions:
                        obj = Str.AsqQuestions;
                        break;
                    case (int)ConfigField.CF_OtherProducts:
                        obj = Str.OtherProducts;
                        break;
                    case (int)ConfigField.CF_Version:
                        obj = Str.Version;
                        break;
                    case (int)ConfigField.CF_Code:
                        obj = Str.Code;
                        break;
                    case (int)ConfigField.CF_VersionMarker:
                        obj = Str.VersionMarker;
                        break;
                    case (int)ConfigField.CF_HardwareMarker:
                        obj = Str.HardwareMarker;
                        break;
                    default:
                        break;
                };

                DataBaseProperties.DataBaseField dbStruct = (DataBaseProperties.DataBaseField)TableInfo[i];
                string sPar = "@Par" + i.ToString();
                // The parameter is created holding the field's type code; the next line replaces
                // that with the struct member, so only obj is sent.
                myADODBCommand.Command.Parameters.AddWithValue(sPar, dbStruct.ODType);
                myADODBCommand.Command.Parameters[sPar].Value = obj;
                obj = null;

            }
            // Open is outside the try, so a connection failure is thrown to the caller instead of
            // logged; Close below runs whenever Open succeeded, since statement errors are caught.
            Command.Open();
            try
            {
                myADODBCommand.ExecuteNonQuery();
            }
            catch (Exception Err)
            {
                LogFile.Append("CDB31:"+Err.Message+" Code: UL");
                MessageBox.Show(Err.ToString());
            }
            Command.Close();
        }
        public void AddRecord(ref stConfig Str)
        {
            DConnection Command = new DConnection();
            Command.ConnectionString(DataBaseProperties.DataBaseName2());

            DCommand myADODBCommand = new DCommand("Insert INTO " + TableName + " (" + GetAllAddFields() + ") values (" + GetAllAddParFields() + ")", Command);

            for (int i = 1; i < TableInfo.Count; i++)
            {
                object obj = null;
                switch (i)
                {
                   case (int)ConfigField.CF_ConfigID:
                        obj = Str.ConfigID;
                        break;
                    case (int)ConfigField.CF_SiteName:
                        obj = Str.SiteName;
                        break;
                    case (int)ConfigField.CF_Flags:
                        obj = Str.Flags;
                        break;
                    case (int)ConfigField.CF_Disclaimer:
                        obj = Str.Disclaimer;
                        break;
                    case (int)ConfigField.CF_UserManual:
                        obj = Str.UserManual;
                        break;
                    case (int)ConfigField.CF_AsqQuestions:
                        obj = Str.AsqQuestions;
                        break;
                    case (int)ConfigField.CF_OtherProducts:
                        obj = Str.OtherProducts;
                        break;
                    case (int)ConfigField.CF_Version:
                        obj = Str.Version;
                        break;
                    case (int)ConfigField.CF_Code:
                        obj = Str.Code;
                        break;
                    case (int)ConfigField.CF_VersionMarker:
                        obj = Str.VersionMarker;
                        break;
                    case (int)ConfigField.CF_HardwareMarker:
                        obj = Str.HardwareMarker;
                        break;
                    default:
                        break;
                };

                DataBaseProperties.DataBaseField dbStruct = (DataBaseProperties.DataBaseField)TableInfo[i];
                string sPar = "@Par" + i.ToString();
                myADODBCommand.Command.Parameters.AddWithValue(sPar, dbStruct.ODType);
                myADODBCommand.Command.Parameters[sPar].Value = obj;
                obj = null;

            }
            Command.Open();
            try
            {
                myADODBCommand.ExecuteNonQuery();
            }
            catch (Exception Err)
            {
                LogFile.Append("CDB35:"+Err.Message+" Code: AR");
                MessageBox.Show(Err.ToString());
            }
            Command.Close();
        }
        /// <summary>
        /// Only checks that the file named by GetDataBaseName2 exists; the database is not opened.
        /// </summary>
        public override bool DBExist()
        {
            return File.Exists(DataBaseProperties.GetDataBaseName2());
        }
    }
}
