/*
 * Selects every column of table parameter 0, ordered by its Sort column and then its Description
 * column.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
    public class LookupOrderedBySortDescription : OrderedQueryProvider
    {

        public override string Sql(params string[] queryTemplateParameters)
        {
            return base.Sql("*", queryTemplateParameters[0], "Sort, Description");
        }
    }
}
