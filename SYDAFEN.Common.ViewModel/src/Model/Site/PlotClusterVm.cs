/*
 * Holds one plot measurement as a change-tracked view model. Its properties map to Site,
 * SiteVisit, Plot, Location and PlotMeasurement columns through Table and EntityMap attributes,
 * and to XML through XmlElement attributes. Most setters pass their own property name to Set, and
 * HaveOutTreeParametersChanged later checks UpdatedFields for those same names. The setters for
 * shape, radius, radius factor, the variable-radius flag and the small-tree subplot radius also
 * call UpdateInOutParameters, which hands the whole instance to an injected calculator for tracked
 * TD plots. GetProxy reads mapped properties by a name string through a plain switch.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Tool;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SYDAFEN.Common.ViewModel.Model.Site
{
    /// <summary>
    /// Five tables are declared with orders 1 to 5. Site, SiteVisit and Plot each carry an explicit
    /// pair of SqlOperationMode values, while Location and PlotMeasurement fall back to the
    /// attribute's defaults.
    /// </summary>
    [Table("Site",1,SqlOperationMode.Try,SqlOperationMode.Try)]
    [Table("SiteVisit", 2, SqlOperationMode.Try, SqlOperationMode.Never)]
    [Table("Plot", 3, SqlOperationMode.Never, SqlOperationMode.Try)]
    [Table("Location", 4)]
    [Table("PlotMeasurement", 5)]
    [EntityMap("PlotMeasurement")]
    public class PlotClusterVm : CommentedIdSelfTracking, IMeasurementDate
    {
        private int? _auxPlotSpacing;
        private int? _azimuthBoundarySplit;
        private float? _basalAreaFactor;
        private bool _canUseAuxiliaryPlotDeadOrFallen;
        /// <summary>
        /// Backs MeasurementStatus, so the field name and the property name differ.
        /// </summary>
        private string _collectionStatus;
        private bool _isCmiIpcWalkthrough;
        private bool _isOutOfPolygon;
        private bool _isVariableRadius;
        private DateTime? _measurementDate;
        private PlotMeasurementType _measurementType;
        private string _partialPlotReason;
        private float? _plotArea;
        private PlotCategory _plotCategory;
        private string _plotComments;
        private Guid? _plotId;
        private float? _plotLength;
        /// <summary>
        /// Shared by Number and PlotNumber, so writing either one changes both.
        /// </summary>
        private int? _plotNumber;
        private float? _plotRadius;
        private float? _plotRadiusFactor;
        private string _plotSegment;
        private string _plotShape;
        private float? _plotWidth;
        private Guid _siteId;
        private Guid _siteVisitId;
        private int? _stemMapBearingToPlotCenter;
        private float? _stemMapOffsetDistance;
        /// <summary>
        /// Derived value: the SmallTreeSubPlotRadius setter writes it, and it has no EntityMap of
        /// its own.
        /// </summary>
        private float? _subPlotArea;
        /// <summary>
        /// Backs SmallTreeSubPlotRadius; the value is read right after Set to derive the subplot
        /// area.
        /// </summary>
        private float? _subplotRadius;
        private int? _elevation;
        private float? _utmEasting;
        private float? _utmNorthing;
        private Guid? _locationId;
        private int? _utmZone;
        private int? _tieLineBearing;
        private float? _tieLineDistance;
        /// <summary>
        /// Stays Guid.Empty until PlotDetailId is first read, and then a new Guid is put in its
        /// place.
        /// </summary>
        private Guid _plotDetailId;
        /// <summary>
        /// Filled lazily by the PlotMeasurementId getter in the same way as _plotDetailId.
        /// </summary>
        private Guid _plotMeasurementId;
        private int? _plotAspect;
        private int? _plotSlope;
        private string _groundCallMeasure;
        /// <summary>
        /// Set to an empty collection by the constructor, so code can add corners without a null
        /// check unless the property is later set to null.
        /// </summary>
        private IIdSelfTrackingCollection<PlotCorner> _plotCorners;

        /// <summary>
        /// Assigns through the property rather than the field, so SetObject also handles the
        /// initial empty collection.
        /// </summary>
        public PlotClusterVm()
        {
            PlotCorners = new IdSelfTrackingCollection<PlotCorner>();
        }

        /// <summary>
        /// The Site column is named AuxiliaryPlotSpacing, so the column name is given explicitly
        /// instead of being taken from the property name.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap("Site", "AuxiliaryPlotSpacing")]
        public int? AuxPlotSpacing
        {
            get { return _auxPlotSpacing; }
            set
            {
                Set("AuxPlotSpacing", value, ref _auxPlotSpacing);
            }
        }

        [EntityMap()]
        [XmlElement(IsNullable = true)]
        public int? AzimuthBoundarySplit
        {
            get { return _azimuthBoundarySplit; }
            set
            {
                Set("AzimuthBoundarySplit", value, ref _azimuthBoundarySplit);
            }
        }

        [EntityMap()]
        [XmlElement(IsNullable = true)]
        public float? BasalAreaFactor
        {
            get { return _basalAreaFactor; }
            set
            {
                Set("BasalAreaFactor", value, ref _basalAreaFactor);
            }
        }

        #region DependingFields
        /// <summary>
        /// This and the other plain auto-properties skip Set, so changes to them never appear in
        /// UpdatedFields.
        /// </summary>
        public bool CallGradesAreRequired { get; set; }
        #endregion

        [EntityMap("SiteVisit")]
        public bool CanUseAuxiliaryPlotDeadOrFallen
        {
            get { return _canUseAuxiliaryPlotDeadOrFallen; }
            set
            {
                Set("CanUseAuxiliaryPlotDeadOrFallen", value, ref _canUseAuxiliaryPlotDeadOrFallen);
            }
        }

        /// <summary>
        /// Carries two maps, the default table and Plot. UpdateInOutParameters reads this value to
        /// decide whether geometry changes trigger a recompute.
        /// </summary>
        [EntityMap]
        [EntityMap("Plot")]
        public PlotCategory Category
        {
            get { return _plotCategory; }
            set {
                Set("Category", value, ref _plotCategory);
            }
        }

        /// <summary>
        /// With IsNullable false, XmlSerializer leaves the element out when the value is null
        /// instead of writing a nil element.
        /// </summary>
        [EntityMap]
        [XmlElement(IsNullable = false)]
        public string MeasurementStatus
        {
            get { return _collectionStatus; }
            set
            {
                Set("MeasurementStatus", value, ref _collectionStatus);
            }
        }

        /// <summary>
        /// Elevation comes from the Location table. HasFullGps does not require it.
        /// </summary>
        [EntityMap("Location")]
        [XmlElement(IsNullable = true)]
        public int? Elevation
        {
            get { return _elevation; }
            set
            {
                Set("Elevation", value, ref _elevation);
            }
        }

        /// <summary>
        /// LookupSource names the list that valid values for this string are drawn from. The setter
        /// itself does not check the value against that list.
        /// </summary>
        [EntityMap]
        [XmlElement(IsNullable = true)]
        [LookupSource("GroundCallMeasure")]
        public string GroundCallMeasure
        {
            get { return _groundCallMeasure; }
            set { Set("GroundCallMeasure", value, ref _groundCallMeasure); }
        }

        [EntityMap()]
        public bool IsCmiIpcWalkthrough
        {
            get { return _isCmiIpcWalkthrough; }
            set
            {
                Set("IsCmiIpcWalkthrough", value, ref _isCmiIpcWalkthrough);
            }
        }

        [EntityMap()]
        public bool IsOutOfPolygon
        {
            get { return _isOutOfPolygon; }
            set
            {
                Set("IsOutOfPolygon", value, ref _isOutOfPolygon);
            }
        }

        /// <summary>
        /// The value is stored before UpdateInOutParameters runs, so the calculator sees the new
        /// flag when it reads this instance.
        /// </summary>
        [XmlElement]
        [EntityMap()]
        public bool IsVariableRadius
        {
            get { return _isVariableRadius; }
            set
            {
                Set("IsVariableRadius", value, ref _isVariableRadius);
                UpdateInOutParameters();
            }
        }

        /// <summary>
        /// Mapped both to Location.Id and to a column of the default table, which links the
        /// measurement row to its location row. It is excluded from XML.
        /// </summary>
        [XmlIgnore, EntityMap("Location", "Id"), EntityMap()]
        public Guid? LocationId
        {
            get { return _locationId; }
            set { Set("LocationId", value, ref _locationId); }
        }

        /// <summary>
        /// Excluded from XML; MeasurementDateString carries the date in serialized form.
        /// </summary>
        [EntityMap]
        [XmlIgnore]
        public DateTime? MeasurementDate
        {
            get { return _measurementDate; }
            set
            {
                Set("MeasurementDate", value, ref _measurementDate);
            }
        }

        /// <summary>
        /// Serialization surrogate for MeasurementDate, written under the element name
        /// MeasurementDate.
        /// </summary>
        [XmlElement("MeasurementDate", IsNullable = true)]
        public string MeasurementDateString
        {
            get
            {
                // Only the date part is written, as four-digit year, month and day; the time of
                // day is dropped. A null date gives an empty string.
                return (_measurementDate.HasValue) ? _measurementDate.Value.ToString("yyyy-MM-dd") : "";
            }
            set
            {
                // An empty or null string clears the date. Other text goes through DateTime.Parse,
                // which uses the current culture and throws FormatException on text it cannot
                // read. The result is routed through MeasurementDate, so the change is tracked.
                MeasurementDate = string.IsNullOrEmpty(value) ? (DateTime?)null : DateTime.Parse(value);
            }
        }

        [EntityMap]
        public PlotMeasurementType MeasurementType
        {
            get { return _measurementType; }
            set
            {
                Set("MeasurementType", value, ref _measurementType);
            }
        }

        /// <summary>
        /// Alias of PlotNumber for XML. It has no EntityMap, so the mapped column comes only from
        /// PlotNumber.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public int? Number
        {
            get { return _plotNumber; }
            set
            {
                // Writes through PlotNumber, so the change is recorded under the name PlotNumber,
                // not Number.
                PlotNumber = value;
            }
        }

        [EntityMap()]
        [XmlElement(IsNullable = true)]
        [LookupSource("PartialPlotReason")]
        public string PartialPlotReason
        {
            get { return _partialPlotReason; }
            set { Set("PartialPlotReason", value, ref _partialPlotReason); }
        }

        [EntityMap()]
        [XmlElement(IsNullable = true)]
        public float? PlotArea
        {
            get { return _plotArea; }
            set
            {
                Set("PlotArea", value, ref _plotArea);
            }
        }

        [XmlElement(IsNullable = true)]
        [EntityMap]
        public int? PlotAspect
        {
            get { return _plotAspect; }
            set { Set("PlotAspect", value, ref _plotAspect); }
        }


        /// <summary>
        /// Plain display text with no entity map and no tracking.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string PlotCategoryLabel { get; set; }


        [EntityMap("Plot", "Comments")]
        [XmlElement(IsNullable = true)]
        public string PlotComments
        {
            get { return _plotComments; }
            set
            {
                Set("PlotComments", value, ref _plotComments);
            }
        }

        /// <summary>
        /// Excluded from XML. The collection is replaced through SetObject rather than Set.
        /// </summary>
        [XmlIgnore]
        public IIdSelfTrackingCollection<PlotCorner> PlotCorners
        {
            get { return _plotCorners; }
            set { SetObject("PlotCorners", value, ref _plotCorners); }
        }

        /// <summary>
        /// Never returns Guid.Empty: the first read mints a new id when none has been assigned.
        /// </summary>
        [EntityMap()]
        public Guid PlotDetailId
        {
            get
            {
                // Setting Guid.Empty makes the next read create a different id.
                if (_plotDetailId == Guid.Empty)
                {
                    _plotDetailId = Guid.NewGuid();
                }
                return _plotDetailId;
            }
            // Assigned directly, so setting the id is neither tracked nor notified.
            set { _plotDetailId = value; }
        }

        /// <summary>
        /// Mapped both to Plot.Id and to the measurement's own column, which ties the measurement
        /// to its plot row.
        /// </summary>
        [EntityMap("Plot","Id"), EntityMap()]
        public Guid? PlotId
        {
            get { return _plotId; }
            set
            {
                Set("PlotId", value, ref _plotId);
            }
        }

        [EntityMap]
        [XmlElement(IsNullable = true)]
        public float? PlotLength
        {
            get { return _plotLength; }
            set
            {
                Set("PlotLength", value, ref _plotLength);
            }
        }

        /// <summary>
        /// Lazily created like PlotDetailId, so reading it before any save already fixes the id
        /// that will be written.
        /// </summary>
        [EntityMap()]
        public Guid PlotMeasurementId
        {
            get {
                if (_plotMeasurementId == Guid.Empty)
                {
                    _plotMeasurementId = Guid.NewGuid();
                }
                return _plotMeasurementId;
            }
            // Bypasses Set in the same way as the PlotDetailId setter.
            set { _plotMeasurementId = value; }
        }

        /// <summary>
        /// Mapped to Plot.Number and to the default table. Number shares this property's field.
        /// </summary>
        [EntityMap("Plot","Number"), EntityMap()]
        [XmlElement(IsNullable = true)]
        public int? PlotNumber
        {
            get { return _plotNumber; }
            set { Set("PlotNumber", value, ref _plotNumber); }
        }

        /// <summary>
        /// Plain list of plot numbers. It is excluded from XML and not mapped.
        /// </summary>
        [XmlIgnore]
        public IEnumerable<int> PlotNumbersList { get; set; }

        /// <summary>
        /// Geometry input: the value is stored first, then UpdateInOutParameters may recompute
        /// dependent plot parameters.
        /// </summary>
        [EntityMap()]
        [XmlElement(IsNullable = true)]
        public float? PlotRadius
        {
            get { return _plotRadius; }
            set
            {
                Set("PlotRadius", value, ref _plotRadius);
                UpdateInOutParameters();
            }
        }

        /// <summary>
        /// Triggers the same recompute as PlotRadius. It is not among the names checked by
        /// HaveOutTreeParametersChanged.
        /// </summary>
        [EntityMap()]
        [XmlElement(IsNullable = true)]
        public float? PlotRadiusFactor
        {
            get { return _plotRadiusFactor; }
            set
            {
                Set("PlotRadiusFactor", value, ref _plotRadiusFactor);
                UpdateInOutParameters();
            }
        }
        
        [EntityMap]
        [XmlElement(IsNullable = true)]
        [LookupSource("PlotSegment")]
        public string PlotSegment
        {
            get { return _plotSegment; }
            set { Set("PlotSegment", value, ref _plotSegment); }
        }

        /// <summary>
        /// Shape is a lookup string. Changing it triggers UpdateInOutParameters after the value is
        /// stored.
        /// </summary>
        [EntityMap()]
        [XmlElement(IsNullable = true)]
        [LookupSource("PlotShape")]
        public string PlotShape
        {
            get { return _plotShape; }
            set
            {
                Set("PlotShape", value, ref _plotShape);
                UpdateInOutParameters();
            }
        }

        [EntityMap]
        [XmlElement(IsNullable = true)]
        public int? PlotSlope
        {
            get { return _plotSlope; }
            set { Set("PlotSlope", value, ref _plotSlope); }
        }

        [XmlElement(IsNullable = true)]
        public string PlotType { get; set; }

        [EntityMap]
        [XmlElement(IsNullable = true)]
        public float? PlotWidth
        {
            get { return _plotWidth; }
            set { Set("PlotWidth", value, ref _plotWidth); }
        }

        [XmlElement(IsNullable = true)]
        public string ProjectBusinessProgram { get; set; }

        /// <summary>
        /// One value feeds three maps: Plot's column, Site.Id and the default table. This keeps the
        /// site key the same across those rows.
        /// </summary>
        [EntityMap("Plot"), EntityMap("Site", "Id"), EntityMap()]
        public Guid SiteId
        {
            get { return _siteId; }
            set
            {
                Set("SiteId", value, ref _siteId);
            }
        }

        /// <summary>
        /// SitePurpose, SiteVisitNumber and SiteVisitPurpose are plain auto-properties, so changes
        /// to them are not tracked.
        /// </summary>
        public SitePurpose SitePurpose { get; set; }

        /// <summary>
        /// Mapped to SiteVisit.Id and to the default table.
        /// </summary>
        [EntityMap(), EntityMap("SiteVisit", "Id")]
        public Guid SiteVisitId
        {
            get { return _siteVisitId; }
            set
            {
                Set("SiteVisitId", value, ref _siteVisitId);
            }
        }

        public int SiteVisitNumber { get; set; }

        public SiteVisitPurpose SiteVisitPurpose { get; set; }

        /// <summary>
        /// Setting this also recomputes SubPlotArea, so SubPlotArea should be treated as read-only
        /// output of this property.
        /// </summary>
        [EntityMap()]
        [XmlElement(IsNullable = true)]
        public float? SmallTreeSubPlotRadius
        {
            get { return _subplotRadius; }
            set
            {
                Set("SmallTreeSubPlotRadius", value, ref _subplotRadius);
                // Runs after Set and before the area update, so the calculator sees the new radius
                // but the old SubPlotArea.
                UpdateInOutParameters();
                // A null radius skips the area helper and leads to a null area.
                float? _sptmp = _subplotRadius.HasValue ? Calculations.CircleAreaFromRadius(_subplotRadius.Value) : null;
                float convFactor = 10000;// from m^2 to ha
                // For example, if the helper returns 50 for the radius, SubPlotArea becomes 50 /
                // 10000 = 0.005.
                float? _spAreaHa = _sptmp.HasValue ? (_sptmp.Value / convFactor) : (float?)null;
                SubPlotArea = _spAreaHa;
            }
        }

        [EntityMap]
        [XmlElement(IsNullable = true)]
        public int? StemMapBearingToPlotCenter
        {
            get { return _stemMapBearingToPlotCenter; }
            set
            {
                Set("StemMapBearingToPlotCenter", value, ref _stemMapBearingToPlotCenter);
            }
        }

        /// <summary>
        /// StemMapIsRequired and StumpsAreRequired are untracked flags, like CallGradesAreRequired.
        /// </summary>
        public bool StemMapIsRequired { get; set; }

        [EntityMap]
        [XmlElement(IsNullable = true)]
        public float? StemMapOffsetDistance
        {
            get { return _stemMapOffsetDistance; }
            set
            {
                Set("StemMapOffsetDistance", value, ref _stemMapOffsetDistance);
            }
        }

        public bool StumpsAreRequired { get; set; }

        /// <summary>
        /// Uses SetNotifiable instead of Set and has no EntityMap, so the derived area is announced
        /// to listeners but handled apart from the mapped, tracked fields.
        /// </summary>
        [XmlIgnore]
        public float? SubPlotArea
        {
            get { return _subPlotArea; }
            set { SetNotifiable("SubPlotArea", value, ref _subPlotArea); }
        }

        [EntityMap()]
        [XmlElement(IsNullable = true)]
        public float? TieLineDistance
        {
            get { return _tieLineDistance; }
            set { Set("TieLineDistance", value, ref _tieLineDistance); }
        }

        [EntityMap()]
        [XmlElement(IsNullable = true)]
        public int? TieLineBearing
        {
            get { return _tieLineBearing; }
            set { Set("TieLineBearing", value, ref _tieLineBearing); }
        }

        [EntityMap("Location")]
        [XmlElement(IsNullable = true)]
        public float? UtmEasting
        {
            get { return _utmEasting; }
            set
            {
                Set("UtmEasting", value, ref _utmEasting);
            }
        }

        [EntityMap("Location")]
        [XmlElement(IsNullable = true)]
        public float? UtmNorthing
        {
            get { return _utmNorthing; }
            set
            {
                Set("UtmNorthing", value, ref _utmNorthing);
            }
        }

        [EntityMap("Location")]
        [XmlElement(IsNullable = true)]
        public int? UtmZone
        {
            get { return _utmZone; }
            set
            {
                Set("UtmZone", value, ref _utmZone);
            }
        }

        /// <summary>
        /// True only when easting, northing and zone are all present. A missing zone alone makes it
        /// false.
        /// </summary>
        public bool HasFullGps
        {
            get { return UtmEasting.HasValue && UtmNorthing.HasValue && UtmZone.HasValue; }
        }

        /// <summary>
        /// True when any of six geometry fields has been recorded in UpdatedFields: PlotRadius,
        /// BasalAreaFactor, IsVariableRadius, SmallTreeSubPlotRadius, PlotWidth or PlotLength.
        /// PlotRadiusFactor and PlotShape changes do not make it true.
        /// </summary>
        public bool HaveOutTreeParametersChanged
        {
            get
            {
                return UpdatedFields.ContainsKey("PlotRadius")
                       || UpdatedFields.ContainsKey("BasalAreaFactor")
                       || UpdatedFields.ContainsKey("IsVariableRadius")
                       || UpdatedFields.ContainsKey("SmallTreeSubPlotRadius")
                       || UpdatedFields.ContainsKey("PlotWidth")
                       || UpdatedFields.ContainsKey("PlotLength");
            }
        }

        /// <summary>
        /// Returns a property value boxed as object for a given property name. A null obj returns
        /// null without looking at the name.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                // A hard cast, so passing an object of another type throws InvalidCastException.
                var model = (PlotClusterVm)obj;
                switch (name)
                {
                    case "PlotId":
                        result = model.PlotId;
                        break;
                    case "Category":
                        result = model.Category;
                        break;
                    case "MeasurementStatus":
                        result = model.MeasurementStatus;
                        break;
                    // Comments and Id come from the base class, not from members declared here.
                    case "Comments":
                        result = model.Comments;
                        break;
                    case "Elevation":
                        result = model.Elevation;
                        break;
                    case "GroundCallMeasure":
                        result = model.GroundCallMeasure;
                        break;
                    case "SiteId":
                        result = model.SiteId;
                        break;
                    case "Number":
                        result = model.Number;
                        break;
                    case "SiteVisitId":
                        result = model.SiteVisitId;
                        break;
                    case "Id":
                        result = model.Id;
                        break;
                    case "PlotMeasurementId":
                        result = model.PlotMeasurementId;
                        break;
                    case "PlotDetailId":
                        result = model.PlotDetailId;
                        break;
                    case "IsVariableRadius":
                        result = model.IsVariableRadius;
                        break;
                    case "PartialPlotReason":
                        result = model.PartialPlotReason;
                        break;
                    case "BasalAreaFactor":
                        result = model.BasalAreaFactor;
                        break;
                    case "PlotComments":
                        result = model.PlotComments;
                        break;
                    case "PlotCorners":
                        result = model.PlotCorners;
                        break;
                    case "PlotRadiusFactor":
                        result = model.PlotRadiusFactor;
                        break;
                    case "PlotRadius":
                        result = model.PlotRadius;
                        break;
                    case "AuxPlotSpacing":
                        result = model.AuxPlotSpacing;
                        break;
                    case "IsCmiIpcWalkthrough":
                        result = model.IsCmiIpcWalkthrough;
                        break;
                    case "PlotAspect":
                        result = model.PlotAspect;
                        break;
                    case "PlotSlope":
                        result = model.PlotSlope;
                        break;
                    case "PlotSegment":
                        result = model.PlotSegment;
                        break;
                    case "PlotWidth":
                        result = model.PlotWidth;
                        break;
                    case "PlotLength":
                        result = model.PlotLength;
                        break;
                    case "AzimuthBoundarySplit":
                        result = model.AzimuthBoundarySplit;
                        break;
                    case "StemMapBearingToPlotCenter":
                        result = model.StemMapBearingToPlotCenter;
                        break;
                    case "StemMapOffsetDistance":
                        result = model.StemMapOffsetDistance;
                        break;
                    case "CanUseAuxiliaryPlotDeadOrFallen":
                        result = model.CanUseAuxiliaryPlotDeadOrFallen;
                        break;
                    case "ProjectBusinessProgram":
                        result = model.ProjectBusinessProgram;
                        break;
                    case "MeasurementDate":
                        result = model.MeasurementDate;
                        break;
                    case "PlotNumber":
                        result = model.PlotNumber;
                        break;
                    case "PlotShape":
                        result = model.PlotShape;
                        break;
                    case "PlotArea":
                        result = model.PlotArea;
                        break;
                    case "SubplotArea":
                        result = model.SubPlotArea;
                        break;
                    case "SmallTreeSubPlotRadius":
                        result = model.SmallTreeSubPlotRadius;
                        break;
                    case "MeasurementType":
                        result = model.MeasurementType;
                        break;
                    case "SiteVisitNumber":
                        result = model.SiteVisitNumber;
                        break;
                    case "SiteVisitPurpose":
                        result = model.SiteVisitPurpose;
                        break;
                    case "StemMapIsRequired":
                        result = model.StemMapIsRequired;
                        break;
                    case "StumpsAreRequired":
                        result = model.StumpsAreRequired;
                        break;
                    case "IsOutOfPolygon":
                        result = model.IsOutOfPolygon;
                        break;
                    case "TieLineBearing":
                        result = model.TieLineBearing;
                        break;
                    case "TieLineDistance":
                        result = model.TieLineDistance;
                        break;
                    case "UtmEasting":
                        result = model.UtmEasting;
                        break;
                    case "UtmNorthing":
                        result = model.UtmNorthing;
                        break;
                    case "UtmZone":
                        result = model.UtmZone;
                        break;
                    case "LocationId":
                        result = model.LocationId;
                        break;
                    default:
                        // For a name not listed, the out-of-range handler in ProxyData is called.
                        // If that handler returns, result stays null.
                        ProxyData.GetProxyOutOfRange(name,model);
                        break;
                }
            }
            // Nullable values are returned boxed, so a null int? comes back as a null object.
            return result;
        }

        /// <summary>
        /// The caller passes this instance itself, so the calculator works on the live view model
        /// and can read or change its other properties.
        /// </summary>
        private void UpdateInOutParameters()
        {
            // Plot parameters are recomputed only for TD-category plots whose instance is tracked.
            // In every other case the geometry setters just store their value. Category is read at
            // call time, so changing Category afterwards does not trigger a recompute on its own.
            if (Category == PlotCategory.TD && Tracked)
            {
                // The calculator is resolved from the injector on every qualifying setter call,
                // not cached, so each call uses whatever registration is current.
                var inoutCalc = Injector.Resolve<IInOutCalculatorPlotParameters>();
                inoutCalc.UpdatePlotParameters(this);
            }
        }
    }
}
