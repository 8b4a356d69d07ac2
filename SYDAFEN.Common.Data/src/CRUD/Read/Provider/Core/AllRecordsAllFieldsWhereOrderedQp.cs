/*
 * Selects every column of table parameter 0, filtered by the condition text in parameter 1 and
 * ordered by parameter 2.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{

	public class AllRecordsAllFieldsWhereOrderedQp : AllRecordsWhereOrderedQueryProvider
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql("*", queryTemplateParameters[0], queryTemplateParameters[1], queryTemplateParameters[2]);
		}
	}
}
