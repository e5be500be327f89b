/*
 * Static helpers that choose SQL text and database handling from the static bSql flag. When the
 * flag is true they use SQL Server Compact syntax with .sdf files; when it is false they use a
 * dialect with COUNTER, TEXT and @ParN parameters with .mdb files. The create and upgrade helpers
 * only act when bSql is set, and they log failures instead of throwing.
 * UpgradeAllDataBasesToSQLCompct40 finds the database files in the current directory, turns each
 * name into a connection string and passes it to UpgradeDatabase.
 */
namespace lanvavik
{
using System;
using System.Collections;

public class DataBaseType
   {
      /// <summary>
      /// The table name is added unquoted; for "TblData" with bSql true the result is "SELECT
      /// TOP(1) * FROM TblData".
      /// </summary>
      public static string GetTop1Select(string TableName)
      {
         if (bSql)
            return "SELECT TOP(1) * FROM " + TableName;
         else
            return "SELECT TOP 1 * FROM " + TableName;
      }
      //-----------------------------------------------------------------------------
      public static string GetPrimaryKey(string infoName)
      {
         // The result is a column type suffix with a leading space, added after a column name. The
         // identity starts at 1 and steps by 1; infoName is only used as the constraint name in
         // the non-bSql branch.
         if (bSql)
            return " INT IDENTITY(1,1) PRIMARY KEY";
         else
            return " COUNTER CONSTRAINT [" + infoName + "] PRIMARY KEY";
      }
      //-----------------------------------------------------------------------------
      public static string GetVarChar(int infoLng)
      {
         // For infoLng 200 with bSql true this gives "VARCHAR(200)"; otherwise the length is
         // ignored and "TEXT" is returned.
         if (bSql)
            return "VARCHAR(" + infoLng + ")";
         else
            return "TEXT";
      }
      //-----------------------------------------------------------------------------
      public static string GetSelectParameter(int i)
      {
         // i only matters in the non-bSql branch, where 3 gives "@Par3"; with bSql every position
         // gets "?".
         if (bSql)
            return "?";
         else
            return "@Par" + i.ToString();
      }
      //-----------------------------------------------------------------------------
      public static string GetUpdateParameter(string InfoName, int i)
      {
         // Returns a SET clause item with the column name in brackets and a leading space, so the
         // parts can be joined. For ("Note", 7) it gives " [Note] = ?" with bSql and " [Note] =
         // @Par7" without it.
         if (bSql)
            return " [" + InfoName + "] = ?";
         else
            return " [" + InfoName + "] = @Par" + i.ToString();
      }
      //-----------------------------------------------------------------------------
      public static void CreateDatabase(string DBName)
      {
         // The inner catch handles only Win32Exception (logged as CDB25), and every other
         // exception reaches the outer catch (CDB26). Neither one rethrows, so the caller cannot
         // tell whether the database was created.
         try
         {
            if (bSql)
            {
               try
               {
                  //Создаем БД
                  System.Data.SqlServerCe.SqlCeEngine Database = new System.Data.SqlServerCe.SqlCeEngine(DBName);
                  // DBName goes to SqlCeEngine as its connection string.
                  Database.CreateDatabase();

                  Database.Dispose();
               }
               catch (System.ComponentModel.Win32Exception e)
               {
                   LogFile.Append("CDB25:" + e.Message + " Code: CDB" );
               }
            }
         }
         catch (Exception e)
         {
             LogFile.Append("CDB26:" + e.Message + " Code: CDB" );
         }
      }
    //-----------------------------------------------------------------------------
    public static void UpgradeDatabase(string DBName)
    {
      try
      {
        if (bSql)
        {
          try
          {

            // The @ here is C#'s verbatim identifier prefix, so path is simply the value of
            // DBName.
            string path = @DBName;
            // DBName is a connection string here; UpgradeAllDataBasesToSQLCompct40 passes in the
            // result of DataBaseNameFromFileName.
            System.Data.SqlServerCe.SqlCeEngine SQLCEEngine = new System.Data.SqlServerCe.SqlCeEngine(path);
            HeartTracker.Logger.LogInfo("UpgradeDataBase: Upgrade started for: " + path);
            // The same string is both the source, from the constructor, and the destination
            // connection string given to Upgrade.
            SQLCEEngine.Upgrade(path);
            SQLCEEngine.Dispose();
            HeartTracker.Logger.LogInfo("UpgradeDataBase: Upgrade finished for: " + path);
          }
          catch (System.ComponentModel.Win32Exception e)
          {
            LogFile.Append("CDB25:" + e.Message + " Code: CDB");
          }
        }
      }
      catch (Exception e)
      {
        // Unlike the inner catch, this path also writes to the HeartTracker logger, so those
        // failures appear in both logs.
        LogFile.Append("CDB26:" + e.Message + " Code: CDB");
        HeartTracker.Logger.LogInfo("UpgradeDataBase: Exception thrown: " + e.Message);
      }
    }
    //-----------------------------------------------------------------------------
    public static void CheckFields(ref ArrayList TableInfo)
    {
      // Only active with bSql: every field whose ODType is BSTR becomes NVarChar, for example the
      // Note column defined in DataDB.
      if (bSql)
      {
        for (int i = 0; i < TableInfo.Count; i++)
        {
          DataBaseProperties.DataBaseField Str = (DataBaseProperties.DataBaseField)TableInfo[i];
          // Each element is copied out, changed, and stored back into TableInfo[i], so the change
          // reaches the list even when the element is a value-type copy.
          if (Str.ODType == DbType.BSTR)
          {
             Str.ODType = DbType.NVarChar;
             TableInfo[i] = Str;
          }
        }
      }

    }
    //-----------------------------------------------------------------------------
    public static void UpgradeAllDataBasesToSQLCompct40()
    {
      // Uses the process's current working directory with a trailing backslash, which need not be
      // the program's folder.
      string path = System.IO.Directory.GetCurrentDirectory() + @"\";
      string[] files = null;
      try
      {
        if (bSql)
        {
          // Only .sdf files at the top level of that directory are found; subfolders are not
          // searched.
          files = System.IO.Directory.GetFiles(path, "*.sdf");
        }
        else
          files = System.IO.Directory.GetFiles(path, "*.mdb");
      }
      catch(Exception e)
      {
        // A failure to list files is only shown in a message box and not logged.
        System.Windows.Forms.MessageBox.Show(e.Message);
      }
      
      foreach (string str in files)
      {
        HeartTracker.Logger.LogInfo("UpgradeAllDataBasesToSQLCompct40: Upgrading file: " + str);
        // Each file name is turned into a connection string before the upgrade. With bSql false,
        // UpgradeDatabase does nothing, so the .mdb files found are only logged.
        string connectionString = DataBaseProperties.DataBaseNameFromFileName(str);

        HeartTracker.Logger.LogInfo("UpgradeAllDataBasesToSQLCompct40: Connection string: " + connectionString);
        UpgradeDatabase(connectionString);
      }
    }
    //-----------------------------------------------------------------------------
    public static bool bSql = true;
   }//DataBaseType
}
