/*
 * Selects the columns in parameter 0 from the first row of source parameter 1.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{

	public class SingleRecordQp : QueryProvider
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql("Top(1) " + queryTemplateParameters[0],queryTemplateParameters[1]);
		}
	}
}
