/*
 * Builds the SQL for one project row from Site joined to SiteVisit on the site id; SingleRecordQp
 * prefixes the select list with Top(1).
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Site
{
    internal class ProjectQp : SingleRecordQp
    {
        public override string Sql(params string[] queryTemplateParameters)
        {
            // Item 0 is the select list and item 1 the FROM source; the caller's own parameters
            // are not used.
            var parameters = new[]
                                 {
                                     "S.ProjectId, S.ProjectName, "
                                     + "S.PspSitePurpose, S.Id, S.SiteIdentifier, SV.Id, SV.Number, "
                                     + "SV.PolygonNumber, SV.Purpose, SV.SitePurpose, SV.Status, "
                                     + "S.MeasurementStatus",
                                     "Site AS S JOIN SiteVisit AS SV ON S.Id = SV.SiteId",
                                     "SV.StartDate DESC"
                                 };

            return base.Sql(parameters);
        }
    }
}
