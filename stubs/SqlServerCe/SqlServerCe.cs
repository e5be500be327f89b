// Stand-in for SQL Server Compact (System.Data.SqlServerCe), which is Windows-only native code.
// Only the members the data layer calls, over SQLite through Mono.Data.Sqlite. It translates the
// SQL Server CE dialect the program emits (IDENTITY keys, TOP, @@IDENTITY, multi-column ALTER TABLE,
// positional ? parameters) and reports column types as SQL Server CE does.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	//-----------------------------------------------------------------------------
	public class SqlCeConnection
	{
		internal SqliteConnection Sqlite;
		public string ConnectionString;

		public SqlCeConnection()
		{
		}
		public SqlCeConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}
		public void Open()
		{
			// The file must exist (SqlCeEngine.CreateDatabase makes it), as with SQL Server CE.
			Sqlite = Engine(FilePath(ConnectionString), true);
			Sqlite.Open();
		}
		public void Close()
		{
			if (Sqlite != null)
				Sqlite.Close();
			Sqlite = null;
		}
		public SqlCeTransaction BeginTransaction()
		{
			// On a connection that is not open, this throws NullReferenceException, where SQL
			// Server CE throws InvalidOperationException.
			return new SqlCeTransaction(Sqlite.BeginTransaction());
		}

		// "Data Source='<path>'; LCID=1033; Password=...; Encrypt = TRUE;": only the path is kept.
		internal static string FilePath(string connectionString)
		{
			foreach (string part in connectionString.Split(';'))
			{
				int eq = part.IndexOf('=');
				if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
					return part.Substring(eq + 1).Trim().Trim('\'', '"').Replace('\\', '/');
			}
			throw new ArgumentException("No Data Source in the connection string.");
		}
		internal static SqliteConnection Engine(string path, bool failIfMissing)
		{
			SqliteConnectionStringBuilder b = new SqliteConnectionStringBuilder();
			b.DataSource = path;
			b.FailIfMissing = failIfMissing;
			return new SqliteConnection(b.ToString());
		}
	}
	//-----------------------------------------------------------------------------
	public class SqlCeTransaction
	{
		internal SqliteTransaction Sqlite;

		internal SqlCeTransaction(SqliteTransaction t)
		{
			Sqlite = t;
		}
		public void Commit()
		{
			Sqlite.Commit();
		}
		public void Rollback()
		{
			Sqlite.Rollback();
		}
	}
	//-----------------------------------------------------------------------------
	public class SqlCeParameter : DbParameter
	{
		public override DbType DbType { get; set; }
		public override ParameterDirection Direction { get; set; }
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; }
		public override int Size { get; set; }
		public override string SourceColumn { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override object Value { get; set; }
		public override void ResetDbType()
		{
		}
	}
	//-----------------------------------------------------------------------------
	public class SqlCeParameterCollection
	{
		internal List<SqlCeParameter> List = new List<SqlCeParameter>();

		public SqlCeParameter AddWithValue(string parameterName, object value)
		{
			SqlCeParameter p = new SqlCeParameter();
			p.ParameterName = parameterName;
			p.Value = value;
			List.Add(p);
			return p;
		}
		public SqlCeParameter this[string parameterName]
		{
			get { return List.Find(p => p.ParameterName == parameterName); }
		}
	}
	//-----------------------------------------------------------------------------
	public class SqlCeCommand
	{
		internal SqlCeConnection Connection;
		internal string CommandText;
		public SqlCeTransaction Transaction;
		public readonly SqlCeParameterCollection Parameters = new SqlCeParameterCollection();

		static readonly Regex Identity = new Regex(@"\bINT\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)\s*PRIMARY\s+KEY", RegexOptions.IgnoreCase);
		static readonly Regex Top = new Regex(@"^\s*SELECT\s+TOP\s*\(?\s*(\d+)\s*\)?\s+(.*?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		static readonly Regex Alter = new Regex(@"^\s*(ALTER\s+TABLE\s+\S+\s+)(ADD|DROP)\s+(.*?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		static readonly Regex Table = new Regex(@"^\s*(CREATE|ALTER)\s+TABLE\b", RegexOptions.IgnoreCase);
		static readonly Regex VarChar = new Regex(@"\bN?VARCHAR\s*\(\s*\d+\s*\)", RegexOptions.IgnoreCase);
		static readonly Regex AtIdentity = new Regex(@"^\s*SELECT\s+@@IDENTITY\s*;?\s*$", RegexOptions.IgnoreCase);

		public SqlCeCommand(string commandText, SqlCeConnection connection)
		{
			CommandText = commandText;
			Connection = connection;
		}
		public int ExecuteNonQuery()
		{
			int n = 0;
			foreach (string sql in Translate(CommandText))
			{
				using (SqliteCommand c = Make(sql))
					n += c.ExecuteNonQuery();
			}
			return n;
		}
		public object ExecuteScalar()
		{
			// @@IDENTITY is a numeric (decimal) in SQL Server CE.
			if (AtIdentity.IsMatch(CommandText))
			{
				using (SqliteCommand c = Make("SELECT last_insert_rowid()"))
					return Convert.ToDecimal(c.ExecuteScalar());
			}
			using (SqlCeDataReader r = ExecuteReader())
				return r.Read() ? r.GetValue(0) : null;
		}
		public SqlCeDataReader ExecuteReader()
		{
			return new SqlCeDataReader(Make(Translate(CommandText)[0]).ExecuteReader());
		}

		SqliteCommand Make(string sql)
		{
			if (Connection.Sqlite == null)
				throw new InvalidOperationException("The connection is not open.");
			// Parameter names are ignored: values fill the ? placeholders in order, while SQL
			// Server CE also binds named @ parameters by name.
			SqliteCommand c = new SqliteCommand(Positional(sql), Connection.Sqlite);
			if (Transaction != null)
				c.Transaction = Transaction.Sqlite;
			// ? binds by position, each by the type of the value it holds now.
			for (int i = 0; i < Parameters.List.Count; i++)
			{
				object v = Parameters.List[i].Value;
				c.Parameters.Add(new SqliteParameter("@p" + i, v == null ? DBNull.Value : v));
			}
			return c;
		}
		internal static string[] Translate(string sql)
		{
			sql = Identity.Replace(sql, "INTEGER PRIMARY KEY AUTOINCREMENT");
			// Text compares and sorts without regard to case, as in SQL Server CE.
			if (Table.IsMatch(sql))
				sql = VarChar.Replace(sql, "$0 COLLATE NOCASE");
			Match m = Top.Match(sql);
			if (m.Success)
				sql = "SELECT " + m.Groups[2].Value + " LIMIT " + m.Groups[1].Value;
			m = Alter.Match(sql);
			if (!m.Success)
				return new string[] { sql };
			// SQLite alters one column per statement.
			string head = m.Groups[1].Value + m.Groups[2].Value + (m.Groups[2].Value.ToUpper() == "DROP" ? " COLUMN " : " ");
			List<string> parts = new List<string>();
			foreach (string column in SplitTop(m.Groups[3].Value))
				parts.Add(head + column.Trim());
			return parts.ToArray();
		}
		// Splits at commas outside parentheses.
		static List<string> SplitTop(string s)
		{
			List<string> parts = new List<string>();
			int depth = 0, start = 0;
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '(') depth++;
				else if (s[i] == ')') depth--;
				else if (s[i] == ',' && depth == 0)
				{
					parts.Add(s.Substring(start, i - start));
					start = i + 1;
				}
			}
			parts.Add(s.Substring(start));
			return parts;
		}
		// Numbers each ? outside quotes and brackets as @p0, @p1, ...
		static string Positional(string sql)
		{
			StringBuilder sb = new StringBuilder();
			char quote = '\0';
			int n = 0;
			foreach (char ch in sql)
			{
				if (quote != '\0')
				{
					if (ch == quote) quote = '\0';
				}
				else if (ch == '\'' || ch == '"') quote = ch;
				else if (ch == '[') quote = ']';
				else if (ch == '?')
				{
					sb.Append("@p" + n++);
					continue;
				}
				sb.Append(ch);
			}
			return sb.ToString();
		}
	}
	//-----------------------------------------------------------------------------
	public class SqlCeDataReader : IDisposable
	{
		SqliteDataReader Sqlite;

		internal SqlCeDataReader(SqliteDataReader r)
		{
			Sqlite = r;
		}
		public bool Read()
		{
			return Sqlite.Read();
		}
		public void Close()
		{
			Sqlite.Close();
		}
		public void Dispose()
		{
			Close();
		}
		public int FieldCount
		{
			get { return Sqlite.FieldCount; }
		}
		public string GetName(int i)
		{
			return Sqlite.GetName(i);
		}
		// The .NET type SQL Server CE gives each declared column type.
		public Type GetFieldType(int i)
		{
			string t = Sqlite.GetDataTypeName(i).ToUpperInvariant();
			int p = t.IndexOf('(');
			if (p >= 0)
				t = t.Substring(0, p);
			switch (t.Trim())
			{
				case "INT":
				case "INTEGER": return typeof(int);
				case "SMALLINT": return typeof(short);
				case "REAL": return typeof(float);
				case "DATETIME": return typeof(DateTime);
				case "IMAGE": return typeof(byte[]);
				case "NVARCHAR":
				case "VARCHAR":
				case "TEXT": return typeof(string);
			}
			return Sqlite.GetFieldType(i);
		}
		public object GetValue(int i)
		{
			object v = Sqlite.GetValue(i);
			Type t = GetFieldType(i);
			if (v is DBNull || v.GetType() == t || v is byte[])
				return v;
			return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
		}
		public bool IsDBNull(int i)
		{
			return Sqlite.IsDBNull(i);
		}
		public string GetString(int i)
		{
			return (string)GetValue(i);
		}
		public float GetFloat(int i)
		{
			return (float)GetValue(i);
		}
		public int GetInt32(int i)
		{
			return (int)GetValue(i);
		}
		public short GetInt16(int i)
		{
			return (short)GetValue(i);
		}
		public DateTime GetDateTime(int i)
		{
			return (DateTime)GetValue(i);
		}
		// With a null buffer returns the field's length.
		public long GetBytes(int i, long dataIndex, byte[] buffer, int bufferIndex, int length)
		{
			byte[] b = (byte[])GetValue(i);
			if (buffer == null)
				return b.Length;
			int n = (int)Math.Max(0, Math.Min(length, b.Length - dataIndex));
			Array.Copy(b, dataIndex, buffer, bufferIndex, n);
			return n;
		}
	}
	//-----------------------------------------------------------------------------
	public class SqlCeDataAdapter
	{
		SqlCeCommand Command;

		public SqlCeDataAdapter(SqlCeCommand selectCommand)
		{
			Command = selectCommand;
		}
		public int Fill(DataSet dataSet)
		{
			bool open = Command.Connection.Sqlite == null;
			if (open)
				Command.Connection.Open();
			try
			{
				DataTable table = new DataTable("Table");
				using (SqlCeDataReader r = Command.ExecuteReader())
				{
					for (int i = 0; i < r.FieldCount; i++)
						table.Columns.Add(r.GetName(i), r.GetFieldType(i));
					while (r.Read())
					{
						object[] row = new object[r.FieldCount];
						for (int i = 0; i < row.Length; i++)
							row[i] = r.GetValue(i);
						table.Rows.Add(row);
					}
				}
				dataSet.Tables.Add(table);
				return table.Rows.Count;
			}
			finally
			{
				if (open)
					Command.Connection.Close();
			}
		}
	}
	//-----------------------------------------------------------------------------
	public class SqlCeEngine : IDisposable
	{
		string Path;

		public SqlCeEngine(string connectionString)
		{
			Path = SqlCeConnection.FilePath(connectionString);
		}
		public void CreateDatabase()
		{
			if (File.Exists(Path))
				throw new IOException("The database file already exists: " + Path);
			using (SqliteConnection c = SqlCeConnection.Engine(Path, false))
			{
				c.Open();
			}
		}
		// The files are already in the current format.
		public void Upgrade(string connectionString)
		{
		}
		public void Dispose()
		{
		}
	}
}
