/*
 * Builds a SqlCeDataAdapter over the SqlCeCommand inside a DCommand and uses it to fill a DataSet
 * with that command's query results.
 */
using System.Data.SqlServerCe;
namespace lanvavik{
   using System.Data;
	/// <summary>
	/// Summary description for DDataAdapter.
	/// </summary>
	public class DDataAdapter
	{ 
      private System.Data.SqlServerCe.SqlCeDataAdapter Adapter;
      //-----------------------------------------------------------------------------
      public DDataAdapter(DCommand Command)
		{
         Adapter = new SqlCeDataAdapter((SqlCeCommand)Command.Command);
		}
      //-----------------------------------------------------------------------------
      public int Fill(DataSet DSet)
      {
         // Returns the number of rows added to the DataSet; the adapter opens the command's
         // connection for the fill if it is closed.
         return Adapter.Fill(DSet);
      }
      //-----------------------------------------------------------------------------
   }
}
