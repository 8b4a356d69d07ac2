/*
 * Builds a DELETE on one column by turning a single SqlCeParameter into a WHERE condition and
 * passing it, with the table name, to the plain template provider.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using SYDAFEN.Common.Data.CRUD.Core;

namespace SYDAFEN.Common.Data.CRUD.Delete
{
    public class ParameterizedWhereDeleteProvider : WhereDeleteProvider, IParameterizedSqlProvider
    {
        public virtual string Sql(IEnumerable<SqlCeParameter> parameters, params string[] queryTemplateParameters)
        {
            return base.Sql(
                queryTemplateParameters[0],
                $"{parameters.Single().SourceColumn} = @{parameters.Single().SourceColumn}");
        }
    }
}
