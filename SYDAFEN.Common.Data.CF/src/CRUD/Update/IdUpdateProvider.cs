using System.Collections.Generic;
using System.Data.SqlServerCe;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Data.CRUD.Update
{
    /// <summary>
    /// Generates the SQL with the appropriate syntax for Id updates.
    /// Has two parameters - first is the table name, second is the "set" clause
    /// </summary>
    public class IdUpdateProvider : ParameterizedUpdateProvider
    {
        public override string Sql(IEnumerable<SqlCeParameter> parameters, params string[] queryTemplateParameters)
        {
            // The third template argument is always the Id parameter name, so the generated update
            // is keyed on that parameter; only the first two caller values are used.
            var sql = base.Sql(parameters, queryTemplateParameters[0],
                               queryTemplateParameters[1], DataExtensions.IdParameterName);
            return sql;
        }
    }
}
