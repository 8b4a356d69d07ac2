/*
 * Selects Value, Description and HotKey from table parameter 0, ordered by Sort, then Description.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{
    public class OrderedCodeQp : OrderedLookupQp
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql("Value", "Description", "HotKey", queryTemplateParameters[0]);
		}
    }
}
