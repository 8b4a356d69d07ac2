/*
 * Models one tree and its current measurement as a change-tracked view model that maps onto the
 * Tree and TreeMeasurement tables and owns three child lists: damages, loss indicators and log
 * assessments. Setters cascade into derived state. The age inputs call SetTotalAge. Diameter,
 * distance, target, anomaly and, for ground calls, the tree number call SetIsOutOfPlot. The
 * sample-tree flags clear their rivals and rebuild TreeSiteTypes, and extant, stance and layer
 * keep CrownClass consistent. Numbered flat properties expose the first five rows of each child
 * list, padding the lists on write and recording each edit in UpdatedFields. GetProxy and SetProxy
 * give name-based access for data mapping, and ShowOnReport judges report visibility from nearly
 * every field; age and in/out status only recompute while the base Tracked flag is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.ViewModel.TreeDetail
{
    /// <summary>
    /// Tree is written first for insert and update; the measurement table follows.
    /// </summary>
    [TableAttribute("Tree", 1, SqlOperationMode.Never, SqlOperationMode.Try)]
    [TableAttribute("TreeMeasurement", 2)]
    [EntityMap("TreeMeasurement")]
    [Serializable]
    public class TreeDetailVm : CommentedIdSelfTracking
    {
        /// <summary>
        /// Cached global service shared by every instance and filled on first use by the DataGlobal
        /// property. Its SitePurpose decides whether ages are recalculated, whether the tree number
        /// affects the in/out status, and whether ages alone make a site tree.
        /// </summary>
        private static SYDAFEN.Common.Domain.Core.IDataGlobal _dataGlobal;
        /// <summary>
        /// Cached in/out calculator shared by every instance and filled on first use by the
        /// InOutCalculator property. SetIsOutOfPlot passes it the whole tree, so any field it reads
        /// can influence IsOutOfPlot.
        /// </summary>
        private static SYDAFEN.Common.Domain.Tool.IInOutCalculator _inOutCalculator;

        /// <summary>
        /// Tolerance for treating a float as zero in ShowOnReport. A Distance of 0.000001 counts as
        /// no distance, while 0.5 is data and makes the tree show on the report.
        /// </summary>
        private const float _TOL = .00001F;

        /// <summary>
        /// Extant and stance codes joined by one space, which is the same form the TreeExtantStance
        /// getter produces, so the two can be compared directly.
        /// </summary>
        public const string DEAD_FALLEN = "D F";

        /// <summary>
        /// The only extant/stance pair that keeps a crown class. SetCrownClassForExtant and the
        /// TreeExtantStance setter force the does-not-apply marker for every other pair.
        /// </summary>
        public const string LIVE_STANDING = "L S";

        private int? _ageCoreMissedYears;
        private int? _ageCoreMissedYearsLab;
        private int? _ageCorrection;
        private string _ageMeasure;
        private float? _ageMeasurementHeight;
        private int? _azimuth;
        private int? _boringAge;
        private string _comments;
        private string _crownClass;
        private float? _diameter;
        private float? _diameterAtBoringHeight;
        private string _diameterSource;
        private float? _distance;
        /// <summary>
        /// Discard target for the setters of computed and report-only properties. Those setters
        /// write here, so assigning them never changes the tree.
        /// </summary>
        private string _dummyString;
        private string _heightSource;
        private int? _heightToLiveCrown;
        private string _isBrokenTop;
        private bool? _isExtraTree;
        private bool? _isLeadingSpeciesTree;
        private bool? _isOtherTree;
        private bool? _isOutOfPlot;
        private bool _isResidual;
        private bool? _isSecondSpeciesTree;
        private string _isSuitableForAge;
        private string _isSuitableForHeight;
        private string _isSuitableForSiteIndex;
        private bool? _isTopHeightTree;
        private string _layer;
        /// <summary>
        /// The three child list fields are replaced only through their property setters, which move
        /// the ListPropertyChanged subscription from the old list to the new one.
        /// </summary>
        private IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.LogAssessment> _logAssessments;
        private string _measurementAnomaly;
        private int? _microscopeAge;
        private int? _number;
        private int? _nearTreeNumber;
        private float? _proratedLength;
        private int? _proratedRingCount;
        private int? _remainingBarkPercent;
        private int? _siteSectorNumber;
        private int? _slope;
        private float? _slopeDistance;
        private string _species;
        private int? _taggingSectorNumber;
        private int? _totalAge;
        private float? _totalExposedBark;
        private float? _totalHeight;
        private string _treeClass;
        private IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.TreeDamage> _treeDamages;
        private string _treeExtant;
        private System.Guid _treeId;
        private IIdSelfTrackingCollection<TreeLossIndicatorVm> _treeLossIndicators;
        private string _treeSiteTypes;
        private string _treeStance;
        private bool _speciesWasChanged;

        /// <summary>
        /// Written only while CanSetSiteTypeForTree is true. The getter returns it as stored, and
        /// it does not affect any of the sample-tree flags.
        /// </summary>
        private string _setLeadingSpeciesType;

        /// <summary>
        /// Reentrancy guard for SetTotalAge. It is true only while a calculation runs, so the
        /// setters called from inside the calculation do not start a second one.
        /// </summary>
        private bool _inTotalAgeCalc;

        private bool? _wasAged;
        private string _isInPlotCode;
        private string _barkRetention;
        private string _crownCondition;
        private string _woodCondition;
        /// <summary>
        /// These three codes start at the does-not-apply marker instead of null. ShowOnReport
        /// counts that marker in ResidualCode and WalkthroughTree as no data, so a new tree holding
        /// only defaults reports "N".
        /// </summary>
        private string _isPlanted = StringConstants.DOES_NOT_APPLY; //YesBlank domain
        private string _residualCode = StringConstants.DOES_NOT_APPLY;
        private string _walkthroughTree = StringConstants.DOES_NOT_APPLY;
        private bool? _isVeteran;
        private string _distanceTarget;
        /// <summary>
        /// Sort and the report join id use plain assignment rather than Set. Changing them raises
        /// no property notification from this class and does not pass through whatever Set records.
        /// </summary>
        private string _sort;
        private string _reportJoinId;
        /// <summary>
        /// When true, ShowOnReport returns "Y" without looking at any other field.
        /// </summary>
        private bool _isShowOnReportOverride;
        private System.Guid? _vriTreeMeasurementId;

        /// <summary>
        /// The measurement ids start equal to this object's Id.
        /// </summary>
        public TreeDetailVm()
        {
            // Each list is assigned through its property setter, which subscribes
            // ListPropertyChanged. A PropertyChanged event raised by a child list is then recorded
            // in UpdatedFields under the list's property name.
            LogAssessments = new IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.LogAssessment>("LogAssessments");
            TreeDamages = new IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.TreeDamage>("TreeDamages");
            TreeLossIndicators = new IdSelfTrackingCollection<TreeLossIndicatorVm>("TreeLossIndicators");
            // Id is whatever the base class holds at this point, and both measurement ids copy it.
            // Rows created later by the padding helpers also link to Id through their
            // TreeMeasurementId.
            VriTreeMeasurementId = Id;
            TreeMeasurementId = Id;
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? AgeCoreMissedYears
        {
            get
            {
                return _ageCoreMissedYears;
            }
            set
            {
                // The change flag is taken before Set overwrites the field, because SetTotalAge
                // ignores calls that report no change. Assigning the same value again therefore
                // leaves AgeCorrection and TotalAge as they are.
                var changed = (_ageCoreMissedYears != value);
                Set(nameof(AgeCoreMissedYears), value, ref _ageCoreMissedYears);
                SetTotalAge(changed);
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? AgeCoreMissedYearsLab
        {
            get
            {
                return _ageCoreMissedYearsLab;
            }
            set
            {
                // Unlike AgeCoreMissedYears, this value is not an input to SetTotalAge. Only the
                // non-lab count is added for the "NOP" and "NOC" measures.
                Set(nameof(AgeCoreMissedYearsLab), value, ref _ageCoreMissedYearsLab);
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? AgeCorrection
        {
            get
            {
                return _ageCorrection;
            }
            set
            {
                // Also written by SetTotalAge, which replaces any manual value whenever a
                // recalculation runs. This setter does not start a recalculation itself.
                Set(nameof(AgeCorrection), value, ref _ageCorrection);
            }
        }

        
        [Attributes.LookupSource("AgeMeasure")]
        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string AgeMeasure
        {
            get
            {
                return _ageMeasure;
            }
            set
            {
                // A change of measure reruns the age. If the new measure is neither "ROT" nor
                // "CRC", a calculation that passes the early checks also wipes ProratedLength and
                // ProratedRingCount.
                var changed = (value != _ageMeasure);
                Set(nameof(AgeMeasure), value, ref _ageMeasure);
                SetTotalAge(changed);
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public float? AgeMeasurementHeight
        {
            get
            {
                return _ageMeasurementHeight;
            }
            set
            {
                Set(nameof(AgeMeasurementHeight), value, ref _ageMeasurementHeight);
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? Azimuth
        {
            get
            {
                return _azimuth;
            }
            set
            {
                // Feeds Quadrant and IsInvalidTaggingSectorAzimuth. Unlike Distance, it does not
                // rerun the in/out calculation when it changes.
                Set(nameof(Azimuth), value, ref _azimuth);
            }
        }

        
        [Attributes.LookupSource("BarkRetention")]
        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string BarkRetention
        {
            get
            {
                return _barkRetention;
            }
            set
            {
                Set(nameof(BarkRetention), value, ref _barkRetention);
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? BoringAge
        {
            get
            {
                return this._boringAge;
            }
            set
            {
                // Not used by SetTotalAge, which works from MicroscopeAge. A boring age does count
                // toward IsSiteTree for PSP and ground-call site purposes.
                Set(nameof(this.BoringAge), value, ref this._boringAge);
            }
        }


        /// <summary>
        /// Gate for the SetLeadingSpeciesType setter. While it is false, assignments through that
        /// property are dropped without notice.
        /// </summary>
        public bool CanSetSiteTypeForTree { get; set; }


        /// <summary>
        /// Gate for the SetTopHeightTree setter. While it is false, writes through it leave
        /// IsTopHeightTree and TreeSiteTypes unchanged.
        /// </summary>
        public bool CanSetTopHeightTree { get; set; }


        /// <summary>
        /// The value is stored locally and then forwarded to the base.
        /// </summary>
        [EntityMap]
        [System.Xml.Serialization.XmlIgnore]
        public override string Comments
        {
            get
            {
                // The getter reads the base value, so the local field only serves as the target
                // passed to Set.
                return base.Comments;
            }
            set
            {
                Set(nameof(Comments), value, ref _comments);
                base.Comments = _comments;
            }
        }


        [XmlElement(IsNullable = true)]
        public string CommentsReport
        {
            // Mirrors Comments for serialized reports. The setter writes the discard field, so
            // deserializing a report cannot change the comments.
            get { return Comments; }
            set { _dummyString = value; }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string Sort
        {
            get { return _sort; }
            set { _sort = value; }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string ReportJoinId
        {
            get { return _reportJoinId; }
            set { _reportJoinId = value; }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string ReportPlotLabel { get; set; }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string ReportRecordId { get; set; }


        /// <summary>
        /// No validation happens here. TreeExtant, TreeExtantStance and Layer overwrite the class
        /// when the extant or stance changes, and IsCodominant, IsDominant and IsHighIntermediate
        /// read it.
        /// </summary>
        [EntityMap]
        [Attributes.LookupSource("CrownClass")]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string CrownClass
        {
            get
            {
                return this._crownClass;
            }
            set
            {
                Set(nameof(CrownClass), value, ref _crownClass);
            }
        }


        [Attributes.LookupSource("CrownCondition")]
        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string CrownCondition
        {
            get
            {
                return this._crownCondition;
            }
            set
            {
                Set(nameof(CrownCondition), value, ref _crownCondition);
            }
        }


        /// <summary>
        /// The numbered DamageAgent and SeverityRatingValue properties give flat access to damage
        /// rows 0 to 4. Reads return null past the end of TreeDamages and never add rows, while
        /// non-null writes pad the list through SetDamageAgent.
        /// </summary>
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string DamageAgent0
        {
            get
            {
                return GetDamageAgent(0);
            }
            set
            {
                SetDamageAgent(0, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string DamageAgent1
        {
            get
            {
                return GetDamageAgent(1);
            }
            set
            {
                SetDamageAgent(1, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string DamageAgent2
        {
            get
            {
                return GetDamageAgent(2);
            }
            set
            {
                SetDamageAgent(2, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string DamageAgent3
        {
            get
            {
                return GetDamageAgent(3);
            }
            set
            {
                SetDamageAgent(3, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string DamageAgent4
        {
            get
            {
                return GetDamageAgent(4);
            }
            set
            {
                SetDamageAgent(4, value);
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        private static SYDAFEN.Common.Domain.Core.IDataGlobal DataGlobal
        {
            // Resolved once on first use and shared by all instances.
            get { return _dataGlobal ??= SYDAFEN.Common.Utility.DependencyInjection.Injector.Resolve<SYDAFEN.Common.Domain.Core.IDataGlobal>(); }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public float? Diameter
        {
            get
            {
                return this._diameter;
            }
            set
            {
                // Only Diameter compares with the FloatingPointEqual extension instead of !=. A
                // new value that this helper treats as equal triggers none of the recalculations
                // below.
                bool changed = !value.FloatingPointEqual(_diameter);
                Set(nameof(Diameter), value, ref _diameter);
                if (changed)
                {
                    // SetTotalAge receives true directly because the change was already
                    // established above. It still applies its own tracking, site-purpose and
                    // location checks.
                    SetTotalAge(true);
                    SetTotalExposedBark();
                    // Diameter feeds age, exposed bark and the in/out decision, so all three are
                    // refreshed together.
                    SetIsOutOfPlot();
                }
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public float? DiameterAtBoringHeight
        {
            get
            {
                return this._diameterAtBoringHeight;
            }
            set
            {
                // Stored without side effects. Unlike Diameter, it feeds neither the age, the
                // exposed bark nor the in/out check.
                Set(nameof(this.DiameterAtBoringHeight), value, ref this._diameterAtBoringHeight);
            }
        }


        /// <summary>
        /// In ShowOnReport, a blank source and the "M" code both count as no data, so either one
        /// alone does not make the tree show.
        /// </summary>
        [EntityMap]
        [Attributes.LookupSource("DiameterSource")]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string DiameterSource
        {
            get
            {
                return _diameterSource;
            }
            set
            {
                Set(nameof(DiameterSource), value, ref _diameterSource);
            }
        }


        [EntityMap("TreeMeasurement", "Distance")]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public float? Distance
        {
            get
            {
                return _distance;
            }
            set
            {
                // Distance is also written by SetHorizontalDistanceFromSlope. Either way, a real
                // change reruns the in/out check, which does nothing unless the tree is Tracked.
                bool changed = (value != _distance);
                Set(nameof(Distance), value, ref _distance);
                if (changed)
                {
                    SetIsOutOfPlot();
                }
            }
        }


        [EntityMap]
        [Attributes.LookupSource("TreeSpecies")]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string Species
        {
            get
            {
                return _species;
            }
            set
            {
                // Species codes are stored upper-case, so the change test compares normalized
                // values.
                if (!value.IsNullOrWhiteSpace())
                {
                    value = value.ToUpper();
                }
                // Compared through the getter after upper-casing, so assigning "ab" over a stored
                // "AB" is no change and does not rerun the age. Blank values keep their original
                // form.
                bool changed = (value != Species);
                Set(nameof(Species), value, ref _species);
                SetTotalAge(changed);
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? TaggingSectorNumber
        {
            get
            {
                return _taggingSectorNumber;
            }
            // The site sector pairs tagging sectors by rounding the half up: 1→1, 2→1, 3→2, 8→4.
            // The sort key follows the tagging sector.
            set
            {
                Set(nameof(TaggingSectorNumber), value, ref _taggingSectorNumber);
                // The site sector is assigned through its property setter, so it is tracked like
                // any other edit. A null tagging sector gives a null site sector and a null sort
                // key.
                SiteSectorNumber = TaggingSectorNumber == null ? new int?() :
                    TaggingSectorNumber / 2 + TaggingSectorNumber % 2;
                SortSectorNumber = TaggingSectorNumber;
            }
        }


        /// <summary>
        /// Private setter: only TaggingSectorNumber and ClearTaggingSectorKeepSort move the sort
        /// key. It is neither serialized nor mapped.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int? SortSectorNumber { get; private set; }


        /// <summary>
        /// Clears the tagging sector, which also clears the site sector, but restores the sort key
        /// so the tree keeps its position in ordered lists.
        /// </summary>
        public void ClearTaggingSectorKeepSort()
        {
            // Saved first because setting the tagging sector to null also nulls the sort key. The
            // restore afterwards puts the old number back.
            var saveSector = TaggingSectorNumber;
            TaggingSectorNumber = null;
            SortSectorNumber = saveSector;
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        [Attributes.LookupSource("DistanceTarget")]
        public string DistanceTarget
        {
            get
            {
                return _distanceTarget;
            }
            set
            {
                // The in/out decision is recomputed from the whole tree, so a changed target
                // reruns it just as a changed distance does.
                bool changed = (value != _distanceTarget);
                Set(nameof(DistanceTarget), value, ref _distanceTarget);
                if (changed)
                {
                    SetIsOutOfPlot();
                }
            }
        }


        /// <summary>
        /// Like DiameterSource, a blank source and "M" both count as no data in ShowOnReport.
        /// </summary>
        [EntityMap]
        [Attributes.LookupSource("HeightSource")]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string HeightSource
        {
            get
            {
                return _heightSource;
            }
            set
            {
                Set(nameof(HeightSource), value, ref _heightSource);
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? HeightToLiveCrown
        {
            get
            {
                return this._heightToLiveCrown;
            }
            set
            {
                // The TreeExtantStance setter clears this value whenever the new extant code is
                // not "L". It therefore only survives on trees that stay live when set through
                // that property.
                Set(nameof(this.HeightToLiveCrown), value, ref this._heightToLiveCrown);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        private static SYDAFEN.Common.Domain.Tool.IInOutCalculator InOutCalculator
        {
            get
            {
                // Resolved once through the injector and kept in the static field, so every
                // instance uses the same calculator.
                return _inOutCalculator ??= SYDAFEN.Common.Utility.DependencyInjection.Injector.Resolve<SYDAFEN.Common.Domain.Tool.IInOutCalculator>();
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        public override IEnumerable<System.Guid> InstanceIds
        {
            get
            {
                // Lists this tree's Id first, then the ids of all loss indicators, log assessments
                // and damages in that order. An empty child list contributes nothing, so a tree
                // without children yields only its own Id.
                var ids = new List<System.Guid>();
                ids.Add(Id);
                ids.AddRange(TreeLossIndicators.Select(td => td.Id));
                ids.AddRange(LogAssessments.Select(td => td.Id));
                ids.AddRange(TreeDamages.Select(td => td.Id));
                return ids;
            }
        }


        /// <summary>
        /// The IsA properties turn the nullable flags into plain booleans through IsTrue. The flag
        /// setters, SetSiteType and IsSampleTreeFlagUsed all test these wrappers rather than the
        /// nullable values.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsAExtraTree
        {
            get
            {
                return IsExtraTree.IsTrue();
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        public bool IsALeadingSpeciesTree
        {
            get
            {
                return IsLeadingSpeciesTree.IsTrue();
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        public bool IsAOtherTree
        {
            get
            {
                return IsOtherTree.IsTrue();
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        public bool IsAOutOfPlotTree
        {
            get
            {
                return IsOutOfPlot.IsTrue();
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        public bool IsASecondSpeciesTree
        {
            get
            {
                return IsSecondSpeciesTree.IsTrue();
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        public bool IsATopHeightTree
        {
            get
            {
                return IsTopHeightTree.IsTrue();
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        public bool IsAVeteran
        {
            get
            {
                return IsVeteran.IsTrue();
            }
        }


        [EntityMap]
        [Attributes.LookupSource("YesNo")]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string IsBrokenTop
        {
            get
            {
                return this._isBrokenTop;
            }
            set
            {
                Set(nameof(IsBrokenTop), value, ref _isBrokenTop);
            }
        }


        /// <summary>
        /// Setters on these computed flags discard the value; they exist for serializers and
        /// mappers.
        /// </summary>
        public bool IsCodominant
        {
            get
            {
                // True only for crown class "C"; null, empty or any other class gives false.
                return !CrownClass.IsNullOrEmpty() && CrownClass == "C";
            }
            set
            {
                _dummyString = value.ToString();
            }
        }


        public bool IsDead
        {
            get
            {
                // True only for extant "D". IsLive tests for "L", so a tree with no extant code is
                // neither dead nor live.
                return !TreeExtant.IsNullOrEmpty() && TreeExtant == "D";
            }
            set
            { _dummyString = value.ToString(); }
        }


        public bool IsDominant
        {
            get
            {
                // True only for crown class "D". A layer of "D" sets the class to "-", so a dead
                // layer never makes the tree dominant.
                return !CrownClass.IsNullOrEmpty() && CrownClass == "D";
            }
            set
            {
                _dummyString = value.ToString();
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public bool? IsExtraTree
        {
            get
            {
                return _isExtraTree;
            }
            // Marking an extra tree clears every other sample-tree type except veteran.
            // TreeSiteTypes is rebuilt after the change.
            set
            {
                Set(nameof(IsExtraTree), value, ref _isExtraTree);
                // Rivals are cleared through their own setters, and each of those also calls
                // SetSiteType. The call below then builds the final combination.
                if (IsAExtraTree)
                {
                    IsTopHeightTree = false;
                    IsLeadingSpeciesTree = false;
                    IsSecondSpeciesTree = false;
                    IsOtherTree = false;
                }
                // Runs for false and null as well, so unmarking an extra tree removes "X" from
                // TreeSiteTypes.
                SetSiteType();
            }
        }


        public bool IsHighIntermediate
        {
            get
            {
                // True only for crown class "H".
                return !CrownClass.IsNullOrEmpty() && CrownClass == "H";
            }
            set
            {
                _dummyString = value.ToString();
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        public bool IsInPlot
        {
            get
            {
                // Derived on each read from IsOutOfPlot through IsFalse. It is not stored and
                // cannot be assigned.
                return IsOutOfPlot.IsFalse();
            }
        }


        [Attributes.LookupSource("YesNo")]
        [System.Xml.Serialization.XmlIgnore]
        public string IsInPlotCode
        {
            get
            {
                return this._isInPlotCode;
            }
            set
            {
                // The guard avoids raising a notification when the same code is assigned again.
                if (value != _isInPlotCode)
                {
                    // Written through SetNotifiable rather than Set, as are the other derived
                    // values ResidualCode, TotalExposedBark and TreeSiteTypes. The IsOutOfPlot
                    // setter normally keeps this code in step with the flag.
                    SetNotifiable(nameof(IsInPlotCode), value, ref _isInPlotCode);
                }
            }
        }


        /// <summary>
        /// Each tagging sector 1 to 8 covers a 45-degree azimuth band: sector 1 is 0–44 and sector
        /// 8 is 315–359. Other sectors, or a missing value, are never reported as bad.
        /// </summary>
        public bool IsInvalidTaggingSectorAzimuth
        {
            get
            {
                bool bad = false;
                // Example: sector 3 with azimuth 100 lies in 90–134 and is valid, while azimuth
                // 140 in sector 3 is flagged. The is-int pattern only checks that the nullable
                // sector has a value.
                if (Azimuth != null && TaggingSectorNumber is int)
                {
                    switch (TaggingSectorNumber)
                    {
                        case 1:
                            bad = Azimuth.Value < 0 || Azimuth.Value > 44;
                            break;
                        case 2:
                            bad = Azimuth.Value < 45 || Azimuth.Value > 89;
                            break;
                        case 3:
                            bad = Azimuth.Value < 90 || Azimuth.Value > 134;
                            break;
                        case 4:
                            bad = Azimuth.Value < 135 || Azimuth.Value > 179;
                            break;
                        case 5:
                            bad = Azimuth.Value < 180 || Azimuth.Value > 224;
                            break;
                        case 6:
                            bad = Azimuth.Value < 225 || Azimuth.Value > 269;
                            break;
                        case 7:
                            bad = Azimuth.Value < 270 || Azimuth.Value > 314;
                            break;
                        case 8:
                            bad = Azimuth.Value < 315 || Azimuth.Value > 359;
                            break;
                        default:
                            break;
                    }
                }
                return bad;
            }
            set
            {
                // The setter discards the value. The flag is always computed from Azimuth and
                // TaggingSectorNumber.
                _dummyString = value.ToString();
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public bool? IsLeadingSpeciesTree
        {
            get
            {
                return _isLeadingSpeciesTree;
            }
            // The leading, second and other types exclude each other and exclude extra. Top height
            // may coexist with any of them except extra.
            set
            {
                Set(nameof(IsLeadingSpeciesTree), value, ref _isLeadingSpeciesTree);
                if (IsALeadingSpeciesTree)
                {
                    IsOtherTree = false;
                    IsSecondSpeciesTree = false;
                    IsExtraTree = false;
                }
                // While rivals are cleared, their setters rebuild TreeSiteTypes too, so listeners
                // may briefly see a mixed value. Setting leading on a second-species tree passes
                // through "LS" before ending at "L".
                SetSiteType();
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        public bool IsLive
        {
            get
            {
                // A plain comparison: a null extant gives false, and so does "D".
                return TreeExtant == "L";
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public bool? IsOtherTree
        {
            get
            {
                return _isOtherTree;
            }
            set
            {
                Set(nameof(IsOtherTree), value, ref _isOtherTree);
                // Leading and second species are cleared but top height is not, so "TO" is a
                // possible TreeSiteTypes value.
                if (IsAOtherTree)
                {
                    IsLeadingSpeciesTree = false;
                    IsSecondSpeciesTree = false;
                    IsExtraTree = false;
                }
                SetSiteType();
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public bool? IsOutOfPlot
        {
            get
            {
                return this._isOutOfPlot;
            }
            set
            {
                // Records whether this assignment moved the value, for callers that react to
                // in/out changes.
                IsOutOfPlotChanged = (value != _isOutOfPlot);
                // Set runs before the code is refreshed below, so listeners to IsInPlotCode
                // already see the new flag.
                Set(nameof(IsOutOfPlot), value, ref _isOutOfPlot);
                // Keeps the Y/N code in step with the flag. A null flag counts as in plot ("Y"),
                // and true maps to "N".
                IsInPlotCode = (value == null) ? "Y" : (!value).ToYorN();
            }
        }


        /// <summary>
        /// Overwritten on every IsOutOfPlot assignment. Repeating the same value, as SetIsOutOfPlot
        /// does when its result is unchanged, resets it to false.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsOutOfPlotChanged { get; set; }

        
        [Attributes.LookupSource("YesBlank")]
        [EntityMap("Tree")]
        [EntityMap("TreeMeasurement")]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string IsPlanted
        {
            get
            {
                return this._isPlanted;
            }
            set
            {
                // The guard means Set only runs on a real change. The value is mapped to both the
                // Tree and the TreeMeasurement tables.
                if (value != _isPlanted)
                {
                    Set(nameof(IsPlanted), value, ref _isPlanted);
                }
            }
        }


        [EntityMap]
        public bool IsResidual
        {
            get
            {
                return _isResidual;
            }
            // IsResidual and ResidualCode set each other. The inequality guards in both setters
            // stop the mutual calls from looping.
            set
            {
                if (value != _isResidual)
                {
                    Set(nameof(IsResidual), value, ref _isResidual);
                    // Example: setting IsResidual to true stores "R" in ResidualCode, whose setter
                    // assigns IsResidual = true again. The guard above sees no change, so the
                    // exchange stops after one round.
                    ResidualCode = _isResidual ? "R" : StringConstants.DOES_NOT_APPLY;
                }
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public bool? IsSecondSpeciesTree
        {
            get
            {
                return _isSecondSpeciesTree;
            }
            set
            {
                Set(nameof(IsSecondSpeciesTree), value, ref _isSecondSpeciesTree);
                // Same exclusions as the leading flag, with the roles of leading and second
                // swapped. Top height and veteran are left alone.
                if (IsASecondSpeciesTree)
                {
                    IsLeadingSpeciesTree = false;
                    IsOtherTree = false;
                    IsExtraTree = false;
                }
                SetSiteType();
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Guid? VriTreeMeasurementId
        {
            get
            {
                return this._vriTreeMeasurementId;
            }
            set
            {
                // Starts equal to Id from the constructor and keeps that value until something,
                // such as SetProxy, assigns another.
                Set(nameof(this.VriTreeMeasurementId), value, ref this._vriTreeMeasurementId);
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string WalkthroughTree
        {
            get
            {
                return _walkthroughTree;
            }
            set
            {
                // Any value other than empty or the does-not-apply marker makes ShowOnReport
                // return "Y" on its own, even when every other field is empty.
                Set(nameof(WalkthroughTree), value, ref _walkthroughTree);
            }
        }


        /// <summary>
        /// Computed on every read. The setter only exists so serialization can round-trip the
        /// property.
        /// </summary>
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string IsShowOnReport
        {
            get
            {
                return ShowOnReport();
            }
            set
            {
                _dummyString = value;
            }
        }


        /// <summary>
        /// Not serialized or mapped, so only code that holds this object can force it onto a
        /// report. ShowOnReport checks it first.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsShowOnReportOverride
        {
            get { return _isShowOnReportOverride; }
            set { _isShowOnReportOverride = value; }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string IsShowSiteTreeDataOnReport
        {
            get
            {
                // Returns IsSiteTree as "Y" or "N", so its value depends on the shared site
                // purpose as well as on the tree's own flags and ages.
                return ShowSiteTreeDataOnReport();
            }
            set
            {
                _dummyString = value;
            }
        }


        /// <summary>
        /// For PSP and ground-call purposes, any microscope or boring age also makes a site tree.
        /// Otherwise only the sample-tree flags count.
        /// </summary>
        public bool IsSiteTree
        {
            get
            {
                // The site purpose comes from the shared DataGlobal, so the same tree can report
                // differently if that purpose changes. For example, a PSP tree with only a boring
                // age is a site tree, but under a purpose that is neither PSP nor ground call it
                // is not.
                if (DataGlobal.SitePurpose.IsPsp() || DataGlobal.SitePurpose.IsGroundCall())
                {
                    return MicroscopeAge != null || BoringAge != null || IsSampleTreeFlagUsed;
                }
                return IsSampleTreeFlagUsed;
            }
            set { _dummyString = value.ToString(); }
        }


        public bool IsSampleTreeFlagUsed
        {
            get
            {
                // True when any of the six flags that SetSiteType encodes is set. That is exactly
                // the case in which a rebuild would give a non-empty TreeSiteTypes.
                return IsALeadingSpeciesTree
                    || IsASecondSpeciesTree
                    || IsATopHeightTree
                    || IsAOtherTree
                    || IsAExtraTree
                    || IsAVeteran
                    ;
            }
            set { _dummyString = value.ToString(); }
        }


        public bool IsStanding
        {
            get
            {
                // True only for stance "S", which the Layer setter assigns for any non-blank
                // layer.
                return TreeStance == "S";
            }
            set { _dummyString = value.ToString(); }
        }


        /// <summary>
        /// The three suitability values are stored as codes, not booleans. Apart from GetProxy,
        /// nothing in this class reads them.
        /// </summary>
        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string IsSuitableForAge
        {
            get
            {
                return this._isSuitableForAge;
            }
            set
            {
                Set(nameof(IsSuitableForAge), value, ref _isSuitableForAge);
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string IsSuitableForHeight
        {
            get
            {
                return this._isSuitableForHeight;
            }
            set
            {
                Set(nameof(IsSuitableForHeight), value, ref _isSuitableForHeight);
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string IsSuitableForSiteIndex
        {
            get
            {
                return this._isSuitableForSiteIndex;
            }
            set
            {
                Set(nameof(IsSuitableForSiteIndex), value, ref _isSuitableForSiteIndex);
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public bool? IsTopHeightTree
        {
            get
            {
                return _isTopHeightTree;
            }
            // Top height only excludes extra. Each type setter ends in SetSiteType so
            // TreeSiteTypes stays current.
            set
            {
                Set(nameof(IsTopHeightTree), value, ref _isTopHeightTree);
                // Example: an extra veteran tree marked top height loses its extra flag, so
                // TreeSiteTypes goes from "XV" to "TV".
                if (IsATopHeightTree)
                {
                    IsExtraTree = false;
                }
                SetSiteType();
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public bool? IsVeteran
        {
            get
            {
                return _isVeteran;
            }
            set
            {
                // Veteran clears no other flag and no other flag clears it, so it combines with
                // any of them, as in "XV" or "TLV".
                Set(nameof(IsVeteran), value, ref _isVeteran);
                SetSiteType();
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        [Attributes.LookupSource("Layer")]
        public string Layer
        {
            get
            {
                return _layer;
            }
            // A non-blank layer implies a standing tree. Layer "D" marks it dead with crown class
            // "-", and any other layer marks it live.
            set
            {
                Set(nameof(Layer), value, ref _layer);
                if (!value.IsNullOrWhiteSpace())
                {
                    TreeStance = "S";
                    // Stance is assigned before extant so the crown class rule, run by the
                    // TreeExtant setter, sees the new pair. Example: layer "D" gives "D S", the
                    // rule sets the does-not-apply marker, and the line below replaces it with
                    // "-". A blank layer changes nothing else.
                    TreeExtant = value == "D" ? "D" : "L";
                    if (value == "D")
                    {
                        CrownClass = "-";
                    }
                }
            }
        }


        /// <summary>
        /// Must be set before age inputs change. While it is null or empty, SetTotalAge returns
        /// early and leaves AgeCorrection and TotalAge untouched. It is neither serialized nor
        /// mapped.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string LocationForAgeCalc
        {
            get;
            set;
        }


        /// <summary>
        /// The numbered log assessment properties follow the same pattern as the damage ones. Reads
        /// return null past the end, and non-null writes pad the list through AddLogAssessment.
        /// </summary>
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string LogAssessmentGrade0
        {
            get
            {
                return GetLogAssessmentGrade(0);
            }
            set
            {
                SetLogAssessmentGrade(0, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string LogAssessmentGrade1
        {
            get
            {
                return GetLogAssessmentGrade(1);
            }
            set
            {
                SetLogAssessmentGrade(1, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string LogAssessmentGrade2
        {
            get
            {
                return GetLogAssessmentGrade(2);
            }
            set
            {
                SetLogAssessmentGrade(2, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string LogAssessmentGrade3
        {
            get
            {
                return GetLogAssessmentGrade(3);
            }
            set
            {
                SetLogAssessmentGrade(3, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string LogAssessmentGrade4
        {
            get
            {
                return GetLogAssessmentGrade(4);
            }
            set
            {
                SetLogAssessmentGrade(4, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? LogAssessmentLength0
        {
            get
            {
                return GetLogAssessmentLength(0);
            }
            set
            {
                SetLogAssessmentLength(0, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? LogAssessmentLength1
        {
            get
            {
                return GetLogAssessmentLength(1);
            }
            set
            {
                SetLogAssessmentLength(1, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? LogAssessmentLength2
        {
            get
            {
                return GetLogAssessmentLength(2);
            }
            set
            {
                SetLogAssessmentLength(2, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? LogAssessmentLength3
        {
            get
            {
                return GetLogAssessmentLength(3);
            }
            set
            {
                SetLogAssessmentLength(3, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? LogAssessmentLength4
        {
            get
            {
                return GetLogAssessmentLength(4);
            }
            set
            {
                SetLogAssessmentLength(4, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? LogAssessmentPercentSound0
        {
            get
            {
                return GetLogAssessmentPercentSound(0);
            }
            set
            {
                SetLogAssessmentPercentSound(0, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? LogAssessmentPercentSound1
        {
            get
            {
                return GetLogAssessmentPercentSound(1);
            }
            set
            {
                SetLogAssessmentPercentSound(1, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? LogAssessmentPercentSound2
        {
            get
            {
                return GetLogAssessmentPercentSound(2);
            }
            set
            {
                SetLogAssessmentPercentSound(2, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? LogAssessmentPercentSound3
        {
            get
            {
                return GetLogAssessmentPercentSound(3);
            }
            set
            {
                SetLogAssessmentPercentSound(3, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? LogAssessmentPercentSound4
        {
            get
            {
                return GetLogAssessmentPercentSound(4);
            }
            set
            {
                SetLogAssessmentPercentSound(4, value);
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        public IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.LogAssessment> LogAssessments
        {
            get
            {
                // Creates a list on first read if the field is still null. The constructor
                // normally fills all three list fields through their setters first.
                return _logAssessments ??= new IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.LogAssessment>(nameof(LogAssessments));
            }
            // The handler is detached from the old list before replacement so the old list can no
            // longer write into UpdatedFields.
            set
            {
                if (_logAssessments is not null)
                {
                    _logAssessments.PropertyChanged -= ListPropertyChanged;
                }
                SetObject(nameof(LogAssessments), value, ref _logAssessments);
                _logAssessments.PropertyChanged += ListPropertyChanged;
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string MeasurementAnomaly
        {
            get
            {
                return _measurementAnomaly;
            }
            set
            {
                // Example: under tracking, changing the anomaly from blank to "D" reruns the
                // in/out check and then clears extant, stance and crown class. IsDroppedTree then
                // becomes true.
                var changed = value != _measurementAnomaly;
                Set(nameof(MeasurementAnomaly), value, ref _measurementAnomaly);
                if (changed)
                { SetIsOutOfPlot(); }
                // Under tracking, switching the anomaly to "D" or "N" clears extant, stance and
                // crown class through TreeExtantStance.
                if (Tracked && changed && (value == "D" || value == "N"))
                {
                    TreeExtantStance = null;
                }
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? MicroscopeAge
        {
            get
            {
                return _microscopeAge;
            }
            set
            {
                // A required input of SetTotalAge. If it becomes null while the calculation gates
                // are open, both AgeCorrection and TotalAge are cleared.
                var changed = (value != _microscopeAge);
                Set(nameof(MicroscopeAge), value, ref _microscopeAge);
                SetTotalAge(changed);
            }
        }


        /// <summary>
        /// Unsaved edits in any child collection also require saving the tree.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override bool MustSave { get { return base.MustSave || TreeLossIndicators.MustSave || TreeDamages.MustSave || LogAssessments.MustSave; } }


        /// <summary>
        /// Passed through unchanged. Unlike MustSave, it does not consult the child lists.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override bool MustValidate
        {
            get { return base.MustValidate; }
        }


        [EntityMap("Tree")]
        [EntityMap("TreeMeasurement", "TreeNumber")]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? Number
        {
            get { return _number; }
            set
            {
                // The change test uses lifted nullable equality, so null to 5 counts as a change
                // and 5 to 5 does not.
                bool changed = (value != _number);
                Set(nameof(Number), value, ref _number);
                // Tree number affects the in/out decision only for a ground-call site purpose.
                if (DataGlobal.SitePurpose.IsGroundCall() && changed)
                {
                    SetIsOutOfPlot();
                }
            }
        }


        [EntityMap("TreeMeasurement", "NearTreeNumber")]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? NearTreeNumber
        {
            get
            {
                return _nearTreeNumber;
            }
            set
            {
                Set(nameof(NearTreeNumber), value, ref _nearTreeNumber);
            }
        }


        /// <summary>
        /// Mapped to the Tree table and to the default mapping, whereas PlotMeasurementId only uses
        /// the default mapping. Neither property goes through Set.
        /// </summary>
        [EntityMap("Tree")]
        [EntityMap]
        public System.Guid? PlotId { get; set; }


        [EntityMap]
        public System.Guid PlotMeasurementId { get; set; }


        [EntityMap]
        [XmlElement]
        public PlotMeasurementType PlotMeasurementType { get; set; }


        /// <summary>
        /// Derived from PlotMeasurementType by the Name extension on each read. It is not stored or
        /// serialized.
        /// </summary>
        [XmlIgnore]
        public string PlotMeasurementTypeName
        {
            get { return PlotMeasurementType.Name(); }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public float? ProratedLength
        {
            get
            {
                return this._proratedLength;
            }
            set
            {
                // Only used by the "ROT" and "CRC" measures. Under any other measure, a
                // calculation that passes the early checks sets it back to null.
                var changed = (value != _proratedLength);
                Set(nameof(ProratedLength), value, ref _proratedLength);
                SetTotalAge(changed);
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? ProratedRingCount
        {
            get
            {
                return this._proratedRingCount;
            }
            set
            {
                var changed = (value != _proratedRingCount);
                Set(nameof(ProratedRingCount), value, ref _proratedRingCount);
                SetTotalAge(changed);
            }
        }


        /// <summary>
        /// Recomputed from Azimuth on every read. GetProxy returns it, while SetProxy has no case
        /// for it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Quadrant
        {
            get { return Calculations.QuadrantLabelFromAzimuth(Azimuth); }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? RemainingBarkPercent
        {
            get { return _remainingBarkPercent; }
            set
            {
                // Recomputes the exposed bark on every assignment, whether or not the value
                // changed and whether or not the tree is Tracked.
                Set(nameof(RemainingBarkPercent), value, ref _remainingBarkPercent);
                SetTotalExposedBark();
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string ResidualCode
        {
            get
            {
                return this._residualCode;
            }
            set
            {
                // Any code other than "R", including the does-not-apply marker and null, clears
                // IsResidual.
                if (_residualCode != value)
                {
                    SetNotifiable(nameof(ResidualCode), value, ref _residualCode);
                    // "R" is the only code that marks a residual tree.
                    IsResidual = _residualCode == "R";
                }
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string SetLeadingSpeciesType
        {
            get
            {
                return _setLeadingSpeciesType;
            }
            set
            {
                // Writes are silently dropped while the gate is off. Since SetProxy applies names
                // in input order, CanSetSiteTypeForTree must come first for a value to be kept.
                if (CanSetSiteTypeForTree)
                {
                    _setLeadingSpeciesType = value;
                }
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string SetTopHeightTree
        {
            // Reads as "Y" or "N" from IsATopHeightTree. With the gate open, a write sets
            // IsTopHeightTree to the IsYes result, so any value that IsYes rejects unmarks the
            // tree.
            get { return IsATopHeightTree.ToYorN(); }
            set
            {
                if (CanSetTopHeightTree)
                {
                    IsTopHeightTree = value.IsYes();
                }
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string SeverityRatingValue0
        {
            get
            {
                // Indexes the same damage row as DamageAgent0, so an agent and its severity always
                // live on one row.
                return GetSeverityRatingValue(0);
            }
            set
            {
                SetSeverityRatingValue(0, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string SeverityRatingValue1
        {
            get
            {
                return GetSeverityRatingValue(1);
            }
            set
            {
                SetSeverityRatingValue(1, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string SeverityRatingValue2
        {
            get
            {
                return GetSeverityRatingValue(2);
            }
            set
            {
                SetSeverityRatingValue(2, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string SeverityRatingValue3
        {
            get
            {
                return GetSeverityRatingValue(3);
            }
            set
            {
                SetSeverityRatingValue(3, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string SeverityRatingValue4
        {
            get
            {
                return GetSeverityRatingValue(4);
            }
            set
            {
                SetSeverityRatingValue(4, value);
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? SiteSectorNumber
        {
            get
            {
                return _siteSectorNumber;
            }
            set
            {
                // Normally derived by the TaggingSectorNumber setter. A direct write, such as one
                // from SetProxy, stays until the tagging sector is next assigned.
                Set(nameof(SiteSectorNumber), value, ref _siteSectorNumber);
            }
        }


        [EntityMap]
        public System.Guid SiteVisitId { get; set; }


        [EntityMap("TreeMeasurement", "Slope")]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? Slope
        {
            get
            {
                return _slope;
            }
            set
            {
                // Every assignment recomputes Distance when a slope distance exists. Setting Slope
                // to null leaves Distance as it was.
                Set(nameof(Slope), value, ref _slope);
                SetHorizontalDistanceFromSlope();
            }
        }


        [EntityMap("TreeMeasurement", "SlopeDistance")]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public float? SlopeDistance
        {
            get
            {
                return _slopeDistance;
            }
            // Supplying a slope distance without a slope assumes level ground (0) so that the
            // horizontal distance can still be derived.
            set
            {
                Set(nameof(SlopeDistance), value, ref _slopeDistance);
                // Example: with Slope null, InitializeSlope sets it to 0 and the Slope setter
                // already derives Distance. The call below repeats this with the same inputs, so
                // the second Distance write is unchanged and reruns nothing.
                InitializeSlope();
                SetHorizontalDistanceFromSlope();
            }
        }


        [EntityMap]
        public bool SpeciesWasChanged
        {
            get { return _speciesWasChanged; }
            // The Species setter does not touch this flag; in this class only SetProxy writes it.
            set { Set(nameof(SpeciesWasChanged), value, ref _speciesWasChanged); }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? TotalAge
        {
            get
            {
                return _totalAge;
            }
            set
            {
                // Normally produced by SetTotalAge. A direct assignment does not trigger a
                // recalculation and is replaced by the next one.
                Set(nameof(TotalAge), value, ref _totalAge);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public float? TotalExposedBark
        {
            get
            {
                return this._totalExposedBark;
            }
            set
            {
                // Derived by SetTotalExposedBark. It is serialized but not mapped to a table.
                SetNotifiable(nameof(TotalExposedBark), value, ref _totalExposedBark);
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public float? TotalHeight
        {
            get
            {
                return this._totalHeight;
            }
            set
            {
                // Required by SetTotalAge together with species and microscope age. Clearing it
                // while the gates are open clears the derived ages.
                var changed = (value != _totalHeight);
                Set(nameof(TotalHeight), value, ref _totalHeight);
                SetTotalAge(changed);
            }
        }


        [EntityMap]
        [Attributes.LookupSource("TreeClass")]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string TreeClass
        {
            get
            {
                return this._treeClass;
            }
            set
            {
                Set(nameof(TreeClass), value, ref _treeClass);
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        public IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.TreeDamage> TreeDamages
        {
            get
            {
                return _treeDamages ??= new IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.TreeDamage>(nameof(TreeDamages));
            }
            set
            {
                // Same detach-then-attach sequence as LogAssessments, so only the current damage
                // list can write into UpdatedFields.
                if (_treeDamages != null)
                {
                    _treeDamages.PropertyChanged -= ListPropertyChanged;
                }
                SetObject(nameof(TreeDamages), value, ref _treeDamages);
                _treeDamages.PropertyChanged += ListPropertyChanged;
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        public string LoggingText
        {
            get
            {
                // A multi-line summary for logs. Null numbers and ids concatenate as empty text,
                // and the damage and loss tables come from the two text properties.
                return "Tree# " + Number
                    + ", Sector " + TaggingSectorNumber
                    + ", SPP " + Species
                    + ", DBH " + Diameter
                    + "\r\n" + TreeDamagesText
                    + "\r\n" + TreeLossIndicatorsText
                    + "\r\nPlotId " + PlotId + "\tPlotMeasurementId " + PlotMeasurementId
                    + "\r\nTreeId " + TreeId + "\tId " + Id + "\tTmId " + TreeMeasurementId;
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        public string TreeDamagesText
        {
            get
            {
                if (TreeDamages.Any())
                {
                    // The padded header keeps the ID column aligned with the tab-separated Guid
                    // values. One line is appended per damage row, in list order.
                    var sb = new System.Text.StringBuilder("DMG\tSEV\tSeq\tID                                  \tFK");
                    TreeDamages.ForEach(d => sb.AppendFormat("\r\n{0}\t{1}\t{2}\t{3}\t{4}", d.DamageAgent, d.SeverityRatingValue, d.SequenceNumber, d.Id, d.TreeMeasurementId));
                    return sb.ToString();
                }
                return "DMG - None";
            }
        }


        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Guid? TreeDetailId { get; set; }


        [EntityMap]
        [Attributes.LookupSource("TreeExtant")]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string TreeExtant
        {
            get
            {
                return this._treeExtant;
            }
            // The combined extant/stance value must be captured before the store, because the
            // crown class rule compares old against new.
            set
            {
                var previousValue = TreeExtantStance;
                Set(nameof(TreeExtant), value, ref _treeExtant);
                // Example: a live standing tree ("L S") changed to extant "D" gives "D S", so its
                // crown class becomes the does-not-apply marker.
                SetCrownClassForExtant(previousValue);
            }
        }


        [Attributes.LookupSource("TreeExtantStance")]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string TreeExtantStance
        {
            // The pair is joined with a single space, giving values comparable with LIVE_STANDING
            // and DEAD_FALLEN. Both parts null gives " ".
            get
            {
                return $"{TreeExtant} {TreeStance}";
            }
            // A null value clears extant, stance and crown class. Otherwise the first token is the
            // extant code and the second is the stance. Blank tokens are dropped, so "L  S" parses
            // like "L S".
            set
            {
                if (value is null)
                {
                    TreeExtant = null;
                    TreeStance = null;
                    CrownClass = null;
                }
                else
                {
                    var split = value.Split(' ').Where(s => !String.IsNullOrEmpty(s)).ToArray();
                    // Stance is set before extant so that the TreeExtant setter, and the check
                    // below, see the new pair.
                    if (split.Length > 1) { TreeStance = split[1];  }
                    // With one token, only the extant changes and the stance is kept, so "D" on a
                    // tree that was "L S" gives "D S". An empty or all-blank string changes
                    // nothing.
                    if (split.Length > 0)
                    {
                        TreeExtant = split[0];
                        // Any pair other than live standing cannot carry a crown class.
                        if (TreeExtantStance != LIVE_STANDING)
                        {
                            CrownClass = StringConstants.DOES_NOT_APPLY;
                        }
                        // A height to live crown only makes sense for a live tree.
                        if (TreeExtant != "L")
                        {
                            HeightToLiveCrown = null;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Mapped to the Tree table's Id column as well as the default mapping. LoggingText prints
        /// it beside Id and TreeMeasurementId.
        /// </summary>
        [EntityMap("Tree", "Id")]
        [EntityMap]
        public System.Guid TreeId
        {
            get
            {
                return this._treeId;
            }
            set
            {
                Set(nameof(TreeId), value, ref _treeId);
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        public string TreeLossIndicatorsText
        {
            get
            {
                if (TreeLossIndicators.Any())
                {
                    // Same layout as TreeDamagesText, with code, from and to locations, frequency,
                    // id and link on each row.
                    var summary = new StringBuilder("LOSS\tFrom\tTo\tFrq\tID                                  \tFK");
                    TreeLossIndicators.ForEach(treeLossIndicator => summary.AppendFormat("\r\n{0}\t{1}\t{2}\t{3}\t{4}\t{5}", treeLossIndicator.Code, treeLossIndicator.LocationFrom, treeLossIndicator.LocationTo, treeLossIndicator.Frequency, treeLossIndicator.Id, treeLossIndicator.TreeMeasurementId));
                    return summary.ToString();
                }
                return "LOSS - None";
            }
        }


        /// <summary>
        /// The numbered loss indicator properties expose rows 0 to 4 of TreeLossIndicators with the
        /// same read and write rules as the damage and log properties. From and To are numeric,
        /// while Location is text.
        /// </summary>
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string TreeLossIndicatorCode0
        {
            get
            {
                return GetTreeLossIndicatorCode(0);
            }
            set
            {
                SetTreeLossIndicatorCode(0, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string TreeLossIndicatorCode1
        {
            get
            {
                return GetTreeLossIndicatorCode(1);
            }
            set
            {
                SetTreeLossIndicatorCode(1, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string TreeLossIndicatorCode2
        {
            get
            {
                return GetTreeLossIndicatorCode(2);
            }
            set
            {
                SetTreeLossIndicatorCode(2, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string TreeLossIndicatorCode3
        {
            get
            {
                return GetTreeLossIndicatorCode(3);
            }
            set
            {
                SetTreeLossIndicatorCode(3, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string TreeLossIndicatorCode4
        {
            get
            {
                return GetTreeLossIndicatorCode(4);
            }
            set
            {
                SetTreeLossIndicatorCode(4, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? TreeLossIndicatorFrequency0
        {
            get
            {
                return GetTreeLossIndicatorFrequency(0);
            }
            set
            {
                SetTreeLossIndicatorFrequency(0, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? TreeLossIndicatorFrequency1
        {
            get
            {
                return GetTreeLossIndicatorFrequency(1);
            }
            set
            {
                SetTreeLossIndicatorFrequency(1, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? TreeLossIndicatorFrequency2
        {
            get
            {
                return GetTreeLossIndicatorFrequency(2);
            }
            set
            {
                SetTreeLossIndicatorFrequency(2, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? TreeLossIndicatorFrequency3
        {
            get
            {
                return GetTreeLossIndicatorFrequency(3);
            }
            set
            {
                SetTreeLossIndicatorFrequency(3, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public int? TreeLossIndicatorFrequency4
        {
            get
            {
                return GetTreeLossIndicatorFrequency(4);
            }
            set
            {
                SetTreeLossIndicatorFrequency(4, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public float? TreeLossIndicatorFrom0
        {
            get
            {
                return GetTreeLossIndicatorFrom(0);
            }
            set
            {
                SetTreeLossIndicatorFrom(0, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public float? TreeLossIndicatorFrom1
        {
            get
            {
                return GetTreeLossIndicatorFrom(1);
            }
            set
            {
                SetTreeLossIndicatorFrom(1, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public float? TreeLossIndicatorFrom2
        {
            get
            {
                return GetTreeLossIndicatorFrom(2);
            }
            set
            {
                SetTreeLossIndicatorFrom(2, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public float? TreeLossIndicatorFrom3
        {
            get
            {
                return GetTreeLossIndicatorFrom(3);
            }
            set
            {
                SetTreeLossIndicatorFrom(3, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public float? TreeLossIndicatorFrom4
        {
            get
            {
                return GetTreeLossIndicatorFrom(4);
            }
            set
            {
                SetTreeLossIndicatorFrom(4, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string TreeLossIndicatorLocation0
        {
            get
            {
                return GetTreeLossIndicatorLocation(0);
            }
            set
            {
                SetTreeLossIndicatorLocation(0, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string TreeLossIndicatorLocation1
        {
            get
            {
                return GetTreeLossIndicatorLocation(1);
            }
            set
            {
                SetTreeLossIndicatorLocation(1, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string TreeLossIndicatorLocation2
        {
            get
            {
                return GetTreeLossIndicatorLocation(2);
            }
            set
            {
                SetTreeLossIndicatorLocation(2, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string TreeLossIndicatorLocation3
        {
            get
            {
                return GetTreeLossIndicatorLocation(3);
            }
            set
            {
                SetTreeLossIndicatorLocation(3, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string TreeLossIndicatorLocation4
        {
            get
            {
                return GetTreeLossIndicatorLocation(4);
            }
            set
            {
                SetTreeLossIndicatorLocation(4, value);
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        public IIdSelfTrackingCollection<TreeLossIndicatorVm> TreeLossIndicators
        {
            get
            {
                return _treeLossIndicators ??= new IdSelfTrackingCollection<TreeLossIndicatorVm>(nameof(TreeLossIndicators));
            }
            set
            {
                if (_treeLossIndicators is not null)
                {
                    _treeLossIndicators.PropertyChanged -= ListPropertyChanged;
                }
                SetObject(nameof(TreeLossIndicators), value, ref _treeLossIndicators);
                _treeLossIndicators.PropertyChanged += ListPropertyChanged;
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public float? TreeLossIndicatorTo0
        {
            get
            {
                return GetTreeLossIndicatorTo(0);
            }
            set
            {
                SetTreeLossIndicatorTo(0, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public float? TreeLossIndicatorTo1
        {
            get
            {
                return GetTreeLossIndicatorTo(1);
            }
            set
            {
                SetTreeLossIndicatorTo(1, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public float? TreeLossIndicatorTo2
        {
            get
            {
                return GetTreeLossIndicatorTo(2);
            }
            set
            {
                SetTreeLossIndicatorTo(2, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public float? TreeLossIndicatorTo3
        {
            get
            {
                return GetTreeLossIndicatorTo(3);
            }
            set
            {
                SetTreeLossIndicatorTo(3, value);
            }
        }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public float? TreeLossIndicatorTo4
        {
            get
            {
                return GetTreeLossIndicatorTo(4);
            }
            set
            {
                SetTreeLossIndicatorTo(4, value);
            }
        }


        /// <summary>
        /// An auto-property, so changing it raises no notification. It starts equal to Id from the
        /// constructor, and SetProxy can overwrite it.
        /// </summary>
        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public System.Guid? TreeMeasurementId { get; set; }


        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string TreeSiteTypes
        {
            get
            {
                return this._treeSiteTypes;
            }
            set
            {
                // Rebuilt by SetSiteType from the six flags. A value written directly, for example
                // by deserialization, lasts only until the next flag change.
                SetNotifiable(nameof(TreeSiteTypes), value, ref _treeSiteTypes);
            }
        }


        [EntityMap]
        [Attributes.LookupSource("TreeStance")]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string TreeStance
        {
            get
            {
                return _treeStance;
            }
            set
            {
                // Plain store with no side effects. The crown class rule runs only in the
                // TreeExtant setter, which is why the combined setter and Layer assign stance
                // before extant.
                Set(nameof(TreeStance), value, ref _treeStance);
            }
        }


        [EntityMap]
        [EntityMap("Tree")]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public bool? WasAged
        {
            get
            {
                return _wasAged;
            }
            set
            {
                Set(nameof(WasAged), value, ref _wasAged);
            }
        }


        [Attributes.LookupSource("WoodCondition")]
        [EntityMap]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string WoodCondition
        {
            get
            {
                return this._woodCondition;
            }
            set
            {
                Set(nameof(WoodCondition), value, ref _woodCondition);
            }
        }


        public bool IsDroppedTree
        {
            get
            {
                // Reads the field directly rather than the property; true only for anomaly "D".
                return !_measurementAnomaly.IsNullOrEmpty() && _measurementAnomaly == "D";
            }
            set
            {
                _dummyString = value.ToString();
            }
        }


        public bool IsOutOfPlotSampleTree
        {
            get
            {
                // True only for anomaly "Z".
                return !_measurementAnomaly.IsNullOrEmpty() && _measurementAnomaly == "Z";
            }
            set
            {
                _dummyString = value.ToString();
            }
        }


        public bool IsDroppedOrOutOfPlotSampleTree
        {
            get
            {
                // True for either "Z" or "D", matching IsOutOfPlotSampleTree or IsDroppedTree.
                return !_measurementAnomaly.IsNullOrEmpty() && (_measurementAnomaly == "Z" || _measurementAnomaly == "D");
            }
            set
            {
                _dummyString = value.ToString();
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        public bool RemeasureTreePlaceHolder
        {
            get { return _existingPlaceHolder; }
            // Setting this also sets IsPlaceHolder to the same value.
            set
            {
                if (value != _existingPlaceHolder)
                {
                    // The chained assignment sets IsPlaceHolder first and then stores the same
                    // value here, so the two start equal. IsNew and SetUpdatedChildProperty may
                    // later clear them separately.
                    _existingPlaceHolder = IsPlaceHolder = value;
                }
            }
        }
        /// <summary>
        /// Shared by RemeasureTreePlaceHolder and IsNew. It is true while the tree is a remeasure
        /// placeholder whose first IsNew = true request has not yet been absorbed.
        /// </summary>
        private bool _existingPlaceHolder;


        /// <summary>
        /// The first request to mark a remeasure placeholder as new is absorbed, and only consumes
        /// the placeholder state. Later requests pass through to the base.
        /// </summary>
        public override bool IsNew
        {
            get { return base.IsNew; }
            set
            {
                if (value)
                {
                    // Example: on a placeholder, IsNew = true only clears this flag, which also
                    // makes RemeasureTreePlaceHolder read false while IsPlaceHolder stays as it
                    // was. A second IsNew = true then reaches the base, and IsNew = false always
                    // passes through.
                    if (_existingPlaceHolder)
                    {
                        _existingPlaceHolder = false;
                    }
                    else
                    { base.IsNew = value; }
                }
                else
                { base.IsNew = value; }
            }
        }


        /// <summary>
        /// A child list change records only the list property name, with a null value, and only
        /// once.
        /// </summary>
        private void ListPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Later changes to the same list leave the entry as it is, so the key only signals
            // that the list changed, not what changed.
            if (!UpdatedFields.Keys.Contains(e.PropertyName))
            {
                UpdatedFields.Add(e.PropertyName, null);
            }
        }


        /// <summary>
        /// Pads the list with new logs numbered by position. Only the final log keeps IsLastLog
        /// set.
        /// </summary>
        private void AddLogAssessment(int index)
        {
            // Example: with two logs and index 3, logs numbered 2 and 3 are added; the old last
            // log loses IsLastLog and log 3 gains it. LogNumber takes the count before adding, so
            // numbering starts at 0.
            if (index >= LogAssessments.Count)
            {
                // Cleared on every existing log first, because one of them was the last log before
                // padding.
                LogAssessments.ForEach(logAssessment => logAssessment.IsLastLog = false);
                do
                {
                    var logAssessmentVm = new SYDAFEN.Common.Domain.Data.LogAssessment
                    {
                        TreeMeasurementId = Id,
                        LogNumber = LogAssessments.Count
                    };
                    LogAssessments.Add(logAssessmentVm);
                }
                while (index >= LogAssessments.Count);
                LogAssessments.Last().IsLastLog = true;
            }
        }


        /// <summary>
        /// Adds damage rows until the index exists. Each new row takes the next sequence number
        /// after the current maximum, starting at 1.
        /// </summary>
        private void AddTreeDamage(int index)
        {
            // Example: rows with sequence numbers 1 and 4 and index 3 gain two rows numbered 5 and
            // 6, because numbering follows the current maximum rather than the count.
            while (index >= TreeDamages.Count)
            {
                var treeDamageVm = new SYDAFEN.Common.Domain.Data.TreeDamage
                {
                    TreeMeasurementId = Id,
                    SequenceNumber = (TreeDamages.Any()) ? TreeDamages.Max(td => td.SequenceNumber) + 1 : 1
                };
                TreeDamages.Add(treeDamageVm);
            }
        }


        /// <summary>
        /// Pads the list with empty loss indicators linked to this measurement.
        /// </summary>
        private void AddTreeLossIndicator(int index)
        {
            while (index >= TreeLossIndicators.Count)
            {
                // Unlike damages and logs, new indicators get no sequence or position number; only
                // the link to this measurement is filled.
                var treeLossIndicatorVm = new TreeLossIndicatorVm { TreeMeasurementId = Id };
                TreeLossIndicators.Add(treeLossIndicatorVm);
            }
        }


        private string GetDamageAgent(int index)
        {
            // Goes through TreeDamage(index), which returns null past the end, so reading a flat
            // field never adds rows.
            var treeDamage = TreeDamage(index);
            return (treeDamage != null) ? treeDamage.DamageAgent : null;
        }


        private string GetLogAssessmentGrade(int index)
        {
            SYDAFEN.Common.Domain.Data.LogAssessment logAssessmentVm = LogAssessment(index);
            return (logAssessmentVm != null) ? logAssessmentVm.Grade : null;
        }


        private int? GetLogAssessmentLength(int index)
        {
            SYDAFEN.Common.Domain.Data.LogAssessment logAssessmentVm = LogAssessment(index);
            return (logAssessmentVm != null) ? logAssessmentVm.Length : null;
        }


        private int? GetLogAssessmentPercentSound(int index)
        {
            SYDAFEN.Common.Domain.Data.LogAssessment logAssessmentVm = LogAssessment(index);
            return (logAssessmentVm != null) ? logAssessmentVm.PercentSound : null;
        }


        /// <summary>
        /// Reads a property by name for data mapping. Unknown names are handed to ProxyData, and a
        /// null object yields null.
        /// </summary>
        public static object GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                // A direct cast, so passing an object of another type throws InvalidCastException
                // rather than returning null.
                var thisVm = (TreeDetailVm)obj;
                switch (name)
                {
                    // Each case runs the getter, including computed ones such as Quadrant,
                    // PlotMeasurementTypeName and the flat child fields. Those read the lists
                    // without padding them.
                    case "Id": result = thisVm.Id; break;
#pragma warning disable SA1008
                    case "BarkRetention": result = thisVm.BarkRetention; break;
                    case "CrownCondition": result = thisVm.CrownCondition; break;
                    case "Comments": result = thisVm.Comments; break;
                    case "CommentsReport": result = thisVm.CommentsReport; break;
                    case "AgeCorrection": result = thisVm.AgeCorrection; break;
                    case "AgeCoreMissedYears": result = thisVm.AgeCoreMissedYears; break;
                    case "AgeCoreMissedYearsLab": result = thisVm.AgeCoreMissedYearsLab; break;
                    case "AgeMeasure": result = thisVm.AgeMeasure; break;
                    case "IsOutOfPlot": result = thisVm.IsOutOfPlot; break;
                    case "IsInPlotCode": result = thisVm.IsInPlotCode; break;
                    case "AgeMeasurementHeight": result = thisVm.AgeMeasurementHeight; break;
                    case "Azimuth": result = thisVm.Azimuth; break;
                    case "BoringAge": result = thisVm.BoringAge; break;
                    case "CrownClass": result = thisVm.CrownClass; break;
                    case "Diameter": result = thisVm.Diameter; break;
                    case "DiameterAtBoringHeight": result = thisVm.DiameterAtBoringHeight; break;
                    case "DiameterSource": result = thisVm.DiameterSource; break;
                    case "Distance": result = thisVm.Distance; break;
                    case "SlopeDistance": result = thisVm.SlopeDistance; break;
                    case "Slope": result = thisVm.Slope; break;
                    case "HeightSource": result = thisVm.HeightSource; break;
                    case "HeightToLiveCrown": result = thisVm.HeightToLiveCrown; break;
                    case "IsBrokenTop": result = thisVm.IsBrokenTop; break;
                    case "IsPlanted": result = thisVm.IsPlanted; break;
                    case "IsResidual": result = thisVm.IsResidual; break;
                    case "IsLeadingSpeciesTree": result = thisVm.IsLeadingSpeciesTree; break;
                    case "IsExtraTree": result = thisVm.IsExtraTree; break;
                    case "IsOtherTree": result = thisVm.IsOtherTree; break;
                    case "IsSecondSpeciesTree": result = thisVm.IsSecondSpeciesTree; break;
                    case "IsSuitableForAge": result = thisVm.IsSuitableForAge; break;
                    case "IsSuitableForHeight": result = thisVm.IsSuitableForHeight; break;
                    case "IsSuitableForSiteIndex": result = thisVm.IsSuitableForSiteIndex; break;
                    case "IsTopHeightTree": result = thisVm.IsTopHeightTree; break;
                    case "IsVeteran": result = thisVm.IsVeteran; break;
                    case "Layer": result = thisVm.Layer; break;
                    case "LogAssessments": result = thisVm.LogAssessments; break;
                    case "MeasurementAnomaly": result = thisVm.MeasurementAnomaly; break;
                    case "MicroscopeAge": result = thisVm.MicroscopeAge; break;
                    case "Number": result = thisVm.Number; break;
                    case "NearTreeNumber": result = thisVm.NearTreeNumber; break;
                    case "PlotMeasurementId": result = thisVm.PlotMeasurementId; break;
                    case "PlotMeasurementType": result = thisVm.PlotMeasurementType; break;
                    case "PlotMeasurementTypeName": result = thisVm.PlotMeasurementTypeName; break;
                    case "ProratedLength": result = thisVm.ProratedLength; break;
                    case "ProratedRingCount": result = thisVm.ProratedRingCount; break;
                    case "Quadrant": result = thisVm.Quadrant; break;
                    case "RemainingBarkPercent": result = thisVm.RemainingBarkPercent; break;
                    case "ResidualCode": result = thisVm.ResidualCode; break;
                    case "CanSetSiteTypeForTree": result = thisVm.CanSetSiteTypeForTree; break;
                    case "CanSetTopHeightTree": result = thisVm.CanSetTopHeightTree; break;
                    case "SetLeadingSpeciesType": result = thisVm.SetLeadingSpeciesType; break;
                    case "SetTopHeightTree": result = thisVm.SetTopHeightTree; break;
                    case "SiteSectorNumber": result = thisVm.SiteSectorNumber; break;
                    case "SiteVisitId": result = thisVm.SiteVisitId; break;
                    case "Species": result = thisVm.Species; break;
                    case "SpeciesWasChanged": result = thisVm.SpeciesWasChanged; break;
                    case "TaggingSectorNumber": result = thisVm.TaggingSectorNumber; break;
                    case "DistanceTarget": result = thisVm.DistanceTarget; break;
                    case "TotalAge": result = thisVm.TotalAge; break;
                    case "TotalHeight": result = thisVm.TotalHeight; break;
                    case "TreeClass": result = thisVm.TreeClass; break;
                    case "TreeDamages": result = thisVm.TreeDamages; break;
                    case "TreeDetailId": result = thisVm.TreeDetailId; break;
                    case "TreeExtant": result = thisVm.TreeExtant; break;
                    case "TreeExtantStance": result = thisVm.TreeExtantStance; break;
                    case "TreeId": result = thisVm.TreeId; break;
                    case "TreeLossIndicators": result = thisVm.TreeLossIndicators; break;
                    case "TreeMeasurementId": result = thisVm.TreeMeasurementId; break;
                    case "TreeSiteTypes": result = thisVm.TreeSiteTypes; break;
                    case "TreeStance": result = thisVm.TreeStance; break;
                    case "VriTreeMeasurementId": result = thisVm.VriTreeMeasurementId; break;
                    case "WalkthroughTree": result = thisVm.WalkthroughTree; break;
                    case "WasAged": result = thisVm.WasAged; break;
                    case "WoodCondition": result = thisVm.WoodCondition; break;
                    case "TreeLossIndicatorCode0": result = thisVm.TreeLossIndicatorCode0; break;
                    case "TreeLossIndicatorFrom0": result = thisVm.TreeLossIndicatorFrom0; break;
                    case "TreeLossIndicatorLocation0": result = thisVm.TreeLossIndicatorLocation0; break;
                    case "TreeLossIndicatorTo0": result = thisVm.TreeLossIndicatorTo0; break;
                    case "TreeLossIndicatorFrequency0": result = thisVm.TreeLossIndicatorFrequency0; break;
                    case "TreeLossIndicatorCode1": result = thisVm.TreeLossIndicatorCode1; break;
                    case "TreeLossIndicatorFrom1": result = thisVm.TreeLossIndicatorFrom1; break;
                    case "TreeLossIndicatorLocation1": result = thisVm.TreeLossIndicatorLocation1; break;
                    case "TreeLossIndicatorTo1": result = thisVm.TreeLossIndicatorTo1; break;
                    case "TreeLossIndicatorFrequency1": result = thisVm.TreeLossIndicatorFrequency1; break;
                    case "TreeLossIndicatorCode2": result = thisVm.TreeLossIndicatorCode2; break;
                    case "TreeLossIndicatorFrom2": result = thisVm.TreeLossIndicatorFrom2; break;
                    case "TreeLossIndicatorLocation2": result = thisVm.TreeLossIndicatorLocation2; break;
                    case "TreeLossIndicatorTo2": result = thisVm.TreeLossIndicatorTo2; break;
                    case "TreeLossIndicatorFrequency2": result = thisVm.TreeLossIndicatorFrequency2; break;
                    case "TreeLossIndicatorCode3": result = thisVm.TreeLossIndicatorCode3; break;
                    case "TreeLossIndicatorFrom3": result = thisVm.TreeLossIndicatorFrom3; break;
                    case "TreeLossIndicatorLocation3": result = thisVm.TreeLossIndicatorLocation3; break;
                    case "TreeLossIndicatorTo3": result = thisVm.TreeLossIndicatorTo3; break;
                    case "TreeLossIndicatorFrequency3": result = thisVm.TreeLossIndicatorFrequency3; break;
                    case "TreeLossIndicatorCode4": result = thisVm.TreeLossIndicatorCode4; break;
                    case "TreeLossIndicatorFrom4": result = thisVm.TreeLossIndicatorFrom4; break;
                    case "TreeLossIndicatorLocation4": result = thisVm.TreeLossIndicatorLocation4; break;
                    case "TreeLossIndicatorTo4": result = thisVm.TreeLossIndicatorTo4; break;
                    case "TreeLossIndicatorFrequency4": result = thisVm.TreeLossIndicatorFrequency4; break;
                    case "DamageAgent0": result = thisVm.DamageAgent0; break;
                    case "SeverityRatingValue0": result = thisVm.SeverityRatingValue0; break;
                    case "DamageAgent1": result = thisVm.DamageAgent1; break;
                    case "SeverityRatingValue1": result = thisVm.SeverityRatingValue1; break;
                    case "DamageAgent2": result = thisVm.DamageAgent2; break;
                    case "SeverityRatingValue2": result = thisVm.SeverityRatingValue2; break;
                    case "DamageAgent3": result = thisVm.DamageAgent3; break;
                    case "SeverityRatingValue3": result = thisVm.SeverityRatingValue3; break;
                    case "DamageAgent4": result = thisVm.DamageAgent4; break;
                    case "SeverityRatingValue4": result = thisVm.SeverityRatingValue4; break;
                    case "LogAssessmentGrade0": result = thisVm.LogAssessmentGrade0; break;
                    case "LogAssessmentLength0": result = thisVm.LogAssessmentLength0; break;
                    case "LogAssessmentPercentSound0": result = thisVm.LogAssessmentPercentSound0; break;
                    case "LogAssessmentGrade1": result = thisVm.LogAssessmentGrade1; break;
                    case "LogAssessmentLength1": result = thisVm.LogAssessmentLength1; break;
                    case "LogAssessmentPercentSound1": result = thisVm.LogAssessmentPercentSound1; break;
                    case "LogAssessmentGrade2": result = thisVm.LogAssessmentGrade2; break;
                    case "LogAssessmentLength2": result = thisVm.LogAssessmentLength2; break;
                    case "LogAssessmentPercentSound2": result = thisVm.LogAssessmentPercentSound2; break;
                    case "LogAssessmentGrade3": result = thisVm.LogAssessmentGrade3; break;
                    case "LogAssessmentLength3": result = thisVm.LogAssessmentLength3; break;
                    case "LogAssessmentPercentSound3": result = thisVm.LogAssessmentPercentSound3; break;
                    case "LogAssessmentGrade4": result = thisVm.LogAssessmentGrade4; break;
                    case "LogAssessmentLength4": result = thisVm.LogAssessmentLength4; break;
                    case "LogAssessmentPercentSound4": result = thisVm.LogAssessmentPercentSound4; break;
                    // Unknown names go to ProxyData.GetProxyOutOfRange, and this branch does not
                    // assign result.
                    default: ProxyData.GetProxyOutOfRange(name, obj); break;
#pragma warning restore SA1008
                }
            }
            return result;
        }


        private string GetSeverityRatingValue(int index)
        {
            // Indexes TreeDamages directly rather than through TreeDamage(index), with the same
            // null result past the end.
            return (TreeDamages.Count <= index) ? null : TreeDamages[index].SeverityRatingValue;
        }


        private string GetTreeLossIndicatorCode(int index)
        {
            TreeLossIndicatorVm treeLossIndicator = TreeLossIndicatorVm(index);
            return (treeLossIndicator != null) ? treeLossIndicator.Code : null;
        }


        private int? GetTreeLossIndicatorFrequency(int index)
        {
            TreeLossIndicatorVm treeLossIndicatorVm = TreeLossIndicatorVm(index);
            return (treeLossIndicatorVm != null) ? treeLossIndicatorVm.Frequency : null;
        }


        private float? GetTreeLossIndicatorFrom(int index)
        {
            TreeLossIndicatorVm treeLossIndicatorVm = TreeLossIndicatorVm(index);
            return (treeLossIndicatorVm != null) ? treeLossIndicatorVm.LocationFrom : null;
        }


        private string GetTreeLossIndicatorLocation(int index)
        {
            TreeLossIndicatorVm treeLossIndicator = TreeLossIndicatorVm(index);
            return (treeLossIndicator != null) ? treeLossIndicator.TreeLossIndicatorLocation : null;
        }


        private float? GetTreeLossIndicatorTo(int index)
        {
            TreeLossIndicatorVm treeLossIndicatorVm = TreeLossIndicatorVm(index);
            return (treeLossIndicatorVm != null) ? treeLossIndicatorVm.LocationTo : null;
        }


        public void InitializeSlope()
        {
            // Also callable outside the SlopeDistance setter. An existing slope, including 0, is
            // kept.
            if (SlopeDistance != null && Slope is null)
            {
                Slope = 0;
            }
        }


        public SYDAFEN.Common.Domain.Data.LogAssessment LogAssessment(int index)
        {
            // Returns null past the end rather than throwing, and the flat getters rely on that
            // for unfilled slots.
            return (LogAssessments.Count <= index) ? null : LogAssessments[index];
        }


        public void LogStemMap()
        {
            // Writes one debug line, with null values shown as empty text. Number is argument 4 in
            // the call but appears first in the message.
            SYDAFEN.Common.Utility.Logging.Log.Debug(string.Format("Tree #{4} Az:{0} slope dist:{1} slope:{2} dist:{3}"
                , Azimuth != null ? Azimuth.ToString() : String.Empty
                , SlopeDistance != null ? SlopeDistance.ToString() : String.Empty
                , Slope != null ? Slope.ToString() : String.Empty
                , Distance != null ? Distance.ToString() : String.Empty
                , Number != null ? Number.ToString() : String.Empty
                ));
        }


        /// <summary>
        /// Writes named values into the given object, or into a new one when it is null. Each value
        /// is cast to the exact property type, so a wrongly typed value throws. Assignments run in
        /// order through the setters, so derived values follow the order of the input.
        /// </summary>
        public static object SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            // A new instance starts with the constructor's defaults, including measurement ids
            // equal to its own Id, until the entries for those names are processed.
            var thisVm = (obj == null) ? new TreeDetailVm() : (TreeDetailVm)obj;
            nameValues.ForEach(nv =>
            {
                switch (nv.Name)
                {
#pragma warning disable SA1008
                    // Casts to non-nullable types such as Guid and bool throw when the value is
                    // null, while the nullable casts accept null.
                    case "Id": thisVm.Id = (Guid)nv.Value; break;
                    case "Comments": thisVm.Comments = (string)nv.Value; break;
                    case "AgeCorrection": thisVm.AgeCorrection = (int?)nv.Value; break;
                    case "AgeMeasurementHeight": thisVm.AgeMeasurementHeight = (float?)nv.Value; break;
                    case "Azimuth": thisVm.Azimuth = (int?)nv.Value; break;
                    case "BoringAge": thisVm.BoringAge = (int?)nv.Value; break;
                    case "CrownClass": thisVm.CrownClass = (string)nv.Value; break;
                    case "Diameter": thisVm.Diameter = (float?)nv.Value; break;
                    case "DiameterAtBoringHeight": thisVm.DiameterAtBoringHeight = (float?)nv.Value; break;
                    case "DiameterSource": thisVm.DiameterSource = (string)nv.Value; break;
                    case "Distance": thisVm.Distance = (float?)nv.Value; break;
                    case "DistanceTarget": thisVm.DistanceTarget = (string)nv.Value; break;
                    case "HeightSource": thisVm.HeightSource = (string)nv.Value; break;
                    case "HeightToLiveCrown": thisVm.HeightToLiveCrown = (int?)nv.Value; break;
                    case "IsBrokenTop": thisVm.IsBrokenTop = (string)nv.Value; break;
                    case "IsResidual": thisVm.IsResidual = (bool)nv.Value; break;
                    case "IsPlanted": thisVm.IsPlanted = (string)nv.Value; break;
                    // IsInPlotCode is stored as given, and a later IsOutOfPlot entry overwrites it
                    // from the flag.
                    case "IsInPlotCode": thisVm.IsInPlotCode = (string)nv.Value; break;
                    case "IsOutOfPlot": thisVm.IsOutOfPlot = (bool?)nv.Value; break;
                    case "LogAssessments": thisVm.LogAssessments = (IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.LogAssessment>)nv.Value; break;
                    case "MeasurementAnomaly": thisVm.MeasurementAnomaly = (string)nv.Value; break;
                    case "MicroscopeAge": thisVm.MicroscopeAge = (int?)nv.Value; break;
                    case "Number": thisVm.Number = (int?)nv.Value; break;
                    case "PlotMeasurementId": thisVm.PlotMeasurementId = (Guid)nv.Value; break;
                    case "ProratedLength": thisVm.ProratedLength = (float?)nv.Value; break;
                    case "ProratedRingCount": thisVm.ProratedRingCount = (int?)nv.Value; break;
                    case "ResidualCode": thisVm.ResidualCode = (string)nv.Value; break;
                    case "WalkthroughTree": thisVm.WalkthroughTree = (string)nv.Value; break;
                    case "CanSetSiteTypeForTree": thisVm.CanSetSiteTypeForTree = (bool)nv.Value; break;
                    case "CanSetTopHeightTree": thisVm.CanSetTopHeightTree = (bool)nv.Value; break;
                    case "SetLeadingSpeciesType": thisVm.SetLeadingSpeciesType = (string)nv.Value; break;
                    // As with SetLeadingSpeciesType, CanSetTopHeightTree must already be true when
                    // this entry is reached, or the value is dropped.
                    case "SetTopHeightTree": thisVm.SetTopHeightTree = (string)nv.Value; break;
                    case "RemainingBarkPercent": thisVm.RemainingBarkPercent = (int?)nv.Value; break;
                    case "SiteSectorNumber": thisVm.SiteSectorNumber = (int?)nv.Value; break;
                    case "SiteVisitId": thisVm.SiteVisitId = (Guid)nv.Value; break;
                    case "Species": thisVm.Species = (string)nv.Value; break;
                    case "SpeciesWasChanged": thisVm.SpeciesWasChanged = (bool)nv.Value; break;
                    case "TaggingSectorNumber": thisVm.TaggingSectorNumber = (int?)nv.Value; break;
                    case "TotalHeight": thisVm.TotalHeight = (float?)nv.Value; break;
                    case "TreeClass": thisVm.TreeClass = (string)nv.Value; break;
                    case "TreeDamages": thisVm.TreeDamages = (IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.TreeDamage>)nv.Value; break;
                    case "TreeDetailId": thisVm.TreeDetailId = (Guid?)nv.Value; break;
                    // An earlier CrownClass entry can be replaced by the crown class rules when
                    // TreeExtant or TreeExtantStance follows it in the list.
                    case "TreeExtant": thisVm.TreeExtant = (string)nv.Value; break;
                    case "TreeExtantStance": thisVm.TreeExtantStance = (string)nv.Value; break;
                    case "TreeId": thisVm.TreeId = (Guid)nv.Value; break;
                    case "TreeLossIndicators": thisVm.TreeLossIndicators = (IIdSelfTrackingCollection<TreeLossIndicatorVm>)nv.Value; break;
                    case "TreeMeasurementId": thisVm.TreeMeasurementId = (Guid?)nv.Value; break;
                    case "TreeStance": thisVm.TreeStance = (string)nv.Value; break;
                    case "VriTreeMeasurementId": thisVm.VriTreeMeasurementId = (Guid?)nv.Value; break;
                    case "WasAged": thisVm.WasAged = (bool?)nv.Value; break;
                    case "TreeLossIndicatorCode0": thisVm.TreeLossIndicatorCode0 = (string)nv.Value; break;
                    case "TreeLossIndicatorFrom0": thisVm.TreeLossIndicatorFrom0 = (float?)nv.Value; break;
                    case "TreeLossIndicatorLocation0": thisVm.TreeLossIndicatorLocation0 = (string)nv.Value; break;
                    case "TreeLossIndicatorTo0": thisVm.TreeLossIndicatorTo0 = (float?)nv.Value; break;
                    case "TreeLossIndicatorFrequency0": thisVm.TreeLossIndicatorFrequency0 = (int?)nv.Value; break;
                    case "TreeLossIndicatorCode1": thisVm.TreeLossIndicatorCode1 = (string)nv.Value; break;
                    case "TreeLossIndicatorFrom1": thisVm.TreeLossIndicatorFrom1 = (float?)nv.Value; break;
                    case "TreeLossIndicatorLocation1": thisVm.TreeLossIndicatorLocation1 = (string)nv.Value; break;
                    case "TreeLossIndicatorTo1": thisVm.TreeLossIndicatorTo1 = (float?)nv.Value; break;
                    case "TreeLossIndicatorFrequency1": thisVm.TreeLossIndicatorFrequency1 = (int?)nv.Value; break;
                    case "TreeLossIndicatorCode2": thisVm.TreeLossIndicatorCode2 = (string)nv.Value; break;
                    case "TreeLossIndicatorFrom2": thisVm.TreeLossIndicatorFrom2 = (float?)nv.Value; break;
                    case "TreeLossIndicatorLocation2": thisVm.TreeLossIndicatorLocation2 = (string)nv.Value; break;
                    case "TreeLossIndicatorTo2": thisVm.TreeLossIndicatorTo2 = (float?)nv.Value; break;
                    case "TreeLossIndicatorFrequency2": thisVm.TreeLossIndicatorFrequency2 = (int?)nv.Value; break;
                    case "TreeLossIndicatorCode3": thisVm.TreeLossIndicatorCode3 = (string)nv.Value; break;
                    case "TreeLossIndicatorFrom3": thisVm.TreeLossIndicatorFrom3 = (float?)nv.Value; break;
                    case "TreeLossIndicatorLocation3": thisVm.TreeLossIndicatorLocation3 = (string)nv.Value; break;
                    case "TreeLossIndicatorTo3": thisVm.TreeLossIndicatorTo3 = (float?)nv.Value; break;
                    case "TreeLossIndicatorFrequency3": thisVm.TreeLossIndicatorFrequency3 = (int?)nv.Value; break;
                    case "TreeLossIndicatorCode4": thisVm.TreeLossIndicatorCode4 = (string)nv.Value; break;
                    case "TreeLossIndicatorFrom4": thisVm.TreeLossIndicatorFrom4 = (float?)nv.Value; break;
                    case "TreeLossIndicatorLocation4": thisVm.TreeLossIndicatorLocation4 = (string)nv.Value; break;
                    case "TreeLossIndicatorTo4": thisVm.TreeLossIndicatorTo4 = (float?)nv.Value; break;
                    case "TreeLossIndicatorFrequency4": thisVm.TreeLossIndicatorFrequency4 = (int?)nv.Value; break;
                    case "DamageAgent0": thisVm.DamageAgent0 = (string)nv.Value; break;
                    case "SeverityRatingValue0": thisVm.SeverityRatingValue0 = (string)nv.Value; break;
                    case "DamageAgent1": thisVm.DamageAgent1 = (string)nv.Value; break;
                    case "SeverityRatingValue1": thisVm.SeverityRatingValue1 = (string)nv.Value; break;
                    case "DamageAgent2": thisVm.DamageAgent2 = (string)nv.Value; break;
                    case "SeverityRatingValue2": thisVm.SeverityRatingValue2 = (string)nv.Value; break;
                    case "DamageAgent3": thisVm.DamageAgent3 = (string)nv.Value; break;
                    case "SeverityRatingValue3": thisVm.SeverityRatingValue3 = (string)nv.Value; break;
                    case "DamageAgent4": thisVm.DamageAgent4 = (string)nv.Value; break;
                    case "SeverityRatingValue4": thisVm.SeverityRatingValue4 = (string)nv.Value; break;
                    case "LogAssessmentGrade0": thisVm.LogAssessmentGrade0 = (string)nv.Value; break;
                    case "LogAssessmentLength0": thisVm.LogAssessmentLength0 = (int?)nv.Value; break;
                    case "LogAssessmentPercentSound0": thisVm.LogAssessmentPercentSound0 = (int?)nv.Value; break;
                    case "LogAssessmentGrade1": thisVm.LogAssessmentGrade1 = (string)nv.Value; break;
                    case "LogAssessmentLength1": thisVm.LogAssessmentLength1 = (int?)nv.Value; break;
                    case "LogAssessmentPercentSound1": thisVm.LogAssessmentPercentSound1 = (int?)nv.Value; break;
                    case "LogAssessmentGrade2": thisVm.LogAssessmentGrade2 = (string)nv.Value; break;
                    case "LogAssessmentLength2": thisVm.LogAssessmentLength2 = (int?)nv.Value; break;
                    case "LogAssessmentPercentSound2": thisVm.LogAssessmentPercentSound2 = (int?)nv.Value; break;
                    case "LogAssessmentGrade3": thisVm.LogAssessmentGrade3 = (string)nv.Value; break;
                    case "LogAssessmentLength3": thisVm.LogAssessmentLength3 = (int?)nv.Value; break;
                    case "LogAssessmentPercentSound3": thisVm.LogAssessmentPercentSound3 = (int?)nv.Value; break;
                    case "LogAssessmentGrade4": thisVm.LogAssessmentGrade4 = (string)nv.Value; break;
                    case "LogAssessmentLength4": thisVm.LogAssessmentLength4 = (int?)nv.Value; break;
                    case "LogAssessmentPercentSound4": thisVm.LogAssessmentPercentSound4 = (int?)nv.Value; break;
                    // Unknown names go to ProxyData.SetProxyOutOfRange, and so do names that only
                    // GetProxy handles, such as Quadrant. The call receives the original obj,
                    // which is null when this method created the instance.
                    default: ProxyData.SetProxyOutOfRange(nv.Name, obj); break;
#pragma warning restore SA1008 // Opening parenthesis must be spaced correctly
                }
            });
            return thisVm;
        }


        /// <summary>
        /// Crown class only applies to live standing trees. Leaving live standing forces the
        /// does-not-apply marker. Entering live standing from another state replaces that marker
        /// with an empty string so a class can be chosen. Otherwise any entered class is kept.
        /// </summary>
        private void SetCrownClassForExtant(string previousValue)
        {
            // Example: "L S" to "D S" sets the marker, "D S" to "L S" turns the marker into an
            // empty string, and assigning "L S" again keeps the chosen class.
            if (previousValue == LIVE_STANDING)
            {
                // The second test skips the assignment when the marker is already there.
                if (TreeExtantStance != LIVE_STANDING && CrownClass != StringConstants.DOES_NOT_APPLY)
                {
                    CrownClass = StringConstants.DOES_NOT_APPLY;
                }
            }
            else
            {
                if (TreeExtantStance != LIVE_STANDING)
                {
                    CrownClass = StringConstants.DOES_NOT_APPLY;
                }
                else if (CrownClass == StringConstants.DOES_NOT_APPLY)
                {
                    CrownClass = string.Empty;
                }
            }
        }


        /// <summary>
        /// Assigning null to a slot that does not exist yet is ignored, so reading and writing back
        /// empty flat fields creates no child rows.
        /// </summary>
        private void SetDamageAgent(int index, string value)
        {
            if (value == null && TreeDamages.Count <= index)
            {
                return;
            }
            // Padding can add several rows: writing DamageAgent3 on an empty list creates rows 0
            // to 3 with sequence numbers 1 to 4.
            AddTreeDamage(index);
            // Only a real change notifies and records the flat name, such as "DamageAgent3", in
            // UpdatedFields.
            if (TreeDamage(index).DamageAgent != value)
            {
                TreeDamage(index).DamageAgent = value;
                // InvariantCulture keeps the key spelled like the property name under any current
                // culture.
                SetUpdatedChildProperty("DamageAgent" + index.ToString(CultureInfo.InvariantCulture),
                    value, TreeDamages.Property);
            }
        }


        /// <summary>
        /// Distance is overwritten only when both slope and slope distance are present, and that in
        /// turn reruns the in/out check.
        /// </summary>
        private void SetHorizontalDistanceFromSlope()
        {
            // Both inputs are needed. With only one of them, Distance keeps whatever value it had,
            // so a directly entered distance survives until both slope values exist.
            if (Slope != null)
            {
                if (SlopeDistance != null)
                {
                    Distance = Calculations.HorizontalDistance(Slope.Value, SlopeDistance.Value);
                }
            }
        }


        /// <summary>
        /// In/out status is only recalculated while Tracked, so values loaded before tracking
        /// begins keep the stored IsOutOfPlot.
        /// </summary>
        public void SetIsOutOfPlot()
        {
            // Assigning the result runs the IsOutOfPlot setter, which refreshes IsInPlotCode and
            // IsOutOfPlotChanged even when the result is unchanged.
            if (Tracked)
            {
                IsOutOfPlot = InOutCalculator.CalculateIsOut(this);
            }
        }


        /// <summary>
        /// A flat child-field edit is recorded in UpdatedFields under the flat property name. A
        /// placeholder tree becomes a real, non-new record on its first such edit.
        /// </summary>
        private void SetUpdatedChildProperty(string property, object value, string listProperty)
        {
            // The notification comes first, then the UpdatedFields entry, whose value is replaced
            // if the same flat field was already edited.
            OnPropertyChanged(property);
            UpdatedFields.AddOrUpdate(property, value);
            if (RemeasureTreePlaceHolder && IsPlaceHolder)
            {
                // The chained assignment clears IsPlaceHolder first, then passes IsNew = false
                // straight through the override to the base. _existingPlaceHolder keeps its value.
                IsNew = IsPlaceHolder = false;
            }
        }


        private void SetLogAssessmentGrade(int index, string value)
        {
            // Same shape as SetDamageAgent: a null for a missing row is ignored; otherwise the
            // list is padded, and only a real change is written and recorded.
            if (value == null && LogAssessments.Count <= index)
            {
                return;
            }
            AddLogAssessment(index);
            if (LogAssessment(index).Grade != value)
            {
                LogAssessment(index).Grade = value;
                SetUpdatedChildProperty("LogAssessmentGrade" + index.ToString(CultureInfo.InvariantCulture),
                    value, LogAssessments.Property);
            }
        }


        private void SetLogAssessmentLength(int index, System.Nullable<int> value)
        {
            if (!value.HasValue && LogAssessments.Count <= index)
                return;
            AddLogAssessment(index);
            if (LogAssessment(index).Length != value)
            {
                LogAssessment(index).Length = value;
                SetUpdatedChildProperty("LogAssessmentLength" + index.ToString(CultureInfo.InvariantCulture),
                    value, LogAssessments.Property);
            }
        }


        private void SetLogAssessmentPercentSound(int index, System.Nullable<int> value)
        {
            if (!value.HasValue && LogAssessments.Count <= index)
                return;
            AddLogAssessment(index);
            if (LogAssessment(index).PercentSound != value)
            {
                LogAssessment(index).PercentSound = value;
                SetUpdatedChildProperty("LogAssessmentPercentSound" + index.ToString(CultureInfo.InvariantCulture),
                    value, LogAssessments.Property);
            }
        }


        private void SetSeverityRatingValue(int index, string value)
        {
            // A severity write pads the damages just like an agent write, so it can create a
            // damage row whose agent is still null.
            if (value == null && TreeDamages.Count <= index)
            {
                return;
            }
            AddTreeDamage(index);
            if (TreeDamage(index).SeverityRatingValue != value)
            {
                TreeDamages[index].SeverityRatingValue = value;
                SetUpdatedChildProperty("SeverityRatingValue" + index.ToString(CultureInfo.InvariantCulture),
                    value, TreeDamages.Property);
            }
        }


        /// <summary>
        /// Builds the site-type code in the fixed order T, L, S, O, X, V. For example, a top-height
        /// leading tree gives "TL". No flags gives an empty string.
        /// </summary>
        public void SetSiteType()
        {
            string siteTypes = string.Empty;
            if (IsATopHeightTree)
            {
                siteTypes += "T";
            }
            if (IsALeadingSpeciesTree)
            {
                siteTypes += "L";
            }
            if (IsASecondSpeciesTree)
            {
                siteTypes += "S";
            }
            if (IsAOtherTree)
            {
                siteTypes += "O";
            }
            if (IsAExtraTree)
            {
                siteTypes += "X";
            }
            if (IsAVeteran)
            {
                siteTypes += "V";
            }
            // Assigned through SetNotifiable on every call, whether or not the string changed.
            TreeSiteTypes = siteTypes;
        }


        /// <summary>
        /// Recomputes AgeCorrection and TotalAge from the age inputs, but only for a ground-call
        /// site purpose, only when the caller reports a real change, only while Tracked, and only
        /// once LocationForAgeCalc is set. In every other case TotalAge is left as it was.
        /// </summary>
        private void SetTotalAge(bool changed)
        {
            // Setting ProratedLength, ProratedRingCount, AgeCorrection or TotalAge below runs
            // setters that call back into this method. The flag stops that recursion while a
            // calculation is under way.
            if (_inTotalAgeCalc)
            {
                return;
            }

            var gc = DataGlobal.SitePurpose.IsGroundCall();
            if (!changed || !this.Tracked || !gc || LocationForAgeCalc.IsNullOrEmpty())
            {
                return;
            }

            // Without species, microscope age and total height no age can be derived, so both
            // derived values are cleared rather than left stale.
            if (Species.IsNullOrEmpty() || MicroscopeAge == null || TotalHeight == null)
            {
                // The chained assignment runs the TotalAge and AgeCorrection setters. Neither
                // calls back into this method, so the guard flag is not needed yet.
                AgeCorrection = TotalAge = null;
                return;
            }

            // Every return after this point must reset the flag, or later changes would never
            // recompute the age.
            _inTotalAgeCalc = true;
            // Stays 0 for measures other than "ROT" and "CRC", so YearsToBh then sees the
            // microscope age alone.
            int proratedAge = 0;
            // For the "ROT" and "CRC" measures a prorated portion is added to the microscope
            // count. Diameter, prorated length and prorated ring count are all required for that;
            // if any is missing the result is cleared.
            if (AgeMeasure == "ROT" || AgeMeasure == "CRC")
            {
                if (Diameter != null && ProratedLength != null && ProratedRingCount != null)
                {
                    // Example: if the prorated part comes to 5 and the microscope age is 40,
                    // YearsToBh is given 45.
                    proratedAge = Calculations.ProratedTreeAge(Diameter.Value
                        , 0, ProratedLength.Value, ProratedRingCount.Value);
                }
                else
                {
                    AgeCorrection = TotalAge = null;
                    _inTotalAgeCalc = false;
                    return;
                }
            }
            else
            {
                // Any other measure has no prorated part, so leftover prorated inputs are wiped.
                // The flag set above keeps these setters from recursing.
                ProratedLength = null;
                ProratedRingCount = null;
            }

            // Years between breast height and the counted age. A negative result means no
            // correction is available, and TotalAge becomes null. For example, a microscope age of
            // 40 with a correction of 8 gives a TotalAge of 48.
            var yearsToFromBh = Calculations.YearsToBh(Species, TotalHeight.Value, MicroscopeAge.Value + proratedAge, LocationForAgeCalc);
            // A negative result is stored in AgeCorrection unchanged, while TotalAge becomes null
            // for it.
            AgeCorrection = yearsToFromBh;
            // TotalAge adds the correction to MicroscopeAge alone. The prorated years only
            // influence the correction through YearsToBh.
            TotalAge = (yearsToFromBh < 0) ? new int?() : MicroscopeAge + yearsToFromBh;
            // Missed core years are added only for the "NOP" and "NOC" measures, and only when a
            // TotalAge was produced. For example, 48 plus 3 missed years gives 51.
            if (AgeCoreMissedYears != null && TotalAge != null && !AgeMeasure.IsNullOrWhiteSpace() &&
                (AgeMeasure == "NOP" || AgeMeasure == "NOC")
                )
            {
                // Runs after the negative-correction check, so TotalAge stays null in that case.
                TotalAge = TotalAge + AgeCoreMissedYears;
            }
            _inTotalAgeCalc = false;
        }


        /// <summary>
        /// Exposed bark is the part of the diameter not covered by remaining bark. For example, a
        /// diameter of 30 with 40% bark gives 30 − 12 = 18. If either input is null the result is
        /// null.
        /// </summary>
        private void SetTotalExposedBark()
        {
            // Not gated by Tracked or by a change test, so every Diameter change and every
            // RemainingBarkPercent assignment recomputes it.
            TotalExposedBark = RemainingBarkPercent != null && Diameter != null ?
                Diameter - ((float?)RemainingBarkPercent * Diameter / 100) :
                    (float?)null;
        }


        private void SetTreeLossIndicatorCode(int index, string value)
        {
            // Same pattern as the other flat setters: a null for a missing row is ignored.
            // Otherwise rows are padded, and a real change is recorded as
            // "TreeLossIndicatorCodeN".
            if (value == null && TreeLossIndicators.Count <= index)
            {
                return;
            }
            AddTreeLossIndicator(index);
            if (TreeLossIndicatorVm(index).Code != value)
            {
                TreeLossIndicatorVm(index).Code = value;
                SetUpdatedChildProperty("TreeLossIndicatorCode" + index.ToString(CultureInfo.InvariantCulture),
                    value, TreeDamages.Property);
            }
        }


        private void SetTreeLossIndicatorFrequency(int index, System.Nullable<int> value)
        {
            if (!value.HasValue && TreeLossIndicators.Count <= index)
                return;
            AddTreeLossIndicator(index);
            if (TreeLossIndicatorVm(index).Frequency != value)
            {
                TreeLossIndicatorVm(index).Frequency = value;
                SetUpdatedChildProperty("TreeLossIndicatorFrequency" + index.ToString(CultureInfo.InvariantCulture),
                    value, TreeLossIndicators.Property);
            }
        }


        private void SetTreeLossIndicatorFrom(int index, System.Nullable<float> value)
        {
            if (!value.HasValue && TreeLossIndicators.Count <= index)
                return;
            AddTreeLossIndicator(index);
            if (TreeLossIndicatorVm(index).LocationFrom != value)
            {
                TreeLossIndicatorVm(index).LocationFrom = value;
                SetUpdatedChildProperty("TreeLossIndicatorFrom" + index.ToString(CultureInfo.InvariantCulture),
                    value, TreeLossIndicators.Property);
            }
        }


        private void SetTreeLossIndicatorLocation(int index, string value)
        {
            if (value == null && TreeLossIndicators.Count <= index)
            {
                return;
            }
            AddTreeLossIndicator(index);
            if (TreeLossIndicatorVm(index).TreeLossIndicatorLocation != value)
            {
                TreeLossIndicatorVm(index).TreeLossIndicatorLocation = value;
                SetUpdatedChildProperty("TreeLossIndicatorLocation" + index.ToString(CultureInfo.InvariantCulture),
                    value, TreeLossIndicators.Property);
            }
        }


        private void SetTreeLossIndicatorTo(int index, System.Nullable<float> value)
        {
            if (!value.HasValue && TreeLossIndicators.Count <= index)
                return;
            AddTreeLossIndicator(index);
            if (TreeLossIndicatorVm(index).LocationTo != value)
            {
                TreeLossIndicatorVm(index).LocationTo = value;
                SetUpdatedChildProperty("TreeLossIndicatorTo" + index.ToString(CultureInfo.InvariantCulture),
                    value, TreeLossIndicators.Property);
            }
        }


        /// <summary>
        /// Returns "Y" when the override is set, when any reportable field holds data, or when a
        /// walkthrough code is present. A zero azimuth, a distance below _TOL, and the "M" source
        /// codes all count as empty.
        /// </summary>
        private string ShowOnReport()
        {
            // Reading the flat child properties here never pads the lists. Example: a tree whose
            // only data is stance "S" shows, while one with only Azimuth 0 and DiameterSource "M"
            // does not. Species, Number and the age fields are not checked, so on their own they
            // do not make a tree show.
            return
                (
                _isShowOnReportOverride
                || !(
                    (!this.Azimuth.HasValue || 0 == this.Azimuth)
                    && (string.IsNullOrEmpty(CrownClass))
                    && (string.IsNullOrEmpty(DamageAgent0))
                    && (string.IsNullOrEmpty(DamageAgent1))
                    && (string.IsNullOrEmpty(DamageAgent2))
                    && (string.IsNullOrEmpty(DamageAgent3))
                    && (string.IsNullOrEmpty(DamageAgent4))
                    && (!this.Diameter.HasValue)
                    && (string.IsNullOrEmpty(DiameterSource) || DiameterSource == "M")
                    && ((!this.Distance.HasValue) || this.Distance < _TOL)
                    && (string.IsNullOrEmpty(HeightSource) || HeightSource == "M")
                    && (!this.HeightToLiveCrown.HasValue)
                    && (string.IsNullOrEmpty(LogAssessmentGrade0))
                    && (string.IsNullOrEmpty(LogAssessmentGrade1))
                    && (string.IsNullOrEmpty(LogAssessmentGrade2))
                    && (string.IsNullOrEmpty(LogAssessmentGrade3))
                    && (string.IsNullOrEmpty(LogAssessmentGrade4))
                    && (!this.LogAssessmentLength0.HasValue)
                    && (!this.LogAssessmentLength1.HasValue)
                    && (!this.LogAssessmentLength2.HasValue)
                    && (!this.LogAssessmentLength3.HasValue)
                    && (!this.LogAssessmentLength4.HasValue)
                    && (!this.LogAssessmentPercentSound0.HasValue)
                    && (!this.LogAssessmentPercentSound1.HasValue)
                    && (!this.LogAssessmentPercentSound2.HasValue)
                    && (!this.LogAssessmentPercentSound3.HasValue)
                    && (!this.LogAssessmentPercentSound4.HasValue)
                    && (!this.RemainingBarkPercent.HasValue)
                    && (string.IsNullOrEmpty(ResidualCode) || ResidualCode == StringConstants.DOES_NOT_APPLY)
                    && (string.IsNullOrEmpty(SeverityRatingValue0))
                    && (string.IsNullOrEmpty(SeverityRatingValue1))
                    && (string.IsNullOrEmpty(SeverityRatingValue2))
                    && (string.IsNullOrEmpty(SeverityRatingValue3))
                    && (string.IsNullOrEmpty(SeverityRatingValue4))
                    && (!this.TotalHeight.HasValue)
                    && (string.IsNullOrEmpty(TreeExtant))
                    && (string.IsNullOrEmpty(TreeLossIndicatorCode0))
                    && (string.IsNullOrEmpty(TreeLossIndicatorCode1))
                    && (string.IsNullOrEmpty(TreeLossIndicatorCode2))
                    && (string.IsNullOrEmpty(TreeLossIndicatorCode3))
                    && (string.IsNullOrEmpty(TreeLossIndicatorCode4))
                    && (!this.TreeLossIndicatorFrequency0.HasValue)
                    && (!this.TreeLossIndicatorFrequency1.HasValue)
                    && (!this.TreeLossIndicatorFrequency2.HasValue)
                    && (!this.TreeLossIndicatorFrequency3.HasValue)
                    && (!this.TreeLossIndicatorFrequency4.HasValue)
                    && (!this.TreeLossIndicatorFrom0.HasValue)
                    && (!this.TreeLossIndicatorFrom1.HasValue)
                    && (!this.TreeLossIndicatorFrom2.HasValue)
                    && (!this.TreeLossIndicatorFrom3.HasValue)
                    && (!this.TreeLossIndicatorFrom4.HasValue)
                    && (string.IsNullOrEmpty(TreeLossIndicatorLocation0))
                    && (string.IsNullOrEmpty(TreeLossIndicatorLocation1))
                    && (string.IsNullOrEmpty(TreeLossIndicatorLocation2))
                    && (string.IsNullOrEmpty(TreeLossIndicatorLocation3))
                    && (string.IsNullOrEmpty(TreeLossIndicatorLocation4))
                    && (!this.TreeLossIndicatorTo0.HasValue)
                    && (!this.TreeLossIndicatorTo1.HasValue)
                    && (!this.TreeLossIndicatorTo2.HasValue)
                    && (!this.TreeLossIndicatorTo3.HasValue)
                    && (!this.TreeLossIndicatorTo4.HasValue)
                    && (string.IsNullOrEmpty(TreeStance))
                    )
                || (!string.IsNullOrEmpty(WalkthroughTree) && WalkthroughTree != StringConstants.DOES_NOT_APPLY)
                ).ToYorN();
        }


        private string ShowSiteTreeDataOnReport()
        {
            return (IsSiteTree.ToYorN());
        }


        public Data.TreeDamage TreeDamage(int index)
        {
            // Public lookup that returns null past the end. The damage getters and setters go
            // through it.
            return (TreeDamages.Count <= index) ? null : TreeDamages[index];
        }


        public TreeLossIndicatorVm TreeLossIndicatorVm(int index)
        {
            // The method shares its name with the TreeLossIndicatorVm type; inside this class,
            // TreeLossIndicatorVm(index) calls the method.
            return TreeLossIndicators.Count <= index ? null : TreeLossIndicators[index];
        }
    }
}
