/*
 * Maps one lookup row of value, description and optional hot key from positional result columns,
 * and builds the lookup SELECT text from column and table names. Map and SetQuery share no state:
 * Map fills instance properties, while SetQuery writes a static query string.
 */
using System;
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Core
{
    public class LookupQm<TValue> : IQueryModel
    {
        #region Fields

        private const string _queryTemplate = "SELECT {0}, {1} FROM {2} Order by {3}";
        /// <summary>
        /// Static, so there is one copy per closed generic type (for example LookupQm&lt;int&gt;),
        /// shared by all its instances; each SetQuery call overwrites it.
        /// </summary>
        private static string _query;

        #endregion

        #region Public Properties

        public virtual string Description { get; set; }
        public virtual string HotKey { get; set; }
        public virtual TValue Value { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Description, HotKey are considered OPTIONAL fields
        /// </summary>
        public virtual int Map(object[] results)
        {
            int index = 0;
            Value = (TValue)results[index++];
            Description = (string)results[index++].DbNullable();
            // The hot key column is optional: for a two-element array, Length 2 > index 2 is
            // false, so HotKey is null and Map returns 2 rather than 3.
            HotKey = results.Length > index ? (string)results[index++].DbNullable() : null;
            return index;
        }

        public static void SetQuery(String valueName, String descriptionName, String typeName)
        {
            // Ordering is always by Sort first, then description: SetQuery("Code", "Name",
            // "Colour") yields "SELECT Code, Name FROM Colour Order by Sort, Name".
            _query = String.Format(_queryTemplate, valueName, descriptionName,
                                                       typeName, "Sort, " + descriptionName);
        }

        #endregion
    }
}
