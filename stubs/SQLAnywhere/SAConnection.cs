// Stand-in for the SQL Anywhere ADO.NET provider (iAnywhere.Data.SQLAnywhere), which is not
// served. SAConnection, SACommand and SADataAdapter carry only the members the program uses and
// hand on to PostgreSQL through Npgsql: the Eaglesoft stand-in database lives on this machine's
// PostgreSQL server (SQLANYWHERE_HOST, default 127.0.0.1; SQLANYWHERE_PORT, default 6597).
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using Npgsql;

namespace iAnywhere.Data.SQLAnywhere
{
    public sealed class SAConnection : DbConnection
    {
        internal readonly NpgsqlConnection Inner = new NpgsqlConnection();
        private string connectionString;

        public SAConnection() { }

        public SAConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// Reads the SQL Anywhere parts: host (or the Data Source, a server of this machine),
        /// DatabaseName, UID and PWD.
        /// </summary>
        public override string ConnectionString
        {
            get => connectionString;
            set
            {
                connectionString = value;
                var parts = (value ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(p => p.Split(new[] { '=' }, 2))
                    .Where(p => p.Length == 2)
                    .ToDictionary(p => p[0].Trim(), p => p[1].Trim(), StringComparer.OrdinalIgnoreCase);
                var host = parts.TryGetValue("host", out var h) ? h : Environment.GetEnvironmentVariable("SQLANYWHERE_HOST") ?? "127.0.0.1";
                var port = Environment.GetEnvironmentVariable("SQLANYWHERE_PORT") ?? "6597";
                if (host.Contains(":"))
                {
                    port = host.Split(':')[1];
                    host = host.Split(':')[0];
                }
                if (!parts.ContainsKey("host") && !parts.ContainsKey("Data Source"))
                {
                    throw new ArgumentException("The connection string names no Data Source or host.");
                }
                Inner.ConnectionString = new NpgsqlConnectionStringBuilder
                {
                    Host = host,
                    Port = int.Parse(port),
                    Database = parts.TryGetValue("DatabaseName", out var db) ? db : null,
                    Username = parts.TryGetValue("UID", out var uid) ? uid : null,
                    Password = parts.TryGetValue("PWD", out var pwd) ? pwd : null,
                    Pooling = false
                }.ConnectionString;
            }
        }

        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;
        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Open() => Inner.Open();
        public override void Close() => Inner.Close();
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => Inner.BeginTransaction(isolationLevel);
        protected override DbCommand CreateDbCommand() => new SACommand { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SACommand : DbCommand
    {
        private readonly NpgsqlCommand inner = new NpgsqlCommand();
        private SAConnection connection;

        public override string CommandText { get; set; }
        public override int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbParameterCollection DbParameterCollection => inner.Parameters;
        protected override DbTransaction DbTransaction { get; set; }

        protected override DbConnection DbConnection
        {
            get => connection;
            set
            {
                connection = (SAConnection)value;
                inner.Connection = connection?.Inner;
            }
        }

        private NpgsqlCommand Prepared()
        {
            inner.CommandText = SqlAnywhereDialect.ToPostgreSql(CommandText);
            return inner;
        }

        public override void Cancel() => inner.Cancel();
        public override int ExecuteNonQuery() => Prepared().ExecuteNonQuery();
        public override object ExecuteScalar() => Prepared().ExecuteScalar();
        /// <summary>
        /// Prepare does nothing in this stub, unlike the real SACommand, which prepares the
        /// statement on the server; commands still run, only unprepared.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => inner.CreateParameter();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Prepared().ExecuteReader(behavior);

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// SADataAdapter adds nothing to DbDataAdapter here, lacking the real class's constructors and
    /// command properties typed as SACommand, so only the base members work.
    /// </summary>
    public sealed class SADataAdapter : DbDataAdapter
    {
    }
}
