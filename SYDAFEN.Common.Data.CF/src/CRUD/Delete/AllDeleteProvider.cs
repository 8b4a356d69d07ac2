/*
 * Builds an unconditional DELETE statement that removes every row from one table.
 */
using SYDAFEN.Common.Data.CRUD.Core;

namespace SYDAFEN.Common.Data.CRUD.Delete
{
    public class AllDeleteProvider : ISqlProvider
    {
        #region Constants

        private const string _TEMPLATE = "DELETE FROM {0}";

        #endregion

        #region Methods

        public virtual string Sql(params string[] queryTemplateParameters)
        {
            // Only the first parameter is read, so an empty array throws IndexOutOfRangeException.
            var sql = string.Format(_TEMPLATE, queryTemplateParameters[0]);

            return sql;
        }

        #endregion
    }
}
