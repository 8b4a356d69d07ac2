/*
 * Fills a fixed SELECT, FROM, WHERE, ORDER BY template with four caller strings, inserted verbatim
 * with no quoting.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
    public class AllRecordsWhereOrderedQueryProvider : SYDAFEN.Common.Data.CRUD.Core.ISqlProvider
    {
        private const string _TEMPLATE = "SELECT {0} FROM {1} WHERE {2} ORDER BY {3}";

        public virtual string Sql(params string[] queryTemplateParameters)
        {
            // Fewer than four parameters throws IndexOutOfRangeException, and extra ones are
            // ignored.
            var sql = string.Format(_TEMPLATE, queryTemplateParameters[0], queryTemplateParameters[1], queryTemplateParameters[2], queryTemplateParameters[3]);
            return sql;
        }
    }
}
