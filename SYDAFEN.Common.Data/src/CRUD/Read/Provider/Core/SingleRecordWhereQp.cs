/*
 * Selects the columns in parameter 0 from one row of source parameter 1 that matches condition
 * parameter 2.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{

	public class SingleRecordWhereQp : AllRecordsWhereQueryProvider
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql("Top(1) " + queryTemplateParameters[0], queryTemplateParameters[1], queryTemplateParameters[2]);
		}
	}
}
