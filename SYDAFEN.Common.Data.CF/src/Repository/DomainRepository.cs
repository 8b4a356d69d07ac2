/*
 * Reads and deletes records in the domain database. The constructor hands the base class its
 * connection data plus the domain database password from settings. It then hooks the store's
 * BeforeDelete event so that deleting a SiteNavigation, Site or PlotMeasurement first deletes its
 * dependent rows. The private helpers query a named table through a query-provider type, and can
 * optionally fill child collections. When hasCycles is true, they also point each child back at
 * its parent. Single-record lookups go through Entity<T>.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.BaseClass;  
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.EventAggregator.DbMetadataChange;


 namespace SYDAFEN.Common.Data.Repository
{ 
    public partial class DomainRepository : BaseRepository, IDomainRepository
    {
         #region Constructors and Destructors

        public DomainRepository(IMapper mapper, ISelfTrackingMappingProvider selfTrackingMappingProvider, ISettings settings, IDataGlobal dataGlobal, IDomainMetadataRepository domainMetadataRepository, IDbMetadataChange dbMetadataChange, string databasePath)
            : base(dataGlobal, domainMetadataRepository, mapper, selfTrackingMappingProvider, dbMetadataChange, databasePath, settings.DomainDatabasePassword)
        {
            // Kept for later use by this class; the password was already read from it in the base
            // constructor call.
            _Settings = settings;

            // Runs before each delete and branches on the entity name string; any name not listed
            // here falls through with no extra deletes.
            _Store.BeforeDelete += (sender, args) =>
            {
                switch (args.EntityName)
                {
                    case "SiteNavigation":
                        // The cast assumes the event item for this name is the SiteNavigation
                        // entity type; a different type would throw InvalidCastException.
                        var siteNavigation = (SYDAFEN.Common.Data.Entity.SiteNavigation)args.Item;
                        if (siteNavigation.LocationId != null)
                        {
                            // The linked Location is deleted first, and then LocationId is nulled
                            // so the navigation no longer refers to a removed row.
                            Delete<Location>(siteNavigation.LocationId.Value);
                            siteNavigation.LocationId = null;
                        }
                        // Tie points are always deleted, by their Ids; an empty TiePoints
                        // collection gives an empty id sequence.
                        Delete<TiePoint>(siteNavigation.TiePoints.Select(tp => tp.Id));
                        break;
                    case "Site":
                        var site = (SYDAFEN.Common.Data.Entity.Site)args.Item;
                        Delete<SiteVisit>(site.SiteVisits.Select(sv => sv.Id));
                        // After the visits are deleted, the collection is swapped for an empty
                        // list so the Site no longer holds the removed children; track logs get
                        // the same treatment below.
                        site.SiteVisits = new List<SYDAFEN.Common.Data.Entity.SiteVisit>();
                        Delete<TrackLog>(site.TrackLogs.Select(sv => sv.Id));
                        site.TrackLogs = new List<SYDAFEN.Common.Data.Entity.TrackLog>();
                        break;
                    case "PlotMeasurement":
                        var plotMeasurement = (SYDAFEN.Common.Data.Entity.PlotMeasurement)args.Item;
                        // Tree measurements are removed before their plot measurement, and the
                        // list is then emptied.
                        Delete<TreeMeasurement>(plotMeasurement.TreeMeasurements.Select(sv => sv.Id));
                        plotMeasurement.TreeMeasurements = new List<SYDAFEN.Common.Data.Entity.TreeMeasurement>();
                        break;
                }
            };
        }

        #endregion Constructors and Destructors

        protected readonly ISettings _Settings;

         #region Private Interface

        /// <summary>
        /// Each read of this property runs a fresh query for every AccessNote row, ordered by
        /// SequenceNumber.
        /// </summary>
        private ICollection<SYDAFEN.Common.Data.Entity.AccessNote> AccessNoteEntities
        {
            get
            {
                var accessNotes = Query<SYDAFEN.Common.Data.Entity.AccessNote, AllRecordsAllFieldsOrderedQp>("AccessNote", "SequenceNumber").ToList();
                return accessNotes;
            }
        }

        /// <summary>
        /// Returns the calibration calls whose SiteVisitId matches. Either fill flag loads ocular
        /// layers and non-vegetated covers for each call; the flags are passed on to
        /// OcularLayerEntities so that deeper levels follow the same choice.
        /// </summary>
        private ICollection<SYDAFEN.Common.Data.Entity.CalibrationCall> CalibrationCallEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid siteVisitId)
        {
            var calibrationCalls = Query<SYDAFEN.Common.Data.Entity.CalibrationCall, AllRecordsAllFieldsWhereIdQp>(
                new[] {siteVisitId.IdParameter()}, 
                "CalibrationCall", "SiteVisitId");
            if (fillChildren || fillGraph)
            {
                calibrationCalls.ForEach(calibrationCall =>
                {
                    calibrationCall.OcularLayers = OcularLayerEntities(fillChildren, fillGraph, hasCycles, calibrationCall.Id);

                    calibrationCall.NonVegetatedCovers = NonVegetatedCoverEntities(calibrationCall.Id);
                    // Back-references are set only when hasCycles is true, so callers that cannot
                    // handle parent-child loops get children without a parent link.
                    if (hasCycles)
                    {
                        calibrationCall.OcularLayers.ForEach(layer => layer.CalibrationCall = calibrationCall);
                        calibrationCall.NonVegetatedCovers.ForEach(nonVegetatedCover => nonVegetatedCover.CalibrationCall = calibrationCall);
                    }
                });
            }
            return calibrationCalls;
        }

        private ICollection<SYDAFEN.Common.Data.Entity.CoarseWoodyDebrisPiece> CoarseWoodyDebrisPieceEntities(Guid plotMeasurementId)
        {
            var coarseWoodyDebrisPieces = Query<SYDAFEN.Common.Data.Entity.CoarseWoodyDebrisPiece, AllRecordsAllFieldsWhereIdQp>(
                new[] {plotMeasurementId.IdParameter()}, "CoarseWoodyDebrisPiece", "PlotMeasurementId").ToList();
            return coarseWoodyDebrisPieces;
        }

        private ICollection<SYDAFEN.Common.Data.Entity.CrewMemberCertification> CrewMemberCertificationEntities(Guid crewMemberId)
        {
            // Certifications for one crew member, ordered by CertificationType.
            var certifications = Query<SYDAFEN.Common.Data.Entity.CrewMemberCertification, AllRecordsAllFieldsWhereIdOrderedQp>(
                new[] {crewMemberId.IdParameter()}, 
                "CrewMemberCertification",
                "CrewMemberId", 
                "CertificationType").ToList();
            return certifications;
        }

        private ICollection<SYDAFEN.Common.Data.Entity.CrewMember> CrewMemberEntities(bool fillChildren, bool fillGraph, bool hasCycles)
        {
            // The order text "FirstName, LastName" is passed as one string, so members sort by
            // first name and then by last name.
            var crewMembers = Query<SYDAFEN.Common.Data.Entity.CrewMember, AllRecordsAllFieldsOrderedQp>("CrewMember", "FirstName, LastName").ToList();
            if (fillChildren || fillGraph )
            {
                crewMembers.ForEach(crewMember =>
                {
                    crewMember.Certifications = CrewMemberCertificationEntities(crewMember.Id);
                    // Each certification is pointed back to its owning crew member only when
                    // cycles are allowed.
                    if (hasCycles)
                        crewMember.Certifications.ForEach(certification => certification.CrewMember = crewMember);
                });
            }
            return crewMembers;
        }

        private ICollection<SYDAFEN.Common.Data.Entity.CrewMemberResponsibility> CrewMemberResponsibilityEntities(Guid siteVisitId)
        {
            var crewMemberResponsibilitys = Query<SYDAFEN.Common.Data.Entity.CrewMemberResponsibility, AllRecordsAllFieldsWhereIdQp>(
                new[] {siteVisitId.IdParameter()}, 
                "CrewMemberResponsibility", "SiteVisitId").ToList();
            return crewMemberResponsibilitys;
        }

        private SYDAFEN.Common.Data.Entity.Document DocumentEntity(Guid? id)
        {
            var document = Entity<SYDAFEN.Common.Data.Entity.Document>("Document", id);
            return document;
        }

        /// <summary>
        /// Shared single-row lookup on the column named by DataExtensions.IdName. A null id returns
        /// null (default of a class) without querying. SingleOrDefault gives null when no row
        /// matches and throws if more than one row does.
        /// </summary>
        private T Entity<T>(string tableName, Guid? id) where T : class, IQueryModel, new()
        {
            var entity = default(T);
            if (id.HasValue)
            {
                // The id goes in as a query parameter built by IdParameter rather than being
                // written into the query text.
                entity = Query<T, SingleRecordAllFieldsWhereIdQp>(new[]
                {
                    id.Value.IdParameter()
                }, tableName, DataExtensions.IdName)
                    .SingleOrDefault();
            }
            return entity;
        }

        #endregion Private Interface
    }
}
