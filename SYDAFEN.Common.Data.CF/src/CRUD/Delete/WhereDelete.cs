/*
 * Builds SQL DELETE statements limited by a WHERE clause, either from a table name and raw
 * condition text, or from a single parameter whose source column becomes the equality filter.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using SYDAFEN.Common.Data.CRUD.Core;

namespace SYDAFEN.Common.Data.CRUD.Delete
{
    public class WhereDeleteProvider : ISqlProvider
    {
        //	DELETE FROM {0} WHERE {1}
        private const string _TEMPLATE = "DELETE FROM {0} WHERE {1}";

        public virtual string Sql(params string[] queryTemplateParameters)
        {
            var sql = string.Format(_TEMPLATE, queryTemplateParameters[0], queryTemplateParameters[1]);
            return sql;
        }
    }

    public class ParameterizedWhereDeleteProvider : WhereDeleteProvider, IParameterizedSqlProvider
    {
        public virtual string Sql(IEnumerable<SqlCeParameter> parameters, params string[] queryTemplateParameters)
        {
            // Single throws unless exactly one parameter is supplied; a parameter with
            // SourceColumn "Id" on table "Plot" yields "DELETE FROM Plot WHERE Id = @Id".
            var sql = base.Sql(queryTemplateParameters[0], $"{parameters.Single().SourceColumn} = @{parameters.Single().SourceColumn}");
            return sql;
        }
    }
}
