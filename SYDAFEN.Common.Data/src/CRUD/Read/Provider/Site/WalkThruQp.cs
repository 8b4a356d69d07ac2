/*
 * Lists the PolygonBoundary azimuth and distance rows of one site visit, matched by SiteVisitId
 * and sorted by Azimuth.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Site
{
	internal class WalkThruQp : AllRecordsWhereIdOrderedQp
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			return base.Sql(
				"id, SiteVisitId, Azimuth, IpcToBoundaryDistance",
				"PolygonBoundary",
				"SiteVisitId",
				"Azimuth");
		}
	}
}
