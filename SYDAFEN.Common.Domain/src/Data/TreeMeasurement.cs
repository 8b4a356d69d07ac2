using System;
using System.Linq;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Data
{
    /// <summary>
    /// Scalar properties carry EntityMap for storage. The child collections and PlotMeasurement
    /// carry none, so they are reached only through their own setters and GetProxy.
    /// </summary>
    [Serializable]
    [EntityMap("TreeMeasurement")]
    public class TreeMeasurement : CommentedIdSelfTracking
    {
        private int? _ageCoreMissedYears;
        private int? _ageCoreMissedYearsLab;
        private int? _ageCorrection;
        private string _ageMeasure;
        private float? _ageMeasurementHeight;
        private string _ageSource;
        private int? _azimuth;
        private int? _boringAge;
        private string _crownClass;
        private float? _diameter;
        private float? _diameterAtBoringHeight;
        private float? _diameterMeasurementHeight;
        private string _diameterSource;
        private float? _distance;
        private bool _hasSpiralGrain;
        private string _heightCrownSource;
        private string _heightDiameterCurveUse;
        private string _heightSource;
        private float? _heightToLeaningTip;
        private int? _heightToLiveCrown;
        private bool _isBenchmarkAge;
        /// <summary>
        /// This is held as a lookup string, not a bool, despite the Is prefix. IsPlanted and the
        /// IsSuitableFor fields are held the same way.
        /// </summary>
        private string _isBrokenTop;
        private bool _isExtraTree;
        private bool _isFallingHazard;
        private bool _isLeadingSpeciesTree;
        /// <summary>
        /// This is nullable, unlike most flags, so null means "not recorded" rather than false. The
        /// same applies to IsOutOfPlot and WasAged.
        /// </summary>
        private bool? _isNetVolumeAdjustmentFactorTree;
        private bool _isOtherTree;
        private bool? _isOutOfPlot;
        private string _isPlanted;
        private bool _isRandomTree;
        private bool _isRepresentativeAge;
        private bool _isRepresentativeDiameter;
        private bool _isResidual;
        private bool _isSecondSpeciesTree;
        private string _isSuitableForAge;
        private string _isSuitableForHeight;
        private string _isSuitableForSiteIndex;
        private bool _isTopHeightTree;
        private bool _isVeteran;
        private string _layer;
        private int? _leaningTreeBearing;
        private int? _liveCrownPercent;
        private IIdSelfTrackingCollection<LogAssessment> _logAssessments;
        private string _measurementAnomaly;
        private int? _microscopeAge;
        private int? _nearTreeNumber;
        private Guid _plotId;
        private PlotMeasurement _plotMeasurement;
        private Guid _plotMeasurementId;
        private PlotMeasurementType _plotMeasurementType;
        private float? _proratedLength;
        private int? _proratedRingCount;
        private int? _remainingBarkPercent;
        private bool _requiredVerticalDistanceMeasurement;
        private float? _siteIndex;
        private int? _siteSectorNumber;
        private Guid _siteVisitId;
        private int? _slope;
        private float? _slopeDistance;
        private string _species;
        private bool _speciesWasChanged;
        private bool _tagIsMissing;
        private int? _taggingSectorNumber;
        private int? _totalAge;
        private float? _totalHeight;
        private string _treeClass;
        private IIdSelfTrackingCollection<TreeDamage> _treeDamages;
        private string _treeDetailComments;
        private Guid? _treeDetailId;
        private string _treeExtant;
        private Guid _treeId;
        private IIdSelfTrackingCollection<TreeLossIndicator> _treeLossIndicators;
        private Guid? _treeMeasurementId;
        private int? _treeNumber;
        private string _treeStance;
        private string _treeSuppression;
        private Guid? _vriTreeMeasurementId;
        private string _walkthroughTree;
        private bool? _wasAged;
        private string _barkRetention;
        private string _crownCondition;
        private string _woodCondition;
        private string _distanceTarget;

        /// <summary>
        /// Turns tracking off while the child collections are created, so a fresh instance does not
        /// start with those assignments recorded as changes. TrackingOn must come last: a property
        /// set before it is not tracked, and a property set after it is.
        /// </summary>
        public TreeMeasurement()
        {
            this.TrackingOff();
            LogAssessments = new IdSelfTrackingCollection<LogAssessment>();
            TreeDamages = new IdSelfTrackingCollection<TreeDamage>();
            TreeLossIndicators = new IdSelfTrackingCollection<TreeLossIndicator>();
            this.TrackingOn();
        }

        /// <summary>
        /// Sum of age core missed years
        /// </summary>
        [EntityMap]
        public int? AgeCoreMissedYears
        {
            get { return _ageCoreMissedYears; }
            set { Set(nameof(AgeCoreMissedYears), value, ref _ageCoreMissedYears); }
        }

        /// <summary>
        /// Age core missed years in the lab for tree age
        /// </summary>
        [EntityMap]
        public int? AgeCoreMissedYearsLab
        {
            get { return _ageCoreMissedYearsLab; }
            set { Set(nameof(AgeCoreMissedYearsLab), value, ref _ageCoreMissedYearsLab); }
        }

        /// <summary>
        /// The correction applied for the coring height
        /// </summary>
        [EntityMap]
        public int? AgeCorrection
        {
            get { return _ageCorrection; }
            set { Set(nameof(AgeCorrection), value, ref _ageCorrection); }
        }

        /// <summary>
        /// The age measure from the visit table
        /// </summary>
        [LookupSource("AgeMeasure")]
        [EntityMap]
        public string AgeMeasure
        {
            get { return _ageMeasure; }
            set { Set(nameof(AgeMeasure), value, ref _ageMeasure); }
        }

        /// <summary>
        /// The age at which the tree age is measured for the tree
        /// </summary>
        [EntityMap]
        public float? AgeMeasurementHeight
        {
            get { return _ageMeasurementHeight; }
            set { Set(nameof(AgeMeasurementHeight), value, ref _ageMeasurementHeight); }
        }

        /// <summary>
        /// The source for the age for the tree
        /// </summary>
        [LookupSource("AgeSource")]
        [EntityMap]
        public string AgeSource
        {
            get { return _ageSource; }
            set { Set(nameof(AgeSource), value, ref _ageSource); }
        }

        /// <summary>
        /// Calculated. Stores the Azimuth direction for Prism tree meaurements, and collect near trees (0 - 360) 
        /// </summary>
        [EntityMap("TreeMeasurement", "Azimuth")]
        public int? Azimuth
        {
            get { return _azimuth; }
            set
            {
                Set(nameof(Azimuth), value, ref _azimuth);
            }
        }

        /// <summary>
        /// How much bark is retained on the tree. An enum where 10 is bark sloughing off, 9 is loose bark, and 1 is not bark on the tree.
        ///Used to help determine the tree age
        /// </summary>
        [LookupSource("BarkRetention")]
        [EntityMap]
        public string BarkRetention
        {
            get { return _barkRetention; }
            set
            {
                Set(nameof(BarkRetention), value, ref _barkRetention);
            }
        }

        /// <summary>
        /// The computed age of the boring height.
        /// The age measurement height - core height = boring height
        /// </summary>
        [EntityMap]
        public int? BoringAge
        {
            get { return _boringAge; }
            set { Set(nameof(BoringAge), value, ref _boringAge); }
        }

        /// <summary>
        /// The crown class on the tree. 1 is free-growing, 2 is lower crown class but with living branches in the crown, and 3 is lower crown class and lacking branches in the crown
        /// </summary>
        [LookupSource("CrownClass")]
        [EntityMap]
        public string CrownClass
        {
            get { return _crownClass; }
            set
            {
                Set(nameof(CrownClass), value, ref _crownClass);
            }
        }

        [LookupSource("CrownCondition")]
        [EntityMap]
        public string CrownCondition
        {
            get { return _crownCondition; }
            set { Set(nameof(CrownCondition), value, ref _crownCondition); }
        }

        /// <summary>
        /// Tree Diameter
        /// </summary>
        [EntityMap]
        public float? Diameter
        {
            get { return _diameter; }
            set
            {
                Set(nameof(Diameter), value, ref _diameter);
            }
        }

        /// <summary>
        /// The diameter of the tree at boring height.
        /// For example, if the diameter measured at 1.3 meters then this is diameter for the exact height the core was taken.
        /// </summary>
        [EntityMap]
        public float? DiameterAtBoringHeight
        {
            get { return _diameterAtBoringHeight; }
            set { Set(nameof(DiameterAtBoringHeight), value, ref _diameterAtBoringHeight); }
        }

        /// <summary>
        /// Height from the base of the ground to the location of the diameter measurement
        /// </summary>
        [EntityMap]
        public float? DiameterMeasurementHeight
        {
            get { return _diameterMeasurementHeight; }
            set
            {
                Set(nameof(DiameterMeasurementHeight), value, ref _diameterMeasurementHeight);
            }
        }

        /// <summary>
        /// The source of the diameter used in calculations
        /// </summary>
        [LookupSource("DiameterSource")]
        [EntityMap]
        public string DiameterSource
        {
            get { return _diameterSource; }
            set
            {
                Set(nameof(DiameterSource), value, ref _diameterSource);
            }
        }

        /// <summary>
        /// As a distance measurement, this is the slope or DistanceVertical distance.
        /// As an area measurement, this is the total radius (i.e., the sum of the horizontal radius of the expanded and base measurements after any distance corrections).
        /// </summary>
        [EntityMap]
        public float? Distance
        {
            get
            {
                return _distance;
            }
            set
            {
                Set(nameof(Distance), value, ref _distance);
            }
        }

        [EntityMap]
        [LookupSource("DistanceTarget")]
        public string DistanceTarget
        {
            get { return _distanceTarget; }
            set { Set(nameof(DistanceTarget), value, ref _distanceTarget); }
        }

        /// <summary>
        /// Short for spiral grain. True if the tree has rotational wood
        /// </summary>
        [EntityMap]
        public bool HasSpiralGrain
        {
            get { return _hasSpiralGrain; }
            set { Set(nameof(HasSpiralGrain), value, ref _hasSpiralGrain); }
        }

        /// <summary>
        /// The source of the tree crown height. The longest crown length is also required with this value. If the whole tree can be measured, this is from ground to live crown. If only
        /// part of the tree is measured, this is from the minimum height to live crown length.
        /// </summary>
        [LookupSource("HeightCrownSource")]
        [EntityMap]
        public string HeightCrownSource
        {
            get { return _heightCrownSource; }
            set { Set(nameof(HeightCrownSource), value, ref _heightCrownSource); }
        }

        /// <summary>
        /// The options of what C/D height to use. Default is Neither
        /// </summary>
        [LookupSource("HeightDiameterCurveUse")]
        [EntityMap]
        public string HeightDiameterCurveUse
        {
            get { return _heightDiameterCurveUse; }
            set { Set(nameof(HeightDiameterCurveUse), value, ref _heightDiameterCurveUse); }
        }

        /// <summary>
        /// The source of the height measurement
        /// </summary>
        [LookupSource("HeightSource")]
        [EntityMap]
        public string HeightSource
        {
            get { return _heightSource; }
            set
            {
                Set(nameof(HeightSource), value, ref _heightSource);
            }
        }

        /// <summary>
        /// The height from the base of the tree to the top of tree when leaning 
        /// </summary>
        [EntityMap]
        public float? HeightToLeaningTip
        {
            get { return _heightToLeaningTip; }
            set { Set(nameof(HeightToLeaningTip), value, ref _heightToLeaningTip); }
        }

        /// <summary>
        /// The height from the base of the tree to the end of live foliage on the tree
        /// </summary>
        [EntityMap]
        public int? HeightToLiveCrown
        {
            get { return _heightToLiveCrown; }
            set { Set(nameof(HeightToLiveCrown), value, ref _heightToLiveCrown); }
        }

        /// <summary>
        /// True if this tree has been measured but was not counted as a sample tree
        /// </summary>
        [EntityMap]
        public bool IsBenchmarkAge
        {
            get { return _isBenchmarkAge; }
            set { Set(nameof(IsBenchmarkAge), value, ref _isBenchmarkAge); }
        }

        /// <summary>
        ///  Any top damage to the tree, such as top healed or simply broken tops. 0 = healthy / no damage, 1 = broken top or major damage / old or healed 
        /// </summary>
        [EntityMap]
        public string IsBrokenTop
        {
            get { return _isBrokenTop; }
            set { Set(nameof(IsBrokenTop), value, ref _isBrokenTop); }
        }

        /// <summary>
        /// True if the tree is present to help the sample tree taller than the crown closure threshold
        /// </summary>
        [EntityMap]
        public bool IsExtraTree
        {
            get { return _isExtraTree; }
            set { Set(nameof(IsExtraTree), value, ref _isExtraTree); }
        }

        /// <summary>
        /// True if the tree is in a condition that might fall over and present a hazard
        /// </summary>
        [EntityMap]
        public bool IsFallingHazard
        {
            get { return _isFallingHazard; }
            set { Set(nameof(IsFallingHazard), value, ref _isFallingHazard); }
        }

        /// <summary>
        /// True if this tree species is the most common tree species in the stand
        /// </summary>
        [EntityMap]
        public bool IsLeadingSpeciesTree
        {
            get { return _isLeadingSpeciesTree; }
            set { Set(nameof(IsLeadingSpeciesTree), value, ref _isLeadingSpeciesTree); }
        }

        /// <summary>
        /// True if this tree is used to calculate the the net volume adjustment factor (SIT, DBH, NCD, VPA01 )
        /// </summary>
        [EntityMap]
        public bool? IsNetVolumeAdjustmentFactorTree
        {
            get { return _isNetVolumeAdjustmentFactorTree; }
            set { Set(nameof(IsNetVolumeAdjustmentFactorTree), value, ref _isNetVolumeAdjustmentFactorTree); }
        }

        /// <summary>
        /// True if it is a secondary species tree in the accessory table 
        /// </summary>
        [EntityMap]
        public bool IsOtherTree
        {
            get { return _isOtherTree; }
            set { Set(nameof(IsOtherTree), value, ref _isOtherTree); }
        }

        /// <summary>
        /// True if the tree is not planted and is located more than the  necessary distance from plot layout line
        /// </summary>
        [EntityMap]
        public bool? IsOutOfPlot
        {
            get { return _isOutOfPlot; }
            set { Set(nameof(IsOutOfPlot), value, ref _isOutOfPlot); }
        }

        /// <summary>
        /// Tree was natural or plated
        /// </summary>
        [EntityMap]
        public string IsPlanted
        {
            get { return _isPlanted; }
            set { Set(nameof(IsPlanted), value, ref _isPlanted); }
        }

        /// <summary>
        /// True if the tree was a random or regular sample tree, used in the VRI table
        /// </summary>
        [EntityMap]
        public bool IsRandomTree
        {
            get { return _isRandomTree; }
            set { Set(nameof(IsRandomTree), value, ref _isRandomTree); }
        }

        /// <summary>
        /// True if this tree is a good representation of the age (present the most often)
        /// </summary>
        [EntityMap]
        public bool IsRepresentativeAge
        {
            get { return _isRepresentativeAge; }
            set { Set(nameof(IsRepresentativeAge), value, ref _isRepresentativeAge); }
        }

        /// <summary>
        /// True if this tree is a good representation of the stand diameter (present the most often)
        /// </summary>
        [EntityMap]
        public bool IsRepresentativeDiameter
        {
            get { return _isRepresentativeDiameter; }
            set { Set(nameof(IsRepresentativeDiameter), value, ref _isRepresentativeDiameter); }
        }

        /// <summary>
        /// True if this tree qualifies as residual standing stock 
        /// </summary>
        [EntityMap]
        public bool IsResidual
        {
            get { return _isResidual; }
            set { Set(nameof(IsResidual), value, ref _isResidual); }
        }

        /// <summary>
        /// True if this is a secondary species tree in the SecondSpTreeMeasurement table
        /// </summary>
        [EntityMap]
        public bool IsSecondSpeciesTree
        {
            get { return _isSecondSpeciesTree; }
            set { Set(nameof(IsSecondSpeciesTree), value, ref _isSecondSpeciesTree); }
        }

        /// <summary>
        /// Suitable for age th represents the 6 field SUITABLE: if the tree meets the following criteria: X on SINGLE STEM, no on REJECT, and X - D in Calculation Comments; SITUATION 1 - X as well if X on 
        ///FORKED / BROKEN, no on REJECT, X in HEIGHT TO LIVE CROWN and NCD or NCD > 0 in Calculation Comments; AND SITUATION 2 - X if X on FORKED / BROKEN, no on REJECT, BUT no in 
        ///HEIGHT TO LIVE CROWN and NCD or NCD = 0 in Calculation Comments. Calculation Comments error message return 
        /// </summary>
        [EntityMap]
        public string IsSuitableForAge
        {
            get { return _isSuitableForAge; }
            set { Set(nameof(IsSuitableForAge), value, ref _isSuitableForAge); }
        }

        /// <summary>
        /// The suitable for height th represents the 4 field SUITABLE: if the tree meets the following criteria: " X on SINGLE STEM, FORKED, BROKEN, COMPLETE SKELETON"; " no on REJECT"; " X in one or more of 1.3M, KAPLAN,    KRAMER"; and Calculation Comments 
        /// </summary>
        [EntityMap]
        public string IsSuitableForHeight
        {
            get { return _isSuitableForHeight; }
            set { Set(nameof(IsSuitableForHeight), value, ref _isSuitableForHeight); }
        }

        /// <summary>
        /// Suitable for site index th represents the field SUITABLE1 relate to Site Index : if the tree meets the following criteria:" X on SINGLE STEM " and NO on REJECT" and "X - D" in Calculation Comments 
        /// </summary>
        [EntityMap]
        public string IsSuitableForSiteIndex
        {
            get { return _isSuitableForSiteIndex; }
            set { Set(nameof(IsSuitableForSiteIndex), value, ref _isSuitableForSiteIndex); }
        }

        /// <summary>
        /// True if this tree is one of the site index sample trees in an uneven aged stand
        /// </summary>
        [EntityMap]
        public bool IsTopHeightTree
        {
            get { return _isTopHeightTree; }
            set { Set(nameof(IsTopHeightTree), value, ref _isTopHeightTree); }
        }

        /// <summary>
        /// True if the tree is a pre-existing tree, before the major stand establishment event (such as a wildifre stand regeneration)
        /// </summary>
        [EntityMap]
        public bool IsVeteran
        {
            get { return _isVeteran; }
            set { Set(nameof(IsVeteran), value, ref _isVeteran); }
        }

        /// <summary>
        /// Used for multipleLayered site tress to idelify the canopy Layer that a tree occurs in
        /// </summary>
        [EntityMap]
        [LookupSource("Layer")]
        public string Layer
        {
            get { return _layer; }
            set { Set(nameof(Layer), value, ref _layer); }
        }

        [EntityMap]
        public int? LeaningTreeBearing
        {
            get { return _leaningTreeBearing; }
            set { Set(nameof(LeaningTreeBearing), value, ref _leaningTreeBearing); }
        }

        /// <summary>
        /// The percentage of the total height of the tree that has live canopy (i.e., the ratio of crown length to total height)
        /// </summary>
        [EntityMap]
        public int? LiveCrownPercent
        {
            get { return _liveCrownPercent; }
            set { Set(nameof(LiveCrownPercent), value, ref _liveCrownPercent); }
        }

        /// <summary>
        /// Child log records for this tree. SetObject tracks replacing the whole collection.
        /// HasAnyVriTreeMeasurements treats a non-empty collection as entered follow-up data.
        /// </summary>
        public IIdSelfTrackingCollection<LogAssessment> LogAssessments
        {
            get { return _logAssessments; }
            set { SetObject(nameof(LogAssessments), value, ref _logAssessments); }
        }

        /// <summary>
        /// Used to flag when a tree does not have a standard measurement methodology 
        /// </summary>
        /// <remarks>
        /// 4 = Only percent slough measured
        /// 5 = Fire scar, bearing tree, or other special tree
        /// </remarks>
        [LookupSource("MeasurementAnomaly")]
        [EntityMap]
        public string MeasurementAnomaly
        {
            get { return _measurementAnomaly; }
            set { Set(nameof(MeasurementAnomaly), value, ref _measurementAnomaly); }
        }

        /// <summary>
        /// The tree age measured with the use of a microscope
        /// </summary>
        [EntityMap]
        public int? MicroscopeAge
        {
            get { return _microscopeAge; }
            set { Set(nameof(MicroscopeAge), value, ref _microscopeAge); }
        }

        /// <summary>
        /// The value of a near tree located nearest the CELL center
        /// </summary>
        [EntityMap]
        public int? NearTreeNumber
        {
            get { return _nearTreeNumber; }
            set { Set(nameof(NearTreeNumber), value, ref _nearTreeNumber); }
        }

        [EntityMap]
        public Guid PlotId
        {
            get { return _plotId; }
            set { Set(nameof(PlotId), value, ref _plotId); }
        }

        /// <summary>
        /// The plot measurement this tree belongs to
        /// </summary>
        public PlotMeasurement PlotMeasurement
        {
            // Navigation object with no EntityMap attribute. PlotMeasurementId is the mapped key,
            // and it is held in a separate field, so nothing in this class keeps the two in step.
            get { return _plotMeasurement; }
            set { SetObject(nameof(PlotMeasurement), value, ref _plotMeasurement); }
        }

        [EntityMap]
        public Guid PlotMeasurementId
        {
            get { return _plotMeasurementId; }
            set { Set(nameof(PlotMeasurementId), value, ref _plotMeasurementId); }
        }

        [EntityMap]
        public PlotMeasurementType PlotMeasurementType
        {
            get { return _plotMeasurementType; }
            set { Set(nameof(PlotMeasurementType), value, ref _plotMeasurementType); }
        }

        /// <summary>
        /// The length of each block of rings. The block size corisponds to the ProratedRingCount 
        /// </summary>
        [EntityMap]
        public float? ProratedLength
        {
            get { return _proratedLength; }
            set { Set(nameof(ProratedLength), value, ref _proratedLength); }
        }

        /// <summary>
        /// Number of rings in a block of rings. 
        /// </summary>
        [EntityMap]
        public int? ProratedRingCount
        {
            get { return _proratedRingCount; }
            set { Set(nameof(ProratedRingCount), value, ref _proratedRingCount); }
        }

        /// <summary>
        /// Percentage of Bark remained
        /// </summary>
        [EntityMap]
        public int? RemainingBarkPercent
        {
            get { return _remainingBarkPercent; }
            set { Set(nameof(RemainingBarkPercent), value, ref _remainingBarkPercent); }
        }

        [EntityMap]
        public bool RequiredVerticalDistanceMeasurement
        {
            get { return _requiredVerticalDistanceMeasurement; }
            set { Set(nameof(RequiredVerticalDistanceMeasurement), value, ref _requiredVerticalDistanceMeasurement); }
        }

        [EntityMap]
        public float? SiteIndex
        {
            get { return _siteIndex; }
            set
            {
                Set(nameof(SiteIndex), value, ref _siteIndex);
            }
        }

        /// <summary>
        /// DEPRECATED
        /// </summary>
        [EntityMap]
        public int? SiteSectorNumber
        {
            get { return _siteSectorNumber; }
            set { Set(nameof(SiteSectorNumber), value, ref _siteSectorNumber); }
        }

        [EntityMap]
        public Guid SiteVisitId
        {
            get { return _siteVisitId; }
            set { Set(nameof(SiteVisitId), value, ref _siteVisitId); }
        }

        /// <summary>
        /// The adjustment to the diameter of the tree calculated using the slope correction factor, the 0.5 m factor, and horizontal distance correction factor (if necessary). 
        /// </summary>
        [EntityMap]
        public int? Slope
        {
            get { return _slope; }
            set { Set(nameof(Slope), value, ref _slope); }
        }

        [EntityMap]
        public float? SlopeDistance
        {
            get { return _slopeDistance; }
            set { Set(nameof(SlopeDistance), value, ref _slopeDistance); }
        }

        [LookupSource("TreeSpecies")]
        [EntityMap]
        public string Species
        {
            get { return _species; }
            set
            {
                Set(nameof(Species), value, ref _species);
            }
        }

        /// <summary>
        /// True if the species of this tree was different from the last tree in the sector
        /// </summary>
        [EntityMap]
        public bool SpeciesWasChanged
        {
            get { return _speciesWasChanged; }
            set { Set(nameof(SpeciesWasChanged), value, ref _speciesWasChanged); }
        }

        [EntityMap]
        public bool TagIsMissing
        {
            get { return _tagIsMissing; }
            set { Set(nameof(TagIsMissing), value, ref _tagIsMissing); }
        }

        /// <summary>
        /// DEPRECATED
        /// </summary>
        [EntityMap]
        public int? TaggingSectorNumber
        {
            get { return _taggingSectorNumber; }
            set { Set(nameof(TaggingSectorNumber), value, ref _taggingSectorNumber); }
        }

        [EntityMap]
        public int? TotalAge
        {
            get { return _totalAge; }
            set
            {
                Set(nameof(TotalAge), value, ref _totalAge);
            }
        }

        [EntityMap]
        public float? TotalHeight
        {
            get { return _totalHeight; }
            set
            {
                Set(nameof(TotalHeight), value, ref _totalHeight);
            }
        }

        /// <summary>
        /// The position of a tree with respect to the other trees in a stand.
        /// Found in the Common Tree Section of PEP
        /// 1 = Co-Dominant tree
        /// 2 = Emergent tree
        /// 3 = Understory tree
        /// 4 = Others
        /// </summary>
        [LookupSource("TreeClass")]
        [EntityMap]
        public string TreeClass
        {
            get { return _treeClass; }
            set { Set(nameof(TreeClass), value, ref _treeClass); }
        }

        /// <summary>
        /// Child damage records, created empty by the constructor and replaced as a whole through
        /// SetObject.
        /// </summary>
        public IIdSelfTrackingCollection<TreeDamage> TreeDamages
        {
            get { return _treeDamages; }
            set { SetObject(nameof(TreeDamages), value, ref _treeDamages); }
        }

        [EntityMap]
        public string TreeDetailComments
        {
            get { return _treeDetailComments; }
            set { Set(nameof(TreeDetailComments), value, ref _treeDetailComments); }
        }

        /// <summary>
        /// The assoicated id for this tree detail from forward growth tracks.
        /// </summary>
        [EntityMap]
        public Guid? TreeDetailId
        {
            get { return _treeDetailId; }
            set { Set(nameof(TreeDetailId), value, ref _treeDetailId); }
        }

        /// <summary>
        /// RESIDUAL 
        /// DEAD ANTE MORTEM 
        /// LIVING 
        /// DEAD RECENT
        /// TALLY LOST
        /// ARTEFACT
        /// </summary>
        [LookupSource("TreeExtant")]
        [EntityMap]
        public string TreeExtant
        {
            get { return _treeExtant; }
            set { Set(nameof(TreeExtant), value, ref _treeExtant); }
        }

        [EntityMap]
        public Guid TreeId
        {
            get { return _treeId; }
            set { Set(nameof(TreeId), value, ref _treeId); }
        }

        /// <summary>
        /// Child loss indicator records, created empty by the constructor and replaced as a whole
        /// through SetObject.
        /// </summary>
        public IIdSelfTrackingCollection<TreeLossIndicator> TreeLossIndicators
        {
            get { return _treeLossIndicators; }
            set { SetObject(nameof(TreeLossIndicators), value, ref _treeLossIndicators); }
        }

        [EntityMap]
        public Guid? TreeMeasurementId
        {
            get { return _treeMeasurementId; }
            set { Set(nameof(TreeMeasurementId), value, ref _treeMeasurementId); }
        }

        /// <summary>
        /// Tree number assigned during plot creation
        /// </summary>
        [EntityMap]
        public int? TreeNumber
        {
            get { return _treeNumber; }
            set { Set(nameof(TreeNumber), value, ref _treeNumber); }
        }

        /// <summary>
        /// GND = GROWTH NOT DETERMINED
        /// LIVE = Tree is alive, LDB = TREE IS LEANING DEFORMED,CAT = CATFACED
        /// ORP = OPEN GROWTH AT 1.3M, BLD = BUTT LENGTH DEFORMED, MLD = MAIN STEM LENGTH DEFORMED
        /// CAL = CAT FACED AT 1.3M, BCK = COMPLETE SKELETONAL, STM, CLB = CROWN LENGTH DEFORMED, SFT = SINGLE-FORKED TOP
        /// </summary>
        [LookupSource("TreeStance")]
        [EntityMap]
        public string TreeStance
        {
            get { return _treeStance; }
            set { Set(nameof(TreeStance), value, ref _treeStance); }
        }

        /// <summary>
        /// 0 = Dominant and codominant trees
        /// 1 = Trees with at least 1/3 of their crown in the upper canopy
        /// 2 = Trees with less than 1/3 of their crown in the upper canopy
        /// 3 = Open-grown trees
        /// </summary>
        [LookupSource("TreeSuppression")]
        [EntityMap]
        public string TreeSuppression
        {
            get { return _treeSuppression; }
            set { Set(nameof(TreeSuppression), value, ref _treeSuppression); }
        }

        [EntityMap]
        public Guid? VriTreeMeasurementId
        {
            get { return _vriTreeMeasurementId; }
            set { Set(nameof(VriTreeMeasurementId), value, ref _vriTreeMeasurementId); }
        }

        [LookupSource("WalkthroughTree")]
        [EntityMap]
        public string WalkthroughTree
        {
            get { return _walkthroughTree; }
            set
            {
                // prevent self firing procedure causing extra dirty flags
                // and infinite loop 
                if (_walkthroughTree != value)
                {
                    // SetNotifiable is used here instead of Set, so this property raises a
                    // notification when it changes, unlike most others. The guard above means that
                    // assigning the current value does nothing at all.
                    SetNotifiable(nameof(WalkthroughTree), value, ref _walkthroughTree);
                }
            }
        }

        /// <summary>
        /// True if the tree has been aged. This value may not always equal not(age core == null).
        /// For example, some trees are over the maximum age and have no age but the tree was aged.
        /// </summary>
        [EntityMap]
        public bool? WasAged
        {
            get { return _wasAged; }
            set
            {
                Set(nameof(WasAged), value, ref _wasAged);
            }
        }

        [LookupSource("WoodCondition")]
        [EntityMap]
        public string WoodCondition
        {
            get { return _woodCondition; }
            set { Set(nameof(WoodCondition), value, ref _woodCondition); }
        }

        /// <summary>
        /// Reports whether any follow-up inventory field holds data. Each listed field counts once
        /// it is non-empty. For IsSuitableForAge, IsSuitableForSiteIndex and WalkthroughTree, a
        /// whitespace-only value counts as nothing entered. The result is true as soon as one field
        /// qualifies, so the order only affects which checks are skipped, not the answer.
        /// </summary>
        public bool HasAnyVriTreeMeasurements()
        {
            // LogAssessments must not be null here, because Any() throws on a null source. The
            // constructor sets it, but an explicit assignment of null through the setter would
            // break this call.
            return BarkRetention.NotEmpty() || CrownCondition.NotEmpty() ||
                   LogAssessments.Any() || !IsSuitableForAge.IsNullOrWhiteSpace() ||
                   !IsSuitableForSiteIndex.IsNullOrWhiteSpace() || !WalkthroughTree.IsNullOrWhiteSpace() ||
                   WoodCondition.NotEmpty();
        }

        /// <summary>
        /// Returns a property value by name without reflection. A null obj gives null, and an
        /// object that is not a TreeMeasurement throws on the cast. Every mapped or navigable
        /// property needs its own case here, so a new property that is left out falls through to
        /// the default branch. Value-type results come back boxed, and nullable ones with no value
        /// come back as null.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object returnValue = null;
            if (obj != null)
            {
                var entity = (TreeMeasurement)obj;
                switch (name)
                {
                    case "Id":
                        returnValue = entity.Id;
                        break;
                    case "Comments":
                        returnValue = entity.Comments;
                        break;
                    case "IsNetVolumeAdjustmentFactorTree":
                        returnValue = entity.IsNetVolumeAdjustmentFactorTree;
                        break;
                    case "PlotId":
                        returnValue = entity.PlotId;
                        break;
                    case "Species":
                        returnValue = entity.Species;
                        break;
                    case "TreeNumber":
                        returnValue = entity.TreeNumber;
                        break;
                    case "PlotMeasurementType":
                        returnValue = entity.PlotMeasurementType;
                        break;
                    case "WasAged":
                        returnValue = entity.WasAged;
                        break;
                    case "IsOutOfPlot":
                        returnValue = entity.IsOutOfPlot;
                        break;
                    case "IsPlanted":
                        returnValue = entity.IsPlanted;
                        break;
                    case "NearTreeNumber":
                        returnValue = entity.NearTreeNumber;
                        break;
                    case "SiteSectorNumber":
                        returnValue = entity.SiteSectorNumber;
                        break;
                    case "SiteVisitId":
                        returnValue = entity.SiteVisitId;
                        break;
                    case "TaggingSectorNumber":
                        returnValue = entity.TaggingSectorNumber;
                        break;
                    case "TreeDetailComments":
                        returnValue = entity.TreeDetailComments;
                        break;
                    case "TreeDetailId":
                        returnValue = entity.TreeDetailId;
                        break;
                    case "AgeCoreMissedYears":
                        returnValue = entity.AgeCoreMissedYears;
                        break;
                    case "AgeCoreMissedYearsLab":
                        returnValue = entity.AgeCoreMissedYearsLab;
                        break;
                    case "AgeCorrection":
                        returnValue = entity.AgeCorrection;
                        break;
                    case "IsRepresentativeAge":
                        returnValue = entity.IsRepresentativeAge;
                        break;
                    case "AgeMeasure":
                        returnValue = entity.AgeMeasure;
                        break;
                    case "AgeMeasurementHeight":
                        returnValue = entity.AgeMeasurementHeight;
                        break;
                    case "AgeSource":
                        returnValue = entity.AgeSource;
                        break;
                    case "BoringAge":
                        returnValue = entity.BoringAge;
                        break;
                    case "CrownClass":
                        returnValue = entity.CrownClass;
                        break;
                    case "Diameter":
                        returnValue = entity.Diameter;
                        break;
                    case "DiameterAtBoringHeight":
                        returnValue = entity.DiameterAtBoringHeight;
                        break;
                    case "DiameterMeasurementHeight":
                        returnValue = entity.DiameterMeasurementHeight;
                        break;
                    case "DiameterSource":
                        returnValue = entity.DiameterSource;
                        break;
                    case "HasSpiralGrain":
                        returnValue = entity.HasSpiralGrain;
                        break;
                    case "HeightCrownSource":
                        returnValue = entity.HeightCrownSource;
                        break;
                    case "HeightDiameterCurveUse":
                        returnValue = entity.HeightDiameterCurveUse;
                        break;
                    case "HeightSource":
                        returnValue = entity.HeightSource;
                        break;
                    case "HeightToLeaningTip":
                        returnValue = entity.HeightToLeaningTip;
                        break;
                    case "HeightToLiveCrown":
                        returnValue = entity.HeightToLiveCrown;
                        break;
                    case "IsBenchmarkAge":
                        returnValue = entity.IsBenchmarkAge;
                        break;
                    case "IsBrokenTop":
                        returnValue = entity.IsBrokenTop;
                        break;
                    case "IsExtraTree":
                        returnValue = entity.IsExtraTree;
                        break;
                    case "IsFallingHazard":
                        returnValue = entity.IsFallingHazard;
                        break;
                    case "IsLeadingSpeciesTree":
                        returnValue = entity.IsLeadingSpeciesTree;
                        break;
                    case "IsOtherTree":
                        returnValue = entity.IsOtherTree;
                        break;
                    case "IsRandomTree":
                        returnValue = entity.IsRandomTree;
                        break;
                    case "IsRepresentativeDiameter":
                        returnValue = entity.IsRepresentativeDiameter;
                        break;
                    case "IsResidual":
                        returnValue = entity.IsResidual;
                        break;
                    case "IsSecondSpeciesTree":
                        returnValue = entity.IsSecondSpeciesTree;
                        break;
                    case "IsTopHeightTree":
                        returnValue = entity.IsTopHeightTree;
                        break;
                    case "IsVeteran":
                        returnValue = entity.IsVeteran;
                        break;
                    case "Layer":
                        returnValue = entity.Layer;
                        break;
                    case "LeaningTreeBearing":
                        returnValue = entity.LeaningTreeBearing;
                        break;
                    case "LiveCrownPercent":
                        returnValue = entity.LiveCrownPercent;
                        break;
                    case "MeasurementAnomaly":
                        returnValue = entity.MeasurementAnomaly;
                        break;
                    case "MicroscopeAge":
                        returnValue = entity.MicroscopeAge;
                        break;
                    case "PlotMeasurement":
                        returnValue = entity.PlotMeasurement;
                        break;
                    case "PlotMeasurementId":
                        returnValue = entity.PlotMeasurementId;
                        break;
                    case "ProratedLength":
                        returnValue = entity.ProratedLength;
                        break;
                    case "ProratedRingCount":
                        returnValue = entity.ProratedRingCount;
                        break;
                    case "RemainingBarkPercent":
                        returnValue = entity.RemainingBarkPercent;
                        break;
                    case "RequiredVerticalDistanceMeasurement":
                        returnValue = entity.RequiredVerticalDistanceMeasurement;
                        break;
                    case "SiteIndex":
                        returnValue = entity.SiteIndex;
                        break;
                    case "SpeciesWasChanged":
                        returnValue = entity.SpeciesWasChanged;
                        break;
                    case "TagIsMissing":
                        returnValue = entity.TagIsMissing;
                        break;
                    case "TotalAge":
                        returnValue = entity.TotalAge;
                        break;
                    case "TotalHeight":
                        returnValue = entity.TotalHeight;
                        break;
                    case "TreeClass":
                        returnValue = entity.TreeClass;
                        break;
                    case "TreeDamages":
                        returnValue = entity.TreeDamages;
                        break;
                    case "TreeExtant":
                        returnValue = entity.TreeExtant;
                        break;
                    case "TreeId":
                        returnValue = entity.TreeId;
                        break;
                    case "TreeLossIndicators":
                        returnValue = entity.TreeLossIndicators;
                        break;
                    case "TreeMeasurementId":
                        returnValue = entity.TreeMeasurementId;
                        break;
                    case "TreeStance":
                        returnValue = entity.TreeStance;
                        break;
                    case "TreeSuppression":
                        returnValue = entity.TreeSuppression;
                        break;
                    case "Azimuth":
                        returnValue = entity.Azimuth;
                        break;
                    case "BarkRetention":
                        returnValue = entity.BarkRetention;
                        break;
                    case "CrownCondition":
                        returnValue = entity.CrownCondition;
                        break;
                    case "Distance":
                        returnValue = entity.Distance;
                        break;
                    case "IsSuitableForAge":
                        returnValue = entity.IsSuitableForAge;
                        break;
                    case "IsSuitableForHeight":
                        returnValue = entity.IsSuitableForHeight;
                        break;
                    case "IsSuitableForSiteIndex":
                        returnValue = entity.IsSuitableForSiteIndex;
                        break;
                    case "LogAssessments":
                        returnValue = entity.LogAssessments;
                        break;
                    case "Slope":
                        returnValue = entity.Slope;
                        break;
                    case "SlopeDistance":
                        returnValue = entity.SlopeDistance;
                        break;
                    case "DistanceTarget":
                        returnValue = entity.DistanceTarget;
                        break;
                    case "VriTreeMeasurementId":
                        returnValue = entity.VriTreeMeasurementId;
                        break;
                    case "WalkthroughTree":
                        returnValue = entity.WalkthroughTree;
                        break;
                    case "WoodCondition":
                        returnValue = entity.WoodCondition;
                        break;
                    // For a name with no case, the outcome is left to ProxyData. If that call
                    // returns, the result stays null.
                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }
            return returnValue;
        }
    }
}
