using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Core
{
    /// <summary>
    /// Rows are read as value, description and, when present, hot key, in that order. Value is cast without DBNull
    /// conversion and must box to exactly TValue.
    /// </summary>
    public class LookupQm<TValue> : IQueryModel
    {
        private static readonly string _queryTemplate = "SELECT {0}, {1} FROM {2} Order by {3}";


        private static string _query;

        public virtual string Description { get; set; }

        public virtual string HotKey { get; set; }

        public virtual TValue Value { get; set; }

        public virtual int Map(object[] results)
        {
            int index = 0;

            Value = (TValue) results[index++];
            Description = (string) results[index++].DbNullable();
            HotKey = results.Length > index ? (string) results[index++].DbNullable() : null;
            
            return index;
        }

        public static void SetQuery(string valueName, string descriptionName, string typeName)
        {
            // Sorts by the Sort column, then by description. For example ("Code", "Name",
            // "Species") gives "SELECT Code, Name FROM Species Order by Sort, Name". _query is
            // static, so one value is shared by every instance of the same closed type.
            _query = string.Format(_queryTemplate, valueName, descriptionName, typeName, "Sort, " + descriptionName);
        }
    }
}
