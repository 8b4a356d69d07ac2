// Stand-in for System.Data.OleDb.OleDbCommand, OleDbParameter, OleDbParameterCollection and OleDbType (Jet 4.0
// provider): the command runs on the connection's SQLite database. OleDb's positional ? placeholders are bound
// in the order of Parameters, as Jet binds them. Jet has no 64-bit integers, so a whole number that SQLite
// computes (COUNT(*)) comes back as Int32.

using System.Collections.Generic;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : IDisposable
    {
        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }
        public CommandType CommandType { get; set; } = CommandType.Text;
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public int ExecuteNonQuery()
        {
            using (var command = Prepare())
                return command.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (var reader = ExecuteReader())
                return reader.Read() ? reader.GetValue(0) : null;
        }

        public OleDbDataReader ExecuteReader()
        {
            var reader = new OleDbDataReader(Prepare());
            Connection.Readers.Add(reader);
            return reader;
        }

        /// <summary>The SQLite command: each ? outside a quoted literal becomes @p0, @p1, ... bound from Parameters.</summary>
        private SqliteCommand Prepare()
        {
            var sql = new StringBuilder();
            var quote = '\0';
            var index = 0;
            foreach (var c in CommandText)
            {
                if (quote != '\0')
                    quote = c == quote ? '\0' : quote;
                else if (c == '\'' || c == '"')
                    quote = c;
                else if (c == '?')
                {
                    sql.Append("@p").Append(index++);
                    continue;
                }
                sql.Append(c);
            }
            var command = new SqliteCommand(sql.ToString(), Connection.Inner);
            for (var i = 0; i < index; i++)
                command.Parameters.Add(new SqliteParameter("@p" + i, Parameters[i].Value ?? DBNull.Value));
            return command;
        }

        public void Dispose()
        {
        }
    }

    public sealed class OleDbParameter
    {
        public OleDbParameter()
        {
        }

        public OleDbParameter(string name, OleDbType dataType, int size)
        {
            ParameterName = name;
            OleDbType = dataType;
            Size = size;
        }

        public string ParameterName { get; set; }
        public OleDbType OleDbType { get; set; }
        public int Size { get; set; }
        public object Value { get; set; }
    }

    public sealed class OleDbParameterCollection
    {
        private readonly List<OleDbParameter> _parameters = new List<OleDbParameter>();

        public OleDbParameter this[int index] => _parameters[index];

        public OleDbParameter Add(OleDbParameter parameter)
        {
            _parameters.Add(parameter);
            return parameter;
        }

        public void Clear() => _parameters.Clear();
    }

    public enum OleDbType
    {
        Boolean = 11,
        DBTimeStamp = 135,
        Guid = 72,
        Integer = 3,
        Single = 4,
        VarChar = 200
    }
}
