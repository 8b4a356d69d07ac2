using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Domain.Attributes;

namespace SYDAFEN.Common.Domain.Data
{
    /// <summary>
    /// The row is described by two tables: Plot in position 1 with both operation modes set to
    /// Defer, and PlotMeasurement in position 2.
    /// </summary>
    [Serializable]
    [Table("Plot", 1, SqlOperationMode.Defer, SqlOperationMode.Defer)]
    [Table("PlotMeasurement", 2)]
    [EntityMap("PlotMeasurement")]
    public class PlotMeasurement : CommentedIdSelfTracking, IMeasurementDate
    {
        #region Primitive Properties

        private int? _azimuthBoundarySplit;

        [EntityMap]
        public int? AzimuthBoundarySplit
        {
            get { return _azimuthBoundarySplit; }
            // Set records the change through the base tracking class. All tracked scalar
            // properties below follow this pattern.
            set { Set(() => AzimuthBoundarySplit, ref _azimuthBoundarySplit, value); }
        }

        private float? _basalAreaFactor;

        [EntityMap]
        public float? BasalAreaFactor
        {
            get { return _basalAreaFactor; }
            set { Set(() => BasalAreaFactor, ref _basalAreaFactor, value); }
        }

        private PlotCategory _category;

        /// <summary>
        /// Category is mapped both to this entity and to the Plot table, so one value feeds both
        /// rows.
        /// </summary>
        [EntityMap, EntityMap("Plot")]
        [LookupSource("PlotCategory")]
        public PlotCategory Category
        {
            get { return _category; }
            set { Set(() => Category, ref _category, value); }
        }

        private string _efrUnitId;

        [EntityMap]
        public string EfrUnitId
        {
            get { return _efrUnitId; }
            set { Set(() => EfrUnitId, ref _efrUnitId, value); }
        }

        /// <summary>
        /// The field name differs from the property name. Mapping, lookup and GetProxy all use the
        /// property name GroundCallMeasure.
        /// </summary>
        private string _groundCallSource;

        [EntityMap]
        [LookupSource("GroundCallMeasure")]
        public string GroundCallMeasure
        {
            get { return _groundCallSource; }
            set { Set(() => GroundCallMeasure, ref _groundCallSource, value); }
        }

        private bool _isCmiIpcWalkthrough;

        [EntityMap]
        public bool IsCmiIpcWalkthrough
        {
            get { return _isCmiIpcWalkthrough; }
            set { Set(() => IsCmiIpcWalkthrough, ref _isCmiIpcWalkthrough, value); }
        }

        private bool _isOutOfPolygon;

        [EntityMap]
        public bool IsOutOfPolygon
        {
            get { return _isOutOfPolygon; }
            set { Set(() => IsOutOfPolygon, ref _isOutOfPolygon, value); }
        }

        private bool _isVariableRadius;

        [EntityMap]
        public bool IsVariableRadius
        {
            get { return _isVariableRadius; }
            set { Set(() => IsVariableRadius, ref _isVariableRadius, value); }
        }

        private DateTime? _measurementDate;

        [EntityMap]
        public DateTime? MeasurementDate
        {
            get { return _measurementDate; }
            set { Set(() => MeasurementDate, ref _measurementDate, value); }
        }

        private string _measurementStatus;

        [EntityMap]
        public string MeasurementStatus
        {
            get { return _measurementStatus; }
            set { Set(() => MeasurementStatus, ref _measurementStatus, value); }
        }

        private PlotMeasurementType _measurementType;

        [LookupSource("PlotMeasurementType")]
        [EntityMap]
        public PlotMeasurementType MeasurementType
        {
            get { return _measurementType; }
            set { Set(() => MeasurementType, ref _measurementType, value); }
        }

        private string _partialPlotReason;

        [EntityMap]
        [LookupSource("PartialPlotReason")]
        public string PartialPlotReason
        {
            get { return _partialPlotReason; }
            set { Set(() => PartialPlotReason, ref _partialPlotReason, value); }
        }

        private float? _plotArea;

        [EntityMap]
        public float? PlotArea
        {
            get { return _plotArea; }
            set { Set(() => PlotArea, ref _plotArea, value); }
        }

