/*
 * Builds a DELETE statement that removes the rows whose key column equals a parameter of the same
 * name. The table comes from the first template value and the column from the one SqlCeParameter
 * passed in.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using SYDAFEN.Common.Data.CRUD.Core;

namespace SYDAFEN.Common.Data.CRUD.Delete
{
    public class WhereIdDeleteProvider : WhereDeleteProvider, IParameterizedSqlProvider
    {
        #region Constants and Fields

        private const string _TEMPLATE = "DELETE FROM {0} WHERE {1}";

        #endregion

        #region Implementation of IParameterizedSqlProvider

        public virtual string Sql(
            IEnumerable<SqlCeParameter> parameters, 
            params string[] queryTemplateParameters)
        {
            // Single throws unless exactly one parameter is given. Its SourceColumn names both the
            // column and the parameter, e.g. table Site and SourceColumn Id give DELETE FROM Site
            // WHERE Id = @Id.
            string field = parameters.Single().SourceColumn;
            string retVal = string.Format(
                _TEMPLATE,
                queryTemplateParameters[0],
                string.Format("{0} = @{0}", field));

            return retVal;
        }

        #endregion
    }
}
