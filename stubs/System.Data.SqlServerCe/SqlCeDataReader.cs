// Stand-in for System.Data.SqlServerCe.SqlCeDataReader (SQL Server Compact), reading a SQLite result.
// Columns of a table come back as their declared types give them (int, real, bit, tinyint,
// uniqueidentifier, datetime: Int32, Single, Boolean, Byte, Guid, DateTime). A computed column (COUNT(*),
// CASE, arithmetic) has no declared type and SQLite gives Int64 or Double; SQL CE gives int and real, so
// such values are handed back as Int32 and Single.

using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataReader : IDisposable
    {
        private readonly SqliteCommand _command;
        private readonly SqliteDataReader _reader;

        internal SqlCeDataReader(SqliteCommand command)
        {
            _command = command;
            _reader = command.ExecuteReader();
        }

        public int FieldCount => _reader.FieldCount;

        public bool Read()
        {
            return _reader.Read();
        }

        private object GetValue(int ordinal)
        {
            var value = _reader.GetValue(ordinal);
            if (string.IsNullOrEmpty(_reader.GetDataTypeName(ordinal)))
            {
                if (value is long number && number >= int.MinValue && number <= int.MaxValue)
                {
                    value = (int)number;
                }
                else if (value is double real)
                {
                    value = (float)real;
                }
            }
            return value;
        }

        public int GetValues(object[] values)
        {
            var count = Math.Min(values.Length, FieldCount);
            for (var i = 0; i < count; i++)
            {
                values[i] = GetValue(i);
            }
            return count;
        }

        public void Dispose()
        {
            _reader.Dispose();
            _command.Dispose();
        }
    }
}