        private int? _plotAspect;

        [EntityMap]
        public int? PlotAspect
        {
            get { return _plotAspect; }
            set { Set(() => PlotAspect, ref _plotAspect, value); }
        }

        /// <summary>
        /// This is an auto-property and does not go through Set, so assigning it does not mark the
        /// entity as changed.
        /// </summary>
        [EntityMap]
        public Guid? PlotDetailId { get; set; }

        private int? _plotElevation;

        [EntityMap]
        public int? PlotElevation
        {
            get { return _plotElevation; }
            set { Set(() => PlotElevation, ref _plotElevation, value); }
        }

        /// <summary>
        /// PlotId maps to the Plot table's Id column. Like the other auto-properties, it bypasses
        /// Set, so changing it raises no change tracking.
        /// </summary>
        [EntityMap, EntityMap("Plot", "Id")]
        public Guid? PlotId { get; set; }

        private float? _plotLength;

        [EntityMap]
        public float? PlotLength
        {
            get { return _plotLength; }
            set { Set(() => PlotLength, ref _plotLength, value); }
        }

        /// <summary>
        /// This is an auto-property outside Set, so its changes are not tracked.
        /// </summary>
        [EntityMap]
        public Guid? PlotMeasurementId { get; set; }

        private int? _plotNumber;

        /// <summary>
        /// PlotNumber maps to the Plot table's Number column as well as this entity's own.
        /// </summary>
        [EntityMap, EntityMap("Plot", "Number")]
        public int? PlotNumber
        {
            get { return _plotNumber; }
            set { Set(() => PlotNumber, ref _plotNumber, value); }
        }

        private float? _plotRadius;

        [EntityMap]
        public float? PlotRadius
        {
            get { return _plotRadius; }
            set { Set(() => PlotRadius, ref _plotRadius, value); }
        }

        private float? _plotRadiusFactor;

        [EntityMap]
        public float? PlotRadiusFactor
        {
            get { return _plotRadiusFactor; }
            set { Set(() => PlotRadiusFactor, ref _plotRadiusFactor, value); }
        }

        private string _plotSegment;

        [EntityMap]
        [LookupSource("PlotSegment")]
        public string PlotSegment
        {
            get { return _plotSegment; }
            set { Set(() => PlotSegment, ref _plotSegment, value); }
        }

        private string _plotShape;

        [EntityMap]
        [LookupSource("PlotShape")]
        public string PlotShape
        {
            get { return _plotShape; }
            set { Set(() => PlotShape, ref _plotShape, value); }
        }

        private int? _plotSlope;

        [EntityMap]
        public int? PlotSlope
        {
            get { return _plotSlope; }
            set { Set(() => PlotSlope, ref _plotSlope, value); }
        }

        private float? _plotWidth;

        [EntityMap]
        public float? PlotWidth
        {
            get { return _plotWidth; }
            set { Set(() => PlotWidth, ref _plotWidth, value); }
        }

        /// <summary>
        /// SiteId is written to the Plot table too. It is a plain auto-property, so assigning it is
        /// not tracked as a change.
        /// </summary>
        [EntityMap, EntityMap("Plot")]
        public Guid SiteId { get; set; }

        /// <summary>
        /// This is an untracked auto-property, like PlotId and SiteId.
        /// </summary>
        [EntityMap]
        public Guid SiteVisitId { get; set; }

        private float? _smallTreeSubplotRadius;

        [EntityMap]
        public float? SmallTreeSubplotRadius
        {
            get { return _smallTreeSubplotRadius; }
            set { Set(() => SmallTreeSubplotRadius, ref _smallTreeSubplotRadius, value); }
        }

        private int? _stemMapBearingToPlotCenter;

        [EntityMap]
        public int? StemMapBearingToPlotCenter
        {
            get { return _stemMapBearingToPlotCenter; }
            set { Set(() => StemMapBearingToPlotCenter, ref _stemMapBearingToPlotCenter, value); }
        }

        private float? _stemMapOffsetDistance;

