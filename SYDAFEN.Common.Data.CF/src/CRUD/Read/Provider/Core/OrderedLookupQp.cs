namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
    public class OrderedLookupQp : OrderedQueryProvider
    {
        //param[0] = first field name
        //param[1] = second field name
        //param[2] = third field name
        //param[3] = TableName
        public override string Sql(params string[] queryTemplateParameters)
        {
            // Parameters are the three column names followed by the table name, and rows are
            // ordered by Sort then Description.
            var sql = base.Sql(string.Format("{0}, {1}, {2}",
                queryTemplateParameters[0], queryTemplateParameters[1],
                queryTemplateParameters[2]), queryTemplateParameters[3],
                "Sort, Description");

            return sql;
        }
    }
}
