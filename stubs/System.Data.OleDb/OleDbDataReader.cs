// Stand-in for System.Data.OleDb.OleDbDataReader (Jet 4.0 provider): reads the rows of an SQLite command and
// gives each value in the CLR type the typed getter asks for, as Jet gives its column types (text GUIDs as
// Guid, whole numbers as Int16/Int32, reals as Single).

using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : IDisposable
    {
        private readonly SqliteCommand _command;
        private readonly SqliteDataReader _reader;

        internal OleDbDataReader(SqliteCommand command)
        {
            _command = command;
            _reader = command.ExecuteReader();
        }

        public bool Read() => _reader.Read();

        public bool IsDBNull(int i) => _reader.IsDBNull(i);

        public object GetValue(int i)
        {
            var value = _reader.GetValue(i);
            return value is long l && l >= int.MinValue && l <= int.MaxValue ? (int)l : value;
        }

        public string GetString(int i) => Convert.ToString(_reader.GetValue(i), CultureInfo.InvariantCulture);
        public short GetInt16(int i) => Convert.ToInt16(_reader.GetValue(i), CultureInfo.InvariantCulture);
        public int GetInt32(int i) => Convert.ToInt32(_reader.GetValue(i), CultureInfo.InvariantCulture);
        public float GetFloat(int i) => Convert.ToSingle(_reader.GetValue(i), CultureInfo.InvariantCulture);
        public DateTime GetDateTime(int i) => Convert.ToDateTime(_reader.GetValue(i), CultureInfo.InvariantCulture);

        public Guid GetGuid(int i)
        {
            var value = _reader.GetValue(i);
            return value is Guid g ? g : value is byte[] b ? new Guid(b) : Guid.Parse(value.ToString());
        }

        public DataTable GetSchemaTable() => _reader.GetSchemaTable();

        public void Dispose()
        {
            _reader.Dispose();
            _command.Dispose();
        }
    }
}
