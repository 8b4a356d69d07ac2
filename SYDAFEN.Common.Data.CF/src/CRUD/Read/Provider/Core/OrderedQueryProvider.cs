using SYDAFEN.Common.Data.CRUD.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
    /// <summary>
    /// Provides the basic sql statement for a query with a specified order by.
    /// </summary>
    public class OrderedQueryProvider : ISqlProvider
    {
        ///<returns>SELECT {0} FROM {1} ORDER BY {2}</returns>
        private const string _TEMPLATE = "SELECT {0} FROM {1} ORDER BY {2}";

        /// <summary>
        /// Sql statement that makes use of template parameters.
        /// </summary>
        /// <returns>SELECT {0} FROM {1} ORDER BY {2}</returns>
        public virtual string Sql(params string[] queryTemplateParameters)
        {
            // Parameters are inserted as raw text, not as SQL parameters. Fewer than three
            // parameters throws IndexOutOfRangeException.
            string sql = string.Format(_TEMPLATE, queryTemplateParameters[0], queryTemplateParameters[1],
                                       queryTemplateParameters[2]);
            return sql;
        }
    }

}
