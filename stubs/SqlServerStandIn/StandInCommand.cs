// Stand-in for SQL Server: hands the program's T-SQL to MariaDB. This command wraps a MySqlCommand
// and rewrites its T-SQL text (TSql.Rewrite) each time it runs.
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServerStandIn
{
    public sealed class StandInCommand : DbCommand
    {
        private readonly MySqlCommand inner = new MySqlCommand();
        private StandInConnection connection;
        private DbTransaction transaction;

        public override string CommandText { get; set; } = "";
        public override int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }
        public override CommandType CommandType { get => inner.CommandType; set => inner.CommandType = value; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get => inner.UpdatedRowSource; set => inner.UpdatedRowSource = value; }

        protected override DbConnection DbConnection
        {
            get => connection;
            set
            {
                connection = (StandInConnection)value;
                inner.Connection = connection?.Inner;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get => transaction;
            set => transaction = value;
        }

        protected override DbParameterCollection DbParameterCollection => inner.Parameters;
        protected override DbParameter CreateDbParameter() => inner.CreateParameter();

        public override void Cancel() => inner.Cancel();
        public override void Prepare() { }

        public override int ExecuteNonQuery() => Ready().ExecuteNonQuery();
        public override object ExecuteScalar() => Ready().ExecuteScalar();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Ready().ExecuteReader(behavior);

        // Copies the rewritten text in, and the transaction: the one set here, else the connection's open
        // one (MySqlConnector refuses a command without it); a finished transaction is dropped.
        private MySqlCommand Ready()
        {
            inner.CommandText = CommandType == CommandType.Text ? TSql.Rewrite(CommandText) : CommandText;
            var t = (transaction as MySqlTransaction) ?? connection?.LastTransaction;
            inner.Transaction = t?.Connection != null ? t : null;
            return inner;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
