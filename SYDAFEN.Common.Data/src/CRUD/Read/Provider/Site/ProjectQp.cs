/*
 * Selects project, site and site visit columns from the first row of Site joined to SiteVisit on
 * the site id.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Site
{
	internal class ProjectQp : SingleRecordQp
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql(
				"S.ProjectId, S.ProjectName, S.PspSitePurpose, S.Id, S.SiteIdentifier, SV.Id, SV.Number, SV.PolygonNumber, SV.Purpose, SV.SitePurpose, SV.Status, S.MeasurementStatus",
				"Site AS S JOIN SiteVisit AS SV ON S.Id = SV.SiteId",
				"SV.StartDate DESC");
		}
	}
}