        [EntityMap]
        public float? StemMapOffsetDistance
        {
            get { return _stemMapOffsetDistance; }
            set { Set(() => StemMapOffsetDistance, ref _stemMapOffsetDistance, value); }
        }

        private int? _taggingSectorCount;

        [EntityMap]
        public int? TaggingSectorCount
        {
            get { return _taggingSectorCount; }
            set { Set(() => TaggingSectorCount, ref _taggingSectorCount, value); }
        }

        private int? _tieLineBearing;

        [EntityMap]
        public int? TieLineBearing
        {
            get { return _tieLineBearing; }
            set { Set(() => TieLineBearing, ref _tieLineBearing, value); }
        }

        private float? _tieLineDistance;

        [EntityMap]
        public float? TieLineDistance
        {
            get { return _tieLineDistance; }
            set { Set(() => TieLineDistance, ref _tieLineDistance, value); }
        }

        private Guid? _vriPlotMeasurementId;

        [EntityMap]
        public Guid? VriPlotMeasurementId
        {
            get { return _vriPlotMeasurementId; }
            set { Set(() => VriPlotMeasurementId, ref _vriPlotMeasurementId, value); }
        }

        private Guid? _locationId;

        [EntityMap]
        public Guid? LocationId
        {
            get { return _locationId; }
            set { Set(() => LocationId, ref _locationId, value); }
        }
        #endregion Primitive Properties

        #region Lazy Navigation Properties

        private IIdSelfTrackingCollection<CoarseWoodyDebrisPiece> _coarseWoodyDebrisPieces;

        public IIdSelfTrackingCollection<CoarseWoodyDebrisPiece> CoarseWoodyDebrisPieces
        {
            get { return _coarseWoodyDebrisPieces; }
            // SetObject is used for child objects and collections, in place of Set for scalar
            // values, so a reference swap goes through the base tracking class.
            set { SetObject(() => CoarseWoodyDebrisPieces, ref _coarseWoodyDebrisPieces, value); }
        }

        private Location _location;
        public Location Location
        {
            get { return _location; }
            set { SetObject(() => Location, ref _location, value); }
        }

        private IIdSelfTrackingCollection<PlotCorner> _plotCorners;

        public IIdSelfTrackingCollection<PlotCorner> PlotCorners
        {
            get { return _plotCorners; }
            set { SetObject(() => PlotCorners, ref _plotCorners, value); }
        }
        

        private Plot _plot;

        public Plot Plot
        {
            get { return _plot; }
            set { SetObject(() => Plot, ref _plot, value); }
        }

        private RangeMeasurement _rangeMeasurement;

        public RangeMeasurement RangeMeasurement
        {
            get { return _rangeMeasurement; }
            set { SetObject(() => RangeMeasurement, ref _rangeMeasurement, value); }
        }

        private IIdSelfTrackingCollection<ShrubTally> _shrubTallies;

        public IIdSelfTrackingCollection<ShrubTally> ShrubTallies
        {
            get { return _shrubTallies; }
            set { SetObject(() => ShrubTallies, ref _shrubTallies, value); }
        }

        private SiteEcosystemDescription _siteEcosystemDescription;

        public SiteEcosystemDescription SiteEcosystemDescription
        {
            get { return _siteEcosystemDescription; }
            set { SetObject(() => SiteEcosystemDescription, ref _siteEcosystemDescription, value); }
        }

        private IIdSelfTrackingCollection<SiteFeatureAssessment> _siteFeatureAssessments;

        public IIdSelfTrackingCollection<SiteFeatureAssessment> SiteFeatureAssessments
        {
            get { return _siteFeatureAssessments; }
            set { SetObject(() => SiteFeatureAssessments, ref _siteFeatureAssessments, value); }
        }

        private SiteVisit _siteVisit;

        public SiteVisit SiteVisit
        {
            get { return _siteVisit; }
            set { SetObject(() => SiteVisit, ref _siteVisit, value); }
        }

        private IIdSelfTrackingCollection<SmallTreeGridVm> _smallTreeGridVms;

        public IIdSelfTrackingCollection<SmallTreeGridVm> SmallTreeGridVms
        {
            get { return _smallTreeGridVms; }
            set { SetObject(() => SmallTreeGridVms, ref _smallTreeGridVms, value); }
        }

