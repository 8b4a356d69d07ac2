/*
 * Queries every column of the table named by the first argument, using "*" as the field list.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
    public class AllRecordsAllFieldsQp : QueryProvider
    {
        public override string Sql(params string[] queryTemplateParameters)
        {
            var sql = base.Sql("*", queryTemplateParameters[0]);
            return sql;
        }
    }
}
