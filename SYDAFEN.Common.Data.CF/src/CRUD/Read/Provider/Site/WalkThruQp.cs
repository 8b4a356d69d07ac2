/*
 * Builds the PolygonBoundary query from fixed arguments, so caller parameters are never used; the
 * base class receives the column list, the table, SiteVisitId and Azimuth.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Site
{

    internal class WalkThruQp : AllRecordsWhereIdOrderedQp
    {
        public override string Sql(params string[] queryTemplateParameters)
        {
            var sql = base.Sql("id, SiteVisitId, Azimuth, IpcToBoundaryDistance", "PolygonBoundary",
                "SiteVisitId", "Azimuth");

            return sql;
        }
    }
}
