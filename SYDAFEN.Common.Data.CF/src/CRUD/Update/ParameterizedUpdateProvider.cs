/*
 * Builds an UPDATE from a table template and a parameter list, and hands the table name and SET
 * text to UpdateProvider.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace SYDAFEN.Common.Data.CRUD.Update
{
    public class ParameterizedUpdateProvider : UpdateProvider, Core.IParameterizedSqlProvider
    {
        public virtual string Sql(IEnumerable<SqlCeParameter> parameters, params string[] queryTemplateParameters)
        {
            var tableFieldInfo = new TableFieldInfo(queryTemplateParameters[0], parameters);
            // Parameters 1 and 2 form the WHERE as column = value text; for example, 'Id' and
            // '@Id' give 'Id = @Id'.
            var sql = base.Sql(tableFieldInfo.TableName, tableFieldInfo.UpdateSetString,
                          String.Format("{0} = {1}", queryTemplateParameters[1], queryTemplateParameters[2]));
            return sql;
        }
    }
}
