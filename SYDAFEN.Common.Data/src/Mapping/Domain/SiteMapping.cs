/*
 * Copies Site data both ways between the domain model (DomainData.Site) and the persistence entity
 * (Site). The Mappings property registers each converter under a MapKey that pairs a source type
 * with a target type, so a Mapper.Map call for one of those pairs reaches DomainToEntity or
 * EntityToDomain. The property is expression-bodied, so every read builds a new dictionary. Each
 * converter casts its untyped arguments, runs the shared EntityMapping base copy, copies scalar
 * fields directly, and passes related objects and collections back to Mapper.Map. Only the
 * entity-to-domain direction wraps its work in TrackingOff and TrackingOn calls on the
 * destination.
 */
namespace SYDAFEN.Common.Data.Mapping.Domain
{
    using SYDAFEN.Common.Data.Entity;
    using EntityMapping = Core.EntityMapping;
    using DomainData = SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Utility.Map;
    using SYDAFEN.Common.Utility.Tracking;
    using System.Collections.Generic;
    using SYDAFEN.Common.Utility.Extensions;

    /// <summary>
    /// Provides mappings for the <see cref="Site" />.
    /// </summary>
    internal class SiteMapping : EntityMapping
    {
        /// <summary>
        /// Gets the mappings for the <see cref="SiteMapping"/>.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
        {
            { new MapKey(typeof(DomainData.Site), typeof(Site)), DomainToEntity },
            { new MapKey(typeof(Site), typeof(DomainData.Site)), EntityToDomain }
        };

        /// <summary>
        /// Converts the specified domain object to an entity object.
        /// </summary>
        /// <param name="domain">The domain object to be converted.</param>
        /// <param name="entity">The entity object into which to convert.</param>
        public void DomainToEntity(object domain, object entity)
        {
            // These direct casts throw InvalidCastException if the mapper passes other types; the
            // Mappings dictionary ties this method to exactly the DomainData.Site to Site pair.
            var src = (DomainData.Site)domain;
            var dest = (Site)entity;

            // The base copy runs before the Site-specific assignments, so if both set the same
            // member, the value assigned below wins.
            base.DomainToEntity(src, dest);

            #region Navigation Properties

            // Collections are requested as ICollection<T> on the entity side, while EntityToDomain
            // requests IIdSelfTrackingCollection<T>; the requested target type is what selects
            // which registered converter Mapper.Map uses.
            dest.CrewMembers = Mapper.Map<ICollection<CrewMember>>(src.CrewMembers, false);
            dest.AccessNotes = Mapper.Map<ICollection<AccessNote>>(src.AccessNotes, false);
            dest.AuxiliaryPlotSpacing = src.AuxiliaryPlotSpacing;
            dest.BgcPhase = src.BgcPhase;
            dest.BgcSubzone = src.BgcSubzone;
            dest.BgcVariant = src.BgcVariant;
            dest.BgcZone = src.BgcZone;
            // The same ToNullableDate extension is applied to ExpectedRemeasurementDate, EndDate
            // and ProjectStartDate in both converters, so the date fields are handled alike in
            // each direction.
            dest.ExpectedRemeasurementDate = src.ExpectedRemeasurementDate.ToNullableDate();
            dest.Elevation = src.Elevation;
            dest.EstablishmentYear = src.EstablishmentYear;
            dest.FiscalStartYear = src.FiscalStartYear;
            // Both the mapped Location object and its LocationId are assigned, so the entity
            // receives the related object and its key together.
            dest.Location = Mapper.Map<Location>(src.Location, false);
            dest.LocationId = src.LocationId;
            dest.MeasurementInterval = src.MeasurementInterval;
            dest.MeasurementStatus = src.MeasurementStatus;
            dest.OrganizationalUnitNumber = src.OrganizationalUnitNumber;
            dest.Plots = Mapper.Map<ICollection<Plot>>(src.Plots, false);
            dest.ProjectComments = src.ProjectComments;
            dest.ProjectBusinessProgram = src.ProjectBusinessProgram;
            dest.ProjectDescriptor = src.ProjectDescriptor;
            dest.EndDate = src.EndDate.ToNullableDate();
            dest.ProjectId = src.ProjectId;
            dest.ProjectName = src.ProjectName;
            dest.ProjectNumber = src.ProjectNumber;
            dest.ProjectStartDate = src.ProjectStartDate.ToNullableDate();
            dest.ProjectStatus = src.ProjectStatus;
            dest.PspSiteIdentifier = src.PspSiteIdentifier;
            // The entity stores the purpose as int? while the domain uses a nullable enum; the
            // cast keeps the underlying number, so a member whose value is 2 becomes 2, and null
            // stays null.
            dest.PspSitePurpose = (int?)src.PspSitePurpose;
            dest.RegionalProjectNumber = src.RegionalProjectNumber;
            dest.SampleSelectionMethodology = src.SampleSelectionMethodology;
            dest.SiCalcLocationCode = src.SiCalcLocationCode;
            dest.SiteComments = src.SiteComments;
            dest.SiteCondition = src.SiteCondition;
            dest.SampleSiteId = src.SampleSiteId;
            dest.SiteIndex = src.SiteIndex;
            dest.SiteIdentifier = src.SiteIdentifier;
            dest.SiteRanking = src.SiteRanking;
            dest.SiteStatus = src.SiteStatus;
            dest.SiteVisits = Mapper.Map<ICollection<SiteVisit>>(src.SiteVisits, false);
            dest.TimberSupplyArea = src.TimberSupplyArea;
            dest.TimberSupplyAreaSource = src.TimberSupplyAreaSource;
            dest.TimberSupplyBlock = src.TimberSupplyBlock;
            dest.TrackLogs = Mapper.Map<ICollection<TrackLog>>(src.TrackLogs, false);
            dest.TreeFarmLicenseNumber = src.TreeFarmLicenseNumber;
            #endregion
        }

