using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using SYDAFEN.Common.ORM;
using SYDAFEN.Common.ORM.Argument;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.ORM.SQLStoreBase;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.EventAggregator.DbMetadataChange;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using AccessNoteEntity = SYDAFEN.Common.Data.Entity.AccessNote;
using CalibrationCallEntity = SYDAFEN.Common.Data.Entity.CalibrationCall;
using CoarseWoodyDebrisPieceEntity = SYDAFEN.Common.Data.Entity.CoarseWoodyDebrisPiece;
using CrewMemberCertificationEntity = SYDAFEN.Common.Data.Entity.CrewMemberCertification;
using CrewMemberEntity = SYDAFEN.Common.Data.Entity.CrewMember;
using CrewMemberResponsibilityEntity = SYDAFEN.Common.Data.Entity.CrewMemberResponsibility;
using DocumentEntity = SYDAFEN.Common.Data.Entity.Document;
using PlotMeasurementEntity = SYDAFEN.Common.Data.Entity.PlotMeasurement;
using SiteEntity = SYDAFEN.Common.Data.Entity.Site;
using SiteNavigationEntity = SYDAFEN.Common.Data.Entity.SiteNavigation;
using SiteVisitEntity = SYDAFEN.Common.Data.Entity.SiteVisit;
using TrackLogEntity = SYDAFEN.Common.Data.Entity.TrackLog;
using TreeMeasurementEntity = SYDAFEN.Common.Data.Entity.TreeMeasurement;

namespace SYDAFEN.Common.Data.Repository
{
    public partial class DomainRepository : BaseRepository, IDomainRepository
    {
        #region Variables

        protected readonly ISettings _Settings;

        #endregion


        #region Constructor

        /// <summary>
        /// The domain database password comes from settings and is passed to the base store along
        /// with the database path.
        /// </summary>
        public DomainRepository(IMapper mapper, ISelfTrackingMappingProvider selfTrackingMappingProvider, ISettings settings,
            IDataGlobal dataGlobal, IDomainMetadataRepository domainMetadataRepository, IDbMetadataChange dbMetadataChange,
            string databasePath)
            : base(dataGlobal, domainMetadataRepository, mapper, selfTrackingMappingProvider, dbMetadataChange, databasePath,
                settings.DomainDatabasePassword)
        {
            _Settings = settings;

            ((DataStore<SqlEntityInfo>)_Store).BeforeDelete += (sender, args) =>
            {
                // Child rows are removed here, before the parent row is deleted. Entity names not
                // listed fall through, so their children are left in place.
                switch (args.EntityName)
                {
                    case "SiteNavigation":
                        var siteNavigation = (SiteNavigationEntity)args.Item;
                        if (siteNavigation.LocationId.HasValue)
                        {
                            // Delete the location first, then clear the key, so the navigation
                            // entry being deleted no longer points at the removed Location row.
                            Delete<Location>(siteNavigation.LocationId.Value);
                            siteNavigation.LocationId = null;
                        }
                        // Tie points are removed by id. An empty TiePoints collection passes an
                        // empty id sequence.
                        Delete<TiePoint>(siteNavigation.TiePoints.Select(tp => tp.Id));
                        break;
                    case "Site":
                        var site = (SiteEntity)args.Item;
                        // Visits and track logs are deleted by id. The collections are then
                        // replaced with empty lists, so the Site object no longer holds records
                        // that have already been removed.
                        Delete<SiteVisit>(site.SiteVisits.Select(sv => sv.Id));
                        site.SiteVisits = new List<SiteVisitEntity>();
                        Delete<TrackLog>(site.TrackLogs.Select(tl => tl.Id));
                        site.TrackLogs = new List<TrackLogEntity>();
                        break;
                    case "PlotMeasurement":
                        var plotMeasurement = (PlotMeasurementEntity)args.Item;
                        // Only tree measurements are cascaded for a plot measurement. Other child
                        // collections filled by FillPlotMeasurementEntity are not touched by this
                        // handler.
                        Delete<TreeMeasurement>(plotMeasurement.TreeMeasurements.Select(tm => tm.Id));
                        // Reset after deletion so the in-memory measurement does not keep
                        // references to deleted tree rows.
                        plotMeasurement.TreeMeasurements = new List<TreeMeasurementEntity>();
                        break;
                }
            };
        }

