/*
 * Selects Value, Description and HotKey from the code table named in parameter 0.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
	public class CodeQp : LookupQp
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql("Value", "Description", "HotKey", queryTemplateParameters[0]);
		}
	}
}
