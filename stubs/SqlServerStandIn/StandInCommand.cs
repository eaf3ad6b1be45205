// Stand-in for SQL Server: hands the program's T-SQL to MariaDB. This command wraps a MySqlCommand
// and rewrites its T-SQL text (TSql.Rewrite) each time it runs.
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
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
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            var cmd = Ready();
            if (cmd.Transaction == null || !cmd.CommandText.StartsWith(TSql.DirtyRead))
                return cmd.ExecuteReader(behavior);
            // MariaDB keeps a transaction's isolation level to its end, so a with (nolock) read in a
            // transaction runs on a connection of its own, which sees every transaction's rows.
            var side = new MySqlCommand(cmd.CommandText, connection.Inner.Clone());
            foreach (MySqlParameter p in cmd.Parameters)
                side.Parameters.Add(p.Clone());
            side.Connection.Open();
            return side.ExecuteReader(behavior | CommandBehavior.CloseConnection);
        }

        // Copies the rewritten text in, and the transaction: the one set here, else the connection's open
        // one (MySqlConnector refuses a command without it); a finished transaction is dropped.
        private MySqlCommand Ready()
        {
            var t = (transaction as MySqlTransaction) ?? connection?.LastTransaction;
            inner.Transaction = t?.Connection != null ? t : null;
            inner.CommandText = CommandType == CommandType.Text ? PadCall(TSql.Rewrite(CommandText)) : CommandText;
            return inner;
        }

        // T-SQL lets a call leave out trailing parameters that have defaults: they are passed as null here.
        private static readonly Regex Call = new Regex(@"\bcall\s+([\w.]+)\(", RegexOptions.IgnoreCase);
        private static readonly ConcurrentDictionary<string, int> Arity = new ConcurrentDictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        private string PadCall(string sql)
        {
            var m = Call.Match(sql);
            if (!m.Success) return sql;
            int i = m.Index + m.Length, depth = 0, args = 0;
            bool quoted = false, any = false;
            for (; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'') quoted = !quoted;
                else if (!quoted && c == '(') depth++;
                else if (!quoted && c == ')' && depth-- == 0) break;
                else if (!quoted && c == ',' && depth == 0) args++;
                any |= !char.IsWhiteSpace(c);
            }
            if (i >= sql.Length) return sql;
            if (any) args++;
            string name = m.Groups[1].Value;
            int n = Arity.GetOrAdd(inner.Connection.Database + "." + name, k =>
            {
                using (var q = new MySqlCommand("select count(*) from information_schema.parameters where routine_type='PROCEDURE'"
                    + " and specific_schema=ifnull(@s,database()) and specific_name=@n", inner.Connection, inner.Transaction))
                {
                    q.Parameters.AddWithValue("@s", name.Contains(".") ? name.Split('.')[0] : null);
                    q.Parameters.AddWithValue("@n", name.Split('.').Last());
                    return Convert.ToInt32(q.ExecuteScalar());
                }
            });
            if (n <= args) return sql;
            return sql.Substring(0, i) + (args == 0 ? "" : ",") + string.Join(",", Enumerable.Repeat("null", n - args)) + sql.Substring(i);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
