/*
 * Keeps a table's wanted layout in TableInfo, a list of DataBaseProperties.DataBaseField entries,
 * and brings the database in line with it. CheckTable reads the table through GetDBStructure; when
 * that works, UpdateTable compares the read columns with TableInfo and alters the table, otherwise
 * CreateTable builds it and, if that fails too, CreateDatabase runs before a second CreateTable.
 * The GetAll methods join TableInfo's names or parameter texts into comma lists for SQL
 * statements, and CheckFields lets DataBaseType adjust TableInfo. Failures are written to LogFile
 * with a code instead of being thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Windows.Forms;
namespace lanvavik
{
	public class CommonDB
    {
        /// <summary>
        /// Order matters: statements are built in list order, and the Add, AddPar and Update lists
        /// leave out entry 0.
        /// </summary>
        public ArrayList TableInfo= new ArrayList();
        public CommonDB()
        {
        }

     /// <summary>
     /// Builds one CREATE TABLE statement from TableInfo and runs it; any exception, from opening
     /// the connection or from the statement, is logged and gives false.
     /// </summary>
     public bool CreateTable(string TableName, string DBName)
     {
            bool ret=false;
            //Create Connection
            DConnection Con= new DConnection();
            Con.ConnectionString(DBName);
            string S="CREATE TABLE "+TableName+" (";
            try
            {

                //Create Command 
                Con.Open();	

                for (int i=0; i<TableInfo.Count; i++)
                {
                    DataBaseProperties.DataBaseField Field=(DataBaseProperties.DataBaseField) TableInfo[i];
                    // Each field after the first is preceded by ",\n", so fields Id (Int, primary
                    // key) and Name (NVarChar, Lng 50) give "CREATE TABLE T ([Id] " plus the text
                    // of DataBaseType.GetPrimaryKey("Id") plus ",\n[Name] NVARCHAR(50))". An empty
                    // TableInfo gives "CREATE TABLE T ()".
                    if(i>0)
                        S+=",\n";
                    S+="["+Field.Name+"] ";
                    switch (Field.ODType)
                    {
                        case DbType.Int:
                        case DbType.UnsignedInt:
                            // Only Int and UnsignedInt honour bPrimaryKey; an Integer field is
                            // always plain INT.
                            if (Field.bPrimaryKey)
                                S+=DataBaseType.GetPrimaryKey(Field.Name);
                            else
                                S+="INT";
                            break;
                        case DbType.Integer:
                            S+="INT";
                            break;
                        case DbType.NVarChar:
                            S+="NVARCHAR("+Field.Lng.ToString()+")";
                            break;
                        case DbType.VarChar:
                        case DbType.BSTR:
                            S+=DataBaseType.GetVarChar(Field.Lng);
                            break;
                        case DbType.DateTime:
                        case DbType.Date:
                            S+="DATETIME";
                            break;
                        case DbType.SmallInt:
                            S+="SMALLINT";
                            break;
                        case DbType.Binary:
                            S+="IMAGE";
                            break;
                        case DbType.Float:
                        case DbType.Single:
                            S+="REAL";
                            break;
                        // Field types not listed get the same VarChar text built from Lng as
                        // VarChar and BSTR.
                        default:
                            S+=DataBaseType.GetVarChar(Field.Lng);
                            break;
                    }

                }
                S+=")";

                DCommand MyCommand = new DCommand(S,Con);
                MyCommand.ExecuteNonQuery();
                ret=true;
            }
            catch(Exception ex)
            {
                ret=false;
                LogFile.Append("CDB20:"+ex.Message+" Code: CRT");
            }
            finally
            {
                // Runs on both the success and the failure path, so the connection is closed
                // either way.
                Con.Close();
               
                Con=null;
            }
            return ret;
     }

        /// <summary>
        /// Gives the CLR type a DataColumn would carry for a field type, so UpdateTable can compare
        /// TableInfo with the columns read from the database; types not listed count as String.
        /// </summary>
        public Type PoleType(DbType DType)
        {
            Type T;
            switch ( DType )
            {
                case DbType.Int:
                case DbType.UnsignedInt:
                    T=Type.GetType("System.Int32");
                    break;
                case DbType.Integer:
                    T=Type.GetType("System.Int32");
                    break;
                case DbType.NVarChar:
                case DbType.VarChar:
                case DbType.BSTR:
                    T=Type.GetType("System.String");
                    break;
                case DbType.DateTime:
                case DbType.Date:
                    T=Type.GetType("System.DateTime");
                    break;
                case DbType.SmallInt:
                    T=Type.GetType("System.Int16");
                    break;
                case DbType.Binary:
                    T=Type.GetType("System.Byte[]");
                    break;
                case DbType.Float:
                case DbType.Single:
                    T=Type.GetType("System.Single");
                    break;
                default :
                    T=Type.GetType("System.String");
                    break;
            }
            return T;
        }

        /// <summary>
        /// Makes the table match TableInfo: a field whose column is missing is added, a field whose
        /// column has another CLR type is dropped and added again, and columns not in TableInfo are
        /// left alone. Errors are logged and also shown in a message box.
        /// </summary>
        public void UpdateTable(string TableName, DataSet myDataSet, string DBName)
        {
            DConnection Con= new DConnection();
            Con.ConnectionString(DBName);

            try
            {
                //Create Command 
                Con.Open();
                DataTableCollection DT=myDataSet.Tables;
                // Returning inside try still runs finally, so the connection is closed; with no
                // table read nothing is altered.
                if (myDataSet.Tables.Count==0)
                    return;
                DataColumnCollection DC=myDataSet.Tables[0].Columns;

                string Up="ALTER TABLE "+TableName;
                string Add=" ADD ";
                string Del=" DROP ";

                bool bskip=true;
                bool bsD=true;
                for (int i=0; i<TableInfo.Count; i++)
                {
                    bool bchFl=false;
                    bool bdel= false;

                    DataBaseProperties.DataBaseField Field=(DataBaseProperties.DataBaseField) TableInfo[i];

                    for (int j=0; j<DC.Count; j++)
                    {
                        // Names are compared with ==, so an exact, case-sensitive match is needed.
                        if (Field.Name==DC[j].ColumnName)
                        {

                            bool kod=  PoleType( Field.ODType ) == DC[j].DataType;
                            if (kod )
                            {
                                bchFl=true;
                                break;
                            }
                            else
                            {
                                bdel=true;
                                bchFl=false;
                                break;
                            }

                        }   
                    }		
                    // A type mismatch sets bdel and leaves bchFl false, so the field lands in both
                    // lists; bsD and bskip record whether a list already has an entry and needs
                    // ",\n" before the next.
                    if (bdel)
                    {
                        if(!bsD)
                            Del+=",\n";
                        bsD=false;
                        Del+="["+Field.Name+"] ";
                    }

                    if (!bchFl)
                    {
                        if(!bskip)
                            Add+=",\n";
                        bskip=false;
                        Add+="["+Field.Name+"] ";
                        switch (Field.ODType)
                        {
                            case DbType.Binary:
                                Add+="IMAGE";
                                break;
                            case DbType.Real:
                            case DbType.Float:
                            case DbType.Single:
                                Add+="REAL";
                                break;
                            case DbType.Int:
                            case DbType.Integer:
                                Add+="INT";
                                break;
                            case DbType.UnsignedInt:
                                Add+="INT";
                                break;
                            case DbType.NVarChar:
                            case DbType.VarChar:
                            case DbType.BSTR:
                                Add+=DataBaseType.GetVarChar(Field.Lng);
                                break;
                            case DbType.DateTime:
                            case DbType.Date:
                                Add+="DATETIME";
                                break;
                            case DbType.SmallInt:
                                Add+="SMALLINT";
                                break;
                            default:
                                Add+="TEXT";
                                break;
                        }
                    }
                }
                // Every dropped field is also added, so the DROP only has to run inside this
                // branch, and it runs before the ADD so the name is free again. Example: TableInfo
                // Id Int and Score Float against columns Id Int32 and Score String gives "ALTER
                // TABLE T DROP [Score] " and then "ALTER TABLE T ADD [Score] REAL".
                if (!bskip)
                {
                    if (!bsD)
                    {
                        string Px=Up+Del;
                        DCommand Command1 = new DCommand(Px,Con);
                        Command1.ExecuteNonQuery();
                    }
                    Up+=Add;
                    DCommand Command = new DCommand(Up,Con);
                    Command.ExecuteNonQuery();
                }

            }
            catch(Exception ex)
            {
                LogFile.Append("CDB21:"+ex.Message+" Code: UT");
                MessageBox.Show(StringRS.GetString(StringID.STR_EI)+ex.ToString());

            }
            finally
            {
                Con.Close();
            }

        }


        /// <summary>
        /// Fills a new DataSet with the select from DataBaseType.GetTop1Select; the column names
        /// and types in that DataSet are what UpdateTable compares against.
        /// </summary>
        public bool GetDBStructure(string TableName, ref DataSet myDataSet, string DBName)
        {
            bool ret=false;

            string S=DataBaseType.GetTop1Select(TableName);
            DConnection Con=null;
            // The caller's DataSet is replaced even when this returns false.
            myDataSet=null;
            myDataSet= new DataSet();

            try
            {
                Con = new DConnection(DBName);
            }
            catch(Exception ex)
            {
                LogFile.Append("CDB23:"+ex.Message+" Code: GTS");
                // A connection that cannot be made is logged under CDB23 and returns at once,
                // before the second try and its Close.
                return false;
            }

            try
            {
                DDataAdapter MySqlDA= new DDataAdapter(new  DCommand (S,  Con ));
                Con.Open();
                MySqlDA.Fill(myDataSet);

                ret=true;
            }
            catch(Exception ex)
            {
                // A failed read, such as one on a table that does not exist yet, is logged and
                // leaves ret false, which makes CheckTable try CreateTable.
                LogFile.Append("CDB24:"+ex.Message+" Code: GTS");
            }
            finally
            {
                Con.Close();
                Con=null;
            }
            return ret;
        }

        public string GetAllFields(bool bBinary)
        {
            string ret="";
            for (int i=0; i<TableInfo.Count; i++)
            {
                DataBaseProperties.DataBaseField Field=(DataBaseProperties.DataBaseField) TableInfo[i];
                // Binary fields are left out unless bBinary is set.
                if ((Field.ODType!=DbType.Binary)|bBinary)
                {
                    if (i>0)
                        ret+=",";
                    ret+="["+Field.Name+"]";
                }
            }
            return ret;
        }
        /// <summary>
        /// Every name in list order, as "[Id],[Name],[Score]".
        /// </summary>
        public string GetAllFields()
        {
            string ret="";
            for (int i=0; i<TableInfo.Count; i++)
            {
                if (i>0)
                    ret+=",";

                DataBaseProperties.DataBaseField Field=(DataBaseProperties.DataBaseField) TableInfo[i];
                ret+="["+Field.Name+"]";

            }
            return ret;
        }

        public string GetAllAddFields()
        {
            string ret="";
            // Starts at index 1, so entry 0 is left out: fields Id, Name, Score give
            // "[Name],[Score]".
            for (int i=1; i<TableInfo.Count; i++)
            {
                if (i>1)
                    ret+=",";
                DataBaseProperties.DataBaseField Field=(DataBaseProperties.DataBaseField) TableInfo[i];
                ret+="["+Field.Name+"]";

            }
            return ret;
        }

        public string GetAllAddParFields()
        {
            string ret="";
            for (int i=1; i<TableInfo.Count; i++)
            {
                if (i>1)
                    ret+=",";
                DataBaseProperties.DataBaseField Field=(DataBaseProperties.DataBaseField) TableInfo[i];
                // Parameter number i is the field's index in TableInfo, so this list lines up one
                // to one with GetAllAddFields.
                ret+=  DataBaseType.GetSelectParameter(i);

            }
            return ret;
        }


        public string GetAllUpdateFields()
        {
            string ret="";
            for (int i=1; i<TableInfo.Count; i++)
            {
                if (i>1)
                    ret+=",";
                DataBaseProperties.DataBaseField Field=(DataBaseProperties.DataBaseField) TableInfo[i];
                // Each part pairs a field name with parameter number i through
                // DataBaseType.GetUpdateParameter, again without entry 0.
                ret+=  DataBaseType.GetUpdateParameter(Field.Name ,i);

            }
            return ret;
        }

        public void CheckFields()
        {
            // TableInfo goes by ref, so DataBaseType.CheckFields may change or replace the list
            // this object builds its statements from.
            DataBaseType.CheckFields(ref  TableInfo);
        }


    
     /// <summary>
     /// Returns false only when CreateTable fails both before and after CreateDatabase; an
     /// UpdateTable error is logged but still gives true.
     /// </summary>
     public bool CheckTable(string TableName, string DBName)
     {
            bool bret=true;
            DataSet myDataSet=null;
            //Check DataBase Struct
            if (GetDBStructure( TableName, ref myDataSet,  DBName))
            {
                UpdateTable( TableName,  myDataSet, DBName);
            }
            else
            {
                if (!CreateTable(TableName, DBName))
                {
                    //Create DataBase
                    bret=false;
                    CreateDatabase(DBName);
                    if (CreateTable(TableName, DBName))
                    {
                        bret=true;
                    }
                }
            }
            myDataSet=null;
         return bret;

     }

        /// <summary>
        /// Creation is left wholly to DataBaseType.CreateDatabase; nothing is reported back, so
        /// CheckTable learns the outcome only from the next CreateTable.
        /// </summary>
        public  void CreateDatabase(string DBName)
        {
            DataBaseType.CreateDatabase(DBName);
        }
    }
}
