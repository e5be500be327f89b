/*
 * Keeps the text entries for one language, each a numeric tag and its content, in TblLanguage
 * inside a database chosen by the language string given to the constructor. CreateInfo lists three
 * columns whose order matches LanguageField, and CommonDB checks and migrates the table. The list,
 * record, update and insert methods read or bind fields by those same indexes. Every database name
 * is built from Lang through DataBaseProperties, so one instance always works on a single
 * language's database.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using lanvavik;
using System.IO;
namespace MISATIA
{
    public class LanguageDB:CommonDB
    {
        private static string TableName = "TblLanguage";
        /// <summary>
        /// Language key passed to DataBaseProperties for every connection and file check; set only
        /// in the constructor.
        /// </summary>
        private string Lang="";
        /// <summary>
        /// CheckFields must follow CreateInfo because it works on the list just built.
        /// </summary>
        public LanguageDB(string Lng)
        {
            Lang=Lng;
            CreateInfo();
            CheckFields();
        }


        public bool CheckTable()
        {
            return CheckTable(TableName, DataBaseProperties.DataBaseNameLG(Lang));
        }

        /// <summary>
        /// The same struct is reused for every entry and only some fields change between adds. The
        /// struct is copied into the ArrayList, so earlier entries are not affected, but settings
        /// carry forward unless reset, as bPrimaryKey is after the key field.
        /// </summary>
        private void CreateInfo()
        {
            DataBaseProperties.DataBaseField typeStruct = new DataBaseProperties.DataBaseField();
            TableInfo.Clear();
            typeStruct.bPrimaryKey = true;
            typeStruct.Name = "LanguageID";
            typeStruct.Type = DataBaseProperties.DataBaseFieldType.DB_LONG;
            typeStruct.ODType = DbType.UnsignedInt;
            TableInfo.Add(typeStruct);

            typeStruct.bPrimaryKey = false;
            typeStruct.Name = "Tag";
            typeStruct.Type = DataBaseProperties.DataBaseFieldType.DB_INT16;
            typeStruct.ODType = DbType.SmallInt;
            TableInfo.Add(typeStruct);

            typeStruct.Name = "Content";
            typeStruct.Type = DataBaseProperties.DataBaseFieldType.DB_STRING;
            typeStruct.ODType = DbType.BSTR;
            // The width of 500 reaches DataBaseType.GetVarChar when the table or the column is
            // created.
            typeStruct.Lng = 500;
            TableInfo.Add(typeStruct);
        }

        /// <summary>
        /// One language row. V is not read; the constructor starts Content as an empty string
        /// rather than null.
        /// </summary>
        public struct stLanguage
        {
            public int LanguageID;
            public int Tag;
            public string Content;
            public stLanguage(int V)
            {
                LanguageID=0;
                Tag=0;
                Content="";
            }

        }
		/// <summary>
		/// Index of each column in TableInfo, used by GetPole and the write switches; keep it in
		/// step with CreateInfo.
		/// </summary>
		public enum LanguageField
        {
            LG_LanguageID,
            LG_Tag,
            LG_Content
        }
        /// <summary>
        /// Reads all rows into Arr as stLanguage copies; the reused struct is boxed on each Add, so
        /// entries stay distinct. Arr is cleared only once the reader is open, and errors are shown
        /// in a message box without being logged.
        /// </summary>
        public void GetList(ref ArrayList Arr)
        {
            DConnection Command = new DConnection();
            Command.ConnectionString(DataBaseProperties.DataBaseNameLG(Lang));
            try
            {
                // Binary columns would be skipped, but this table has none, so all three columns
                // are read.
                string SqlRequest = "SELECT " + GetAllFields(false) + " FROM " + TableName;
                DCommand command = new DCommand(SqlRequest, Command);

                Command.Open();
                DReader reader = command.ExecuteReader();
                Arr.Clear();
                stLanguage Struct = new stLanguage(1);
                while (reader.Read())
                {
                    int count = 0;
                    Struct.LanguageID = ((int)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)LanguageField.LG_LanguageID, ref count));
                    Struct.Tag = ((int)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)LanguageField.LG_Tag, ref count));
                    Struct.Content = ((string)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)LanguageField.LG_Content, ref count));
                    Arr.Add(Struct);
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


        /// <summary>
        /// Fills Data from the row whose LanguageID equals ID; with no match Data keeps its
        /// previous values.
        /// </summary>
        public void GetRecord(int ID, ref stLanguage Data)
        {
            DConnection Command = new DConnection();
            Command.ConnectionString(DataBaseProperties.DataBaseNameLG(Lang));
            try
            {
                string SqlRequest = "SELECT " + GetAllFields(true) + " FROM "
                    + TableName + " WHERE " + TableName + ".LanguageID = " + ID.ToString();
                DCommand command = new DCommand(SqlRequest, Command);

                Command.Open();
                DReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int count = 0;
                    Data.LanguageID = ((int)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)LanguageField.LG_LanguageID, ref count));
                    Data.Tag = ((int)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)LanguageField.LG_Tag, ref count));
                    Data.Content = ((string)DataBaseProperties.GetPole(ref reader, ref TableInfo, (int)LanguageField.LG_Content, ref count));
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

        public void UpdateRecord(ref stLanguage Str)
        {
            DConnection Command = new DConnection();
            Command.ConnectionString(DataBaseProperties.DataBaseNameLG(Lang));

            DCommand myADODBCommand = new DCommand("Update " + TableName + " Set " + GetAllUpdateFields()
                + " WHERE " + TableName + ".LanguageID = " + Str.LanguageID.ToString(), Command);


            for (int i = 1; i < TableInfo.Count; i++)
            {
                object obj = null;
                switch (i)
                {
                    case (int)LanguageDB.LanguageField.LG_LanguageID:
                        obj = Str.LanguageID;
                        break;
                    case (int)LanguageDB.LanguageField.LG_Tag:
                        obj = Str.Tag;
                        break;
                    case (int)LanguageDB.LanguageField.LG_Content:
                        obj = Str.Content;
                        break;
                    default:
                        break;
                };

                DataBaseProperties.DataBaseField dbStruct = (DataBaseProperties.DataBaseField)TableInfo[i];
                string sPar = "@Par" + i.ToString();
                // The type code is only the first value; the next line replaces it with the
                // field's value.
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
                MessageBox.Show(Err.ToString());
            }
            Command.Close();
        }
        public void AddRecord(ref stLanguage Str)
        {
            DConnection Command = new DConnection();
            Command.ConnectionString(DataBaseProperties.DataBaseNameLG(Lang));

            DCommand myADODBCommand = new DCommand("Insert INTO " + TableName + " (" + GetAllAddFields() + ") values (" + GetAllAddParFields() + ")", Command);

            for (int i = 1; i < TableInfo.Count; i++)
            {
                object obj = null;
                switch (i)
                {
                    case (int)LanguageDB.LanguageField.LG_LanguageID:
                        obj = Str.LanguageID;
                        break;
                    case (int)LanguageDB.LanguageField.LG_Tag:
                        obj = Str.Tag;
                        break;
                    case (int)LanguageDB.LanguageField.LG_Content:
                        obj = Str.Content;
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
                MessageBox.Show(Err.ToString());
            }
            Command.Close();
        }
        /// <summary>
        /// True when the language's database file, named by GetDataBaseNameLG(Lang), exists.
        /// </summary>
        public override bool DBExist()
        {
            return File.Exists(DataBaseProperties.GetDataBaseNameLG(Lang));
        }
    }
}
