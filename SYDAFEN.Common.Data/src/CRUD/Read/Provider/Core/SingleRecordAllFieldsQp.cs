/*
 * Selects every column of the first row, through Top(1), from table parameter 0.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{

	public class SingleRecordAllFieldsQp : QueryProvider
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql("Top(1) *", queryTemplateParameters[0]); 
		}
	}
}