        /// <summary>
        /// Converts the specified entity object to a domain object.
        /// </summary>
        /// <param name="entity">The entity object to be converted.</param>
        /// <param name="domain">The domain object into which to convert.</param>
        public void EntityToDomain(object entity, object domain)
        {
            // These casts mirror DomainToEntity and fail the same way if the objects are of other
            // types.
            var src = (Site)entity;
            var dest = (DomainData.Site)domain;

            // Tracking is switched off before the base copy, so every assignment in this method,
            // including those made by base.EntityToDomain, happens between the TrackingOff and
            // TrackingOn calls.
            dest.TrackingOff();
            base.EntityToDomain(src, dest);

            #region Navigation Properties

            // Domain-side collections are requested as IIdSelfTrackingCollection<T>, the
            // counterpart of the ICollection<T> requested in DomainToEntity.
            dest.AccessNotes = Mapper.Map<IIdSelfTrackingCollection<DomainData.AccessNote>>(src.AccessNotes, false);
            dest.CrewMembers = Mapper.Map<IIdSelfTrackingCollection<DomainData.CrewMember>>(src.CrewMembers, false);
            dest.AuxiliaryPlotSpacing = src.AuxiliaryPlotSpacing;
            dest.BgcPhase = src.BgcPhase;
            dest.BgcSubzone = src.BgcSubzone;
            dest.BgcVariant = src.BgcVariant;
            dest.BgcZone = src.BgcZone;
            dest.ExpectedRemeasurementDate = src.ExpectedRemeasurementDate.ToNullableDate();
            dest.Elevation = src.Elevation;
            dest.EstablishmentYear = src.EstablishmentYear;
            dest.EndDate = src.EndDate.ToNullableDate();
            dest.FiscalStartYear = src.FiscalStartYear;
            dest.Location = Mapper.Map<DomainData.Location>(src.Location, false);
            dest.LocationId = src.LocationId;
            dest.MeasurementInterval = src.MeasurementInterval;
            dest.MeasurementStatus = src.MeasurementStatus;
            dest.OrganizationalUnitNumber = src.OrganizationalUnitNumber;
            dest.Plots = Mapper.Map<IIdSelfTrackingCollection<DomainData.Plot>>(src.Plots, false);
            dest.ProjectComments = src.ProjectComments;
            dest.ProjectBusinessProgram = src.ProjectBusinessProgram;
            dest.ProjectDescriptor = src.ProjectDescriptor;
            dest.ProjectId = src.ProjectId;
            dest.ProjectName = src.ProjectName;
            dest.ProjectNumber = src.ProjectNumber;
            dest.ProjectStartDate = src.ProjectStartDate.ToNullableDate();
            dest.ProjectStatus = src.ProjectStatus;
            dest.PspSiteIdentifier = src.PspSiteIdentifier;
            // Casting back to the nullable enum does not check the number against defined members,
            // so a stored value with no named member still converts without error.
            dest.PspSitePurpose = (SYDAFEN.Common.Domain.Enum.PspSitePurpose?)src.PspSitePurpose;
            dest.RegionalProjectNumber = src.RegionalProjectNumber;
            dest.SampleSelectionMethodology = src.SampleSelectionMethodology;
            dest.SiCalcLocationCode = src.SiCalcLocationCode;
            dest.SiteComments = src.SiteComments;
            dest.SiteCondition = src.SiteCondition;
            dest.SampleSiteId = src.SampleSiteId;
            dest.SiteIndex = src.SiteIndex;
            dest.SiteIdentifier = src.SiteIdentifier;
            dest.SiteRanking = src.SiteRanking;
            dest.SiteStatus = src.SiteStatus;
            dest.SiteVisits = Mapper.Map<IIdSelfTrackingCollection<DomainData.SiteVisit>>(src.SiteVisits, false);
            dest.TimberSupplyArea = src.TimberSupplyArea;
            dest.TimberSupplyAreaSource = src.TimberSupplyAreaSource;
            dest.TimberSupplyBlock = src.TimberSupplyBlock;
            dest.TrackLogs = Mapper.Map<IIdSelfTrackingCollection<DomainData.TrackLog>>(src.TrackLogs, false);
            dest.TreeFarmLicenseNumber = src.TreeFarmLicenseNumber;
            #endregion

            // No try/finally surrounds the copies, so if any cast or mapping above throws, this
            // call is never reached and dest is left after its TrackingOff call.
            dest.TrackingOn();
        }
    }
}
