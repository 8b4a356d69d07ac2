/*
 * Loads site visits, either all of them or a single visit for comments. SiteVisitEntities reads
 * every SiteVisit row and orders the rows by Number. When fillChildren or fillGraph is set, it
 * attaches calibration calls, crew responsibilities, photos, plot measurements, polygon
 * boundaries, diagrams, navigations, transects and validation results. SiteVisitForCommentsEntity
 * reads one visit by id and attaches a narrower set of children with fillGraph on and hasCycles
 * off.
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
        private ICollection<SiteVisit> SiteVisitEntities(bool fillChildren, bool fillGraph, bool hasCycles)
        {
            const string tableName = "SiteVisit";
            // No id filter is used here. The sort by Number runs in memory on the Query result, so
            // visits with equal numbers keep the order Query returned them in.
            var result = Query<SiteVisit, AllRecordsAllFieldsQp>(tableName).OrderBy(sv => sv.Number).ToList();
            if (fillChildren || fillGraph)
            {
                result.ForEach(siteVisit =>
                {
                    siteVisit.CalibrationCalls = CalibrationCallEntities(false, fillGraph, hasCycles, siteVisit.Id);
                    // Crew member responsibilities, polygon boundaries and transects are read by
                    // visit id only, with no fill flags. Validation results come from
                    // ValidationResultQms and are mapped to ValidationResult by _Mapper.
                    siteVisit.CrewMemberResponsibilities = CrewMemberResponsibilityEntities(siteVisit.Id);
                    siteVisit.Photos = PhotoEntities(false, fillGraph, hasCycles, siteVisit.Id);
                    siteVisit.PlotMeasurements = PlotMeasurementEntities(false, fillGraph, hasCycles, siteVisit.Id);
                    siteVisit.PolygonBoundaries = PolygonBoundaryEntities(siteVisit.Id);
                    siteVisit.SiteDiagrams = SiteDiagramEntities(false, fillGraph, hasCycles, siteVisit.Id);
                    siteVisit.SiteNavigations = SiteNavigationEntities(false, fillGraph, hasCycles, siteVisit.Id);
                    siteVisit.Transects = TransectEntities(siteVisit.Id);
                    siteVisit.ValidationResults = _Mapper.Map<ICollection<ValidationResult>>(
                        ValidationResultQms(siteVisit.Id));
                    // Back-references are set on calibration calls, photos, plot measurements,
                    // polygon boundaries, diagrams and navigations. Crew responsibilities,
                    // transects and validation results get none here.
                    if (hasCycles)
                    {
                        siteVisit.CalibrationCalls.ForEach(item => item.SiteVisit = siteVisit);
                        siteVisit.Photos.ForEach(item => item.SiteVisit = siteVisit);
                        siteVisit.PlotMeasurements.ForEach(item => item.SiteVisit = siteVisit);
                        siteVisit.PolygonBoundaries.ForEach(item => item.SiteVisit = siteVisit);
                        siteVisit.SiteDiagrams.ForEach(item => item.SiteVisit = siteVisit);
                        siteVisit.SiteNavigations.ForEach(item => item.SiteVisit = siteVisit);
                    }
                });
            }
            return result;
        }

        private SiteVisit SiteVisitForCommentsEntity(System.Guid siteVisitId)
        {
            SqlCeParameter[] queryParameters =
                {
                    siteVisitId.IdParameter()
                };
            // SingleOrDefault gives null when no row matches and throws if more than one does.
            // DataExtensions.IdName supplies the key column.
            SiteVisit result = Query<SiteVisit, SingleRecordAllFieldsWhereIdQp>(
                queryParameters, "SiteVisit", DataExtensions.IdName).SingleOrDefault();
            if (result != null)
            {
                // Children are loaded with fillGraph true and hasCycles false, so no parent links
                // are set. Plot measurements come from PlotMeasurementForCommentsEntities rather
                // than PlotMeasurementEntities.
                result.CalibrationCalls = CalibrationCallEntities(false, true, false, siteVisitId);
                result.PlotMeasurements = PlotMeasurementForCommentsEntities(result.Id);
                result.SiteNavigations = SiteNavigationEntities(false, true, false, siteVisitId);
                result.Transects = TransectEntities(result.Id);
            }
            return result;
        }
    }
}
