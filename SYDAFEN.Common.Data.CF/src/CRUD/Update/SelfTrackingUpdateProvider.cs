using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Data.CRUD.Update
{
    /// <summary>
    /// Generates the SQL with the appropriate syntax for self-tracking updates.
    /// The "Id" field name is hard-coded, and that's the only difference from
    /// a standard "Id" udpate.
    /// </summary>
    public class SelfTrackingUpdateProvider : IdUpdateProvider
    {
        public override string Sql(IEnumerable<SqlCeParameter> parameters, params string[] queryTemplateParameters)
        {
            // Only the table name is taken from the caller; "Id" fills the second slot, so a
            // caller's set clause is never passed on.
            var sql = base.Sql(parameters, queryTemplateParameters[0], "Id");
            return sql;
        }
    }
}
