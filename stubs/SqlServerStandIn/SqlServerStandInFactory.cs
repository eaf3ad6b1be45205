// Stand-in for SQL Server: hands the program's T-SQL to MariaDB. This is the provider factory that
// DbProviderFactories finds (through its static Instance field) and the data adapter it hands out.
using System.Data.Common;
using MySqlConnector;

namespace SqlServerStandIn
{
    public sealed class SqlServerStandInFactory : DbProviderFactory
    {
        public static readonly SqlServerStandInFactory Instance = new SqlServerStandInFactory();

        private SqlServerStandInFactory() { }

        public override DbConnection CreateConnection() => new StandInConnection();
        public override DbCommand CreateCommand() => new StandInCommand();
        public override DbDataAdapter CreateDataAdapter() => new StandInDataAdapter();
        public override DbParameter CreateParameter() => new MySqlParameter();
    }

    /// <summary>DbDataAdapter.Fill runs SelectCommand through its ExecuteDbDataReader, which rewrites the T-SQL.</summary>
    public sealed class StandInDataAdapter : DbDataAdapter
    {
    }
}
