/*
 * Turns parameters into an UPDATE statement. TableFieldInfo renders the SET list, and the WHERE
 * clause joins template arguments two and three with an equals sign.
 */
namespace SYDAFEN.Common.Data.CRUD.Update
{
    using System.Collections.Generic;
    using System.Data.SqlServerCe;
    using SYDAFEN.Common.Data.CRUD.Core;
    using SYDAFEN.Common.ORM.Extension;
    using SYDAFEN.Common.Utility.BaseClass;
    
    public class ParameterizedUpdateProvider : UpdateProvider, IParameterizedSqlProvider
    {
        public virtual string Sql(IEnumerable<SqlCeParameter> parameters, params string[] queryTemplateParameters)
        {
            var tableFieldInfo = new TableFieldInfo(queryTemplateParameters[0], parameters);

            // For example, arguments T, Id and @Id give WHERE Id = @Id; fewer than three arguments
            // throw.
            return base.Sql(tableFieldInfo.TableName, tableFieldInfo.UpdateSetString, string.Format("{0} = {1}",queryTemplateParameters[1], queryTemplateParameters[2]));
        }
    }
}