        private IIdSelfTrackingCollection<SmallTreeTally> _smallTreeTallies;

        public IIdSelfTrackingCollection<SmallTreeTally> SmallTreeTallies
        {
            get { return _smallTreeTallies; }
            set { SetObject(() => SmallTreeTallies, ref _smallTreeTallies, value); }
        }

        private SmallWoodyDebrisMeasurement _smallWoodyDebrisMeasurement;

        public SmallWoodyDebrisMeasurement SmallWoodyDebrisMeasurement
        {
            get { return _smallWoodyDebrisMeasurement; }
            set { SetObject(() => SmallWoodyDebrisMeasurement, ref _smallWoodyDebrisMeasurement, value); }
        }

        private IIdSelfTrackingCollection<SoilFeatureAssessment> _soilFeatureAssessments;

        public IIdSelfTrackingCollection<SoilFeatureAssessment> SoilFeatureAssessments
        {
            get { return _soilFeatureAssessments; }
            set { SetObject(() => SoilFeatureAssessments, ref _soilFeatureAssessments, value); }
        }

        private IIdSelfTrackingCollection<SoilSample> _soilSamples;

        public IIdSelfTrackingCollection<SoilSample> SoilSamples
        {
            get { return _soilSamples; }
            set { SetObject(() => SoilSamples, ref _soilSamples, value); }
        }

        private IIdSelfTrackingCollection<StumpTally> _stumpTallies;

        public IIdSelfTrackingCollection<StumpTally> StumpTallies
        {
            get { return _stumpTallies; }
            set { SetObject(() => StumpTallies, ref _stumpTallies, value); }
        }

        private IIdSelfTrackingCollection<StumpTallyVm> _stumpTallyVms;

        public IIdSelfTrackingCollection<StumpTallyVm> StumpTallyVms
        {
            get { return _stumpTallyVms; }
            set { SetObject(() => StumpTallyVms, ref _stumpTallyVms, value); }
        }

        private SuccessionHistory _successionHistory;

        public SuccessionHistory SuccessionHistory
        {
            get { return _successionHistory; }
            set { SetObject(() => SuccessionHistory, ref _successionHistory, value); }
        }

        private SuccessionInterpretation _successionInterpretation;

        public SuccessionInterpretation SuccessionInterpretation
        {
            get { return _successionInterpretation; }
            set { SetObject(() => SuccessionInterpretation, ref _successionInterpretation, value); }
        }

        private IIdSelfTrackingCollection<SurfaceSubstrate> _surfaceSubstrates;

        public IIdSelfTrackingCollection<SurfaceSubstrate> SurfaceSubstrates
        {
            get { return _surfaceSubstrates; }
            set { SetObject(() => SurfaceSubstrates, ref _surfaceSubstrates, value); }
        }

        private IIdSelfTrackingCollection<TreeDetailVm> _treeDetailVms;

        public IIdSelfTrackingCollection<TreeDetailVm> TreeDetailVms
        {
            get { return _treeDetailVms; }
            set { SetObject(() => TreeDetailVms, ref _treeDetailVms, value); }
        }

        private IIdSelfTrackingCollection<TreeMeasurement> _treeMeasurements;

        public IIdSelfTrackingCollection<TreeMeasurement> TreeMeasurements
        {
            get { return _treeMeasurements; }
            set { SetObject(() => TreeMeasurements, ref _treeMeasurements, value); }
        }

        private IIdSelfTrackingCollection<VegetativeLayerSummary> _vegetativeLayerSummaries;

        public IIdSelfTrackingCollection<VegetativeLayerSummary> VegetativeLayerSummaries
        {
            get { return _vegetativeLayerSummaries; }
            set { SetObject(() => VegetativeLayerSummaries, ref _vegetativeLayerSummaries, value); }
        }

        private IIdSelfTrackingCollection<VegetativePlotItem> _vegetativePlotItems;

        public IIdSelfTrackingCollection<VegetativePlotItem> VegetativePlotItems
        {
            get { return _vegetativePlotItems; }
            set { SetObject(() => VegetativePlotItems, ref _vegetativePlotItems, value); }
        }

