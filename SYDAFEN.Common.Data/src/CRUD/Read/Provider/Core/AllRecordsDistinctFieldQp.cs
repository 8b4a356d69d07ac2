/*
 * Lists the distinct values of column parameter 0 from table parameter 1, with no ORDER BY.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{

	public class AllRecordsDistinctFieldQp : QueryProvider
	{

		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql(string.Format("DISTINCT({0})", queryTemplateParameters[0]), queryTemplateParameters[1]);
		}
	}
}
