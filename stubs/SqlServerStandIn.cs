// Stand-in for SQL Server, which can't be had here: an ADO.NET provider whose connection, command
// and transaction hand on to SQLite (Mono.Data.Sqlite), translating the few statements that LINQ to
// SQL sends in SQL Server's dialect and SQLite rejects.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
	public sealed class StandInFactory : DbProviderFactory
	{
		public static readonly StandInFactory Instance = new StandInFactory();
		public override DbConnection CreateConnection() => new StandInConnection();
	}

	public sealed class StandInConnection : DbConnection
	{
		internal readonly SqliteConnection Inner = new SqliteConnection();
		public override string ConnectionString { get => Inner.ConnectionString; set => Inner.ConnectionString = value; }
		public override string Database => Inner.Database;
		public override string DataSource => Inner.DataSource;
		public override string ServerVersion => Inner.ServerVersion;
		public override ConnectionState State => Inner.State;
		public override void ChangeDatabase(string name) => Inner.ChangeDatabase(name);
		public override void Open() => Inner.Open();
		public override void Close() => Inner.Close();
		protected override DbTransaction BeginDbTransaction(IsolationLevel level) => new StandInTransaction(this, Inner.BeginTransaction(level));
		protected override DbCommand CreateDbCommand() => new StandInCommand { Connection = this };
	}

	sealed class StandInTransaction : DbTransaction
	{
		readonly StandInConnection connection;
		internal readonly SqliteTransaction Inner;
		public StandInTransaction(StandInConnection connection, SqliteTransaction inner) { this.connection = connection; Inner = inner; }
		protected override DbConnection DbConnection => connection;
		public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
		public override void Commit() => Inner.Commit();
		public override void Rollback() => Inner.Rollback();
		protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); }
	}

	sealed class StandInCommand : DbCommand
	{
		readonly SqliteCommand inner = new SqliteCommand();
		StandInConnection connection;
		StandInTransaction transaction;
		public override string CommandText { get; set; }
		public override int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }
		public override CommandType CommandType { get => inner.CommandType; set => inner.CommandType = value; }
		public override UpdateRowSource UpdatedRowSource { get; set; }
		public override bool DesignTimeVisible { get; set; }
		protected override DbConnection DbConnection { get => connection; set { connection = (StandInConnection)value; inner.Connection = connection?.Inner; } }
		protected override DbTransaction DbTransaction { get => transaction; set { transaction = (StandInTransaction)value; inner.Transaction = transaction?.Inner; } }
		protected override DbParameterCollection DbParameterCollection => inner.Parameters;
		protected override DbParameter CreateDbParameter() => inner.CreateParameter();
		public override void Cancel() => inner.Cancel();
		/// <summary>
		/// Prepare does nothing here, whereas SQL Server's SqlCommand.Prepare creates a prepared
		/// version of the command on the server.
		/// </summary>
		public override void Prepare() { }
		public override int ExecuteNonQuery() => Translated().ExecuteNonQuery();
		public override object ExecuteScalar() => Translated().ExecuteScalar();
		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Translated().ExecuteReader(behavior);

		SqliteCommand Translated()
		{
			// Unlike SQL Server, which runs the text as given, this rewrites the text at each
			// execution: the SCOPE_IDENTITY query after an insert becomes last_insert_rowid, and a
			// leading TOP (n) becomes a trailing LIMIT n.
			var sql = Regex.Replace(CommandText, @"\s*SELECT CONVERT\(Int,SCOPE_IDENTITY\(\)\) AS \[value\]", "; SELECT last_insert_rowid() AS [value]");
			var top = Regex.Match(sql, @"^SELECT TOP \((\d+)\) ");
			inner.CommandText = top.Success ? "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value : sql;
			return inner;
		}
	}
}
