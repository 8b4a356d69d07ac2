namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
    /// <summary>
    /// Query provider that returns single record.
    /// </summary>
    public class SingleRecordQp : QueryProvider
    {
        /// <summary>
        /// Returns the sql to run, this selects only the first record.
        /// </summary>
        /// <param name="queryTemplateParameters">Misc items for the end user to implement.</param>
        /// <returns>Complete sql sting</returns>
        public override string Sql(params string[] queryTemplateParameters)
        {
            // Parameter 0 is the select list and parameter 1 is the source; "Top(1) " is put in
            // front of the select list so only the first row comes back.
            string sql = base.Sql("Top(1) " + queryTemplateParameters[0], queryTemplateParameters[1]);
            return sql;
        }
    }
}
