// Stand-in for SQL Server: hands the program's T-SQL to MariaDB. This connection wraps a
// MySqlConnection; its connection string is MySqlConnector's, passed through unchanged.
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServerStandIn
{
    public sealed class StandInConnection : DbConnection
    {
        internal readonly MySqlConnection Inner = new MySqlConnection();
        internal MySqlTransaction LastTransaction;

        public StandInConnection() { }
        public StandInConnection(string connectionString) { Inner.ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get => Inner.ConnectionString;
            set => Inner.ConnectionString = value;
        }
        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;
        public override int ConnectionTimeout => Inner.ConnectionTimeout;
        protected override DbProviderFactory DbProviderFactory => SqlServerStandInFactory.Instance;

        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Open() => Inner.Open();
        public override void Close() => Inner.Close();

        // The MySqlTransaction itself is handed out; a command given it (or this connection) runs in it.
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) =>
            LastTransaction = isolationLevel == IsolationLevel.Unspecified
                ? Inner.BeginTransaction()
                : Inner.BeginTransaction(isolationLevel);

        protected override DbCommand CreateDbCommand() => new StandInCommand { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
