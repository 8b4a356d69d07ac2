/*
 * Formats an UPDATE statement from three caller strings: the table, the SET list and the WHERE
 * condition.
 */
using System;

namespace SYDAFEN.Common.Data.CRUD.Update
{
    public class UpdateProvider : Core.ISqlProvider
    {
        private static readonly string _Template = "UPDATE {0} SET {1} WHERE {2};";

        public virtual string Sql(params string[] queryTemplateParameters)
        {
            // Needs at least three parameters. The text is inserted unquoted and ends with a
            // semicolon.
            var sql = String.Format(_Template,
                                    queryTemplateParameters[0], queryTemplateParameters[1], queryTemplateParameters[2]);
            return sql;
        }
    }
}
