/*
 * Loads the SiteNavigation rows of one site visit. When fillChildren or fillGraph is set, it fills
 * each navigation's integrated plot centers, location, reference points and tie points through the
 * matching loaders. Each child loader is called with fillChildren false, so with fillChildren
 * alone the children get both flags false. hasCycles adds links from each child back to its
 * navigation, and from its location.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions.CollectionExtensions;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;

namespace SYDAFEN.Common.Data.Repository
{
    public partial class DomainRepository : BaseRepository, IDomainRepository
    {
        private ICollection<SiteNavigation> SiteNavigationEntities(bool fillChildren,
           bool fillGraph, bool hasCycles, System.Guid siteVisitId)
        {
            const string tablePatternId = "SiteVisitId";
            SqlCeParameter[] queryParameters =
            {
            siteVisitId.IdParameter()
            };
            var result = Query<SiteNavigation, AllRecordsAllFieldsWhereIdQp>(
queryParameters, "SiteNavigation", tablePatternId).ToList();
            if (fillChildren || fillGraph)
            {
                result.ForEach(siteNavigation =>
                {
                    // Only fillGraph and hasCycles are passed on unchanged, so fillGraph is the
                    // flag that carries loading further down the graph.
                    siteNavigation.IntegratedPlotCenters = IntegratedPlotCenterEntities(false, fillGraph, hasCycles, siteNavigation.Id);
                    siteNavigation.Location = LocationEntity(false, fillGraph, hasCycles, siteNavigation.LocationId);
                    siteNavigation.ReferencePoints = ReferencePointEntities(false, fillGraph, hasCycles, siteNavigation.Id);
                    siteNavigation.TiePoints = TiePointEntities(false, fillGraph, hasCycles, siteNavigation.Id);
                    if (hasCycles)
                    {
                        // Location is looked up from LocationId and can come back null, so the
                        // reverse entry in Location.SiteNavigations is added only when a location
                        // was found.
                        if (siteNavigation.Location != null)
                        {
                            siteNavigation.Location.SiteNavigations.Add(siteNavigation);
                        }
                        // Each child's SiteNavigation property is pointed at this same instance,
                        // which makes the returned graph cyclic.
                        siteNavigation.IntegratedPlotCenters.ForEach(ipc => ipc.SiteNavigation = siteNavigation);
                        siteNavigation.ReferencePoints.ForEach(referencePoint => referencePoint.SiteNavigation = siteNavigation);
                        siteNavigation.TiePoints.ForEach(tiePoint => tiePoint.SiteNavigation = siteNavigation);
                    }
                });
            }
            return result;
        }
    }

}
