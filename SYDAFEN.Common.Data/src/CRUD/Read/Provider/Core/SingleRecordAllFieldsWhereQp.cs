/*
 * Selects every column of one row from table parameter 0 that matches condition parameter 1.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{

	public class SingleRecordAllFieldsWhereQp : AllRecordsWhereQueryProvider
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql("Top(1) *", queryTemplateParameters[0], queryTemplateParameters[1]);
		}
	}
}
