// Stand-in for System.Data.OleDb.OleDbConnection with the Jet 4.0 provider (the ground-call contractor's
// Access database), which Mono does not implement: the database file named by Data Source is an SQLite file,
// opened through Mono.Data.Sqlite. Compiled into SYDAFEN.BaseStation.Proxy (see its csproj), where these types
// stand in place of System.Data's own.

using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        internal SqliteConnection Inner { get; private set; }

        /// <summary>Readers left open by their callers; closed with the connection, as Jet closes them.</summary>
        internal System.Collections.Generic.List<IDisposable> Readers { get; } = new System.Collections.Generic.List<IDisposable>();

        /// <summary>Opens the file named by Data Source; as with Jet, the file must exist.</summary>
        public void Open()
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            var file = (string)builder["Data Source"];
            if (!File.Exists(file))
                throw new FileNotFoundException($"Could not find file '{file}'.", file);
            Inner = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, BinaryGUID = false }.ConnectionString);
            Inner.Open();
        }

        public void Close()
        {
            Readers.ForEach(reader => reader.Dispose());
            Readers.Clear();
            Inner?.Close();
        }

        public OleDbCommand CreateCommand() => new OleDbCommand { Connection = this };

        public void Dispose()
        {
            Close();
            Inner?.Dispose();
            Inner = null;
        }
    }
}
