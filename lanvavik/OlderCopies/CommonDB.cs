/*
 * Builds and maintains database tables from a field list kept in TableInfo, which a subclass fills
 * with DataBaseProperties.DataBaseField entries before calling in. CheckTable probes a table with
 * GetDBStructure. It then either alters the table with UpdateTable or creates it with CreateTable;
 * if that create fails, it runs CreateDatabase and tries the create once more. The string builders
 * turn the same list into column lists, placeholder lists and SET clauses for INSERT and UPDATE
 * commands. Form1.bSQL switches the generated text between SQL Server forms (IDENTITY, VARCHAR(n),
 * osql) and Jet forms (COUNTER, TEXT, an ADOX catalog).
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using ADOX;

namespace lanvavik
{

	public class CommonDB
	{

		public CommonDB()
		{
		}
		/// <summary>
		/// Ordered column list shared by every method here. Each element is cast to
		/// DataBaseProperties.DataBaseField, and index 0 is taken as the self-numbering key, so the
		/// insert and update builders start at index 1.
		/// </summary>
		public ArrayList TableInfo=new ArrayList();

		/// <summary>
		/// Runs one CREATE TABLE built from TableInfo. Any failure, whether on open or execute,
		/// returns false with no message, which CheckTable relies on before it calls
		/// CreateDatabase. Under Jet the score table's text starts "CREATE TABLE TblScoreSnd
		/// ([ScoreSndID]  COUNTER CONSTRAINT [ScoreSndID] PRIMARY KEY,\n[Name] TEXT".
		/// </summary>
		public bool CreateTable(string TableName,string DBName)
		{
			bool bRetCode=false;
			OleDbConnection connection = new OleDbConnection();
			connection.ConnectionString=DBName;

			try
			{
				connection.Open();

				String cmd;
				cmd=@"CREATE TABLE "+TableName+" (";
				
				for (int Pos=0;Pos<TableInfo.Count;Pos++)
				{
					DataBaseProperties.DataBaseField currField;
					currField=(DataBaseProperties.DataBaseField)TableInfo[Pos];
					if (Pos>0)
						cmd+=",\n";

					cmd=cmd+"["+currField.Name+"] ";

					switch (currField.ODType)
					{
						// An UnsignedInt field with bPrimaryKey set becomes a column the database
						// numbers itself, which is why the insert builders leave it out; without
						// the flag it is a plain INT.
						case OleDbType.UnsignedInt:
							if (currField.bPrimaryKey==true)
							{
								if (Form1.bSQL==true)
									cmd+=" INT IDENTITY(1,1) PRIMARY KEY";
								else
									cmd=cmd+" COUNTER CONSTRAINT ["+currField.Name+"] PRIMARY KEY";
							}
							else 
								cmd=cmd+"INT";
							break;
						case OleDbType.Integer:
							cmd+="INT";
							break;
						case OleDbType.BSTR:
						case OleDbType.VarChar:
							if (Form1.bSQL==true)
								cmd=cmd+"VARCHAR("+currField.Lng+")";
							else	cmd=cmd+"TEXT";
							break;
						case OleDbType.Date:
							cmd+="DATETIME";
							break;
						case OleDbType.SmallInt:
							cmd+="SMALLINT";
							break;
						case OleDbType.Binary:
							cmd+="IMAGE";
							break;
						case OleDbType.Single:
							cmd+="REAL";
							break;
						default:
							if (Form1.bSQL==true)
								cmd=cmd+"VARCHAR("+currField.Lng+")";
							else	cmd=cmd+"TEXT";
							break;
					}

					
				}
				cmd+=")";

				OleDbCommand com= new OleDbCommand(cmd,connection);
				com.ExecuteNonQuery();
				com=null;
				bRetCode=true;
			}
			catch (Exception)
			{
				bRetCode=false;
			}
			finally
			{
				connection.Close();
				connection=null;
			}
			return bRetCode;
		}
		/// <summary>
		/// Maps an OleDbType to the CLR type a DataSet column shows for it, so UpdateTable can tell
		/// whether an existing column still has the declared type. VarChar and every unlisted type
		/// map to String, like BSTR.
		/// </summary>
		public Type PoleType(OleDbType DType)
		{
			switch (DType)
			{
				case OleDbType.UnsignedInt:
					return Type.GetType("System.Int32");
				case OleDbType.Integer:
					return Type.GetType("System.Int32");
				case OleDbType.BSTR:
					return Type.GetType("System.String");
				case OleDbType.Date:
					return Type.GetType("System.DateTime");
				case OleDbType.SmallInt:
					return Type.GetType("System.Int16");
				case OleDbType.Binary:
					return  Type.GetType("System.Byte[]");
				case OleDbType.Single:
					return Type.GetType("System.Single");
				default:
					return Type.GetType("System.String");
			}
		}
		/// <summary>
		/// Compares TableInfo with the columns of the first table GetDBStructure filled. A field
		/// whose name is absent is queued for ADD. A field present by name but with another type is
		/// queued for both DROP and ADD, so it is recreated with the new type. Table columns not in
		/// TableInfo are left alone, and names match case-sensitively.
		/// </summary>
		public void UpdateTable(string TableName,DataSet myDataSet,string DBName)
		{
			TableName=TableName;
			OleDbConnection connection = new OleDbConnection();
			connection.ConnectionString=DBName;

			try
			{
				connection.Open();
				if (myDataSet.Tables==null)
					return;
				if (myDataSet.Tables.Count==0)
					return;
				DataColumnCollection dtColumns=myDataSet.Tables[0].Columns;

				string cmds="ALTER TABLE "+TableName;
				string cmda=" ADD ";
				string cmd=" DROP COLUMN ";
				bool bAdd=true;
				bool bDrop=true;
				for (int Pos=0;Pos<TableInfo.Count;Pos++)
				{
					bool bFound=false;
					bool bRDrop=false;
					DataBaseProperties.DataBaseField currField;
					currField=(DataBaseProperties.DataBaseField)TableInfo[Pos];
					for (int i=0;i<dtColumns.Count;i++)
					{
						if (currField.Name==dtColumns[i].ColumnName)
						{
							Type x1=dtColumns[i].DataType;

							if (PoleType(currField.ODType)==dtColumns[i].DataType)
							{
								bFound=true;
								break;
							}
							else
							{
								bRDrop=true;
								bFound=false;
								break;
							}
						}

					}
					// bDrop and bAdd start true and turn false at the first entry, so commas go
					// only between entries, e.g. " DROP COLUMN [File1] ,\n[File2] ".
					if (bRDrop==true)
					{
						if (bDrop==false)
							cmd+=",\n";
						bDrop=false;
						cmd=cmd+"["+currField.Name+"] ";
					}
					if (bFound==false)
					{
						if (bAdd==false)
							cmda+=",\n";
						bAdd=false;
						cmda=cmda+"["+currField.Name+"] ";
						switch (currField.ODType)
						{
							case OleDbType.Binary:
								cmda+="IMAGE";
								break;
							case OleDbType.Single:
								cmda+="REAL";
								break;
							case OleDbType.Integer:
								cmda+="INT";
								break;
							case OleDbType.UnsignedInt:
								cmda+="INT";
								break;
							case OleDbType.BSTR:
							case OleDbType.VarChar:
								if (Form1.bSQL==true)
									cmda=cmda+"VARCHAR("+currField.Lng+")";
								else 
									cmda+="TEXT";
								break;
							case OleDbType.Date:
								cmda+="DATETIME";
								break;
							case OleDbType.SmallInt:
								cmda+="SMALLINT";
								break;
							default:
								cmda+="TEXT";
								break;
						}
					}
					
				}
				// Every drop also queued an add, so drops run only here. They run before the ADD
				// statement, because a retyped column must be gone before it is added again under
				// the same name.
				if (bAdd==false)
				{
					if (bDrop==false)
					{
						string cmdT="ALTER TABLE "+TableName;
						cmdT+=cmd;
						OleDbCommand comT= new OleDbCommand(cmdT,connection);
						comT.ExecuteNonQuery();
					}
					cmds+=cmda;
					
					OleDbCommand com= new OleDbCommand(cmds,connection);
					com.ExecuteNonQuery();

				}
			}
			catch (Exception e)
			{
				MessageBox.Show(StringRS.GetString(StringID.ID_FAILED_TO_CONNECT)+e.ToString());
			}
			finally
			{
				connection.Close();
			}
		}
		/// <summary>
		/// Fetches at most one row only to get the table's columns and their types into a new
		/// DataSet. It returns true only if the query succeeds, so a missing table gives false,
		/// which CheckTable treats as "table does not exist".
		/// </summary>
		public bool GetDBStructure(string TableName,ref DataSet myDataSet,string DBName) 
		{
			bool bRetCode=false;
			string cmd;
			cmd="SELECT TOP 1 * FROM "+TableName;
			OleDbConnection myConnection=null;
			myDataSet=null;
			myDataSet = new DataSet();
			try
			{
				myConnection=new OleDbConnection(DBName);
			}
			catch
			{
				return false;
			}
			OleDbCommand myCommand;
			OleDbDataAdapter myDataAdapter;
			try
			{
				myCommand= new OleDbCommand(cmd, myConnection);
				myDataAdapter = new OleDbDataAdapter(myCommand);
				myConnection.Open();
				myDataAdapter.Fill(myDataSet);
				myDataAdapter=null;
				myCommand=null;
				bRetCode=true;
			}
			catch
			{
			}
			finally
			{
				myConnection.Close();
				myConnection=null;
			}
			return bRetCode;
		}

		/// <summary>
		/// Joins bracketed names with commas, e.g. "[ScoreSndID],[Name]"; with bBinary false,
		/// Binary fields are skipped.
		/// </summary>
		public string GetAllFields(bool bBinary)
		{
			string sRetStr="";
			for (int i=0;i<TableInfo.Count;i++)
			{
				DataBaseProperties.DataBaseField  Fields=(DataBaseProperties.DataBaseField )TableInfo[i];
				if (Fields.ODType==OleDbType.Binary&&bBinary==false)
					continue;
				if (i>0)
					sRetStr+=",";
				sRetStr=sRetStr+"["+Fields.Name+"]";

			}
			return sRetStr;
		}
		public string GetAllFields()
		{
			string sRetStr="";
			for (int i=0;i<TableInfo.Count;i++)
			{
				if (i>0)
					sRetStr+=",";
				DataBaseProperties.DataBaseField  Fields=(DataBaseProperties.DataBaseField )TableInfo[i];
				sRetStr=sRetStr+"["+Fields.Name+"]";

			}
			return sRetStr;
		}

		/// <summary>
		/// Starts at index 1 to omit the key; for the score table this gives
		/// "[Name],[File1],[File2],[File3],[File4]".
		/// </summary>
		public string GetAllAddFields()
		{
			string sRetStr="";
			for (int i=1;i<TableInfo.Count;i++)
			{
				if (i>1)
					sRetStr+=",";
				DataBaseProperties.DataBaseField  Fields=(DataBaseProperties.DataBaseField )TableInfo[i];
				sRetStr=sRetStr+"["+Fields.Name+"]";

			}
			return sRetStr;
		}
		public string GetAllAddParFields()
		{
			string sRetStr="";
			for (int i=1;i<TableInfo.Count;i++)
			{
				if (i>1)
					sRetStr+=",";
				DataBaseProperties.DataBaseField  Fields=(DataBaseProperties.DataBaseField )TableInfo[i];
				if (Form1.bSQL==true)
					sRetStr=sRetStr+"?";
				else
					sRetStr=sRetStr+"@Par"+i.ToString();

			}
			return sRetStr;
		}
		public string GetAllUpdateFields()
		{
			string sRetStr="";
			for (int i=1;i<TableInfo.Count;i++)
			{
				if (i>1)
					sRetStr+=",";
				DataBaseProperties.DataBaseField  Fields=(DataBaseProperties.DataBaseField )TableInfo[i];
				if (Form1.bSQL==true)
					sRetStr=sRetStr+" ["+Fields.Name+"] = ?";
				else
					sRetStr=sRetStr+" ["+Fields.Name+"] = @Par"+i.ToString();

			}
			return sRetStr;
		}
		/// <summary>
		/// Must run after TableInfo is filled. The changed entry is stored back at index i so the
		/// new ODType is kept for CreateTable and for the parameter types.
		/// </summary>
		public void CheckFields()
		{
			//Update all BSTR fields to VarChar
			if (Form1.bSQL==true)
			{
				for (int i=0;i<TableInfo.Count;i++)
				{
					DataBaseProperties.DataBaseField  Fields=(DataBaseProperties.DataBaseField )TableInfo[i];
					if (Fields.ODType==OleDbType.BSTR)
					{
						Fields.ODType=OleDbType.VarChar;
						TableInfo[i]=Fields;
					}
				}
			}
		}
		/// <summary>
		/// If the table can be read it is updated in place; if not, it is created, and if that
		/// fails the database is created and the create is tried once more. It returns false only
		/// when that last create fails too.
		/// </summary>
		public bool CheckTable(string TableName,string DBName)
		{
			bool bRetCode=true;
			DataSet myDataSet=null;
			if (GetDBStructure(TableName,ref myDataSet,DBName)==true)
				UpdateTable(TableName,myDataSet,DBName);
			else
			{
				if (CreateTable(TableName,DBName)==false)
				{
					bRetCode=false;
					CreateDatabase(DBName);
					if (CreateTable(TableName,DBName)==true)
					{
						bRetCode=true;
					}
				}
			}
			myDataSet=null;
			return bRetCode;
		}

		/// <summary>
		/// Under SQL Server this runs osql with -E and -Q; otherwise it uses an ADOX catalog on the
		/// DataSource of DBName. Errors go to message boxes, not to the caller.
		/// </summary>
		public void CreateDatabase(string DBName)
		{
			try
			{
				if (Form1.bSQL==true)
				{
					string dbName=DataBaseProperties.GetSQLDataBaseName();
					if (dbName==null)
						dbName="";
					// A ] in the name is doubled to keep the bracketed identifier whole, e.g. a]b
					// becomes [a]]b].
					string cmds=
						string.Format("-E -Q \" CREATE DATABASE [{0}]\" ",dbName.Replace("]","]]"));

					try
					{
						ProcessStartInfo psi = new ProcessStartInfo();
						psi.Arguments = cmds;
						psi.FileName = "osql.exe";
						psi.UseShellExecute = true;
						psi.ErrorDialog = true;
						psi.CreateNoWindow = false;
						// osql runs as its own process and is waited for, so a CreateTable
						// right after this runs once the database exists.
						Process p = Process.Start(psi);
						if (p!=null)
							p.WaitForExit();
					}
					catch (Win32Exception er)
					{
						MessageBox.Show(er.Message);
					}
				}
				else
				{
					CatalogClass cat = new CatalogClass();
					string strCreate;
					// Only the file path is kept from DBName; the result of
					// DataBaseProperties.GetPW() is appended as it comes.
					strCreate="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+new OleDbConnection(DBName).DataSource;
					strCreate+=DataBaseProperties.GetPW();
					cat.Create(strCreate);
					cat=null;
					GC.Collect();
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(StringRS.GetString(StringID.ID_FAILED_TO_CREATE)+e.ToString());
			}
		}

	}
}
