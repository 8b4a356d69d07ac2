/*
 * Lists stored validation ruleset versions with six fixed columns; any arguments passed in are
 * ignored.
 */
namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Lookup
{
    public class ValidationRulesetVersionQp : Core.QueryProvider
    {
        public override string Sql(params string[] queryTemplateParameters)
        {
            var sql = base.Sql("Id, Comments, VersionNumber, BusinessProgram, EffectiveDate, ExpiryDate", "ValidationRulesetVersion");
            return sql;
        }
    }
}
