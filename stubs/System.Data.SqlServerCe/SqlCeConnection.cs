// Stand-in for System.Data.SqlServerCe.SqlCeConnection (SQL Server Compact), handing on to SQLite through
// Mono.Data.Sqlite. The SQL CE connection string (Data Source, Password) is read; the database file must
// exist, as with SQL CE. The password is accepted and not enforced: SQLite files here are not encrypted.

using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : IDbConnection
    {
        static SqlCeConnection()
        {
            SqliteFunction.RegisterFunction(typeof(StrFunction));
        }

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        internal SqliteConnection Inner { get; private set; }

        public string ConnectionString { get; set; }

        public int ConnectionTimeout => 0;

        public string Database => string.Empty;

        public ConnectionState State => Inner?.State ?? ConnectionState.Closed;

        public void Open()
        {
            if (Inner == null)
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
                var sqlite = new SqliteConnectionStringBuilder
                {
                    DataSource = (string)builder["Data Source"],
                    BinaryGUID = false,
                    FailIfMissing = true
                };
                Inner = new SqliteConnection(sqlite.ConnectionString);
            }
            Inner.Open();
        }

        public void Close()
        {
            Inner?.Close();
        }

        public SqlCeTransaction BeginTransaction()
        {
            return new SqlCeTransaction(this, Inner.BeginTransaction());
        }

        IDbTransaction IDbConnection.BeginTransaction() => BeginTransaction();

        IDbTransaction IDbConnection.BeginTransaction(IsolationLevel il) => BeginTransaction();

        void IDbConnection.ChangeDatabase(string databaseName) => throw new NotSupportedException();

        IDbCommand IDbConnection.CreateCommand() => throw new NotSupportedException();

        public void Dispose()
        {
            Inner?.Dispose();
            Inner = null;
        }
    }
}
