namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
    /// <summary>
    /// Results are ordered by sort than description.
    /// </summary>
    public class LookupOrderedBySortDescription : OrderedQueryProvider
    {
        /// <summary>
        /// Selects every column from the table named in parameter 0, ordered by Sort and then by
        /// Description to break ties.
        /// </summary>
        public override string Sql(params string[] queryTemplateParameters)
        {
            string sql = base.Sql("*", queryTemplateParameters[0], "Sort, Description");
            return sql;
        }
    }
}
