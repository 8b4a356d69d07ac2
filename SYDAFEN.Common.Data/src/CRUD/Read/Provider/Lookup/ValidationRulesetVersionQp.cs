/*
 * Passes a fixed list of six columns and the ValidationRulesetVersion table name to the base
 * QueryProvider's Sql, ignoring any template arguments the caller supplies.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Lookup
{
	using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
	
	public class ValidationRulesetVersionQp : QueryProvider
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
            return base.Sql(
                               "Id, Comments, VersionNumber, BusinessProgram, EffectiveDate, ExpiryDate",
                               "ValidationRulesetVersion"
                           );
        }
	}
}
