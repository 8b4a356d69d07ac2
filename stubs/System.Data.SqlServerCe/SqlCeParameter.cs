// Stand-in for System.Data.SqlServerCe.SqlCeParameter (SQL Server Compact): the name, source column and
// value a command hands on to SQLite.

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter
    {
        public string ParameterName { get; set; }

        public string SourceColumn { get; set; }

        public object Value { get; set; }
    }
}
