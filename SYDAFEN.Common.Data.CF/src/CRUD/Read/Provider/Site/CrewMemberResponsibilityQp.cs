/*
 * Passes fixed columns, the CrewMemberResponsibility table, a SiteVisitId filter column and a
 * Responsibility sort column to the base provider, which assembles the query.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Site
{
    public class CrewMemberResponsibilityQp : AllRecordsWhereIdOrderedQp
    {
        #region Methods

        public override string Sql(params string[] queryTemplateParameters)
        {
            const string columns = "CrewMemberId, FirstName, LastName, Id, Responsibility, SiteVisitId";
            const string tables = "CrewMemberResponsibility";
            const string whereColumn = "SiteVisitId";
            const string orderByColumn = "Responsibility";

            // Caller parameters are ignored, so every call yields the same text.
            var sql = base.Sql(columns, tables, whereColumn, orderByColumn);

            return sql;
        }

        #endregion
    }
}
