/*
 * Holds one plot measurement as a change-tracked entity whose class attributes spread it over the
 * Plot and PlotMeasurement tables. Scalar properties pass through the base Set with their own
 * name, and navigation properties pass through SetObject. The constructor fills most child
 * collections up front, so they start out non-null. InstanceIds adds child ids to the base ids
 * only for the woody-debris and substrate measurement types, and MustSave also asks each tree
 * detail view model. SetUntrackedTreeDetailVms swaps the tree list with tracking paused, and
 * GetProxy reads any property by its name string.
 */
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
    /// The row is described by two tables: Plot in position 1, inserted when missing and never
    /// deleted with a measurement, and PlotMeasurement in position 2.
    /// </summary>
    [Serializable]
    [Table("Plot", 1, SqlOperationMode.Never, SqlOperationMode.Try)]
    [Table("PlotMeasurement", 2)]
    [EntityMap("PlotMeasurement")]
    public class PlotMeasurement : CommentedIdSelfTracking, IMeasurementDate
    {
        #region Primitive Properties

        /// <summary>
        /// Each scalar property below keeps a private backing field and hands Set its name as a
        /// literal string, the new value and the field by reference, so renaming a property does
        /// not rename that string.
        /// </summary>
        private int? _azimuthBoundarySplit;

        [EntityMap]
        public int? AzimuthBoundarySplit
        {
            get { return _azimuthBoundarySplit; }
            set { Set("AzimuthBoundarySplit", value, ref _azimuthBoundarySplit); }
        }

        private float? _basalAreaFactor;

        [EntityMap]
        public float? BasalAreaFactor
        {
            get { return _basalAreaFactor; }
            set { Set("BasalAreaFactor", value, ref _basalAreaFactor); }
        }

        private PlotCategory _category;

        /// <summary>
        /// Category is the first of four properties with a second EntityMap naming Plot. The others
        /// are PlotId, PlotNumber and SiteId, and these are the values that this measurement shares
        /// with the Plot table row.
        /// </summary>
        [EntityMap, EntityMap("Plot")]
        [LookupSource("PlotCategory")]
        public PlotCategory Category
        {
            get { return _category; }
            set { Set("Category", value, ref _category); }
        }

        private string _efrUnitId;

        [EntityMap]
        public string EfrUnitId
        {
            get { return _efrUnitId; }
            set { Set("EfrUnitId", value, ref _efrUnitId); }
        }

        /// <summary>
        /// The backing field's name differs from its property's, but Set is given the property
        /// name, GroundCallMeasure, which is also the key that GetProxy answers to.
        /// </summary>
        private string _groundCallSource;

        [EntityMap]
        [LookupSource("GroundCallMeasure")]
        public string GroundCallMeasure
        {
            get { return _groundCallSource; }
            set { Set("GroundCallMeasure", value, ref _groundCallSource); }
        }

        private bool _isCmiIpcWalkthrough;

        [EntityMap]
        public bool IsCmiIpcWalkthrough
        {
            get { return _isCmiIpcWalkthrough; }
            set { Set("IsCmiIpcWalkthrough", value, ref _isCmiIpcWalkthrough); }
        }

        private bool _isOutOfPolygon;

        [EntityMap]
        public bool IsOutOfPolygon
        {
            get { return _isOutOfPolygon; }
            set { Set("IsOutOfPolygon", value, ref _isOutOfPolygon); }
        }

        private bool _isVariableRadius;

        [EntityMap]
        public bool IsVariableRadius
        {
            get { return _isVariableRadius; }
            set { Set("IsVariableRadius", value, ref _isVariableRadius); }
        }

        /// <summary>
        /// Nullable, so a measurement with no recorded date is held as null rather than as a
        /// default date.
        /// </summary>
        private DateTime? _measurementDate;

        [EntityMap]
        public DateTime? MeasurementDate
        {
            get { return _measurementDate; }
            set { Set("MeasurementDate", value, ref _measurementDate); }
        }

        private string _measurementStatus;

        [EntityMap]
        public string MeasurementStatus
        {
            get { return _measurementStatus; }
            set { Set("MeasurementStatus", value, ref _measurementStatus); }
        }

        /// <summary>
        /// MeasurementType is the only value that InstanceIds consults when it decides which child
        /// ids to add to the base ids.
        /// </summary>
        private PlotMeasurementType _measurementType;

        [LookupSource("PlotMeasurementType")]
        [EntityMap]
        public PlotMeasurementType MeasurementType
        {
            get { return _measurementType; }
            set { Set("MeasurementType", value, ref _measurementType); }
        }

        private string _partialPlotReason;

        [EntityMap]
        [LookupSource("PartialPlotReason")]
        public string PartialPlotReason
        {
            get { return _partialPlotReason; }
            set { Set("PartialPlotReason", value, ref _partialPlotReason); }
        }

        private float? _plotArea;

        [EntityMap]
        public float? PlotArea
        {
            get { return _plotArea; }
            set { Set("PlotArea", value, ref _plotArea); }
        }

        private int? _plotAspect;

        [EntityMap]
        public int? PlotAspect
        {
            get { return _plotAspect; }
            set { Set("PlotAspect", value, ref _plotAspect); }
        }

        /// <summary>
        /// An auto-property, so unlike the Set-backed properties, assigning it does not go through
        /// Set.
        /// </summary>
        [EntityMap]
        public Guid? PlotDetailId { get; set; }

        private int? _plotElevation;

        [EntityMap]
        public int? PlotElevation
        {
            get { return _plotElevation; }
            set { Set("PlotElevation", value, ref _plotElevation); }
        }

        /// <summary>
        /// The second EntityMap links this property to Plot under the name Id. It is an
        /// auto-property, so assigning it bypasses Set.
        /// </summary>
        [EntityMap, EntityMap("Plot", "Id")]
        public Guid? PlotId { get; set; }

        private float? _plotLength;

        [EntityMap]
        public float? PlotLength
        {
            get { return _plotLength; }
            set { Set("PlotLength", value, ref _plotLength); }
        }

        [EntityMap]
        public Guid? PlotMeasurementId { get; set; }

        private int? _plotNumber;

        /// <summary>
        /// Mapped on Plot under the name Number, while on this class it keeps the name PlotNumber,
        /// which is also its key in GetProxy.
        /// </summary>
        [EntityMap, EntityMap("Plot", "Number")]
        public int? PlotNumber
        {
            get { return _plotNumber; }
            set { Set("PlotNumber", value, ref _plotNumber); }
        }

        private float? _plotRadius;

        [EntityMap]
        public float? PlotRadius
        {
            get { return _plotRadius; }
            set { Set("PlotRadius", value, ref _plotRadius); }
        }

        private float? _plotRadiusFactor;

        [EntityMap]
        public float? PlotRadiusFactor
        {
            get { return _plotRadiusFactor; }
            set { Set("PlotRadiusFactor", value, ref _plotRadiusFactor); }
        }

        private string _plotSegment;

        [EntityMap]
        [LookupSource("PlotSegment")]
        public string PlotSegment
        {
            get { return _plotSegment; }
            set { Set("PlotSegment", value, ref _plotSegment); }
        }

        private string _plotShape;

        [EntityMap]
        [LookupSource("PlotShape")]
        public string PlotShape
        {
            get { return _plotShape; }
            set { Set("PlotShape", value, ref _plotShape); }
        }

        private int? _plotSlope;

        [EntityMap]
        public int? PlotSlope
        {
            get { return _plotSlope; }
            set { Set("PlotSlope", value, ref _plotSlope); }
        }

        private float? _plotWidth;

        [EntityMap]
        public float? PlotWidth
        {
            get { return _plotWidth; }
            set { Set("PlotWidth", value, ref _plotWidth); }
        }

        /// <summary>
        /// Non-nullable, unlike PlotId, and an auto-property. It is shared with Plot through the
        /// second EntityMap.
        /// </summary>
        [EntityMap, EntityMap("Plot")]
        public Guid SiteId { get; set; }

        /// <summary>
        /// Non-nullable auto-property, so it does not pass through Set either.
        /// </summary>
        [EntityMap]
        public Guid SiteVisitId { get; set; }

        private float? _smallTreeSubplotRadius;

        [EntityMap]
        public float? SmallTreeSubplotRadius
        {
            get { return _smallTreeSubplotRadius; }
            set { Set("SmallTreeSubplotRadius", value, ref _smallTreeSubplotRadius); }
        }

        private int? _stemMapBearingToPlotCenter;

        [EntityMap]
        public int? StemMapBearingToPlotCenter
        {
            get { return _stemMapBearingToPlotCenter; }
            set { Set("StemMapBearingToPlotCenter", value, ref _stemMapBearingToPlotCenter); }
        }

        private float? _stemMapOffsetDistance;

        [EntityMap]
        public float? StemMapOffsetDistance
        {
            get { return _stemMapOffsetDistance; }
            set { Set("StemMapOffsetDistance", value, ref _stemMapOffsetDistance); }
        }

        private int? _taggingSectorCount;

        [EntityMap]
        public int? TaggingSectorCount
        {
            get { return _taggingSectorCount; }
            set { Set("TaggingSectorCount", value, ref _taggingSectorCount); }
        }

        private int? _tieLineBearing;

        [EntityMap]
        public int? TieLineBearing
        {
            get { return _tieLineBearing; }
            set { Set("TieLineBearing", value, ref _tieLineBearing); }
        }

        private float? _tieLineDistance;

        [EntityMap]
        public float? TieLineDistance
        {
            get { return _tieLineDistance; }
            set { Set("TieLineDistance", value, ref _tieLineDistance); }
        }

        private Guid? _vriPlotMeasurementId;

        [EntityMap]
        public Guid? VriPlotMeasurementId
        {
            get { return _vriPlotMeasurementId; }
            set { Set("VriPlotMeasurementId", value, ref _vriPlotMeasurementId); }
        }

        private Guid? _locationId;

        [EntityMap]
        public Guid? LocationId
        {
            get { return _locationId; }
            set { Set("LocationId", value, ref _locationId); }
        }
        #endregion Primitive Properties

        #region Lazy Navigation Properties

        /// <summary>
        /// Navigation properties from here on use SetObject instead of Set, again with a literal
        /// property name.
        /// </summary>
        private IIdSelfTrackingCollection<CoarseWoodyDebrisPiece> _coarseWoodyDebrisPieces;

        public IIdSelfTrackingCollection<CoarseWoodyDebrisPiece> CoarseWoodyDebrisPieces
        {
            get { return _coarseWoodyDebrisPieces; }
            set { SetObject("CoarseWoodyDebrisPieces", value, ref _coarseWoodyDebrisPieces); }
        }

        /// <summary>
        /// Location and the scalar LocationId are separate members, and neither setter assigns the
        /// other.
        /// </summary>
        private Location _location;
        public Location Location
        {
            get { return _location; }
            set { SetObject("Location", value, ref _location); }
        }

        private IIdSelfTrackingCollection<PlotCorner> _plotCorners;

        public IIdSelfTrackingCollection<PlotCorner> PlotCorners
        {
            get { return _plotCorners; }
            set { SetObject("PlotCorners", value, ref _plotCorners); }
        }
        

        /// <summary>
        /// The Plot object is held apart from PlotId, and setting one does not change the other.
        /// </summary>
        private Plot _plot;

        public Plot Plot
        {
            get { return _plot; }
            set { SetObject("Plot", value, ref _plot); }
        }

        private RangeMeasurement _rangeMeasurement;

        public RangeMeasurement RangeMeasurement
        {
            get { return _rangeMeasurement; }
            set { SetObject("RangeMeasurement", value, ref _rangeMeasurement); }
        }

        private IIdSelfTrackingCollection<ShrubTally> _shrubTallies;

        public IIdSelfTrackingCollection<ShrubTally> ShrubTallies
        {
            get { return _shrubTallies; }
            set { SetObject("ShrubTallies", value, ref _shrubTallies); }
        }

        private SiteEcosystemDescription _siteEcosystemDescription;

        public SiteEcosystemDescription SiteEcosystemDescription
        {
            get { return _siteEcosystemDescription; }
            set { SetObject("SiteEcosystemDescription", value, ref _siteEcosystemDescription); }
        }

        private IIdSelfTrackingCollection<SiteFeatureAssessment> _siteFeatureAssessments;

        public IIdSelfTrackingCollection<SiteFeatureAssessment> SiteFeatureAssessments
        {
            get { return _siteFeatureAssessments; }
            set { SetObject("SiteFeatureAssessments", value, ref _siteFeatureAssessments); }
        }

        private SiteVisit _siteVisit;

        public SiteVisit SiteVisit
        {
            get { return _siteVisit; }
            set { SetObject("SiteVisit", value, ref _siteVisit); }
        }

        /// <summary>
        /// The constructor does not create this collection, so it stays null until it is assigned.
        /// </summary>
        private IIdSelfTrackingCollection<SmallTreeGridVm> _smallTreeGridVms;

        public IIdSelfTrackingCollection<SmallTreeGridVm> SmallTreeGridVms
        {
            get { return _smallTreeGridVms; }
            set { SetObject("SmallTreeGridVms", value, ref _smallTreeGridVms); }
        }

        private IIdSelfTrackingCollection<SmallTreeTally> _smallTreeTallies;

        public IIdSelfTrackingCollection<SmallTreeTally> SmallTreeTallies
        {
            get { return _smallTreeTallies; }
            set { SetObject("SmallTreeTallies", value, ref _smallTreeTallies); }
        }

        private SmallWoodyDebrisMeasurement _smallWoodyDebrisMeasurement;

        public SmallWoodyDebrisMeasurement SmallWoodyDebrisMeasurement
        {
            get { return _smallWoodyDebrisMeasurement; }
            set { SetObject("SmallWoodyDebrisMeasurement", value, ref _smallWoodyDebrisMeasurement); }
        }

        private IIdSelfTrackingCollection<SoilFeatureAssessment> _soilFeatureAssessments;

        public IIdSelfTrackingCollection<SoilFeatureAssessment> SoilFeatureAssessments
        {
            get { return _soilFeatureAssessments; }
            set { SetObject("SoilFeatureAssessments", value, ref _soilFeatureAssessments); }
        }

        private IIdSelfTrackingCollection<SoilSample> _soilSamples;

        public IIdSelfTrackingCollection<SoilSample> SoilSamples
        {
            get { return _soilSamples; }
            set { SetObject("SoilSamples", value, ref _soilSamples); }
        }

        private IIdSelfTrackingCollection<StumpTally> _stumpTallies;

        public IIdSelfTrackingCollection<StumpTally> StumpTallies
        {
            get { return _stumpTallies; }
            set { SetObject("StumpTallies", value, ref _stumpTallies); }
        }

        /// <summary>
        /// Also left null by the constructor, unlike its sibling StumpTallies, which gets an empty
        /// collection.
        /// </summary>
        private IIdSelfTrackingCollection<StumpTallyVm> _stumpTallyVms;

        public IIdSelfTrackingCollection<StumpTallyVm> StumpTallyVms
        {
            get { return _stumpTallyVms; }
            set { SetObject("StumpTallyVms", value, ref _stumpTallyVms); }
        }

        private SuccessionHistory _successionHistory;

        public SuccessionHistory SuccessionHistory
        {
            get { return _successionHistory; }
            set { SetObject("SuccessionHistory", value, ref _successionHistory); }
        }

        private SuccessionInterpretation _successionInterpretation;

        public SuccessionInterpretation SuccessionInterpretation
        {
            get { return _successionInterpretation; }
            set { SetObject("SuccessionInterpretation", value, ref _successionInterpretation); }
        }

        private IIdSelfTrackingCollection<SurfaceSubstrate> _surfaceSubstrates;

        public IIdSelfTrackingCollection<SurfaceSubstrate> SurfaceSubstrates
        {
            get { return _surfaceSubstrates; }
            set { SetObject("SurfaceSubstrates", value, ref _surfaceSubstrates); }
        }

        /// <summary>
        /// This collection feeds MustSave and is the one replaced by SetUntrackedTreeDetailVms.
        /// </summary>
        private IIdSelfTrackingCollection<TreeDetailVm> _treeDetailVms;

        public IIdSelfTrackingCollection<TreeDetailVm> TreeDetailVms
        {
            get { return _treeDetailVms; }
            set { SetObject("TreeDetailVms", value, ref _treeDetailVms); }
        }

        private IIdSelfTrackingCollection<TreeMeasurement> _treeMeasurements;

        public IIdSelfTrackingCollection<TreeMeasurement> TreeMeasurements
        {
            get { return _treeMeasurements; }
            set { SetObject("TreeMeasurements", value, ref _treeMeasurements); }
        }

        private IIdSelfTrackingCollection<VegetativeLayerSummary> _vegetativeLayerSummaries;

        public IIdSelfTrackingCollection<VegetativeLayerSummary> VegetativeLayerSummaries
        {
            get { return _vegetativeLayerSummaries; }
            set { SetObject("VegetativeLayerSummaries", value, ref _vegetativeLayerSummaries); }
        }

        private IIdSelfTrackingCollection<VegetativePlotItem> _vegetativePlotItems;

        public IIdSelfTrackingCollection<VegetativePlotItem> VegetativePlotItems
        {
            get { return _vegetativePlotItems; }
            set { SetObject("VegetativePlotItems", value, ref _vegetativePlotItems); }
        }

        #endregion Lazy Navigation Properties

        /// <summary>
        /// Assigns 13 empty collections through the property setters, so each goes through
        /// SetObject. SmallTreeGridVms, StumpTallyVms and every single-object navigation property
        /// stay null.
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
            get
            {
                // Starts from the base ids, and when a case below matches, child ids are appended
                // after them.
                var ids = base.InstanceIds;

                // A type not listed in any case falls into default and adds nothing, the same as
                // the explicitly listed types.
                switch (MeasurementType)
                {
                    // The sixteen types listed here contribute only the base ids.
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
                        // Adds one id per debris piece; for example, base ids {A} and three pieces
                        // give four ids, A first. ToList fixes the sequence at this moment, so
                        // pieces added afterwards are not reflected.
                        ids = ids.Concat(CoarseWoodyDebrisPieces.Select(cwd => cwd.Id)).ToList();
                        break;
                    case PlotMeasurementType.SWD:
                        // Uses the child measurement's own InstanceIds, which can cover more than
                        // the child's single id.
                        ids = ids.Concat(SmallWoodyDebrisMeasurement.InstanceIds).ToList();
                        break;
                    case PlotMeasurementType.SURFS:
                        // Takes the collection's InstanceIds rather than selecting each item's Id
                        // as the CWD case does.
                        ids = ids.Concat(SurfaceSubstrates.InstanceIds).ToList();
                        break;
                    default:
                        break;
                }

                // When no case appended anything, this is the base enumerable itself, not a copied
                // list.
                return ids;
            }
        }

        

        /// The app development, self tracking entities and this class doesn't really use database record states.
        /// Instead the developer needs to make sure the whole aggregate is taken care of. Which means child1 as well
        /// as child 2. This requires a little extra code in the must save method since some of the child lists only contain
        /// view models.
        public override bool MustSave
        {
            // Any short-circuits, so the view models are scanned only when the base reports
            // nothing to save. An empty TreeDetailVms leaves the result equal to base.MustSave,
            // and the first view model that must save ends the scan with true.
            get { return base.MustSave || TreeDetailVms.Any(td => td.MustSave); }
        }

        /// <summary>
        /// Replaces the tree detail list without the change being tracked, then restores tracking
        /// to what it was. The new list gets tracking turned on only if the old list had it.
        /// </summary>
        public void SetUntrackedTreeDetailVms(IIdSelfTrackingCollection<TreeDetailVm> trees)
        {
            //turn off tracking completely
            var mainTrackingState = TrackingOff();
            // TrackingOff returns the previous tracking state of this object so that it can be
            // restored at the end. The old list's state is captured before anything changes, and a
            // null list counts as untracked.
            var treeTrackingState = TreeDetailVms != null && TreeDetailVms.Tracked;

            // Tracking is switched off on the outgoing list before it is detached.
            if (treeTrackingState)
                TreeDetailVms.TrackingOff();

            //set the value
            TreeDetailVms = null;

            // This assignment follows the assignment of null on the line above, so the setter
            // always sees a change from null, even when trees is the instance already held.
            TreeDetailVms = trees;

            // The incoming list's own earlier tracking state is not consulted. It is turned on
            // only when the outgoing list was tracked, and null is skipped.
            if (treeTrackingState && TreeDetailVms != null) TreeDetailVms.TrackingOn();
            // Tracking is restored only if it was on before, so a caller that had already disabled
            // tracking finds it still off.
            if (mainTrackingState) TrackingOn();
        }

        /// <summary>
        /// Maps a property name to the value held on a PlotMeasurement and returns it boxed as
        /// object. It covers every property declared here plus the base Id and Comments.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object retValue = null;

            // A null obj skips the lookup and returns null.
            if (obj != null)
            {
                // A direct cast, so an object of any other type throws InvalidCastException
                // instead of returning null.
                var data = (PlotMeasurement)obj;
                // Matching is an exact, case-sensitive comparison of strings, so "plotid" falls to
                // default rather than to PlotId.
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
                    // Comments is not declared in this class; its value is read from the base.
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

                    default:
                        // Unknown names are passed to ProxyData.GetProxyOutOfRange together with
                        // the object. If that call returns, retValue is still null.
                        ProxyData.GetProxyOutOfRange(name, data);
                        break;
                }
            }

            // A null here can mean a null object, an unknown name or a property that is itself
            // null, and the caller cannot tell these apart from the result.
            return retValue;
        }
    }
}
