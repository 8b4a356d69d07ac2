namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
    /// <summary>
    /// Provides the sql statement where all records are selected but distinct by specific field 
    /// which is also then used for the sort field.
    /// </summary>
    public class AllRecordsDistinctFieldOrderedQp : OrderedQueryProvider
    {
        /// <summary>
        /// Sql statement.
        /// </summary>
        /// <param name="queryTemplateParameters">{Distinct Field}, {Table Name}</param>
        /// <returns>SELECT {Distinct Field} FROM {Table Name} ORDER BY {Distinct Field}</returns>
        public override string Sql(params string[] queryTemplateParameters)
        {
            // Uses the first parameter both inside DISTINCT and as the ORDER BY field. For
            // "Code","Layer" this gives SELECT DISTINCT(Code) FROM Layer ORDER BY Code.
            string sql = base.Sql(string.Format("DISTINCT({0})", queryTemplateParameters[0]),
                                  queryTemplateParameters[1], queryTemplateParameters[0]);
            return sql;
        }
    }

}
