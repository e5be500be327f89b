/*
 * Wraps a SqlCeCommand built from query text on a DConnection's connection and passes each execute
 * call straight through. The connection must be open before any execute method runs, as DataDB
 * ensures with Conn.Open.
 */
namespace lanvavik
{
   using System.Data.SqlServerCe;
   /// <summary>
   /// Summary description for DCommand.
   /// </summary>
   public class DCommand
   {
      /// <summary>
      /// Public so that DataDB can add parameters through Command.Parameters and DDataAdapter can
      /// build an adapter on it.
      /// </summary>
      public SqlCeCommand Command;
      //-----------------------------------------------------------------------------
      public DCommand(string Query, DConnection conn)
      {
         Command = new SqlCeCommand(Query, conn.conn);
      }
      //-----------------------------------------------------------------------------
      public int ExecuteNonQuery()
      {
          return Command.ExecuteNonQuery();
      }
      //-----------------------------------------------------------------------------
      public DReader ExecuteReader()
      {
          // The returned DReader keeps this reader; the caller closes it with DReader.Close.
          return new DReader((SqlCeDataReader)Command.ExecuteReader());

      }
      //-----------------------------------------------------------------------------
      public object ExecuteScalar()
      {
          return Command.ExecuteScalar();

      }
      //-----------------------------------------------------------------------------
      public int IntExecuteScalar()
      {
          // The scalar is unboxed as decimal and then converted to int, so the result must be a
          // boxed decimal. Any other boxed type throws InvalidCastException, and null throws
          // NullReferenceException.
          return (int)(decimal)ExecuteScalar();

      }
      //-----------------------------------------------------------------------------
   }
}