        #endregion


        #region Public Properties

        // SiteVisits and TreeMeasurements repeat the ones in DomainRepository.SiteVisitsAndTreeDetails.cs and DomainRepository.TreesAndSqlQueries.cs, which are built;
        // these call All and QueryAll, defined nowhere.
#if GENERATED_REPEATS
        /// <summary>
        /// Each read runs a new query over all visits and returns a fresh list. Changes made to the
        /// list are not tracked.
        /// </summary>
        public ICollection<SiteVisit> SiteVisits
        {
            get { return All<SiteVisit, SiteVisitEntity, AllRecordsAllFieldsQp>().ToList(); }
        }


        /// <summary>
        /// Returns a self-tracking collection, unlike SiteVisits, which returns a plain list.
        /// </summary>
        public IIdSelfTrackingCollection<TreeMeasurement> TreeMeasurements
        {
            get { return QueryAll<TreeMeasurement, TreeMeasurementEntity, AllRecordsAllFieldsWhereQp>(); }
        }
#endif


        private ICollection<AccessNoteEntity> AccessNoteEntities
        {
            get
            {
                // Access notes are returned ordered by SequenceNumber.
                return Query<AccessNoteEntity, AllRecordsAllFieldsOrderedQp>("AccessNote", "SequenceNumber")
                    .ToList();
            }
        }

        /// <summary>
        /// Loads the calibration calls of one site visit. When fillChildren or fillGraph is set, it
        /// also loads their ocular layers and non-vegetated covers. With hasCycles, each child gets
        /// a reference back to its call, so the graph holds cycles.
        /// </summary>
        private ICollection<CalibrationCallEntity> CalibrationCallEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid siteVisitId)
        {
            var entities = Query<CalibrationCallEntity, AllRecordsAllFieldsWhereIdQp>(new[] { siteVisitId.IdParameter() }, "CalibrationCall",
                "SiteVisitId");

            if (fillChildren || fillGraph)
            {
                entities.ForEach(calibrationCall =>
                {
                    // fillChildren is passed on here unchanged, unlike the plot measurement
                    // loaders, which pass false.
                    calibrationCall.OcularLayers = OcularLayerEntities(fillChildren, fillGraph, hasCycles, calibrationCall.Id);
                    calibrationCall.NonVegetatedCovers = NonVegetatedCoverEntities(calibrationCall.Id);

                    if (hasCycles)
                    {
                        calibrationCall.OcularLayers.ForEach(layer => { layer.CalibrationCall = calibrationCall; });
                        calibrationCall.NonVegetatedCovers.ForEach(nonVegetatedCover =>
                        { nonVegetatedCover.CalibrationCall = calibrationCall; });
                    }
                });
            }

            return entities;
        }

        private ICollection<CoarseWoodyDebrisPieceEntity> CoarseWoodyDebrisPieceEntities(Guid plotMeasurementId)
        {
            return Query<CoarseWoodyDebrisPieceEntity, AllRecordsAllFieldsWhereIdQp>(new[] { plotMeasurementId.IdParameter() },
                "CoarseWoodyDebrisPiece", "PlotMeasurementId").ToList();
        }

        private ICollection<CrewMemberCertificationEntity> CrewMemberCertificationEntities(Guid crewMemberId)
        {
            // Certifications are ordered by CertificationType.
            return Query<CrewMemberCertificationEntity, AllRecordsAllFieldsWhereIdOrderedQp>(
                new[] { crewMemberId.IdParameter() }, "CrewMemberCertification", "CrewMemberId", "CertificationType").ToList();
        }

        /// <summary>
        /// Crew members are ordered by first name, then last name. Certifications are attached only
        /// when children or graph filling is requested.
        /// </summary>
        private ICollection<CrewMemberEntity> CrewMemberEntities(bool fillChildren, bool fillGraph, bool hasCycles)
        {
            var entities = Query<CrewMemberEntity, AllRecordsAllFieldsOrderedQp>("CrewMember", "FirstName, LastName")
                .ToList();

            if (fillChildren || fillGraph)
            {
                entities.ForEach(crewMember =>
                {
                    crewMember.Certifications = CrewMemberCertificationEntities(crewMember.Id);

                    if (hasCycles) crewMember.Certifications.ForEach(certification => { certification.CrewMember = crewMember; });
                });
            }

            return entities;
        }

