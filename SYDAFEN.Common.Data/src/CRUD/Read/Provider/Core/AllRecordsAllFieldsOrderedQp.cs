/*
 * Selects every column of table parameter 0, ordered by the columns in parameter 1.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{

	public class AllRecordsAllFieldsOrderedQp : OrderedQueryProvider
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql("*", queryTemplateParameters[0], queryTemplateParameters[1]);
		}
	}
}
