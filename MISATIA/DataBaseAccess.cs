/*
 * Wraps the OleDb connection, command, reader, data adapter and transaction types in thin classes
 * that forward each call to the wrapped object. A caller builds a DConnection, passes it to a
 * DCommand, opens the connection, and then reads through the DReader returned by ExecuteReader or
 * fills a DataSet through DDataAdapter.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace MISATIA
{
	public class DReader 
	{
		public OleDbDataReader Reader = null;
		public DReader(OleDbDataReader odbReader){Reader = odbReader;}
		/// <summary>
		/// Shares the same underlying reader instead of opening a new one, so closing either
		/// wrapper closes both.
		/// </summary>
		public DReader(DReader dReader){Reader = dReader.Reader;}
		public bool Read(){return Reader.Read();}
		public void Close(){Reader.Close();}
		public bool IsDBNull(int Ind){return Reader.IsDBNull(Ind);}
		public string GetString(int Ind) {return Reader.GetString(Ind);}
		public float GetFloat(int Ind){return Reader.GetFloat(Ind);}
		public int GetInt32(int Ind){return Reader.GetInt32(Ind);}
		public short GetInt16(int Ind){return Reader.GetInt16(Ind);}
		public DateTime GetDateTime(int Ind){return Reader.GetDateTime(Ind);}
		public long GetBytes(int Pole, int Start, Byte[] Buff, int Min, int Max){return Reader.GetBytes(Pole, Start, Buff, Min, Max);}

	}
	public class DConnection
	{
		public OleDbConnection conn;	
		public DConnection(string dConn){conn = new OleDbConnection(dConn);}
		/// <summary>
		/// A connection made this way has no connection string, so ConnectionString must be called
		/// before Open.
		/// </summary>
		public DConnection(){conn = new OleDbConnection();}
		public void ConnectionString(string cs) {conn.ConnectionString = cs;}
		public void Open(){conn.Open();}
		public void Close(){conn.Close();}
		public OleDbTransaction BeginTransaction()	{return conn.BeginTransaction();}
	}

	public class DCommand
	{
		public OleDbCommand Command;
		public DCommand (string Query, DConnection conn){Command = new OleDbCommand(Query, conn.conn);}
		public int ExecuteNonQuery(){return Command.ExecuteNonQuery();}
		public DReader ExecuteReader(){return new DReader(Command.ExecuteReader());}
		public object ExecuteScalar(){return Command.ExecuteScalar();}
		/// <summary>
		/// Unboxes the scalar result directly, so it throws if the query returns no row (null),
		/// DBNull, or a numeric type other than int such as a long.
		/// </summary>
		public int IntExecuteScalar()
		{
			object Val = this.ExecuteScalar();
			return (int)Val;
		}
	}
	public class DDataAdapter
	{
		private OleDbDataAdapter Adapter;
		public DDataAdapter(DCommand Command){Adapter = new OleDbDataAdapter(Command.Command);}
		public int Fill(DataSet DSet){return Adapter.Fill(DSet);}
	}
	public class DTransaction
	{
		public OleDbTransaction Transaction;
		public DTransaction(OleDbTransaction odbTransaction){Transaction = odbTransaction;}
		public void Commit(){Transaction.Commit();}
		public void Rollback(){Transaction.Rollback();}
	}
}
