/*
 * Selects every column from the table named in parameter 0, unfiltered.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{

	public class AllRecordsAllFieldsQp : QueryProvider
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql("*", queryTemplateParameters[0]);
		}
	}
}
