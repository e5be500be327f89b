/*
 * Keeps a table's expected column list in TableInfo and uses it to create the table, migrate an
 * existing one, and build the comma-separated column and parameter lists that record-level SQL
 * needs. Subclasses fill TableInfo first, with the key at index 0, then call CheckTable.
 * CheckTable reads one row through GetDBStructure to learn the live column types. It then either
 * alters the table through UpdateTable or, when that read fails, creates it with CreateTable,
 * creating the database first if needed. The field-list helpers walk TableInfo in the same order,
 * so a field's index there is also the parameter number used when binding values, and most
 * database errors are caught and logged rather than thrown.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using lanvavik;

namespace MISATIA
    {
	public class CommonDB:MISATIA.ICommon
    {
		/// <summary>
		/// Ordered list of DataBaseProperties.DataBaseField entries; position 0 is treated as the
		/// key by the add and update helpers, which start at index 1, and each position doubles as
		/// the field's parameter number.
		/// </summary>
		public ArrayList TableInfo=new ArrayList();
		public CommonDB()
		{
		}

        /// <summary>
        /// Builds one CREATE TABLE statement with a bracketed column per TableInfo entry, separated
        /// by a comma and newline, and runs it on a new connection. Returns true only if the
        /// statement executes; any error is logged and gives false, which CheckTable uses to decide
        /// whether to create the database and try again.
        /// </summary>
        public bool CreateTable(string TableName, string DBName)
        {
            bool bRet = false;

            DConnection Command = new DConnection();
            Command.ConnectionString(DBName);
            string sCommand = "CREATE TABLE " + TableName + " (";

            try
            {
                Command.Open();

                for (int i = 0; i < TableInfo.Count; i++)
                {
                    DataBaseProperties.DataBaseField dbStruct = (DataBaseProperties.DataBaseField)TableInfo[i];
                    if (i > 0)
                        sCommand += ",\n";
                    sCommand += "[" + dbStruct.Name + "] ";
                    // Type mapping for new tables. It differs from UpdateTable's: NVarChar gets
                    // NVARCHAR(Lng) here, DbType.Real has no case and takes the default branch,
                    // and the default here is GetVarChar(Lng) rather than TEXT, so a change to one
                    // switch may need the other.
                    switch (dbStruct.ODType)
                    {
                        case DbType.UnsignedInt:
                        case DbType.Int:
                            // Only an Int or UnsignedInt field flagged bPrimaryKey gets its
                            // definition from DataBaseType.GetPrimaryKey; a flagged field of any
                            // other type is created as a plain column.
                            if (dbStruct.bPrimaryKey)
                                sCommand += DataBaseType.GetPrimaryKey(dbStruct.Name);
                            else
                                sCommand += "INT";
                            break;
                        case DbType.Integer:
                            sCommand += "INT";
                            break;
                        case DbType.NVarChar:
                            sCommand += ("NVARCHAR(" + dbStruct.Lng + ")");
                            break;
                        case DbType.BSTR:
                        case DbType.VarChar:
                            sCommand += DataBaseType.GetVarChar(dbStruct.Lng);
                            break;
                        case DbType.Date:
                        case DbType.DateTime:
                            sCommand += "DATETIME";
                            break;
                        case DbType.SmallInt:
                            sCommand += "SMALLINT";
                            break;
                        case DbType.Binary:
                            sCommand += "IMAGE";
                            break;
                        case DbType.Single:
                        case DbType.Float:
                            sCommand += "REAL";
                            break;
                        default:
                            sCommand += DataBaseType.GetVarChar(dbStruct.Lng);
                            break;
                    };
                }
                // Example: entries ConfigID (key) and SiteName (BSTR, 200) give CREATE TABLE name
                // ([ConfigID] followed by the key definition, a comma and newline, then [SiteName]
                // followed by GetVarChar(200)).
                sCommand += ")";
                DCommand Com = new DCommand(sCommand, Command);
                Com.ExecuteNonQuery();
                Com = null;
                bRet=true;
            }
            catch (Exception Err)
            {
                    bRet=false;
                    LogFile.Append("CDB20:"+Err.Message+" Code: CRT");
            }
            finally
            {
                // Runs on success and failure alike, so the connection is closed even when Open or
                // the statement threw.
                Command.Close();
                Command=null;            
            }
            return bRet;
        }

        /// <summary>
        /// Maps a field's DbType to the .NET type a DataSet column for that field should have;
        /// UpdateTable compares this with the types read back from the live table to find columns
        /// whose type changed. Types not listed map to String.
        /// </summary>
        public Type PoleType(DbType DType)
        {
            switch (DType)
            {
                case DbType.UnsignedInt:
                case DbType.Int:
                    return Type.GetType("System.Int32");
                case DbType.Integer:
                    return Type.GetType("System.Int32");
                case DbType.BSTR:
                case DbType.VarChar:
                case DbType.NVarChar:
                    return Type.GetType("System.String");
                case DbType.Date:
                case DbType.DateTime:
                    return Type.GetType("System.DateTime");
                case DbType.SmallInt:
                    return Type.GetType("System.Int16");
                case DbType.Binary:
                    return Type.GetType("System.Byte[]");
                case DbType.Single:
                case DbType.Float:
                    return Type.GetType("System.Single");
                default:
                    return Type.GetType("System.String");
            }
        }

        /// <summary>
        /// Reconciles the live table, described by the columns of myDataSet.Tables[0], with
        /// TableInfo. A TableInfo field missing from the table is added, and a field present with a
        /// different .NET type than PoleType gives is dropped and added again with the new type,
        /// losing its data. Columns in the table but not in TableInfo are left alone, and errors
        /// are logged and shown in a message box, not returned.
        /// </summary>
        public void UpdateTable(string TableName, DataSet myDataSet, string DBName)
        {
            DConnection Command = new DConnection();
            Command.ConnectionString(DBName);
            try
            {
                Command.Open();
                // No schema means nothing to compare; the return still runs the finally block, so
                // the connection opened above is closed.
                if (myDataSet.Tables == null || myDataSet.Tables.Count == 0)
                    return;
                DataColumnCollection myDataColumnCollection = myDataSet.Tables[0].Columns;
                // The ADD list is later appended to sCommand, while the DROP list goes into a
                // separate ALTER TABLE statement of its own.
                string sCommand = "ALTER TABLE " + TableName;
                string sAddCommand = " ADD ";
                string sDeleteCommand = " DROP COLUMN ";
                bool bFirst = true;
                bool bFirstDelete = true;

                for (int i = 0; i < TableInfo.Count; i++)
                {
                    bool bFind = false;
                    bool bDestroy = false;
                    DataBaseProperties.DataBaseField dbStruct = (DataBaseProperties.DataBaseField)TableInfo[i];
                    for (int j = 0; j < myDataColumnCollection.Count; j++)
                    {
                        // Plain string equality, so a column whose name differs only in case
                        // counts as not found.
                        if (dbStruct.Name == myDataColumnCollection[j].ColumnName)
                        {
                            DataColumn A = myDataColumnCollection[j];
                            Type lType = A.DataType;
                            // Example: Version is SmallInt, so PoleType gives Int16; if the
                            // existing column reads back as Int32, the field is marked for drop
                            // and re-added as SMALLINT.
                            if (PoleType(dbStruct.ODType) == myDataColumnCollection[j].DataType)
                            {
                                bFind = true;
                                break;
                            }
                            else
                            {
                                bDestroy = true;
                                bFind = false;
                                break;
                            }
                        }
                    }
                    // bDestroy always comes with bFind false, so every dropped field is also added
                    // back below.
                    if (bDestroy)
                    {
                        if (!bFirstDelete)
                            sDeleteCommand += ",\n";
                        bFirstDelete = false;
                        sDeleteCommand += "[" + dbStruct.Name + "] ";
                    }
                    if (!bFind)
                    {
                        if (!bFirst)
                            sAddCommand += ",\n";
                        bFirst = false;
                        sAddCommand += "[" + dbStruct.Name + "] ";
                        // Type mapping for added columns. Key settings are not applied here, so a
                        // key field added this way becomes a plain INT.
                        switch (dbStruct.ODType)
                        {
                            case DbType.Binary:
                                sAddCommand += "IMAGE";
                                break;
                            case DbType.Single:
                            case DbType.Real:
                            case DbType.Float:
                                sAddCommand += "REAL";
                                break;
                            case DbType.Integer:
                            case DbType.Int:
                                sAddCommand += "INT";
                                break;
                            case DbType.UnsignedInt:
                                sAddCommand += "INT";
                                break;
                            case DbType.BSTR:
                            case DbType.VarChar:
                            case DbType.NVarChar:
                                sAddCommand += DataBaseType.GetVarChar(dbStruct.Lng);
                                break;
                            case DbType.Date:
                            case DbType.DateTime:
                                sAddCommand += "DATETIME";
                                break;
                            case DbType.SmallInt:
                                sAddCommand += "SMALLINT";
                                break;
                            default:
                                sAddCommand += "TEXT";
                                break;
                        }
                    }
                }
                // Statements run only when something needs adding; since each dropped field is
                // also re-added, this test never skips a pending drop. The DROP runs first so the
                // re-added column does not clash with the old column of the same name.
                if (!bFirst)
                {
                    if (!bFirstDelete)
                    {
                        string sCommandDrop = "ALTER TABLE " + TableName;
                        sCommandDrop += sDeleteCommand;
                        DCommand Com = new DCommand(sCommandDrop, Command);
                        Com.ExecuteNonQuery();
                    }
                    sCommand += sAddCommand;
                    DCommand Cm = new DCommand(sCommand, Command);
                    Cm.ExecuteNonQuery();
                }
            }
            catch (Exception Err)
            {
                    LogFile.Append("CDB21:"+Err.Message+" Code: UT");
                MessageBox.Show(StringRS.GetString(StringID.TXT_AdvChange) + Err.ToString());
            }
            finally
            {
                    Command.Close();    
            }
        }

        /// <summary>
        /// Replaces myDataSet with a new DataSet and fills it from the single-row select that
        /// DataBaseType builds, giving the caller the live column names and types. Returns false,
        /// with myDataSet left as a new DataSet, when the connection cannot be built or the select
        /// fails, which CheckTable takes to mean the table must be created.
        /// </summary>
        public bool GetDBStructure(string TableName, ref DataSet myDataSet, string DBName)
        {
            bool bRet = false;
            // Only one row is asked for; UpdateTable uses the column schema Fill builds, not the
            // data.
            string SqlRequest = DataBaseType.GetTop1Select(TableName);
            DConnection myConn = null;
            myDataSet = null;
            myDataSet = new DataSet();
            try
            {
                myConn = new DConnection(DBName);
            }
            catch (Exception Err)
            {
                    LogFile.Append("CDB23:"+Err.Message+" Code: GTS");
                return false;
            }
            DCommand command;
            DDataAdapter myDataAdapter;
            try
            {
                command = new DCommand(SqlRequest, myConn);
                myDataAdapter = new DDataAdapter(command);
                myConn.Open();
                myDataAdapter.Fill(myDataSet);
                myDataAdapter = null;
                command = null;
                bRet=true;
            }
            catch (Exception Err)
            {
                    LogFile.Append("CDB24:"+Err.Message+" Code: GTS");
            }
            finally
            {
                // myConn is not null here, because a failed construction already returned above.
                myConn.Close();
                myConn=null;
            }
            return bRet;
        }
        /// <summary>
        /// Comma-separated list of bracketed column names in TableInfo order, leaving out Binary
        /// fields unless bBinary is true. Example: fields A, B and a Binary C give [A],[B] with
        /// false and [A],[B],[C] with true.
        /// </summary>
        public string GetAllFields(bool bBinary)
        {
            string ret = "";
            for (int i = 0; i < TableInfo.Count; i++)
            {
                DataBaseProperties.DataBaseField A = (DataBaseProperties.DataBaseField)TableInfo[i];
                if (A.ODType!=DbType.Binary || bBinary)
                {
                    if (i>0)
                        ret += ",";
                    ret += "[" + A.Name + "]";
                }
            }
            return ret;

        }
        /// <summary>
        /// Same list with no type filter.
        /// </summary>
        public string GetAllFields()
        {
            string ret = "";
            for (int i = 0; i < TableInfo.Count; i++)
            {
                if (i>0)
                    ret += ",";
                DataBaseProperties.DataBaseField A = (DataBaseProperties.DataBaseField)TableInfo[i];
                ret += "[" + A.Name + "]";
            }
            return ret;

        }
        /// <summary>
        /// Column list from index 1 on, skipping the key at index 0, for INSERT statements; for
        /// ConfigDB it starts [SiteName],[Mask].
        /// </summary>
        public string GetAllAddFields()
        {
            string ret = "";
            for (int i = 1; i < TableInfo.Count; i++)
            {
                if (i>1)
                    ret += ",";
                DataBaseProperties.DataBaseField A = (DataBaseProperties.DataBaseField)TableInfo[i];
                ret += "[" + A.Name + "]";
            }
            return ret;

        }
        /// <summary>
        /// Placeholders for the same columns from DataBaseType.GetSelectParameter(i); passing the
        /// TableInfo index keeps placeholder i in step with the parameter the record classes bind
        /// in their own loop from 1.
        /// </summary>
        public string GetAllAddParFields()
        {
            string ret = "";
            for (int i = 1; i < TableInfo.Count; i++)
            {
                if (i>1)
                    ret += ",";
                DataBaseProperties.DataBaseField A = (DataBaseProperties.DataBaseField)TableInfo[i];
                ret += DataBaseType.GetSelectParameter(i);
            }
            return ret;

        }
        /// <summary>
        /// SET list for UPDATE, one GetUpdateParameter(name, i) entry per non-key field, numbered
        /// by TableInfo index like the insert placeholders.
        /// </summary>
        public string GetAllUpdateFields()
        {
            string ret = "";
            for (int i = 1; i < TableInfo.Count; i++)
            {
                if (i>1)
                    ret += ",";
                DataBaseProperties.DataBaseField A = (DataBaseProperties.DataBaseField)TableInfo[i];
                ret += DataBaseType.GetUpdateParameter(A.Name,i);
            }
            return ret;

        }
        /// <summary>
        /// TableInfo is passed by reference, so DataBaseType.CheckFields may change or replace the
        /// list; subclasses call this right after filling it.
        /// </summary>
        public void CheckFields()
        {
            DataBaseType.CheckFields(ref TableInfo);
        }

        /// <summary>
        /// Makes sure the table exists and matches TableInfo. If the schema can be read, the table
        /// is migrated. Otherwise the table is created, and if that fails the database is created
        /// first and the table created again. Returns false only when that last create fails.
        /// </summary>
        public bool CheckTable(string TableName, string DBName)
        {
            bool bRet = true;
            DataSet myDataSet = null;

            if (GetDBStructure(TableName, ref myDataSet, DBName))
            {
                // UpdateTable reports its own errors, so a failed migration still returns true.
                UpdateTable(TableName, myDataSet, DBName);
            }
            else
            {
                if (!CreateTable(TableName, DBName))
                {
                    bRet=false;
                    CreateDatabase(DBName);
                    if (CreateTable(TableName, DBName))
                        bRet=true;

                }
            }
            myDataSet = null;
            return bRet;
        }
        /// <summary>
        /// Delegates to DataBaseType; CheckTable calls it only after a first CreateTable has
        /// failed.
        /// </summary>
        public void CreateDatabase(string DBName)
        {
			DataBaseType.CreateDatabase(DBName);
        }

        /// <summary>
        /// The base answer is false; ConfigDB and LanguageDB override it with a check that their
        /// database file exists.
        /// </summary>
        public virtual bool DBExist()
        {
            return false;
        }
    }
}
