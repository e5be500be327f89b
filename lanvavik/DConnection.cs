/*
 * Holds one SqlCeConnection for DCommand to bind to, and forwards open, close and transaction
 * calls to it. DataDB uses the parameterless constructor, sets the connection string, opens the
 * connection, runs one command and closes it again.
 */
namespace lanvavik
{
    using System.Data.SqlServerCe;
    /// <summary>
    /// Summary description for DConnection.
    /// </summary>
    public class DConnection
    {
        /// <summary>
        /// Read directly by DCommand's constructor, which gives the same connection to each
        /// command.
        /// </summary>
        public SqlCeConnection conn;
        //-----------------------------------------------------------------------------
        public DConnection(string dConn)
        {
            conn = new SqlCeConnection(dConn);
        }
        /// <summary>
        /// Leaves the connection string unset, so ConnectionString must be called before Open.
        /// </summary>
        public DConnection()
        {
            conn = new SqlCeConnection();
        }
        //-----------------------------------------------------------------------------
        public void ConnectionString(string cs)
        {
            // Setting the string only works while the connection is closed.
            conn.ConnectionString = cs;
        }
        //-----------------------------------------------------------------------------
        public void Open()
        {
            conn.Open();
        }
        //-----------------------------------------------------------------------------
        public void Close()
        {
            conn.Close();
        }
        //-----------------------------------------------------------------------------
        public SqlCeTransaction  BeginTransaction()
        {
            // Needs an open connection; the returned SqlCeTransaction can be wrapped in a
            // DTransaction.
            return conn.BeginTransaction() ;
        }
        //-----------------------------------------------------------------------------
    }
}