        #endregion Lazy Navigation Properties

        /// <summary>
        /// Only these collections are created empty. SmallTreeGridVms, StumpTallyVms and the single
        /// child references stay null until they are assigned.
        /// </summary>
        public PlotMeasurement()
        {
            CoarseWoodyDebrisPieces = new IdSelfTrackingCollection<CoarseWoodyDebrisPiece>();
            PlotCorners = new IdSelfTrackingCollection<PlotCorner>();
            ShrubTallies = new IdSelfTrackingCollection<ShrubTally>();
            SiteFeatureAssessments = new IdSelfTrackingCollection<SiteFeatureAssessment>();
            SmallTreeTallies = new IdSelfTrackingCollection<SmallTreeTally>();
            SoilFeatureAssessments = new IdSelfTrackingCollection<SoilFeatureAssessment>();
            SoilSamples = new IdSelfTrackingCollection<SoilSample>();
            StumpTallies = new IdSelfTrackingCollection<StumpTally>();
            SurfaceSubstrates = new IdSelfTrackingCollection<SurfaceSubstrate>();
            TreeDetailVms = new IdSelfTrackingCollection<TreeDetailVm>();
            TreeMeasurements = new IdSelfTrackingCollection<TreeMeasurement>();
            VegetativeLayerSummaries = new IdSelfTrackingCollection<VegetativeLayerSummary>();
            VegetativePlotItems = new IdSelfTrackingCollection<VegetativePlotItem>();
        }

        /// Instances for concurrency and changed entity control -----------------
        public override IEnumerable<Guid> InstanceIds
        {
            // Builds the set of ids used for concurrency and changed-entity checks. Only three
            // measurement types add child ids; every other type, listed or not, returns just the
            // base ids.
            get
            {
                var ids = base.InstanceIds;

                switch (MeasurementType)
                {
                    // These types add nothing beyond the base ids. They are listed so the types
                    // handled on purpose are visible next to those that add child ids.
                    case PlotMeasurementType.AuxE:
                    case PlotMeasurementType.AuxN:
                    case PlotMeasurementType.AuxS:
                    case PlotMeasurementType.AuxW:
                    case PlotMeasurementType.ECO:
                    case PlotMeasurementType.HAM:
                    case PlotMeasurementType.RS:
                    case PlotMeasurementType.SH:
                    case PlotMeasurementType.SD:
                    case PlotMeasurementType.SFA:
                    case PlotMeasurementType.SHRUBT:
                    case PlotMeasurementType.SI:
                    case PlotMeasurementType.SLTT:
                    case PlotMeasurementType.STUMPT:
                    case PlotMeasurementType.TAS:
                    case PlotMeasurementType.TM:
                        break;
                    case PlotMeasurementType.CWD:
                        // For CWD, each debris piece's own Id joins the set, so an edit to any
                        // piece counts as a change to this measurement. ToList materialises the
                        // ids here, so later changes to the collection do not alter the returned
                        // set.
                        ids = ids.Concat(CoarseWoodyDebrisPieces.Select(cwd => cwd.Id)).ToList();
                        break;
                    case PlotMeasurementType.SWD:
                        // For SWD the child's InstanceIds are appended.
                        // SmallWoodyDebrisMeasurement is not created by the constructor, so it
                        // must be assigned before this getter runs for an SWD measurement.
                        ids = ids.Concat(SmallWoodyDebrisMeasurement.InstanceIds).ToList();
                        break;
                    case PlotMeasurementType.SURFS:
                        // For SURFS the collection's InstanceIds are appended rather than each
                        // item's Id, so whatever ids the collection reports are what get checked.
                        ids = ids.Concat(SurfaceSubstrates.InstanceIds).ToList();
                        break;
                    // Types not named above behave like the listed ones and add no child ids.
                    default:
                        break;
                }

                return ids;
            }
        }

        

