/*
 * Narrows IdUpdateProvider to a key column named Id. Only the table name is read from the template
 * arguments, and the rest are ignored.
 */
namespace SYDAFEN.Common.Data.CRUD.Update
{
    using System.Collections.Generic;
    using System.Data.SqlServerCe;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.ORM.Extension;

    public class SelfTrackingUpdateProvider : IdUpdateProvider
	{
        public override string Sql(IEnumerable<SqlCeParameter> parameters, params string[] queryTemplateParameters)
        {
            return base.Sql(parameters, queryTemplateParameters[0], "Id");
        }
    }
}
