// Stand-in for System.Data.SqlServerCe.SqlCeTransaction (SQL Server Compact), handing on to a SQLite
// transaction. SQLite writes a committed transaction through at once, so every CommitMode commits the same.

using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public enum CommitMode
    {
        Immediate
    }

    public sealed class SqlCeTransaction : IDbTransaction
    {
        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner)
        {
            Connection = connection;
            Inner = inner;
        }

        internal SqliteTransaction Inner { get; }

        /// <summary>
        /// The connection stays readable after Commit or Rollback, so a caller can hand it back.
        /// </summary>
        public SqlCeConnection Connection { get; }

        IDbConnection IDbTransaction.Connection => Connection;

        public IsolationLevel IsolationLevel => Inner.IsolationLevel;

        public void Commit()
        {
            Inner.Commit();
        }

        public void Commit(CommitMode mode)
        {
            Inner.Commit();
        }

        public void Rollback()
        {
            Inner.Rollback();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }
}
