/*
 * Selects three columns, parameters 0 to 2 joined with commas, from table parameter 3, with no
 * ORDER BY.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Core
{

	public class LookupQp : QueryProvider
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql(string.Format("{0}, {1}, {2}", queryTemplateParameters[0], queryTemplateParameters[1], queryTemplateParameters[2]),
				queryTemplateParameters[3]);
		}
	}
}
