/*
 * Builds an ordered lookup query over Value, Description and HotKey from the table named by the
 * first parameter, sorted by Sort then Description.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
    public class OrderedCodeQp : OrderedLookupQp
    {
        //param[0] = TableName
        public override string Sql(params string[] queryTemplateParameters)
        {
            var sql = base.Sql("Value", "Description", "HotKey", queryTemplateParameters[0]);

            return sql;
        }
    }
}
