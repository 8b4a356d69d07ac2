// Stand-in for System.Data.SqlServerCe.SqlCeCommand (SQL Server Compact), running the command on SQLite.
// The SQL is written for SQL CE and stays so; before it runs, this command makes it run on SQLite (see
// SqlCeDialect): TOP(n) and OFFSET/FETCH paging become LIMIT, + next to a string literal becomes ||, the
// INFORMATION_SCHEMA views are filled from SQLite's catalogue, and foreign keys added to a table become
// delete triggers.

using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : IDisposable
    {
        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public SqlCeConnection Connection { get; set; }

        public SqlCeTransaction Transaction { get; set; }

        public IList<SqlCeParameter> Parameters { get; } = new List<SqlCeParameter>();

        /// <summary>
        /// A statement that SQLite keeps no trace of (a foreign key without a cascade) affects no row.
        /// </summary>
        public int ExecuteNonQuery()
        {
            var sql = SqlCeDialect.ToSqlite(CommandText, Connection.Inner);
            if (sql == null)
            {
                return 0;
            }
            using (var command = SqliteCommand(sql))
            {
                return command.ExecuteNonQuery();
            }
        }

        public SqlCeDataReader ExecuteReader()
        {
            return new SqlCeDataReader(SqliteCommand(SqlCeDialect.ToSqlite(CommandText, Connection.Inner)));
        }

        private SqliteCommand SqliteCommand(string sql)
        {
            var command = new SqliteCommand(sql, Connection.Inner, Transaction?.Inner);
            foreach (var parameter in Parameters)
            {
                command.Parameters.Add(new SqliteParameter(parameter.ParameterName, parameter.Value ?? DBNull.Value));
            }
            return command;
        }

        public void Dispose()
        {
        }
    }
}