        /// The app development, self tracking entities and this class doesn't really use database record states.
        /// Instead the developer needs to make sure the whole aggregate is taken care of. Which means child1 as well
        /// as child 2. This requires a little extra code in the must save method since some of the child lists only contain
        /// view models.
        public override bool MustSave
        {
            // The base check does not reach TreeDetailVms because those are view models. Any one
            // of them needing a save makes the whole aggregate need a save. TreeDetailVms must not
            // be null here, or Any will throw; SetUntrackedTreeDetailVms can leave it null if
            // given null.
            get { return base.MustSave || TreeDetailVms.Any(td => td.MustSave); }
        }

        /// <summary>
        /// Replaces TreeDetailVms without this swap being recorded as a change. Tracking is turned
        /// off on this entity and on the old collection, then each is restored only if it was on
        /// before.
        /// </summary>
        public void SetUntrackedTreeDetailVms(IIdSelfTrackingCollection<TreeDetailVm> trees)
        {
            //turn off tracking completely
            var mainTrackingState = TrackingOff();
            // Records whether the old collection was tracking. A null collection counts as not
            // tracked, so no TrackingOff or TrackingOn call is made on it.
            var treeTrackingState = TreeDetailVms != null && TreeDetailVms.Tracked;

            if (treeTrackingState)
                TreeDetailVms.TrackingOff();

            //set the value
            TreeDetailVms = null;

            // Clearing the property first means the new collection is always assigned from null,
            // even when the same instance is passed in again.
            TreeDetailVms = trees;

            // Tracking is turned on for the new collection only if the old one was tracked and the
            // new one is not null. A new collection that replaced an untracked one stays as it was
            // given.
            if (treeTrackingState && TreeDetailVms != null) TreeDetailVms.TrackingOn();
            // TrackingOff returned the earlier state. Restoring it only when it was on leaves an
            // entity that was already untracked still untracked.
            if (mainTrackingState) TrackingOn();
        }

        /// <summary>
        /// Reads a property by name without reflection. A null object gives null. The object must
        /// be a PlotMeasurement, or the cast throws InvalidCastException. Names must match property
        /// names exactly, including case.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object retValue = null;

