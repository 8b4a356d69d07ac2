/*
 * Lists the distinct values of column parameter 0 from table parameter 1, filtered by condition
 * parameter 2 and sorted by column parameter 0.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{

	public class AllRecordsDistinctFieldWhereOrderedQp : AllRecordsWhereOrderedQueryProvider
	{

		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql(string.Format("DISTINCT({0})", queryTemplateParameters[0]),
				queryTemplateParameters[1],
				queryTemplateParameters[2],
				queryTemplateParameters[0]);
		}
	}
}
