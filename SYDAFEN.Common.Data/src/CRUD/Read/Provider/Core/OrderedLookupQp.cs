/*
 * Selects three columns, parameters 0 to 2, from table parameter 3, ordered by Sort and then
 * Description, so the table must have both columns.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
    public class OrderedLookupQp : OrderedQueryProvider
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql(string.Format("{0}, {1}, {2}", queryTemplateParameters[0], queryTemplateParameters[1], queryTemplateParameters[2]),
				queryTemplateParameters[3],
				"Sort, Description");
		}
	}
}