            if (obj != null)
            {
                var data = (PlotMeasurement)obj;
                switch (name)
                {
                    case "Id":
                        retValue = data.Id;
                        break;
                    case "Category":
                        retValue = data.Category;
                        break;
                    case "PlotNumber":
                        retValue = data.PlotNumber;
                        break;
                    case "Plot":
                        retValue = data.Plot;
                        break;
                    case "PlotId":
                        retValue = data.PlotId;
                        break;
                    case "SiteId":
                        retValue = data.SiteId;
                        break;
                    case "Comments":
                        retValue = data.Comments;
                        break;
                    case "MeasurementStatus":
                        retValue = data.MeasurementStatus;
                        break;
                    case "PlotMeasurementId":
                        retValue = data.PlotMeasurementId;
                        break;
                    case "EfrUnitId":
                        retValue = data.EfrUnitId;
                        break;
                    case "GroundCallMeasure":
                        retValue = data.GroundCallMeasure;
                        break;
                    case "MeasurementDate":
                        retValue = data.MeasurementDate;
                        break;
                    case "SiteEcosystemDescription":
                        retValue = data.SiteEcosystemDescription;
                        break;
                    case "SiteVisit":
                        retValue = data.SiteVisit;
                        break;
                    case "SiteVisitId":
                        retValue = data.SiteVisitId;
                        break;
                    case "SoilSamples":
                        retValue = data.SoilSamples;
                        break;
                    case "TreeMeasurements":
                        retValue = data.TreeMeasurements;
                        break;
                    case "TreeDetailVms":
                        retValue = data.TreeDetailVms;
                        break;
                    case "MeasurementType":
                        retValue = data.MeasurementType;
                        // MeasurementType is an enum, so it comes back boxed. The same applies to
                        // Category and to the bool and nullable numeric values below, which box to
                        // null when they have no value.
                        break;
                    case "CoarseWoodyDebrisPieces":
                        retValue = data.CoarseWoodyDebrisPieces;
                        break;
                    case "VriPlotMeasurementId":
                        retValue = data.VriPlotMeasurementId;
                        break;
                    case "RangeMeasurement":
                        retValue = data.RangeMeasurement;
                        break;
                    case "SiteFeatureAssessments":
                        retValue = data.SiteFeatureAssessments;
                        break;
                    case "SmallTreeGridVms":
                        retValue = data.SmallTreeGridVms;
                        break;
                    case "SmallTreeTallies":
                        retValue = data.SmallTreeTallies;
                        break;
                    case "SmallWoodyDebrisMeasurement":
                        retValue = data.SmallWoodyDebrisMeasurement;
                        break;
                    case "SuccessionInterpretation":
                        retValue = data.SuccessionInterpretation;
                        break;
                    case "SuccessionHistory":
                        retValue = data.SuccessionHistory;
                        break;
                    case "SurfaceSubstrates":
                        retValue = data.SurfaceSubstrates;
                        break;
                    case "ShrubTallies":
                        retValue = data.ShrubTallies;
                        break;
                    case "SoilFeatureAssessments":
                        retValue = data.SoilFeatureAssessments;
                        break;
                    case "StumpTallyVms":
                        retValue = data.StumpTallyVms;
                        break;
                    case "StumpTallies":
                        retValue = data.StumpTallies;
                        break;
                    case "VegetativeLayerSummaries":
                        retValue = data.VegetativeLayerSummaries;
                        break;
                    case "VegetativePlotItems":
                        retValue = data.VegetativePlotItems;
                        break;
                    case "PlotDetailId":
                        retValue = data.PlotDetailId;
                        break;
                    case "AzimuthBoundarySplit":
                        retValue = data.AzimuthBoundarySplit;
                        break;
                    case "BasalAreaFactor":
                        retValue = data.BasalAreaFactor;
                        break;
                    case "IsCmiIpcWalkthrough":
                        retValue = data.IsCmiIpcWalkthrough;
                        break;
                    case "IsOutOfPolygon":
                        retValue = data.IsOutOfPolygon;
                        break;
                    case "Location":
                        retValue = data.Location;
                        break;
                    case "LocationId":
                        retValue = data.LocationId;
                        break;
                    case "IsVariableRadius":
                        retValue = data.IsVariableRadius;
                        break;
                    case "PartialPlotReason":
                        retValue = data.PartialPlotReason;
                        break;
                    case "PlotArea":
                        retValue = data.PlotArea;
                        break;
                    case "PlotAspect":
                        retValue = data.PlotAspect;
                        break;
                    case "PlotCorners":
                        retValue = data.PlotCorners;
                        break;
                    case "PlotElevation":
                        retValue = data.PlotElevation;
                        break;
                    case "PlotLength":
                        retValue = data.PlotLength;
                        break;
                    case "PlotRadius":
                        retValue = data.PlotRadius;
                        break;
                    case "PlotRadiusFactor":
                        retValue = data.PlotRadiusFactor;
                        break;
                    case "PlotSegment":
                        retValue = data.PlotSegment;
                        break;
                    case "PlotShape":
                        retValue = data.PlotShape;
                        break;
                    case "PlotSlope":
                        retValue = data.PlotSlope;
                        break;
                    case "PlotWidth":
                        retValue = data.PlotWidth;
                        break;
                    case "SmallTreeSubplotRadius":
                        retValue = data.SmallTreeSubplotRadius;
                        break;
                    case "StemMapBearingToPlotCenter":
                        retValue = data.StemMapBearingToPlotCenter;
                        break;
                    case "StemMapOffsetDistance":
                        retValue = data.StemMapOffsetDistance;
                        break;
                    case "TaggingSectorCount":
                        retValue = data.TaggingSectorCount;
                        break;
                    case "TieLineBearing":
                        retValue = data.TieLineBearing;
                        break;
                    case "TieLineDistance":
                        retValue = data.TieLineDistance;
                        break;

                    // An unknown name is passed to ProxyData.GetProxyOutOfRange. If that call
                    // returns, the result is null, the same as for a null object. Any new property
                    // that must be readable by name needs its own case here.
                    default:
                        ProxyData.GetProxyOutOfRange(name, data);
                        break;
                }
            }

            // The result is null both for a null object and for an unknown name once
            // GetProxyOutOfRange returns.
            return retValue;
        }
    }
}
