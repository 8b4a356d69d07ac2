/*
 * Selects every column of table parameter 0, filtered by the raw condition in parameter 1.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{

	public class AllRecordsAllFieldsWhereQp : AllRecordsWhereQueryProvider
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql("*", queryTemplateParameters[0], queryTemplateParameters[1]);
		}
	}
}