        private ICollection<CrewMemberResponsibilityEntity> CrewMemberResponsibilityEntities(Guid siteVisitId)
        {
            return Query<CrewMemberResponsibilityEntity, AllRecordsAllFieldsWhereIdQp>(new[] { siteVisitId.IdParameter() },
                "CrewMemberResponsibility", "SiteVisitId").ToList();
        }

        private DocumentEntity DocumentEntity(Guid? id)
        {
            return Entity<DocumentEntity>("Document", id);
        }

        /// <summary>
        /// A null id returns null without querying. SingleOrDefault throws if more than one row
        /// matches the id.
        /// </summary>
        private T Entity<T>(string tableName, Guid? id) where T : class, IQueryModel, new()
        {
            T entity = null;

            if (id.HasValue) entity = Query<T, SingleRecordAllFieldsWhereIdQp>(new[] { id.Value.IdParameter() }, tableName, DataExtensions.IdName).SingleOrDefault();

            return entity;
        }

        /// <summary>
        /// Does nothing for a null measurement, or when both fillChildren and fillGraph are false.
        /// Which child collection gets loaded depends on MeasurementType, so every other
        /// type-specific collection is left unset.
        /// </summary>
        private void FillPlotMeasurementEntity(bool fillChildren, bool fillGraph, bool hasCycles,
            PlotMeasurementEntity plotMeasurement)
        {
            if (plotMeasurement != null && (fillChildren || fillGraph))
            {
                // The location is loaded with fillChildren false, so only fillGraph decides
                // whether its own children are loaded.
                plotMeasurement.Location = LocationEntity(false, fillGraph, hasCycles, plotMeasurement.LocationId);
                plotMeasurement.PlotCorners = PlotCornerEntities(plotMeasurement.Id);

                if (hasCycles)
                {
                   // The back link adds this measurement to the location's PlotMeasurements,
                   // rather than replacing that list. A null LocationId gives a null Location and
                   // skips this step.
                   if(plotMeasurement.Location != null) plotMeasurement.Location.PlotMeasurements.Add(plotMeasurement);
                    plotMeasurement.PlotCorners.ForEach(pc => { pc.PlotMeasurement = plotMeasurement; });
                }

                // Measurement types with no case here get no type-specific children. Only the
                // location and plot corners are loaded for them.
                switch (plotMeasurement.MeasurementType)
                {
                    // Five measurement types share tree measurements as their child records.
                    case PlotMeasurementType.AuxE:
                    case PlotMeasurementType.AuxN:
                    case PlotMeasurementType.AuxS:
                    case PlotMeasurementType.AuxW:
                    case PlotMeasurementType.TM:
                        // Nested loaders get fillChildren false. Deeper levels are loaded only
                        // when fillGraph is set.
                        plotMeasurement.TreeMeasurements = TreeMeasurementEntities(false, fillGraph, hasCycles, plotMeasurement.Id);
                        if (hasCycles) plotMeasurement.TreeMeasurements.ForEach(item => { item.PlotMeasurement = plotMeasurement; });
                        break;
                    case PlotMeasurementType.CWD:
                        plotMeasurement.CoarseWoodyDebrisPieces = CoarseWoodyDebrisPieceEntities(plotMeasurement.Id);
                        if (hasCycles) plotMeasurement.CoarseWoodyDebrisPieces.ForEach(item => { item.PlotMeasurement = plotMeasurement; });
                        break;
                    case PlotMeasurementType.ECO:
                        plotMeasurement.SiteEcosystemDescriptions = SiteEcosystemDescriptionEntities(false, fillGraph, hasCycles,
                            plotMeasurement.Id);
                        if (hasCycles)
                            plotMeasurement.SiteEcosystemDescriptions.ForEach(item => { item.PlotMeasurement = plotMeasurement; });
                        break;
                    // Ground and canopy gap measurements load both layer summaries and vegetative
                    // plot items.
                    case PlotMeasurementType.HAM:
                    case PlotMeasurementType.TAS:
                        plotMeasurement.VegetativeLayerSummaries = VegetativeLayerSummaryEntities(plotMeasurement.Id);
                        plotMeasurement.VegetativePlotItems = VegetativePlotItemEntities(false, fillGraph, hasCycles, plotMeasurement.Id);
                        if (hasCycles)
                        {
                            plotMeasurement.VegetativeLayerSummaries.ForEach(item => { item.PlotMeasurement = plotMeasurement; });
                            plotMeasurement.VegetativePlotItems.ForEach(item => { item.PlotMeasurement = plotMeasurement; });
                        }
                        break;
                    case PlotMeasurementType.RS:
                        plotMeasurement.RangeMeasurements = RangeMeasurementEntities(false, fillGraph, hasCycles, plotMeasurement.Id);
                        if (hasCycles) plotMeasurement.RangeMeasurements.ForEach(item => { item.PlotMeasurement = plotMeasurement; });
                        break;
                    case PlotMeasurementType.SH:
                        plotMeasurement.SuccessionHistories = SuccessionHistoryEntities(false, fillGraph, hasCycles, plotMeasurement.Id);
                        if (hasCycles) plotMeasurement.SuccessionHistories.ForEach(item => { item.PlotMeasurement = plotMeasurement; });
                        break;
                    case PlotMeasurementType.SD:
                        plotMeasurement.SoilFeatureAssessments = SoilFeatureAssessmentEntities(false, fillGraph, hasCycles,
                            plotMeasurement.Id);
                        if (hasCycles)
                            plotMeasurement.SoilFeatureAssessments.ForEach(item => { item.PlotMeasurement = plotMeasurement; });
                        break;
                    case PlotMeasurementType.SFA:
                        plotMeasurement.SiteFeatureAssessments = SiteFeatureAssessmentEntities(plotMeasurement.Id);
                        if (hasCycles)
                            plotMeasurement.SiteFeatureAssessments.ForEach(item => { item.PlotMeasurement = plotMeasurement; });
                        break;
                    case PlotMeasurementType.SHRUBT:
                        plotMeasurement.ShrubTallies = ShrubTallyEntities(plotMeasurement.Id);
                        if (hasCycles) plotMeasurement.ShrubTallies.ForEach(item => { item.PlotMeasurement = plotMeasurement; });
                        break;
                    case PlotMeasurementType.SI:
                        plotMeasurement.SuccessionInterpretations = SuccessionInterpretationEntities(false, fillGraph, hasCycles,
                            plotMeasurement.Id);
                        if (hasCycles)
                            plotMeasurement.SuccessionInterpretations.ForEach(item => { item.PlotMeasurement = plotMeasurement; });
                        break;
                    case PlotMeasurementType.SS:
                        plotMeasurement.SoilSamples = SoilSampleEntities(false, fillGraph, hasCycles, plotMeasurement.Id);
                        if (hasCycles) plotMeasurement.SoilSamples.ForEach(item => { item.PlotMeasurement = plotMeasurement; });
                        break;
                    case PlotMeasurementType.SLTT:
                        plotMeasurement.SmallTreeTallies = SmallTreeTallyEntities(plotMeasurement.Id);
                        if (hasCycles) plotMeasurement.SmallTreeTallies.ForEach(item => { item.PlotMeasurement = plotMeasurement; });
                        break;
                    case PlotMeasurementType.SURFS:
                        plotMeasurement.SurfaceSubstrates = SurfaceSubstrateEntities(plotMeasurement.Id);
                        if (hasCycles)
                            plotMeasurement.SurfaceSubstrates.ForEach(item => { item.PlotMeasurement = plotMeasurement; });
                        break;
                    case PlotMeasurementType.STUMPT:
                        plotMeasurement.StumpTallies = StumpTallyEntities(plotMeasurement.Id);
                        if (hasCycles) plotMeasurement.StumpTallies.ForEach(item => { item.PlotMeasurement = plotMeasurement; });
                        break;
                    case PlotMeasurementType.SWD:
                        plotMeasurement.SmallWoodyDebrisMeasurements = SmallWoodyDebrisMeasurementEntities(false, fillGraph, hasCycles,
                            plotMeasurement.Id);
                        if (hasCycles)
                            plotMeasurement.SmallWoodyDebrisMeasurements.ForEach(item => { item.PlotMeasurement = plotMeasurement; });
                        break;
                }
            }
        }

        #endregion
    }
}
