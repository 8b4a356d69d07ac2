/*
 * Represents one plot of a site cluster as a change-tracked view model whose properties span the
 * Site, SiteVisit, Plot, Location and PlotMeasurement tables named in its Table attributes. Most
 * persisted setters go through Set with a lambda that names the property, and
 * HaveOutTreeParametersChanged later looks up those same names in UpdatedFields. The setters for
 * variable radius, radius, radius factor, shape and small-tree subplot radius also call
 * UpdateInOutParameters. For a tracked plot in the Out category, that method hands the whole model
 * to an injected calculator. Two ids are created on first read, the measurement date travels
 * through XML as text, and GetProxy returns property values by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Serialization;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.ViewModel.Tool;

namespace SYDAFEN.Common.ViewModel.Model.Site
{
    [Table("Site", 1, SqlOperationMode.UpdateOnly, SqlOperationMode.UpdateOnly)]
    [Table("SiteVisit", 2, SqlOperationMode.UpdateOnly, SqlOperationMode.Never)]
    [Table("Plot", 3, SqlOperationMode.Never, SqlOperationMode.Never)]
    [Table("Location", 4)]
    [EntityMap("PlotMeasurement")]
    [Table("PlotMeasurement", 5)]
    public class PlotClusterVm : CommentedIdSelfTracking, IMeasurementDate
    {
        private int? _auxPlotSpacing/*Site*/;
        private int? _azimuthBoundarySplit/*Plot*/;
        private float? _basalAreaFactor/*Plot*/;
        private bool _canUseAuxiliaryPlotDeadOrFallen/*SiteVisit*/;
        private string _collectionStatus/*PlotMeasurement*/;
        private bool _isCmiIpcWalkthrough/*PlotMeasurement*/;
        private bool _isOutOfPolygon/*PlotMeasurement*/;
        private bool _isVariableRadius/*Plot*/;
        private DateTime? _measurementDate/*PlotMeasurement*/;
        private PlotMeasurementType _measurementType/*PlotMeasurement*/;
        private string _partialPlotReason/*PlotMeasurement*/;
        private float? _plotArea/*Plot*/;
        private PlotCategory _plotCategory/*Plot*/;
        private string _plotComments/*Plot*/;
        private Guid? _plotId/*Plot*/;
        private float? _plotLength/*Plot*/;
        private int? _plotNumber/*Plot*/;
        private float? _plotRadius/*Plot*/;
        private float? _plotRadiusFactor/*Plot*/;
        private string _plotSegment/*Plot*/;
        private string _plotShape/*Plot*/;
        private float? _plotWidth/*Plot*/;
        private Guid _siteId/*Plot*/;
        private Guid _siteVisitId/*SiteVisit*/;
        private int? _stemMapBearingToPlotCenter/*Plot*/;
        private float? _stemMapOffsetDistance/*Plot*/;
        /// <summary>
        /// This field has no table tag because SubPlotArea is derived from SmallTreeSubPlotRadius
        /// at runtime and is left out of XML.
        /// </summary>
        private float? _subPlotArea;
        private float? _subplotRadius/*Plot*/;
        private int? _elevation/*Location*/;
        private float? _utmEasting/*Location*/;
        private float? _utmNorthing/*Location*/;
        private Guid? _locationId/*Location*/;
        private int? _utmZone/*Location*/;
        private int? _tieLineBearing/*Plot*/;
        private float? _tieLineDistance/*Plot*/;
        /// <summary>
        /// _plotDetailId and _plotMeasurementId are filled lazily by their getters, not by the
        /// constructor.
        /// </summary>
        private Guid _plotDetailId/*PlotMeasurement*/;
        private Guid _plotMeasurementId/*PlotMeasurement*/;
        private int? _plotAspect/*PlotMeasurement*/;
        private int? _plotSlope/*PlotMeasurement*/;
        private string _groundCallMeasure/*PlotMeasurement*/;

        public PlotClusterVm()
        {
            // Starts with an empty corner collection assigned through the setter, so PlotCorners
            // is non-null until a caller replaces it.
            PlotCorners = new IdSelfTrackingCollection<PlotCorner>();
        }

        /// <summary>
        /// Saved in [Site]
        /// </summary>
        [EntityMap("Site", "AuxiliaryPlotSpacing")]
        [XmlElement(IsNullable = true)]
        public int? AuxPlotSpacing
        {
            get { return _auxPlotSpacing; }
            set { Set(value, ref _auxPlotSpacing, () => AuxPlotSpacing); }
        }

        /// <summary>
        /// Saved in [Plot]
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap]
        public int? AzimuthBoundarySplit
        {
            get { return _azimuthBoundarySplit; }
            set { Set(value, ref _azimuthBoundarySplit, () => AzimuthBoundarySplit); }
        }
        /// <summary>
        /// Saved in [Plot].
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap]
        public float? BasalAreaFactor
        {
            get { return _basalAreaFactor; }
            // BasalAreaFactor is one of the names HaveOutTreeParametersChanged checks, but unlike
            // PlotRadius its setter does not call UpdateInOutParameters.
            set { Set(value, ref _basalAreaFactor, () => BasalAreaFactor); }
        }

        /// <summary>
        /// It is calculated at the site visit level.
        /// It means: all visits require call grades.
        /// They have to be checked at the visit level and
        /// the condition is inherited here at the cluster level.
        /// </summary>
        public bool CallGradesAreRequired { get; set; }

        /// <summary>
        /// Saved in [SiteVisit]
        /// </summary>
        [EntityMap("SiteVisit")]
        public bool CanUseAuxiliaryPlotDeadOrFallen
        {
            get { return _canUseAuxiliaryPlotDeadOrFallen; }
            set { Set(value, ref _canUseAuxiliaryPlotDeadOrFallen, () => CanUseAuxiliaryPlotDeadOrFallen); }
        }

        /// <summary>
        /// Saved in [Plot]
        /// </summary>
        [EntityMap, EntityMap("Plot")]
        public PlotCategory Category
        {
            get { return _plotCategory; }
            set { Set(value, ref _plotCategory, () => Category); }
        }

        /// <summary>
        /// Saved in [PlotMeasurement]
        /// </summary>
        [EntityMap]
        [XmlElement(IsNullable = false)]
        public string MeasurementStatus
        {
            // Backed by _collectionStatus; Set's lambda and the GetProxy key both use the property
            // name MeasurementStatus, not the field name.
            get { return _collectionStatus; }
            set { Set(value, ref _collectionStatus, () => MeasurementStatus); }
        }

        /// <summary>
        /// Saved in [Location]
        /// </summary>
        [EntityMap("Location")]
        [XmlElement(IsNullable = true)]
        public int? Elevation
        {
            get { return _elevation; }
            set { Set(value, ref _elevation, () => Elevation); }
        }

        /// <summary>
        /// Saved in [Plot]
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap]
        [LookupSource("GroundCallMeasure")]
        public string GroundCallMeasure
        {
            get { return _groundCallMeasure; }
            set { Set(value, ref _groundCallMeasure, () => GroundCallMeasure); }
        }

        /// <summary>
        /// Saved in [PlotMeasurement]
        /// </summary>
        [EntityMap]
        public bool IsCmiIpcWalkthrough
        {
            get { return _isCmiIpcWalkthrough; }
            set { Set(value, ref _isCmiIpcWalkthrough, () => IsCmiIpcWalkthrough); }
        }

        /// <summary>
        /// Saved in [PlotMeasurement]
        /// </summary>
        [EntityMap]
        public bool IsOutOfPolygon
        {
            get { return _isOutOfPolygon; }
            set { Set(value, ref _isOutOfPolygon, () => IsOutOfPolygon); }
        }

        /// <summary>
        /// Saved in [Plot]
        /// </summary>
        [XmlElement]
        [EntityMap]
        public bool IsVariableRadius
        {
            get { return _isVariableRadius; }
            set
            {
                // Set runs before UpdateInOutParameters so the calculator reads the new value;
                // every setter in this class that calls it keeps this order.
                Set(value, ref _isVariableRadius, () => IsVariableRadius);
                UpdateInOutParameters();
            }
        }

        /// <summary>
        /// Saved in [Location]
        /// </summary>
        [EntityMap("Location", "Id"), EntityMap]
        [XmlIgnore]
        public Guid? LocationId
        {
            get { return _locationId; }
            set { Set(value, ref _locationId, () => LocationId); }
        }

        /// <summary>
        /// Saved in [PlotMeasurement]
        /// </summary>
        [EntityMap]
        [XmlIgnore]
        public DateTime? MeasurementDate
        {
            // The DateTime itself is excluded from XML; it is carried through
            // MeasurementDateString under the element name MeasurementDate.
            get { return _measurementDate; }
            set { Set(value, ref _measurementDate, () => MeasurementDate); }
        }

        /// <summary>
        /// Used only for serialization.  Based on MeasurementDate
        /// </summary>
        [XmlElement("MeasurementDate", IsNullable = true)]
        public string MeasurementDateString
        {
            get
            {
                // Gives a date with no time of day, four-digit year first, month and day two
                // digits each. A missing date becomes an empty string, never null, so the element
                // is written empty rather than as nil.
                return MeasurementDate.HasValue ? MeasurementDate.Value.ToString("yyyy-MM-dd"): "";
            }
            // Null or empty text clears the date. Any other text goes through DateTime.Parse with
            // the current culture, which throws FormatException on text it cannot read. The result
            // is assigned through the MeasurementDate setter, not the field.
            set { MeasurementDate = string.IsNullOrEmpty(value) ? (DateTime?)null : DateTime.Parse(value); }
        }

        /// <summary>
        /// Saved in [PlotMeasurement]
        /// </summary>
        [EntityMap]
        public PlotMeasurementType MeasurementType
        {
            get { return _measurementType; }
            set { Set(value, ref _measurementType, () => MeasurementType); }
        }

        /// <summary>
        /// Used for serialization.  
        /// Maps to the property that references the PlotNumber in [Plot]
        /// </summary>
        [XmlElement(IsNullable = true)]
        public int? Number
        {
            // Reads share _plotNumber with PlotNumber, so Number and PlotNumber always return the
            // same value.
            get { return _plotNumber; }
            // Writes are routed through PlotNumber so Set runs with the PlotNumber lambda rather
            // than with a separate name for Number.
            set { PlotNumber = value; }
        }

        /// <summary>
        /// Saved in [PlotMeasurement]
        /// </summary>
        [EntityMap]
        [XmlElement(IsNullable = true)]
        [LookupSource("PartialPlotReason")]
        public string PartialPlotReason
        {
            get { return _partialPlotReason; }
            set { Set(value, ref _partialPlotReason, () => PartialPlotReason); }
        }

        /// <summary>
        /// Saved in [Plot]
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap]
        public float? PlotArea
        {
            get { return _plotArea; }
            set { Set(value, ref _plotArea, () => PlotArea); }
        }

        /// <summary>
        /// Degrees down from North line-of-sight, east side of cluster line
        /// Saved in [PlotMeasurement]
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap]
        public int? PlotAspect
        {
            get { return _plotAspect; }
            set { Set(value, ref _plotAspect, () => PlotAspect); }
        }

        /// <summary>
        /// Saved in [Plot]
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string PlotCategoryLabel { get; set; }

        /// <summary>
        /// Saved in [Plot]
        /// </summary>
        [EntityMap("Plot", "Comments")]
        [XmlElement(IsNullable = true)]
        public string PlotComments
        {
            get { return _plotComments; }
            set { Set(value, ref _plotComments, () => PlotComments); }
        }

        /// <summary>
        /// Saved in [PlotCorner]
        /// </summary>
        [XmlIgnore]
        public IIdSelfTrackingCollection<PlotCorner> PlotCorners
        {
            get { return _plotCorners; }
            set
            {
                SetObject(value, ref _plotCorners, () => PlotCorners);
            }
        }
        private IIdSelfTrackingCollection<PlotCorner> _plotCorners;

        /// <summary>
        /// Saved in [PlotMeasurement]
        /// </summary>
        [EntityMap]
        public Guid PlotDetailId
        {
            get
            {
                // While the field still holds its default, unassigned value, the first read
                // creates a new Guid and stores it, so later reads return that same id. Assigning
                // the default again makes the next read create another one.
                if (_plotDetailId == Guid.Empty)
                {
                    _plotDetailId = Guid.NewGuid();
                }
                return _plotDetailId;
            }
            // Writes the field directly without Set, so assigning an id does not go through Set,
            // unlike the other persisted properties.
            set { _plotDetailId = value; }

        }

        /// <summary>
        /// Saved in [Plot]
        /// </summary>
        [EntityMap, EntityMap("Plot", "Id")]
        public Guid? PlotId
        {
            get { return _plotId; }
            set { Set(value, ref _plotId, () => PlotId); }
        }

        /// <summary>
        /// Saved in [PlotMeasurement]
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap]
        public float? PlotLength
        {
            get { return _plotLength; }
            // PlotLength is one of the names HaveOutTreeParametersChanged checks, but its setter
            // does not call UpdateInOutParameters.
            set { Set(value, ref _plotLength, () => PlotLength); }
        }
        /// <summary>
        /// Saved in [PlotMeasurement]
        /// </summary>
        [EntityMap]
        public Guid PlotMeasurementId
        {
            get
            {
                // Works the same way as PlotDetailId: an id is created on first read and kept, so
                // the measurement row has an id even if none was assigned.
                if (_plotMeasurementId == Guid.Empty)
                {
                    _plotMeasurementId = Guid.NewGuid();
                }
                return _plotMeasurementId;
            }
            // Also bypasses Set when assigning the id.
            set { _plotMeasurementId = value; }
        }

        /// <summary>
        /// Saved in [Plot]
        /// </summary>
        [XmlElement(IsNullable = true), EntityMap("Plot", "Number")]
        [EntityMap]
        public int? PlotNumber
        {
            get { return _plotNumber; }
            set { Set(value, ref _plotNumber, () => PlotNumber); }
        }

        [XmlIgnore]
        public IEnumerable<int> PlotNumbersList { get; set; }

        /// <summary>
        /// Saved in [Plot]
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap]
        public float? PlotRadius
        {
            get { return _plotRadius; }
            set
            {
                // A radius change updates the Out-plot parameters right away, and PlotRadius is
                // also one of the names HaveOutTreeParametersChanged checks.
                Set(value, ref _plotRadius, () => PlotRadius);
                UpdateInOutParameters();
            }
        }

        /// <summary>
        /// Saved in [Plot]
        /// </summary>
        [EntityMap]
        [XmlElement(IsNullable = true)]
        public float? PlotRadiusFactor
        {
            get { return _plotRadiusFactor; }
            set
            {
                // The radius factor triggers the Out-plot update too, but it is not among the
                // names HaveOutTreeParametersChanged checks.
                Set(value, ref _plotRadiusFactor, () => PlotRadiusFactor);
                UpdateInOutParameters();
            }
        }

        /// <summary>
        /// Degrees down from North line-of-sight, "toes over" the cluster line.
        /// Saved in [PlotMeasurement]
        /// </summary>
        [EntityMap]
        [XmlElement(IsNullable = true)]
        [LookupSource("PlotSegment")]
        public string PlotSegment
        {
            get { return _plotSegment; }
            set { Set(value, ref _plotSegment, () => PlotSegment); }
        }

        /// <summary>
        /// Saved in [Plot]
        /// </summary>
        [LookupSource("PlotShape")]
        [EntityMap, XmlElement(IsNullable = true)]
        public string PlotShape
        {
            get { return _plotShape; }
            set
            {
                // A shape change triggers the Out-plot update, but PlotShape is not among the
                // names HaveOutTreeParametersChanged checks.
                Set(value, ref _plotShape, () => PlotShape);
                UpdateInOutParameters();
            }
        }

        /// <summary>
        /// Degrees down from North line-of-sight, West side of cluster line
        /// Saved in [PlotMeasurement]
        /// </summary>
        [EntityMap, XmlElement(IsNullable = true)]
        public int? PlotSlope
        {
            get { return _plotSlope; }
            set { Set(value, ref _plotSlope, () => PlotSlope); }
        }

        /// <summary>
        /// Saved in [Plot]
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string PlotType { get; set; }

        /// <summary>
        /// Saved in [Plot]
        /// </summary>
        [XmlElement(IsNullable = true), EntityMap]
        public float? PlotWidth
        {
            get { return _plotWidth; }
            // PlotWidth counts for HaveOutTreeParametersChanged, but its setter does not call
            // UpdateInOutParameters.
            set { Set(value, ref _plotWidth, () => PlotWidth); }
        }

        [XmlElement(IsNullable = true)]
        public string ProjectBusinessProgram { get; set; }

        /// <summary>
        /// Saved in [Plot]
        /// </summary>
        [EntityMap("Plot"), EntityMap("Site", "Id"), EntityMap]
        public Guid SiteId
        {
            get { return _siteId; }
            set { Set(value, ref _siteId, () => SiteId); }
        }

        /// <summary>
        /// Saved in [Site]
        /// </summary>
        public SitePurpose SitePurpose { get; set; }

        /// <summary>
        /// Saved in [SiteVisit]
        /// </summary>
        [EntityMap, EntityMap("SiteVisit", "Id")]
        public Guid SiteVisitId
        {
            get { return _siteVisitId; }
            set { Set(value, ref _siteVisitId, () => SiteVisitId); }
        }

        /// <summary>
        /// Saved in [SiteVisit]
        /// </summary>
        public int SiteVisitNumber { get; set; }

        /// <summary>
        /// Saved in [SiteVisit]
        /// </summary>
        public SiteVisitPurpose SiteVisitPurpose { get; set; }

        /// <summary>
        /// Saved in [Plot]
        /// </summary>
        [EntityMap, XmlElement(IsNullable = true)]
        public float? SmallTreeSubPlotRadius
        {
            get { return _subplotRadius; }
            set
            {
                Set(value, ref _subplotRadius, () => SmallTreeSubPlotRadius);
                // UpdateInOutParameters runs before SubPlotArea is refreshed on the next line.
                // During that call the calculator sees the new radius but the previous
                // SubPlotArea.
                UpdateInOutParameters();
                // The extension's area for the radius is divided by 10000 to give the Hectares
                // value noted on SubPlotArea; for example, an area of 200 gives 0.02.
                SubPlotArea = _subplotRadius.CircleAreaFromRadius() / 10000;
            }
        }

        /// <summary>
        /// Saved in [Plot]
        /// </summary>
        [EntityMap, XmlElement(IsNullable = true)]
        public int? StemMapBearingToPlotCenter
        {
            get { return _stemMapBearingToPlotCenter; }
            set { Set(value, ref _stemMapBearingToPlotCenter, () => StemMapBearingToPlotCenter); }
        }

        public bool StemMapIsRequired { get; set; }


        /// <summary>
        /// Saved in [Plot]
        /// </summary>
        [XmlElement(IsNullable = true), EntityMap]
        public float? StemMapOffsetDistance
        {
            get { return _stemMapOffsetDistance; }
            set { Set(value, ref _stemMapOffsetDistance, () => StemMapOffsetDistance); }
        }

        public bool StumpsAreRequired { get; set; } 

        /// <summary>
        /// Hectares
        /// Not saved in db, calculated at runtime.
        /// </summary>
        [XmlIgnore]
        public float? SubPlotArea
        {
            get { return _subPlotArea; }
            // Set through SetNotifiable rather than Set, and SubPlotArea is not among the names
            // HaveOutTreeParametersChanged checks.
            set { SetNotifiable(value, ref _subPlotArea, () => SubPlotArea); }
        }

        /// <summary>
        /// Saved in [Plot]
        /// </summary>
        [XmlElement(IsNullable = true), EntityMap]
        public float? TieLineDistance
        {
            get { return _tieLineDistance; }
            set { Set(value, ref _tieLineDistance, () => TieLineDistance); }
        }

        /// <summary>
        /// Saved in [Plot]
        /// </summary>
        [XmlElement(IsNullable = true), EntityMap]
        public int? TieLineBearing
        {
            get { return _tieLineBearing; }
            set { Set(value, ref _tieLineBearing, () => TieLineBearing); }
        }

        /// <summary>
        /// Saved in [Location]
        /// </summary>
        [EntityMap("Location")]
        [XmlElement(IsNullable = true)]
        public float? UtmEasting
        {
            get { return _utmEasting; }
            set { Set(value, ref _utmEasting, () => UtmEasting); }
        }

        /// <summary>
        /// Saved in [Location]
        /// </summary>
        [EntityMap("Location")]
        [XmlElement(IsNullable = true)]
        public float? UtmNorthing
        {
            get { return _utmNorthing; }
            set { Set(value, ref _utmNorthing, () => UtmNorthing); }
        }

        /// <summary>
        /// Saved in [Location]
        /// </summary>
        [EntityMap("Location")]
        [XmlElement(IsNullable = true)]
        public int? UtmZone
        {
            get { return _utmZone; }
            set { Set(value, ref _utmZone, () => UtmZone); }
        }

        public bool HasFullGps
        {
            get
            {
                // True only when easting, northing and zone are all present; elevation is not part
                // of the check.
                return UtmEasting != null && UtmNorthing != null && UtmZone != null;
            }
        }

        /// <summary>
        /// For use by other domain objects, like PlotTreeSet, 
        /// to know whether to recalculate tree density and BA, and other things.
        /// </summary>
        public bool HaveOutTreeParametersChanged
        {
            get
            {
                // Matches UpdatedFields keys against these literal property names, so renaming any
                // of those properties means editing this list. Of the five setters that call
                // UpdateInOutParameters, only PlotRadius, IsVariableRadius and
                // SmallTreeSubPlotRadius appear here.
                return UpdatedFields.ContainsKey("PlotRadius")
                    || UpdatedFields.ContainsKey("BasalAreaFactor")
                    || UpdatedFields.ContainsKey("IsVariableRadius")
                    || UpdatedFields.ContainsKey("SmallTreeSubPlotRadius")
                    || UpdatedFields.ContainsKey("PlotWidth")
                    || UpdatedFields.ContainsKey("PlotLength");
            }
        }

        /// <summary>
        /// Used for serialization and data mapping.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            // A null object returns null. An unknown name returns null after being passed to
            // ProxyData.GetProxyOutOfRange, and a non-PlotClusterVm object throws at the cast.
            // Keys match property names, except that SubPlotArea is read under the key SubplotArea
            // and Comments comes from the base class. PlotCategoryLabel, PlotType, SitePurpose,
            // CallGradesAreRequired, PlotNumbersList and HasFullGps have no case.
            object value = null; if (obj != null) { var model = (PlotClusterVm)obj; switch (name) { case "PlotId": value = model.PlotId; break; case "Category": value = model.Category; break; case "MeasurementStatus": value = model.MeasurementStatus; break; case "Comments": value = model.Comments; break; case "Elevation": value = model.Elevation; break; case "GroundCallMeasure": value = model.GroundCallMeasure; break; case "SiteId": value = model.SiteId; break; case "Number": value = model.Number; break; case "SiteVisitId": value = model.SiteVisitId; break; case "Id": value = model.Id; break; case "PlotMeasurementId": value = model.PlotMeasurementId; break; case "PlotDetailId": value = model.PlotDetailId; break; case "IsVariableRadius": value = model.IsVariableRadius; break; case "PartialPlotReason": value = model.PartialPlotReason; break; case "BasalAreaFactor": value = model.BasalAreaFactor; break; case "PlotComments": value = model.PlotComments; break; case "PlotCorners": value = model.PlotCorners; break; case "PlotRadiusFactor": value = model.PlotRadiusFactor; break; case "PlotRadius": value = model.PlotRadius; break; case "AuxPlotSpacing": value = model.AuxPlotSpacing; break; case "IsCmiIpcWalkthrough": value = model.IsCmiIpcWalkthrough; break; case "PlotAspect": value = model.PlotAspect; break; case "PlotSlope": value = model.PlotSlope; break; case "PlotSegment": value = model.PlotSegment; break; case "PlotWidth": value = model.PlotWidth; break; case "PlotLength": value = model.PlotLength; break; case "AzimuthBoundarySplit": value = model.AzimuthBoundarySplit; break; case "StemMapBearingToPlotCenter": value = model.StemMapBearingToPlotCenter; break; case "StemMapOffsetDistance": value = model.StemMapOffsetDistance; break; case "CanUseAuxiliaryPlotDeadOrFallen": value = model.CanUseAuxiliaryPlotDeadOrFallen; break; case "ProjectBusinessProgram": value = model.ProjectBusinessProgram; break; case "MeasurementDate": value = model.MeasurementDate; break; case "PlotNumber": value = model.PlotNumber; break; case "PlotShape": value = model.PlotShape; break; case "PlotArea": value = model.PlotArea; break; case "SubplotArea": value = model.SubPlotArea; break; case "SmallTreeSubPlotRadius": value = model.SmallTreeSubPlotRadius; break; case "MeasurementType": value = model.MeasurementType; break; case "SiteVisitNumber": value = model.SiteVisitNumber; break; case "SiteVisitPurpose": value = model.SiteVisitPurpose; break; case "StemMapIsRequired": value = model.StemMapIsRequired; break; case "StumpsAreRequired": value = model.StumpsAreRequired; break; case "IsOutOfPolygon": value = model.IsOutOfPolygon; break; case "TieLineBearing": value = model.TieLineBearing; break; case "TieLineDistance": value = model.TieLineDistance; break; case "UtmEasting": value = model.UtmEasting; break; case "UtmNorthing": value = model.UtmNorthing; break; case "UtmZone": value = model.UtmZone; break; case "LocationId": value = model.LocationId; break; default: ProxyData.GetProxyOutOfRange(name, model); break;
            } }
            return value;
        }

        /// <summary>
        /// If Outtree parameters have changed, 
        /// then recalculate the In tree parameters
        /// because they are the same to their Out tree counterparts when PlotCategory==Out.
        /// </summary>
        private void UpdateInOutParameters()
        {
            // Does nothing unless the plot is in the Out category and Tracked is true. Category's
            // own setter does not call this method, so switching a plot to Out does not trigger
            // the update until one of the five calling setters runs.
            if(Category == PlotCategory.Out && Tracked)
            {
                // The calculator is resolved from Injector on every qualifying call and is handed
                // this model after the triggering field has already been set.
                var top = Injector.Resolve<IInOutCalculatorPlotParameters>();
                top.UpdatePlotParameters(this);
            } 
        }
    }
}
