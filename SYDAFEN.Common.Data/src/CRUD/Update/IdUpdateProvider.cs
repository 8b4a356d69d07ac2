/*
 * Builds an UPDATE whose WHERE clause compares the caller's key column with
 * DataExtensions.IdParameterName.
 */
namespace SYDAFEN.Common.Data.CRUD.Update
{
    using System.Collections.Generic;
    using System.Data.SqlServerCe;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.ORM.Extension;

    public class IdUpdateProvider : ParameterizedUpdateProvider
    {
        public override string Sql(IEnumerable<SqlCeParameter> parameters, params string[] queryTemplateParameters)
        {
            // At least two template arguments, table and key column, are required; any further
            // ones are dropped.
            return base.Sql(parameters, queryTemplateParameters[0], queryTemplateParameters[1], DataExtensions.IdParameterName);
        }
    }
}
