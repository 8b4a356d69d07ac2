/*
 * Represents a sample site with project fields, Bgc codes, remeasurement dates, timber supply
 * codes and a location key, plus collections of visits, plots, crew, access notes and track logs.
 * The constructor starts every collection empty. Map then fills the 39 scalar columns that follow
 * base.Map in alphabetical order of property name, leaving the collections and Location to other
 * code. ORM_GetProxy and ORM_SetProxy expose every property by name, and SetProxy builds a new
 * Site through the same constructor when given null.
 */
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.Entity
{
    using A = Site;

    [EntityAttribute]
    internal class Site : EntityData
    {
        #region Constructors

        /// <summary>
        /// Every collection starts as an empty List, so callers can add visits, plots or notes
        /// without null checks. ORM_SetProxy relies on this when it builds a Site from null, though
        /// it may later replace any list with the value it is given.
        /// </summary>
        public Site()
        {
            AccessNotes = new List<AccessNote>();
            CrewMembers = new List<CrewMember>();
            Plots = new List<Plot>();
            SiteVisits = new List<SiteVisit>();
            TrackLogs = new List<TrackLog>();
        }
        #endregion


        #region Properties

        /// <summary>
        /// A reference collection, not a column: Map never touches it, so it is only changed by the
        /// caller or by ORM_SetProxy.
        /// </summary>
        [ReferenceAttribute]
        public ICollection<AccessNote> AccessNotes { get; set; }

        /// <summary>
        /// Nullable so a missing value stays null. It is the first column Map reads after the base
        /// ones, passed through DbNullable before the cast.
        /// </summary>
        [FieldAttribute]
        public System.Int32? AuxiliaryPlotSpacing { get; set; }

        /// <summary>
        /// BgcPhase, BgcSubzone, BgcVariant and BgcZone are short strings whose Length values are
        /// declared to the ORM. Map reads them as four consecutive columns in that alphabetical
        /// order.
        /// </summary>
        [FieldAttribute(Length = 1)]
        public System.String BgcPhase { get; set; }

        [FieldAttribute(Length = 3)]
        public System.String BgcSubzone { get; set; }

        [FieldAttribute(Length = 1)]
        public System.String BgcVariant { get; set; }

        [FieldAttribute(Length = 10)]
        public System.String BgcZone { get; set; }

        /// <summary>
        /// Reference collection, filled like AccessNotes; Map leaves it as the constructor made it.
        /// </summary>
        [ReferenceAttribute]
        public ICollection<CrewMember> CrewMembers { get; set; }

        [FieldAttribute]
        public System.Int32? Elevation { get; set; }

        [FieldAttribute]
        public System.DateTime? EndDate { get; set; }

        /// <summary>
        /// Non-nullable and cast in Map without DbNullable, so its column must always hold a boxed
        /// Int32. A DBNull there makes Map throw InvalidCastException.
        /// </summary>
        [FieldAttribute]
        public System.Int32 EstablishmentYear { get; set; }

        [FieldAttribute]
        public System.DateTime? ExpectedRemeasurementDate { get; set; }

        /// <summary>
        /// Same rule as EstablishmentYear: a plain Int32 column that must never be DBNull when Map
        /// runs.
        /// </summary>
        [FieldAttribute]
        public System.Int32 FiscalStartYear { get; set; }

        /// <summary>
        /// Unboxed straight to Boolean in Map, so the column must hold a non-null Boolean value.
        /// </summary>
        [FieldAttribute]
        public System.Boolean IsSuitableForRemeasurement { get; set; }

        /// <summary>
        /// Map fills only LocationId. This object is set by the caller or ORM_SetProxy, so it can
        /// be null while LocationId has a value.
        /// </summary>
        [ReferenceAttribute]
        public Location Location { get; set; }

        [FieldAttribute]
        public System.Guid? LocationId { get; set; }

        [FieldAttribute]
        public System.Int32? MeasurementInterval { get; set; }

        [FieldAttribute(Length = 25)]
        public System.String MeasurementStatus { get; set; }

        [FieldAttribute]
        public System.Int32? OrganizationalUnitNumber { get; set; }

        /// <summary>
        /// Reference collection of plots, empty after construction and never read by Map.
        /// </summary>
        [ReferenceAttribute]
        public ICollection<Plot> Plots { get; set; }

        [FieldAttribute(Length = 10)]
        public System.String ProjectBusinessProgram { get; set; }

        [FieldAttribute]
        public System.String ProjectComments { get; set; }

        [FieldAttribute]
        public System.String ProjectDescriptor { get; set; }

        /// <summary>
        /// A non-nullable Guid unboxed directly in Map, so a missing value throws rather than
        /// becoming Guid.Empty.
        /// </summary>
        [FieldAttribute]
        public System.Guid ProjectId { get; set; }

        [FieldAttribute(Length = 255, AllowsNulls = false)]
        public System.String ProjectName { get; set; }

        [FieldAttribute]
        public System.Single? ProjectNumber { get; set; }

        [FieldAttribute]
        public System.DateTime? ProjectStartDate { get; set; }

        /// <summary>
        /// ProjectStatus is the only string cast without DbNullable in Map. Casting DBNull to
        /// string throws, so its column must always hold text.
        /// </summary>
        [FieldAttribute(Length = 10, AllowsNulls = false)]
        public System.String ProjectStatus { get; set; }

        [FieldAttribute]
        public System.String PspSiteIdentifier { get; set; }

        [FieldAttribute]
        public System.Int32? PspSitePurpose { get; set; }

        [FieldAttribute]
        public System.Int32? RegionalProjectNumber { get; set; }

        [FieldAttribute(Length = 10)]
        public System.String SampleSelectionMethodology { get; set; }

        /// <summary>
        /// Non-nullable Guid, unboxed directly in Map like ProjectId.
        /// </summary>
        [FieldAttribute]
        public System.Guid SampleSiteId { get; set; }

        [FieldAttribute(Length = 1, AllowsNulls = true)]
        public System.String SiCalcLocationCode { get; set; }

        [FieldAttribute]
        public System.String SiteComments { get; set; }

        [FieldAttribute(Length = 10)]
        public System.String SiteCondition { get; set; }

        /// <summary>
        /// Non-nullable Int32 read without DbNullable, so a DBNull in its column makes Map throw.
        /// </summary>
        [FieldAttribute(Length = 7, AllowsNulls = false)]
        public System.Int32 SiteIdentifier { get; set; }

        [FieldAttribute]
        public System.Single? SiteIndex { get; set; }

        [FieldAttribute]
        public System.Int32? SiteRanking { get; set; }

        [FieldAttribute(Length = 10)]
        public System.String SiteStatus { get; set; }

        /// <summary>
        /// Reference collection of visits. Map leaves it alone, and ORM_SetProxy can swap the
        /// constructor's empty list for another collection.
        /// </summary>
        [ReferenceAttribute]
        public ICollection<SiteVisit> SiteVisits { get; set; }

        [FieldAttribute(Length = 10)]
        public System.String TimberSupplyArea { get; set; }

        [FieldAttribute(Length = 10)]
        public System.String TimberSupplyAreaSource { get; set; }

        [FieldAttribute(Length = 10)]
        public System.String TimberSupplyBlock { get; set; }

        /// <summary>
        /// Reference collection, handled like the other four lists.
        /// </summary>
        [ReferenceAttribute]
        public ICollection<TrackLog> TrackLogs { get; set; }

        [FieldAttribute]
        public System.Int32? TreeFarmLicenseNumber { get; set; }
        #endregion


        #region Methods

        public override Int32 Map(Object[] results)
        {
            // base.Map consumes the EntityData columns and returns the first index for this class.
            // The 39 reads below are in alphabetical order of property name. If base.Map returned
            // 2, AuxiliaryPlotSpacing comes from results[2], TreeFarmLicenseNumber from
            // results[40], and 41 is returned. An added read must sit where its column appears in
            // results, or every later field shifts by one.
            Int32 index = base.Map(results);

            // Nullable fields go through DbNullable before the cast. The seven non-nullable ones
            // are cast straight from the array: EstablishmentYear, FiscalStartYear,
            // IsSuitableForRemeasurement, ProjectId, ProjectStatus, SampleSiteId and
            // SiteIdentifier.
            AuxiliaryPlotSpacing = (System.Int32?)results[index++].DbNullable();
            BgcPhase = (System.String)results[index++].DbNullable();
            BgcSubzone = (System.String)results[index++].DbNullable();
            BgcVariant = (System.String)results[index++].DbNullable();
            BgcZone = (System.String)results[index++].DbNullable();
            Elevation = (System.Int32?)results[index++].DbNullable();
            EndDate = (System.DateTime?)results[index++].DbNullable();
            EstablishmentYear = (System.Int32)results[index++];
            ExpectedRemeasurementDate = (System.DateTime?)results[index++].DbNullable();
            FiscalStartYear = (System.Int32)results[index++];
            IsSuitableForRemeasurement = (System.Boolean)results[index++];
            // Only the key is mapped; Location keeps whatever it held before.
            LocationId = (System.Guid?)results[index++].DbNullable();
            MeasurementInterval = (System.Int32?)results[index++].DbNullable();
            MeasurementStatus = (System.String)results[index++].DbNullable();
            OrganizationalUnitNumber = (System.Int32?)results[index++].DbNullable();
            ProjectBusinessProgram = (System.String)results[index++].DbNullable();
            ProjectComments = (System.String)results[index++].DbNullable();
            ProjectDescriptor = (System.String)results[index++].DbNullable();
            ProjectId = (System.Guid)results[index++];
            ProjectName = (System.String)results[index++].DbNullable();
            // Unboxing to Single? needs a boxed Single or null. A Double from the reader would
            // throw here and at SiteIndex.
            ProjectNumber = (System.Single?)results[index++].DbNullable();
            ProjectStartDate = (System.DateTime?)results[index++].DbNullable();
            ProjectStatus = (System.String)results[index++];
            PspSiteIdentifier = (System.String)results[index++].DbNullable();
            PspSitePurpose = (System.Int32?)results[index++].DbNullable();
            RegionalProjectNumber = (System.Int32?)results[index++].DbNullable();
            SampleSelectionMethodology = (System.String)results[index++].DbNullable();
            SampleSiteId = (System.Guid)results[index++];
            SiCalcLocationCode = (System.String)results[index++].DbNullable();
            SiteComments = (System.String)results[index++].DbNullable();
            SiteCondition = (System.String)results[index++].DbNullable();
            SiteIdentifier = (System.Int32)results[index++];
            SiteIndex = (System.Single?)results[index++].DbNullable();
            SiteRanking = (System.Int32?)results[index++].DbNullable();
            SiteStatus = (System.String)results[index++].DbNullable();
            TimberSupplyArea = (System.String)results[index++].DbNullable();
            TimberSupplyAreaSource = (System.String)results[index++].DbNullable();
            TimberSupplyBlock = (System.String)results[index++].DbNullable();
            TreeFarmLicenseNumber = (System.Int32?)results[index++].DbNullable();

            // One past the last column read, so a caller or an overriding Map can continue from
            // there.
            return index;
        }

        #region Proxy

        private static Object ORM_GetProxy(Object obj, String name)
        {
            // A null obj returns null without reaching the switch.
            Object proxy = null;

            if (obj != null)
            {
                A entity = (A)obj;

                switch (name)
                {
                    // Labels are constants built with nameof, so a property rename keeps them in
                    // step. Their order differs from the column order, which does not matter to a
                    // switch. Collections are returned as the instances the entity holds, so
                    // changes made through them reach the entity.
                    case $"{nameof(A.Id)}": proxy = entity.Id; break;
                    case $"{nameof(A.CrewMembers)}": proxy = entity.CrewMembers; break;
                    case $"{nameof(A.ProjectId)}": proxy = entity.ProjectId; break;
                    case $"{nameof(A.ProjectComments)}": proxy = entity.ProjectComments; break;
                    case $"{nameof(A.ProjectBusinessProgram)}": proxy = entity.ProjectBusinessProgram; break;
                    case $"{nameof(A.ProjectDescriptor)}": proxy = entity.ProjectDescriptor; break;
                    case $"{nameof(A.EndDate)}": proxy = entity.EndDate; break;
                    case $"{nameof(A.FiscalStartYear)}": proxy = entity.FiscalStartYear; break;
                    case $"{nameof(A.ProjectName)}": proxy = entity.ProjectName; break;
                    case $"{nameof(A.ProjectNumber)}": proxy = entity.ProjectNumber; break;
                    case $"{nameof(A.RegionalProjectNumber)}": proxy = entity.RegionalProjectNumber; break;
                    case $"{nameof(A.ProjectStartDate)}": proxy = entity.ProjectStartDate; break;
                    case $"{nameof(A.ProjectStatus)}": proxy = entity.ProjectStatus; break;
                    case $"{nameof(A.SampleSiteId)}": proxy = entity.SampleSiteId; break;
                    case $"{nameof(A.SiCalcLocationCode)}": proxy = entity.SiCalcLocationCode; break;
                    case $"{nameof(A.SiteComments)}": proxy = entity.SiteComments; break;
                    case $"{nameof(A.AccessNotes)}": proxy = entity.AccessNotes; break;
                    case $"{nameof(A.AuxiliaryPlotSpacing)}": proxy = entity.AuxiliaryPlotSpacing; break;
                    case $"{nameof(A.BgcZone)}": proxy = entity.BgcZone; break;
                    case $"{nameof(A.BgcPhase)}": proxy = entity.BgcPhase; break;
                    case $"{nameof(A.BgcSubzone)}": proxy = entity.BgcSubzone; break;
                    case $"{nameof(A.BgcVariant)}": proxy = entity.BgcVariant; break;
                    case $"{nameof(A.Elevation)}": proxy = entity.Elevation; break;
                    case $"{nameof(A.EstablishmentYear)}": proxy = entity.EstablishmentYear; break;
                    case $"{nameof(A.ExpectedRemeasurementDate)}": proxy = entity.ExpectedRemeasurementDate; break;
                    case $"{nameof(A.IsSuitableForRemeasurement)}": proxy = entity.IsSuitableForRemeasurement; break;
                    case $"{nameof(A.Location)}": proxy = entity.Location; break;
                    case $"{nameof(A.LocationId)}": proxy = entity.LocationId; break;
                    case $"{nameof(A.MeasurementInterval)}": proxy = entity.MeasurementInterval; break;
                    case $"{nameof(A.MeasurementStatus)}": proxy = entity.MeasurementStatus; break;
                    case $"{nameof(A.SiteIdentifier)}": proxy = entity.SiteIdentifier; break;
                    case $"{nameof(A.OrganizationalUnitNumber)}": proxy = entity.OrganizationalUnitNumber; break;
                    case $"{nameof(A.Plots)}": proxy = entity.Plots; break;
                    case $"{nameof(A.PspSiteIdentifier)}": proxy = entity.PspSiteIdentifier; break;
                    case $"{nameof(A.PspSitePurpose)}": proxy = entity.PspSitePurpose; break;
                    case $"{nameof(A.SampleSelectionMethodology)}": proxy = entity.SampleSelectionMethodology; break;
                    case $"{nameof(A.SiteCondition)}": proxy = entity.SiteCondition; break;
                    case $"{nameof(A.SiteIndex)}": proxy = entity.SiteIndex; break;
                    case $"{nameof(A.SiteRanking)}": proxy = entity.SiteRanking; break;
                    case $"{nameof(A.SiteStatus)}": proxy = entity.SiteStatus; break;
                    case $"{nameof(A.SiteVisits)}": proxy = entity.SiteVisits; break;
                    case $"{nameof(A.TimberSupplyArea)}": proxy = entity.TimberSupplyArea; break;
                    case $"{nameof(A.TimberSupplyAreaSource)}": proxy = entity.TimberSupplyAreaSource; break;
                    case $"{nameof(A.TimberSupplyBlock)}": proxy = entity.TimberSupplyBlock; break;
                    case $"{nameof(A.TrackLogs)}": proxy = entity.TrackLogs; break;
                    case $"{nameof(A.TreeFarmLicenseNumber)}": proxy = entity.TreeFarmLicenseNumber; break;
                    // Any other name, including a misspelt one, goes to GetProxyOutOfRange. Unless
                    // that call throws, the result stays null.
                    default: ProxyData.GetProxyOutOfRange(name, entity); break;
                }
            }

            return proxy;
        }

        private static A ORM_SetProxy(Object obj, IEnumerable<NameValue> nameValues)
        {
            // With obj null, a new Site is built and its collections start as empty lists.
            // Otherwise the given Site is changed in place and returned.
            A entity = obj != null ? (A)obj : new A();

            // Pairs apply in enumeration order, so a name that appears twice ends with its later
            // value.
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    // Value-type properties unbox directly, so a null or differently typed Value
                    // throws: Id, FiscalStartYear, ProjectId, EstablishmentYear,
                    // IsSuitableForRemeasurement, SampleSiteId and SiteIdentifier. The nullable
                    // and string properties accept null.
                    case $"{nameof(A.Id)}": entity.Id = (System.Guid)nameValue.Value; break;
                    // Assigning a collection replaces the list the constructor made. A null Value
                    // leaves the property null, and later Add calls on it then fail.
                    case $"{nameof(A.CrewMembers)}": entity.CrewMembers = (ICollection<CrewMember>)nameValue.Value; break;
                    case $"{nameof(A.FiscalStartYear)}": entity.FiscalStartYear = (System.Int32)nameValue.Value; break;
                    case $"{nameof(A.ProjectComments)}": entity.ProjectComments = (System.String)nameValue.Value; break;
                    case $"{nameof(A.ProjectBusinessProgram)}": entity.ProjectBusinessProgram = (System.String)nameValue.Value; break;
                    case $"{nameof(A.ProjectDescriptor)}": entity.ProjectDescriptor = (System.String)nameValue.Value; break;
                    case $"{nameof(A.EndDate)}": entity.EndDate = (System.DateTime?)nameValue.Value; break;
                    case $"{nameof(A.ProjectId)}": entity.ProjectId = (System.Guid)nameValue.Value; break;
                    case $"{nameof(A.ProjectName)}": entity.ProjectName = (System.String)nameValue.Value; break;
                    case $"{nameof(A.ProjectNumber)}": entity.ProjectNumber = (System.Single?)nameValue.Value; break;
                    case $"{nameof(A.ProjectStartDate)}": entity.ProjectStartDate = (System.DateTime?)nameValue.Value; break;
                    case $"{nameof(A.ProjectStatus)}": entity.ProjectStatus = (System.String)nameValue.Value; break;
                    case $"{nameof(A.RegionalProjectNumber)}": entity.RegionalProjectNumber = (System.Int32?)nameValue.Value; break;
                    case $"{nameof(A.AccessNotes)}": entity.AccessNotes = (ICollection<AccessNote>)nameValue.Value; break;
                    case $"{nameof(A.AuxiliaryPlotSpacing)}": entity.AuxiliaryPlotSpacing = (System.Int32?)nameValue.Value; break;
                    case $"{nameof(A.BgcZone)}": entity.BgcZone = (System.String)nameValue.Value; break;
                    case $"{nameof(A.BgcPhase)}": entity.BgcPhase = (System.String)nameValue.Value; break;
                    case $"{nameof(A.BgcSubzone)}": entity.BgcSubzone = (System.String)nameValue.Value; break;
                    case $"{nameof(A.BgcVariant)}": entity.BgcVariant = (System.String)nameValue.Value; break;
                    case $"{nameof(A.Elevation)}": entity.Elevation = (System.Int32?)nameValue.Value; break;
                    case $"{nameof(A.EstablishmentYear)}": entity.EstablishmentYear = (System.Int32)nameValue.Value; break;
                    case $"{nameof(A.ExpectedRemeasurementDate)}": entity.ExpectedRemeasurementDate = (System.DateTime?)nameValue.Value; break;
                    case $"{nameof(A.IsSuitableForRemeasurement)}": entity.IsSuitableForRemeasurement = (System.Boolean)nameValue.Value; break;
                    // Location and LocationId are set independently here, so setting one does not
                    // update the other.
                    case $"{nameof(A.Location)}": entity.Location = (SYDAFEN.Common.Data.Entity.Location)nameValue.Value; break;
                    case $"{nameof(A.LocationId)}": entity.LocationId = (System.Guid?)nameValue.Value; break;
                    case $"{nameof(A.MeasurementInterval)}": entity.MeasurementInterval = (System.Int32?)nameValue.Value; break;
                    case $"{nameof(A.MeasurementStatus)}": entity.MeasurementStatus = (System.String)nameValue.Value; break;
                    case $"{nameof(A.OrganizationalUnitNumber)}": entity.OrganizationalUnitNumber = (System.Int32?)nameValue.Value; break;
                    case $"{nameof(A.Plots)}": entity.Plots = (ICollection<Plot>)nameValue.Value; break;
                    case $"{nameof(A.PspSiteIdentifier)}": entity.PspSiteIdentifier = (System.String)nameValue.Value; break;
                    case $"{nameof(A.PspSitePurpose)}": entity.PspSitePurpose = (System.Int32?)nameValue.Value; break;
                    case $"{nameof(A.SampleSelectionMethodology)}": entity.SampleSelectionMethodology = (System.String)nameValue.Value; break;
                    case $"{nameof(A.SiCalcLocationCode)}": entity.SiCalcLocationCode = (System.String)nameValue.Value; break;
                    case $"{nameof(A.SiteComments)}": entity.SiteComments = (System.String)nameValue.Value; break;
                    case $"{nameof(A.SiteCondition)}": entity.SiteCondition = (System.String)nameValue.Value; break;
                    case $"{nameof(A.SampleSiteId)}": entity.SampleSiteId = (System.Guid)nameValue.Value; break;
                    case $"{nameof(A.SiteIdentifier)}": entity.SiteIdentifier = (System.Int32)nameValue.Value; break;
                    case $"{nameof(A.SiteIndex)}": entity.SiteIndex = (System.Single?)nameValue.Value; break;
                    case $"{nameof(A.SiteRanking)}": entity.SiteRanking = (System.Int32?)nameValue.Value; break;
                    case $"{nameof(A.SiteStatus)}": entity.SiteStatus = (System.String)nameValue.Value; break;
                    case $"{nameof(A.SiteVisits)}": entity.SiteVisits = (ICollection<SiteVisit>)nameValue.Value; break;
                    case $"{nameof(A.TimberSupplyArea)}": entity.TimberSupplyArea = (System.String)nameValue.Value; break;
                    case $"{nameof(A.TimberSupplyAreaSource)}": entity.TimberSupplyAreaSource = (System.String)nameValue.Value; break;
                    case $"{nameof(A.TimberSupplyBlock)}": entity.TimberSupplyBlock = (System.String)nameValue.Value; break;
                    case $"{nameof(A.TrackLogs)}": entity.TrackLogs = (ICollection<TrackLog>)nameValue.Value; break;
                    case $"{nameof(A.TreeFarmLicenseNumber)}": entity.TreeFarmLicenseNumber = (System.Int32?)nameValue.Value; break;
                    // Unknown names go to SetProxyOutOfRange, and this switch leaves the entity
                    // unchanged for them.
                    default: ProxyData.SetProxyOutOfRange(nameValue, entity); break;
                }
            });

            return entity;
        }

        #endregion

        #endregion
    }
}
