// Stand-in for System.Data.SqlServerCe.SqlCeEngine (SQL Server Compact): compacting and repairing a
// database file, done on SQLite by rebuilding the file. SQLite offers no choice of how corrupted rows are
// recovered: the rebuild either keeps every row or fails, which is what RecoverAllOrFail asks for.

namespace System.Data.SqlServerCe
{
    public enum RepairOption
    {
        RecoverAllOrFail
    }

    public sealed class SqlCeEngine : IDisposable
    {
        private readonly string _connectionString;

        public SqlCeEngine(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// Only an in-place compaction is done: the destination connection string must be null.
        /// </summary>
        public void Compact(string destinationConnectionString)
        {
            if (destinationConnectionString != null)
            {
                throw new NotSupportedException("Only an in-place compaction is supported.");
            }
            Execute("VACUUM");
        }

        /// <summary>
        /// Only an in-place repair is done: the connection string must be null.
        /// </summary>
        public void Repair(string connectionString, RepairOption options)
        {
            if (connectionString != null)
            {
                throw new NotSupportedException("Only an in-place repair is supported.");
            }
            Execute("REINDEX");
            Execute("VACUUM");
        }

        private void Execute(string sql)
        {
            using (var connection = new SqlCeConnection(_connectionString))
            {
                connection.Open();
                using (var command = new SqlCeCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
