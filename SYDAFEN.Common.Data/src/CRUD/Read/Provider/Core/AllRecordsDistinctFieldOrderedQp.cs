/*
 * Lists the distinct values of column parameter 0 from table parameter 1, sorted by that same
 * column.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{

	public class AllRecordsDistinctFieldOrderedQp : OrderedQueryProvider
	{

		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql(string.Format("DISTINCT({0})", queryTemplateParameters[0]), queryTemplateParameters[1], queryTemplateParameters[0]);
		}
	}
}
