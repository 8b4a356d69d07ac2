/*
 * Converts a site visit between the domain object and the data entity in both directions. Scalar
 * fields are copied directly, and each child collection and related object is passed to Mapper.Map
 * for the type pair it needs. Dates go through nullable-date extensions both ways, and the enum
 * purposes are stored as integers. The entity keeps calibration calls as a collection while the
 * domain holds a single call, so the two directions convert between a list and a single value.
 * Loading into the domain runs with tracking off until the last assignment.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using Transect = SYDAFEN.Common.Domain.Data.Transect;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    /// <summary>
    /// Mapping to/from SiteVisit (Objects)
    /// </summary>
    /// <seealso cref="Common.Domain.Data.SiteVisit" />
    internal class SiteVisitMapping : CommentedMapping
    {
        #region Converter mapping

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // The dictionary is built afresh on each get, with one converter from domain to
                // entity and one from entity to domain, matched by MapKeyComparer.
                Dictionary<MapKey, Converter> map = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                    {
                        {
                            new MapKey(typeof (Common.Domain.Data.SiteVisit), typeof (Data.Entity.SiteVisit)),
                            DomainToEntity
                            },
                        {
                            new MapKey(typeof (Data.Entity.SiteVisit), typeof (Common.Domain.Data.SiteVisit)),
                            EntityToDomain
                            }
                    };
                return map;
            }
        }

        #endregion

        #region Mapping functions

        public void DomainToEntity(object domain, object entity)
        {
            var toDo = (Common.Domain.Data.SiteVisit) domain;
            var toDi = (Data.Entity.SiteVisit) entity;

            // The CommentedMapping base runs first, and then every field specific to the visit
            // follows.
            base.DomainToEntity(toDo, toDi);
            toDi.AirPhotoFlightNumber = toDo.AirPhotoFlightNumber;
            toDi.AirPhotoNumber = toDo.AirPhotoNumber;
            toDi.BatchNumber = toDo.BatchNumber;
            toDi.CallGradesAreRequired = toDo.CallGradesAreRequired;
            toDi.CanUseAuxiliaryPlotDeadOrFallen = toDo.CanUseAuxiliaryPlotDeadOrFallen;
            toDi.CenterStakeIsOk = toDo.CenterStakeIsOk;
            toDi.CollectionSoftware = toDo.CollectionSoftware;
            toDi.CollectionSoftwareVersion = toDo.CollectionSoftwareVersion;
            // Child collections go through Mapper.Map, which yields ICollection of entity types
            // here and IIdSelfTrackingCollection of domain types in EntityToDomain.
            toDi.CrewMemberResponsibilities = Mapper.Map<ICollection<CrewMemberResponsibility>>(toDo.CrewMemberResponsibilities);
            toDi.DistanceToDisturbance = toDo.DistanceToDisturbance;
            // ToNullableDate is applied in both directions to StartDate, EndDate and the growth
            // season dates, so change it on both sides together.
            toDi.EndDate = toDo.EndDate.ToNullableDate();
            toDi.GrowingSeasonYear = toDo.GrowingSeasonYear;
            toDi.GrowthSeasonEndDate = toDo.GrowthSeasonEndDate.ToNullableDate();
            toDi.GrowthSeasonStartDate = toDo.GrowthSeasonStartDate.ToNullableDate();
            toDi.GrowthYearFraction = toDo.GrowthYearFraction;
            toDi.HasTypicalTrees = toDo.HasTypicalTrees;
            toDi.IsStemMapped = toDo.IsStemMapped;
            toDi.IsTypicalEcology = toDo.IsTypicalEcology;
            toDi.NotesToCrew = toDo.NotesToCrew;
            toDi.Number = toDo.Number;
            toDi.PhotoGridXCoordinate = toDo.PhotoGridXCoordinate;
            toDi.PhotoGridYCoordinate = toDo.PhotoGridYCoordinate;
            toDi.Photos = Mapper.Map<ICollection<Photo>>(toDo.Photos);
            toDi.PhotosAre70Mm = toDo.PhotosAre70Mm;
            toDi.SiteAccessCodes = toDo.SiteAccessCodes;
            toDi.SiteAccessIssueCodes = toDo.SiteAccessIssueCodes;
            toDi.SiteDiagrams = Mapper.Map<ICollection<SiteDiagram>>(toDo.SiteDiagrams);
            toDi.PlotMeasurements = Mapper.Map<ICollection<PlotMeasurement>>(toDo.PlotMeasurements);
            toDi.PolygonBoundaries = Mapper.Map<ICollection<PolygonBoundary>>(toDo.PolygonBoundaries);
            toDi.PolygonNumber = toDo.PolygonNumber;
            // Enums are stored as their integer value; for example, a purpose whose underlying
            // value is 2 is written as 2 and cast back to the enum on load.
            toDi.Purpose = (int) toDo.Purpose;
            toDi.SampleBreakPoint = toDo.SampleBreakPoint;
            toDi.SampleBreakPointType = toDo.SampleBreakPointType;
            toDi.SitePurpose = (int) toDo.SitePurpose;
            // Site and SiteId are both written, so the related object and its key travel together.
            toDi.Site = Mapper.Map<Site>(toDo.Site);
            toDi.SiteId = toDo.SiteId;
            // The entity's CalibrationCalls must already exist. It is cleared and refilled, so it
            // holds at most one call: the domain's single CalibrationCall, or none when that is
            // null.
            toDi.CalibrationCalls.Clear();
            if (toDo.CalibrationCall != null)
            {
                toDi.CalibrationCalls.Add(Mapper.Map<CalibrationCall>(toDo.CalibrationCall));
            }
            // SiteNavigations are mapped here, and SiteNavigationMapping maps each navigation's
            // SiteVisit back, so the two mappings reach each other through Mapper.Map.
            toDi.SiteNavigations = Mapper.Map<ICollection<SiteNavigation>>(toDo.SiteNavigations);
            toDi.StandDisturbance = toDo.StandDisturbance;
            toDi.StandStructure = toDo.StandStructure;
            toDi.StartDate = toDo.StartDate.ToNullableDate();
            toDi.Status = toDo.Status;
            toDi.StemMapIsRequired = toDo.StemMapIsRequired;
            toDi.StumpsAreRequired = toDo.StumpsAreRequired;
            toDi.Transects = Mapper.Map<ICollection<Data.Entity.Transect>>(toDo.Transects);
            toDi.WasSelectivelyLogged = toDo.WasSelectivelyLogged;
            toDi.ValidationResults = Mapper.Map<ICollection<ValidationResult>>(toDo.ValidationResults);
            // This is written through ToNullableUniversalTime and read back through
            // ToNullableLocalTime in EntityToDomain, so the two conversions form a pair that must
            // change together.
            toDi.ValidationRunDate = toDo.ValidationRunDate.ToNullableUniversalTime();
            toDi.ValidationVersion = toDo.ValidationVersion;
        }

        public void EntityToDomain(object entity, object domain)
        {
            // The casts throw InvalidCastException when the arguments are not these types, so this
            // converter must only run for the pair registered in Mappings.
            var toDi = (Data.Entity.SiteVisit) entity;
            var toDo = (Common.Domain.Data.SiteVisit) domain;

            // Tracking stays off for the base call and every assignment below; TrackingOn runs
            // only if nothing before it throws.
            toDo.TrackingOff();
            base.EntityToDomain(toDi, toDo);
            toDo.AirPhotoFlightNumber = toDi.AirPhotoFlightNumber;
            toDo.AirPhotoNumber = toDi.AirPhotoNumber;
            toDo.BatchNumber = toDi.BatchNumber;
            // SingleOrDefault passes null to Mapper.Map for an empty collection and throws
            // InvalidOperationException if the entity holds two or more calls.
            toDo.CalibrationCall = Mapper.Map<Common.Domain.Data.CalibrationCall>(toDi.CalibrationCalls.SingleOrDefault());
            toDo.CallGradesAreRequired = toDi.CallGradesAreRequired;
            toDo.CanUseAuxiliaryPlotDeadOrFallen = toDi.CanUseAuxiliaryPlotDeadOrFallen;
            toDo.CenterStakeIsOk = toDi.CenterStakeIsOk;
            toDo.CollectionSoftware = toDi.CollectionSoftware;
            toDo.CollectionSoftwareVersion = toDi.CollectionSoftwareVersion;
            toDo.CrewMemberResponsibilities =
                Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.CrewMemberResponsibility>>(toDi.CrewMemberResponsibilities);
            toDo.DistanceToDisturbance = toDi.DistanceToDisturbance;
            toDo.EndDate = toDi.EndDate.ToNullableDate();
            toDo.GrowingSeasonYear = toDi.GrowingSeasonYear;
            toDo.GrowthSeasonEndDate = toDi.GrowthSeasonEndDate.ToNullableDate();
            toDo.GrowthSeasonStartDate = toDi.GrowthSeasonStartDate.ToNullableDate();
            toDo.GrowthYearFraction = toDi.GrowthYearFraction;
            toDo.HasTypicalTrees = toDi.HasTypicalTrees;
            toDo.IsStemMapped = toDi.IsStemMapped;
            toDo.IsTypicalEcology = toDi.IsTypicalEcology;
            toDo.NotesToCrew = toDi.NotesToCrew;
            toDo.Number = toDi.Number;
            toDo.PhotoGridXCoordinate = toDi.PhotoGridXCoordinate;
            toDo.PhotoGridYCoordinate = toDi.PhotoGridYCoordinate;
            toDo.Photos = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.Photo>>(toDi.Photos);
            toDo.PhotosAre70Mm = toDi.PhotosAre70Mm;
            toDo.SiteDiagrams = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.SiteDiagram>>(toDi.SiteDiagrams);
            toDo.PlotMeasurements = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.PlotMeasurement>>(toDi.PlotMeasurements);
            toDo.PolygonBoundaries = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.PolygonBoundary>>(toDi.PolygonBoundaries);
            toDo.PolygonNumber = toDi.PolygonNumber;
            // The int cast back to the enum is not checked against defined members, so an unknown
            // stored number gives an enum value with no name.
            toDo.Purpose = (Common.Domain.Enum.SiteVisitPurpose) toDi.Purpose;
            toDo.SampleBreakPoint = toDi.SampleBreakPoint;
            toDo.SampleBreakPointType = toDi.SampleBreakPointType;
            toDo.SitePurpose = (Common.Domain.Enum.SitePurpose) toDi.SitePurpose;
            toDo.Site = Mapper.Map<Common.Domain.Data.Site>(toDi.Site);
            toDo.SiteAccessCodes = toDi.SiteAccessCodes;
            toDo.SiteAccessIssueCodes = toDi.SiteAccessIssueCodes;
            toDo.SiteId = toDi.SiteId;
            toDo.SiteNavigations = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.SiteNavigation>>(toDi.SiteNavigations);
            toDo.StandDisturbance = toDi.StandDisturbance;
            toDo.StandStructure = toDi.StandStructure;
            toDo.StartDate = toDi.StartDate.ToNullableDate();
            toDo.Status = toDi.Status;
            toDo.StemMapIsRequired = toDi.StemMapIsRequired;
            toDo.StumpsAreRequired = toDi.StumpsAreRequired;
            toDo.WasSelectivelyLogged = toDi.WasSelectivelyLogged;
            // This uses the aliased domain Transect, the counterpart of the Data.Entity.Transect
            // collection written in DomainToEntity.
            toDo.Transects = Mapper.Map<IIdSelfTrackingCollection<Transect>>(toDi.Transects);
            toDo.ValidationResults = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.ValidationResult>>(toDi.ValidationResults);
            toDo.ValidationRunDate = toDi.ValidationRunDate.ToNullableLocalTime();
            toDo.ValidationVersion = toDi.ValidationVersion;
            toDo.TrackingOn();
        }
        #endregion
    }
}
