/*
 * Holds a global switch, bSql, that picks between SQL Server and Jet/Access SQL text for queries,
 * key columns, text columns and parameter placeholders, and creates a Jet database file through
 * ADOX when bSql is false. bSql must be set before any SQL is built, since every method here reads
 * it on each call.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using ADOX;

namespace MISATIA
{
	public class DataBaseType
	{
		public static bool bSql;
		public static string GetTop1Select(string TableName)
		{
			if(bSql) return "SELECT TOP(1) * FROM " + TableName;
			else return "SELECT TOP 1 * FROM " + TableName;
		}
		public static string GetPrimaryKey(string infoName)
		{
			if(bSql) return " INT IDENTITY(1,1) PRIMARY KEY";
			else return " COUNTER CONSTRAINT [" + infoName + "] PRIMARY KEY";
		}

		public static string GetVarChar(int infoLng)
		{
			// Jet gets TEXT with no length, so infoLng only matters in SQL Server mode.
			if(bSql) return "VARCHAR("+infoLng+")";
			else return "TEXT";
		}

		public static string GetSelectParameter(int i)
		{
			if(bSql) return "?";
			else return "@Par" + i.ToString();
		}
		public static string GetUpdateParameter(string InfoName, int i)
		{
			if(bSql) return " [" + InfoName + "] = ?";

			return " [" + InfoName + "] = @Par" + i.ToString();
		}
		public static bool CreateDatabase(string DBName)
		{
			try
			{
				// In SQL Server mode nothing is created and the method still returns true.
				if(!bSql)
				{
					Catalog cClass = new Catalog();
					// Only the DataSource part of DBName is kept, and the result of GetPW() is
					// appended to the Jet connection string passed to ADOX.
					cClass.Create("Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+ new OleDbConnection(DBName).DataSource + DataBaseProperties.GetPW());
					cClass = null;
					System.GC.Collect();
				}
			}
			catch (Exception ex)
			{
				lanvavik.LogFile.Append("CDB26:" + ex.Message + " Code: CDB");
				return false;
			}
			return true;
		}
		public static void CheckFields(ref ArrayList TableInfo)
		{
			if(bSql) 
				for (int i =0; i < TableInfo.Count; i++) 
				{
					DataBaseProperties.DataBaseField HStr = (DataBaseProperties.DataBaseField)TableInfo[i];
					// Turns BSTR into NVarChar and writes the entry back, since a struct element
					// cast out of the list is a copy.
					if(HStr.ODType == DbType.BSTR) 
					{ 
						HStr.ODType = DbType.NVarChar; 
						TableInfo[i] = HStr; 
					}
				}
		}
	}
}
