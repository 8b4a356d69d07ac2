/*
 * Selects distinct values of one column from a table where another column equals the shared Id
 * parameter; arguments are column, table, filter column.
 */
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
    public class AllRecordsDistinctFieldWhereIdQp : AllRecordsWhereQueryProvider
    {
        public override string Sql(params string[] queryTemplateParameters)
        {
            var sql = base.Sql($"DISTINCT({queryTemplateParameters[0]})", queryTemplateParameters[1], $"{queryTemplateParameters[2]} = {DataExtensions.IdParameterName}");
            return sql;
        }
    }    
}
