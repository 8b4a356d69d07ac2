/*
 * Formats a DELETE statement from a table name and a ready-made WHERE condition, both inserted
 * into the template as given.
 */
using SYDAFEN.Common.Data.CRUD.Core;

namespace SYDAFEN.Common.Data.CRUD.Delete
{
    public class WhereDeleteProvider : ISqlProvider
    {
        private const string _TEMPLATE = "DELETE FROM {0} WHERE {1}";
        /// <summary>
        /// Needs at least two values or the array index throws IndexOutOfRangeException, and values
        /// after the second are ignored.
        /// </summary>
        public virtual string Sql(params string[] queryTemplateParameters)
        {
            return string.Format(
                _TEMPLATE,
                queryTemplateParameters[0],
                queryTemplateParameters[1]);
        }
    }
}
