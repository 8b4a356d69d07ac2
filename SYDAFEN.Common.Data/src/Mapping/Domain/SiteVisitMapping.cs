/*
 * Copies a site visit between its domain form and its database entity form, in both directions.
 * Mappings exposes the two converters under their type-pair keys, and each converter fills an
 * existing target from a source. Most members are copied directly. Dates pass through conversion
 * helpers, the two purpose enums travel as integers, and related records and child collections go
 * through Mapper.Map. The domain model holds at most one calibration call while the entity holds a
 * collection, so the two directions translate between a single reference and a collection of zero
 * or one item. The domain copy runs with change tracking switched off.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System.Collections.Generic;
using System.Linq;
using SiteVisit = SYDAFEN.Common.Domain.Data.SiteVisit;
using EntitySiteVisit = SYDAFEN.Common.Data.Entity.SiteVisit;
using CalibrationCall = SYDAFEN.Common.Domain.Data.CalibrationCall;
using EntityCalibrationCall = SYDAFEN.Common.Data.Entity.CalibrationCall;
using CrewMemberResponsibility = SYDAFEN.Common.Domain.Data.CrewMemberResponsibility;
using EntityCrewMemberResponsibility = SYDAFEN.Common.Data.Entity.CrewMemberResponsibility;
using Photo = SYDAFEN.Common.Domain.Data.Photo;
using EntityPhoto = SYDAFEN.Common.Data.Entity.Photo;
using SiteDiagram = SYDAFEN.Common.Domain.Data.SiteDiagram;
using EntitySiteDiagram = SYDAFEN.Common.Data.Entity.SiteDiagram;
using PlotMeasurement = SYDAFEN.Common.Domain.Data.PlotMeasurement;
using EntityPlotMeasurement = SYDAFEN.Common.Data.Entity.PlotMeasurement;
using PolygonBoundary = SYDAFEN.Common.Domain.Data.PolygonBoundary;
using EntityPolygonBoundary = SYDAFEN.Common.Data.Entity.PolygonBoundary;
using Site = SYDAFEN.Common.Domain.Data.Site;
using EntitySite = SYDAFEN.Common.Data.Entity.Site;
using SiteNavigation = SYDAFEN.Common.Domain.Data.SiteNavigation;
using EntitySiteNavigation = SYDAFEN.Common.Data.Entity.SiteNavigation;
using Transect = SYDAFEN.Common.Domain.Data.Transect;
using EntityTransect = SYDAFEN.Common.Data.Entity.Transect;
using ValidationResult = SYDAFEN.Common.Domain.Data.ValidationResult;
using EntityValidationResult = SYDAFEN.Common.Data.Entity.ValidationResult;
using SiteVisitPurpose = SYDAFEN.Common.Domain.Enum.SiteVisitPurpose;
using SitePurpose = SYDAFEN.Common.Domain.Enum.SitePurpose;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class SiteVisitMapping : CommentedMapping
    {
        /// <summary>
        /// A new dictionary is built on every read. The converters are registered under the
        /// (domain, entity) and (entity, domain) type pairs that match their parameter order.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(SiteVisit), typeof(EntitySiteVisit)), DomainToEntity },
                    { new MapKey(typeof(EntitySiteVisit), typeof(SiteVisit)), EntityToDomain }
                };
            }
        }

        /// <summary>
        /// Expects a domain SiteVisit and an entity SiteVisit that already exist, and writes into
        /// the entity rather than creating one. A wrong argument type fails at the cast.
        /// </summary>
        public void DomainToEntity(object domain, object entity)
        {
            var domainSiteVisit = (SiteVisit)domain;
            var entitySiteVisit = (EntitySiteVisit)entity;

            // Base members are written first, and everything below is assigned afterwards.
            base.DomainToEntity(domainSiteVisit, entitySiteVisit);

            entitySiteVisit.AirPhotoFlightNumber = domainSiteVisit.AirPhotoFlightNumber;
            entitySiteVisit.AirPhotoNumber = domainSiteVisit.AirPhotoNumber;
            entitySiteVisit.BatchNumber = domainSiteVisit.BatchNumber;
            entitySiteVisit.CallGradesAreRequired = domainSiteVisit.CallGradesAreRequired;
            entitySiteVisit.CanUseAuxiliaryPlotDeadOrFallen = domainSiteVisit.CanUseAuxiliaryPlotDeadOrFallen;
            entitySiteVisit.CenterStakeIsOk = domainSiteVisit.CenterStakeIsOk;
            entitySiteVisit.CollectionSoftware = domainSiteVisit.CollectionSoftware;
            entitySiteVisit.CollectionSoftwareVersion = domainSiteVisit.CollectionSoftwareVersion;
            // Crew responsibilities, photos, diagrams, plot measurements, polygon boundaries,
            // navigations, transects and validation results are each overwritten with the
            // collection Mapper.Map returns for the entity element type.
            entitySiteVisit.CrewMemberResponsibilities = Mapper.Map<ICollection<EntityCrewMemberResponsibility>>(domainSiteVisit.CrewMemberResponsibilities, false);
            entitySiteVisit.DistanceToDisturbance = domainSiteVisit.DistanceToDisturbance;
            // Start, end and growth-season dates all go through ToNullableDate in both directions,
            // so each value is converted the same way going out and coming back.
            entitySiteVisit.EndDate = domainSiteVisit.EndDate.ToNullableDate();
            entitySiteVisit.GrowingSeasonYear = domainSiteVisit.GrowingSeasonYear;
            entitySiteVisit.GrowthSeasonEndDate = domainSiteVisit.GrowthSeasonEndDate.ToNullableDate();
            entitySiteVisit.GrowthSeasonStartDate = domainSiteVisit.GrowthSeasonStartDate.ToNullableDate();
            entitySiteVisit.GrowthYearFraction = domainSiteVisit.GrowthYearFraction;
            entitySiteVisit.HasTypicalTrees = domainSiteVisit.HasTypicalTrees;
            entitySiteVisit.IsStemMapped = domainSiteVisit.IsStemMapped;
            entitySiteVisit.IsTypicalEcology = domainSiteVisit.IsTypicalEcology;
            entitySiteVisit.NotesToCrew = domainSiteVisit.NotesToCrew;
            entitySiteVisit.Number = domainSiteVisit.Number;
            entitySiteVisit.PhotoGridXCoordinate = domainSiteVisit.PhotoGridXCoordinate;
            entitySiteVisit.PhotoGridYCoordinate = domainSiteVisit.PhotoGridYCoordinate;
            entitySiteVisit.Photos = Mapper.Map<ICollection<EntityPhoto>>(domainSiteVisit.Photos, false);
            entitySiteVisit.PhotosAre70Mm = domainSiteVisit.PhotosAre70Mm;
            entitySiteVisit.SiteAccessCodes = domainSiteVisit.SiteAccessCodes;
            entitySiteVisit.SiteAccessIssueCodes = domainSiteVisit.SiteAccessIssueCodes;
            entitySiteVisit.SiteDiagrams = Mapper.Map<ICollection<EntitySiteDiagram>>(domainSiteVisit.SiteDiagrams, false);
            entitySiteVisit.PlotMeasurements = Mapper.Map<ICollection<EntityPlotMeasurement>>(domainSiteVisit.PlotMeasurements, false);
            entitySiteVisit.PolygonBoundaries = Mapper.Map<ICollection<EntityPolygonBoundary>>(domainSiteVisit.PolygonBoundaries, false);
            entitySiteVisit.PolygonNumber = domainSiteVisit.PolygonNumber;
            // Enums are stored as their underlying integer values. Changing the numeric values of
            // SiteVisitPurpose or SitePurpose members changes how integers already held in
            // entities are read back.
            entitySiteVisit.Purpose = (int)domainSiteVisit.Purpose;
            entitySiteVisit.SampleBreakPoint = domainSiteVisit.SampleBreakPoint;
            entitySiteVisit.SampleBreakPointType = domainSiteVisit.SampleBreakPointType;
            entitySiteVisit.SitePurpose = (int)domainSiteVisit.SitePurpose;
            entitySiteVisit.Site = Mapper.Map<EntitySite>(domainSiteVisit.Site, false);
            entitySiteVisit.SiteId = domainSiteVisit.SiteId;

            // The entity's existing CalibrationCalls collection is emptied and reused rather than
            // replaced, so mapping repeatedly onto the same entity does not pile up calls. This
            // line needs that collection to be non-null. Example: a domain call yields a one-item
            // collection, and a null call yields an empty one.
            entitySiteVisit.CalibrationCalls.Clear();
            if (domainSiteVisit.CalibrationCall != null)
            {
                entitySiteVisit.CalibrationCalls.Add(Mapper.Map<EntityCalibrationCall>(domainSiteVisit.CalibrationCall, false));
            }

            // SiteNavigationMapping in turn maps each navigation's SiteVisit, so the two mappings
            // call into each other through Mapper.Map.
            entitySiteVisit.SiteNavigations = Mapper.Map<ICollection<EntitySiteNavigation>>(domainSiteVisit.SiteNavigations, false);
            entitySiteVisit.StandDisturbance = domainSiteVisit.StandDisturbance;
            entitySiteVisit.StandStructure = domainSiteVisit.StandStructure;
            entitySiteVisit.StartDate = domainSiteVisit.StartDate.ToNullableDate();
            entitySiteVisit.Status = domainSiteVisit.Status;
            entitySiteVisit.StemMapIsRequired = domainSiteVisit.StemMapIsRequired;
            entitySiteVisit.StumpsAreRequired = domainSiteVisit.StumpsAreRequired;
            entitySiteVisit.Transects = Mapper.Map<ICollection<EntityTransect>>(domainSiteVisit.Transects, false);
            entitySiteVisit.WasSelectivelyLogged = domainSiteVisit.WasSelectivelyLogged;
            entitySiteVisit.ValidationResults = Mapper.Map<ICollection<EntityValidationResult>>(domainSiteVisit.ValidationResults, false);
            // The validation run time is converted with ToNullableUniversalTime on the way to the
            // entity and with ToNullableLocalTime on the way back. The plain dates above use
            // ToNullableDate in both directions instead.
            entitySiteVisit.ValidationRunDate = domainSiteVisit.ValidationRunDate.ToNullableUniversalTime();
            entitySiteVisit.ValidationVersion = domainSiteVisit.ValidationVersion;
        }

        /// <summary>
        /// Runs the whole copy, including the base class's part, between TrackingOff and
        /// TrackingOn. TrackingOn is reached only if every assignment and mapping call completes
        /// without throwing.
        /// </summary>
        public void EntityToDomain(object entity, object domain)
        {
            var entitySiteVisit = (EntitySiteVisit)entity;
            var domainSiteVisit = (SiteVisit)domain;

            domainSiteVisit.TrackingOff();

            base.EntityToDomain(entitySiteVisit, domainSiteVisit);

            domainSiteVisit.AirPhotoFlightNumber = entitySiteVisit.AirPhotoFlightNumber;
            domainSiteVisit.AirPhotoNumber = entitySiteVisit.AirPhotoNumber;
            domainSiteVisit.BatchNumber = entitySiteVisit.BatchNumber;
            // Reverses the single-call rule from DomainToEntity. SingleOrDefault passes null to
            // Mapper.Map for an empty collection and passes the one call for a single item. It
            // throws InvalidOperationException if the entity holds two or more calls.
            domainSiteVisit.CalibrationCall = Mapper.Map<CalibrationCall>(entitySiteVisit.CalibrationCalls.SingleOrDefault());
            domainSiteVisit.CallGradesAreRequired = entitySiteVisit.CallGradesAreRequired;
            domainSiteVisit.CanUseAuxiliaryPlotDeadOrFallen = entitySiteVisit.CanUseAuxiliaryPlotDeadOrFallen;
            domainSiteVisit.CenterStakeIsOk = entitySiteVisit.CenterStakeIsOk;
            domainSiteVisit.CollectionSoftware = entitySiteVisit.CollectionSoftware;
            domainSiteVisit.CollectionSoftwareVersion = entitySiteVisit.CollectionSoftwareVersion;
            // Child collections come back as IIdSelfTrackingCollection values produced by
            // Mapper.Map and replace whatever the domain object held.
            domainSiteVisit.CrewMemberResponsibilities = Mapper.Map<IIdSelfTrackingCollection<CrewMemberResponsibility>>(entitySiteVisit.CrewMemberResponsibilities, false);
            domainSiteVisit.DistanceToDisturbance = entitySiteVisit.DistanceToDisturbance;
            domainSiteVisit.EndDate = entitySiteVisit.EndDate.ToNullableDate();
            domainSiteVisit.GrowingSeasonYear = entitySiteVisit.GrowingSeasonYear;
            domainSiteVisit.GrowthSeasonEndDate = entitySiteVisit.GrowthSeasonEndDate.ToNullableDate();
            domainSiteVisit.GrowthSeasonStartDate = entitySiteVisit.GrowthSeasonStartDate.ToNullableDate();
            domainSiteVisit.GrowthYearFraction = entitySiteVisit.GrowthYearFraction;
            domainSiteVisit.HasTypicalTrees = entitySiteVisit.HasTypicalTrees;
            domainSiteVisit.IsStemMapped = entitySiteVisit.IsStemMapped;
            domainSiteVisit.IsTypicalEcology = entitySiteVisit.IsTypicalEcology;
            domainSiteVisit.NotesToCrew = entitySiteVisit.NotesToCrew;
            domainSiteVisit.Number = entitySiteVisit.Number;
            domainSiteVisit.PhotoGridXCoordinate = entitySiteVisit.PhotoGridXCoordinate;
            domainSiteVisit.PhotoGridYCoordinate = entitySiteVisit.PhotoGridYCoordinate;
            domainSiteVisit.Photos = Mapper.Map<IIdSelfTrackingCollection<Photo>>(entitySiteVisit.Photos, false);
            domainSiteVisit.PhotosAre70Mm = entitySiteVisit.PhotosAre70Mm;
            domainSiteVisit.SiteDiagrams = Mapper.Map<IIdSelfTrackingCollection<SiteDiagram>>(entitySiteVisit.SiteDiagrams, false);
            domainSiteVisit.PlotMeasurements = Mapper.Map<IIdSelfTrackingCollection<PlotMeasurement>>(entitySiteVisit.PlotMeasurements, false);
            domainSiteVisit.PolygonBoundaries = Mapper.Map<IIdSelfTrackingCollection<PolygonBoundary>>(entitySiteVisit.PolygonBoundaries, false);
            domainSiteVisit.PolygonNumber = entitySiteVisit.PolygonNumber;
            // The integer is cast back to the enum without a range check. C# accepts any integer
            // here, so a stored value with no matching member becomes an undefined enum value
            // rather than an error. Example: a stored 99 with no member 99 yields
            // (SiteVisitPurpose)99.
            domainSiteVisit.Purpose = (SiteVisitPurpose)entitySiteVisit.Purpose;
            domainSiteVisit.SampleBreakPoint = entitySiteVisit.SampleBreakPoint;
            domainSiteVisit.SampleBreakPointType = entitySiteVisit.SampleBreakPointType;
            domainSiteVisit.SitePurpose = (SitePurpose)entitySiteVisit.SitePurpose;
            domainSiteVisit.Site = Mapper.Map<Site>(entitySiteVisit.Site, false);
            domainSiteVisit.SiteAccessCodes = entitySiteVisit.SiteAccessCodes;
            domainSiteVisit.SiteAccessIssueCodes = entitySiteVisit.SiteAccessIssueCodes;
            // SiteId is copied from the entity's own field, separately from the Site object mapped
            // above.
            domainSiteVisit.SiteId = entitySiteVisit.SiteId;
            domainSiteVisit.SiteNavigations = Mapper.Map<IIdSelfTrackingCollection<SiteNavigation>>(entitySiteVisit.SiteNavigations, false);
            domainSiteVisit.StandDisturbance = entitySiteVisit.StandDisturbance;
            domainSiteVisit.StandStructure = entitySiteVisit.StandStructure;
            domainSiteVisit.StartDate = entitySiteVisit.StartDate.ToNullableDate();
            domainSiteVisit.Status = entitySiteVisit.Status;
            domainSiteVisit.StemMapIsRequired = entitySiteVisit.StemMapIsRequired;
            domainSiteVisit.StumpsAreRequired = entitySiteVisit.StumpsAreRequired;
            domainSiteVisit.WasSelectivelyLogged = entitySiteVisit.WasSelectivelyLogged;
            domainSiteVisit.Transects = Mapper.Map<IIdSelfTrackingCollection<Transect>>(entitySiteVisit.Transects, false);
            domainSiteVisit.ValidationResults = Mapper.Map<IIdSelfTrackingCollection<ValidationResult>>(entitySiteVisit.ValidationResults, false);
            // This is the inverse of the universal-time conversion in DomainToEntity, so a round
            // trip goes through both helpers.
            domainSiteVisit.ValidationRunDate = entitySiteVisit.ValidationRunDate.ToNullableLocalTime();
            domainSiteVisit.ValidationVersion = entitySiteVisit.ValidationVersion;

            domainSiteVisit.TrackingOn();
        }
    }
}
