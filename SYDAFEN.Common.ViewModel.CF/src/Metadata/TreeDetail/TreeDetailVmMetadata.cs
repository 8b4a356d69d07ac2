/*
 * Holds the per-property metadata for TreeDetailVm. Most getters build a new PropertyMetadata on
 * each read. Each entry names the view-model property it binds to and sets its display name,
 * numeric or character type, lookup source, default value, length and nullability. AgeMeasure,
 * CrownClass and the tree-loss "From" slots also read the site purpose from an IDataGlobal, which
 * is resolved lazily through the injector, so their result depends on the site purpose at the
 * moment they are read. Repeated groups (damage agents, severity ratings, log assessments and
 * tree-loss indicators) each expose five numbered slots. Private helpers build these slots by
 * taking a template entry from a shared metadata object and appending the slot number to its name
 * and property.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using System.Collections.Generic;

namespace SYDAFEN.Common.ViewModel.Metadata.TreeDetail
{
    /// <summary>
    /// The Property string in each entry is its binding key. In a few entries it differs from the
    /// getter's own name, so look entries up by that string, not by the member name.
    /// </summary>
    public class TreeDetailVmMetadata : CommentedClassMetadata<TreeDetailVm>
    {
        #region Static Fields

        /// <summary>
        /// Template sources for the numbered slot helpers. Because these fields are static, one
        /// instance of each type serves every TreeDetailVmMetadata and every subclass.
        /// </summary>
        private static readonly LogAssessmentMetadata LogAssessmentMetadata = new LogAssessmentMetadata();
        private static readonly TreeDamageMetadata TreeDamageMetadata = new TreeDamageMetadata();
        /// <summary>
        /// GetTreeLossIndicatorCode, GetTreeLossIndicatorFrequency and GetTreeLossIndicatorTo read
        /// their templates from this field. GetTreeLossIndicatorFrom builds its own
        /// TreeLossIndicatorVmMetadata instead.
        /// </summary>
        private static readonly TreeLossIndicatorVmMetadata TreeLossIndicatorVmMetadata = new TreeLossIndicatorVmMetadata();

        #endregion

        #region Constructors

        /// <summary>
        /// Passes "Tree" and "Notes" to the base constructor and does nothing else. Every entry is
        /// built on demand in its getter, so there is no per-instance state to set up here.
        /// </summary>
        public TreeDetailVmMetadata() : base("Tree", "Notes")
        {
        }

        #endregion

        #region Properties

        public PropertyMetadata AgeCoreMissedYears
        {
            get
            {
                // Plain integer with no IsNullable flag, unlike BoringAge and TotalAge, which are
                // marked nullable.
                PropertyMetadata result = new PropertyMetadata
                {
                    Name = "Missed Years",
                    NumericType = Numeric.Integer,
                    Property = "AgeCoreMissedYears"
                };

                return result;
            }
        }

        public PropertyMetadata AgeCoreMissedYearsLab
        {
            get
            {
                // Separate integer entry for the lab count, kept apart from the field count above
                // under its own property AgeCoreMissedYearsLab.
                PropertyMetadata result = new PropertyMetadata
                {
                    Name = "Lab Missed Years",
                    NumericType = Numeric.Integer,
                    Property = "AgeCoreMissedYearsLab"
                };

                return result;
            }
        }

        public PropertyMetadata AgeCorrection
        {
            get
            {
                // Integer type, so the value is not limited to positive numbers, unlike the
                // PositiveInteger age fields.
                PropertyMetadata result = new PropertyMetadata
                {
                    Name = "Direct Age Correction",
                    NumericType = Numeric.Integer,
                    Property = "AgeCorrection"
                };

                return result;
            }
        }

        public PropertyMetadata AgeMeasure
        {
            get
            {   
                // The lookup list is chosen each time this getter runs. A ground-call site purpose
                // selects AgeMeasureGroundCall, and any other answer from IsGroundCall selects
                // AgeMeasure. A copy of this metadata kept by a caller does not follow a later
                // change of site purpose. MaxLen 3 allows codes of up to three characters.
                PropertyMetadata result = new PropertyMetadata
                {
                    IsNullable = true,
                    LookupSource = DataGlobal.SitePurpose.IsGroundCall()
                                       ? "AgeMeasureGroundCall"
                                       : "AgeMeasure",
                    MaxLen = 3,
                    Name = "Age Measure Code",
                    Property = "AgeMeasure"
                };

                return result;
            }
        }

        public PropertyMetadata AgeMeasurementHeight
        {
            get
            {
                // Decimal, not integer, so fractional boring heights are accepted.
                PropertyMetadata result = new PropertyMetadata
                {
                    Name = "Bored Height",
                    NumericType = Numeric.Decimal,
                    Property = "AgeMeasurementHeight"
                };

                return result;
            }
        }

        public PropertyMetadata Azimuth
        {
            get
            {
                // Nullable, so a bearing may be left unset. When a value is given, the bounds are
                // 0 and 359 and the type is PositiveInteger.
                PropertyMetadata result = new PropertyMetadata
                {
                    IsNullable = true,
                    Minimum = 0,
                    Maximum = 359,
                    Name = "Azimuth",
                    NumericType = Numeric.PositiveInteger,
                    Property = "Azimuth"
                };

                return result;
            }
        }

        public PropertyMetadata BarkRetention
        {
            get
            {
                // Single alphanumeric character from the BarkRetention lookup, with default "1".
                // CrownCondition and WoodCondition follow the same pattern.
                PropertyMetadata result = new PropertyMetadata
                {
                    CharType = CharType.AlphaNumeric,
                    DefaultValue = "1",
                    LookupSource = "BarkRetention",
                    MaxLen = 1,
                    Name = "Bark Retention",
                    Property = "BarkRetention"
                };

                return result;
            }
        }

        public PropertyMetadata BoringAge
        {
            get
            {
                // Nullable positive integer. An age need not be recorded at boring height.
                PropertyMetadata result = new PropertyMetadata
                {
                    IsNullable = true,
                    Name = "Boring Height Age",
                    NumericType = Numeric.PositiveInteger,
                    Property = "BoringAge"
                };

                return result;
            }
        }

        public PropertyMetadata CrownClass
        {
            get
            {
                // Starts as an empty LookupFilter. Any non-null site purpose that is neither CMI
                // nor VRI keeps this empty filter.
                LookupFilter lookupFilter = new LookupFilter();
                // A null site purpose gives a null filter instead. That makes three outcomes: null
                // when no site purpose is set, the four-code filter for CMI or VRI, and the empty
                // filter for any other purpose. The null check must come before .Value, which
                // would throw on a null nullable.
                if (DataGlobal.SitePurpose != null)
                {
                    SitePurpose sitePurpose = DataGlobal.SitePurpose.Value;
                    if (sitePurpose.IsCmi() || sitePurpose.IsVri())
                    {
                        // Lists four CrownClass codes as LookupCode pairs, matched on the Code
                        // field, with ExcludeByDefaultForList set on the filter.
                        lookupFilter = new LookupFilter { LookupCodes = new List<LookupCode> { new LookupCode("D", "7D"), new LookupCode("C", "4C"), new LookupCode("I", "1I"), new LookupCode("S", "0S") }, ExcludeByDefaultForList = true, LookupFilterFieldType = LookupFilterFieldType.Code };
                    }
                }
                else
                {
                    lookupFilter = null;
                }

                // Non-nullable with default "C". "C" is also the first argument of one of the four
                // LookupCode pairs given for CMI and VRI, so the default is among the listed codes
                // under that filter.
                PropertyMetadata result = new PropertyMetadata
                {
                    DefaultValue = "C",
                    IsNullable = false,
                    LookupSource = "CrownClass",
                    LookupFilter = lookupFilter,
                    MaxLen = 1,
                    Name = "Crown Class",
                    Property = "CrownClass"
                };

                return result;
            }
        }

        public PropertyMetadata CrownCondition
        {
            get
            {
                PropertyMetadata result = new PropertyMetadata
                {
                    CharType = CharType.AlphaNumeric,
                    DefaultValue = "1",
                    LookupSource = "CrownCondition",
                    MaxLen = 1,
                    Name = "Crown Condition",
                    Property = "CrownCondition"
                };

                return result;
            }
        }

        public PropertyMetadata DamageAgent0
        {
            // The five damage-agent slots, 0 to 4, show as 1 to 5 in their names. GetDamageAgent
            // builds each one.
            get { return GetDamageAgent(0); }
        }

        public PropertyMetadata DamageAgent1
        {
            get { return GetDamageAgent(1); }
        }

        public PropertyMetadata DamageAgent2
        {
            get { return GetDamageAgent(2); }
        }

        public PropertyMetadata DamageAgent3
        {
            get { return GetDamageAgent(3); }
        }

        public PropertyMetadata DamageAgent4
        {
            get { return GetDamageAgent(4); }
        }

        private static IDataGlobal DataGlobal
        {
            // Resolves IDataGlobal from the injector on first use and caches it in the static
            // _dataGlobal, so all instances share one reference and later reads skip the injector.
            // If the resolve returns null, nothing is cached and the next read resolves again.
            get { return _dataGlobal ?? (_dataGlobal = Injector.Resolve<IDataGlobal>()); }
        }

        public PropertyMetadata Diameter
        {
            get
            {
                // Nullable, so a missing DBH is allowed. A recorded value is bounded below by 1.0,
                // given here as a float literal.
                PropertyMetadata result = new PropertyMetadata
                {
                    IsNullable = true,
                    Minimum = 1.0f,
                    Name = "DBH",
                    NumericType = Numeric.Decimal,
                    Property = "Diameter"
                };

                return result;
            }
        }

        public PropertyMetadata DiameterAtBoringHeight
        {
            get
            {
                // Same rule as Diameter: nullable, decimal and a minimum of 1.0.
                PropertyMetadata result = new PropertyMetadata
                {
                    IsNullable = true,
                    Minimum = 1.0f,
                    Name = "Diameter at boring height",
                    NumericType = Numeric.Decimal,
                    Property = "DiameterAtBoringHeight"
                };

                return result;
            }
        }

        public PropertyMetadata DiameterSource
        {
            get
            {
                // Single-character DiameterSource lookup with default "M". HeightSource is built
                // the same way from its own lookup.
                PropertyMetadata result = new PropertyMetadata
                {
                    DefaultValue = "M",
                    LookupSource = "DiameterSource",
                    MaxLen = 1,
                    Name = "Diameter Measured/Estimated",
                    Property = "DiameterSource"
                };

                return result;
            }
        }

        /// <summary>
        /// Virtual, so a subclass can replace this entry. It is flagged DefaultNotAllowed and not
        /// marked nullable.
        /// </summary>
        public virtual PropertyMetadata Distance
        {
            get
            {
                PropertyMetadata result = new PropertyMetadata
                {
                    DefaultNotAllowed = true,
                    Name = "Distance to plot center",
                    NumericType = Numeric.Decimal,
                    Property = "Distance"
                };

                return result;
            }
        }

        public virtual PropertyMetadata DistanceTarget
        {
            get
            {
                // No display Name is set here, unlike most entries. The entry is alpha-only,
                // nullable, one character long and defaults to "F".
                PropertyMetadata result = new PropertyMetadata
                {
                    CharType = CharType.AlphaOnly,
                    DefaultValue = "F",
                    IsNullable = true,
                    LookupSource = "DistanceTarget",
                    MaxLen = 1,
                    Property = "DistanceTarget"
                };

                return result;
            }
        }

        public PropertyMetadata HeightSource
        {
            get
            {
                PropertyMetadata result = new PropertyMetadata
                {
                    DefaultValue = "M",
                    LookupSource = "HeightSource",
                    MaxLen = 1,
                    Name = "Height Measured/Estimated",
                    Property = "HeightSource"
                };

                return result;
            }
        }

        public PropertyMetadata HeightToLiveCrown
        {
            get
            {
                // Nullable positive integer that also carries DefaultNotAllowed, so it may be left
                // empty, with DefaultNotAllowed set as well.
                PropertyMetadata result = new PropertyMetadata
                {
                    DefaultNotAllowed = true,
                    IsNullable = true,
                    NumericType = Numeric.PositiveInteger,
                    Name = "Height To Live Crown",
                    Property = "HeightToLiveCrown"
                };

                return result;
            }
        }

        public PropertyMetadata IsBrokenTop
        {
            get
            {
                // Non-nullable Yes/No lookup defaulting to "N", so the entry always has a value.
                PropertyMetadata result = new PropertyMetadata
                {
                    DefaultValue = "N",
                    IsNullable = false,
                    LookupSource = "YesNo",
                    Name = "Broken Top",
                    Property = "IsBrokenTop"
                };

                return result;
            }
        }

        public PropertyMetadata IsExtraTree
        {
            get
            {
                // The flag entries from here to IsVeteran carry only a name and, for most,
                // IsNullable. None of them has a lookup or a length.
                PropertyMetadata result = new PropertyMetadata
                {
                    IsNullable = true,
                    Name = "Extra Tree",
                    Property = "IsExtraTree"
                };

                return result;
            }
        }

        public PropertyMetadata IsLeadingSpeciesTree
        {
            get
            {
                PropertyMetadata result = new PropertyMetadata
                {
                    IsNullable = true,
                    Name = "Leading Species Tree",
                    Property = "IsLeadingSpeciesTree"
                };

                return result;
            }
        }

        public PropertyMetadata IsOtherTree
        {
            get
            {
                PropertyMetadata result = new PropertyMetadata
                {
                    IsNullable = true,
                    Name = "Other Tree",
                    Property = "IsOtherTree"
                };

                return result;
            }
        }

        public PropertyMetadata IsOutOfPlot
        {
            get
            {
                // Unlike the neighbouring flags, IsOutOfPlot and IsResidual do not set IsNullable.
                PropertyMetadata result = new PropertyMetadata
                {
                    Name = "Out Of Plot Tree",
                    Property = "IsOutOfPlot"
                };

                return result;
            }
        }

        public PropertyMetadata IsResidual
        {
            get
            {
                PropertyMetadata result = new PropertyMetadata
                {
                    Name = "Residual Tree",
                    Property = "IsResidual"
                };

                return result;
            }
        }

        public PropertyMetadata IsSecondSpeciesTree
        {
            get
            {
                PropertyMetadata result = new PropertyMetadata
                {
                    IsNullable = true,
                    Name = "Second Species Tree",
                    Property = "IsSecondSpeciesTree"
                };

                return result;
            }
        }

        public PropertyMetadata IsSuitableForAge
        {
            get
            {
                // Nullable single-character Yes/No lookup. IsSuitableForHeight and
                // IsSuitableForSite use the same settings.
                PropertyMetadata result = new PropertyMetadata
                {
                    IsNullable = true,
                    Name = "Suitable For Age",
                    Property = "IsSuitableForAge",
                    LookupSource = "YesNo",
                    MaxLen = 1
                };

                return result;
            }
        }

        public PropertyMetadata IsSuitableForHeight
        {
            get
            {
                PropertyMetadata result = new PropertyMetadata
                {
                    IsNullable = true,
                    Name = "Suitable For Height",
                    Property = "IsSuitableForHeight",
                    LookupSource = "YesNo",
                    MaxLen = 1
                };

                return result;
            }
        }

        public PropertyMetadata IsSuitableForSite
        {
            get
            {
                // The binding key is IsSuitableForSiteIndex, not IsSuitableForSite. Code that
                // finds entries by Property will see that longer name.
                PropertyMetadata result = new PropertyMetadata
                {
                    IsNullable = true,
                    Name = "Suitable For Site",
                    Property = "IsSuitableForSiteIndex",
                    LookupSource = "YesNo",
                    MaxLen = 1
                };

                return result;
            }
        }

        public PropertyMetadata IsTopHeightTree
        {
            get
            {
                PropertyMetadata result = new PropertyMetadata
                {
                    IsNullable = true,
                    Name = "Top Height Tree",
                    Property = "IsTopHeightTree"
                };

                return result;
            }
        }

        public PropertyMetadata IsVeteran
        {
            get
            {
                PropertyMetadata result = new PropertyMetadata
                {
                    IsNullable = true,
                    Name = "Veteran Tree",
                    Property = "IsVeteran"
                };

                return result;
            }
        }

        public PropertyMetadata Layer
        {
            get
            {
                // No display Name is set here. The entry is a single character, which may be a
                // space, from the Layer lookup, with default "1".
                PropertyMetadata result = new PropertyMetadata
                {
                    CharType = CharType.AlphaNumericSpace,
                    DefaultValue = "1",
                    LookupSource = "Layer",
                    MaxLen = 1,
                    Property = "Layer"
                };

                return result;
            }
        }

        /// <summary>
        /// Public key prefix. GetLogAssessmentGrade appends the slot index to it, which gives
        /// LogAssessmentGrade0 through LogAssessmentGrade4.
        /// </summary>
        public const string LOG_ASSESSMENT_GRADE_PREFIX = "LogAssessmentGrade";

        public PropertyMetadata LogAssessmentGrade0
        {
            // Slots 0 to 4 of the grade group, each built by GetLogAssessmentGrade.
            get { return GetLogAssessmentGrade(0); }
        }

        public PropertyMetadata LogAssessmentGrade1
        {
            get { return GetLogAssessmentGrade(1); }
        }

        public PropertyMetadata LogAssessmentGrade2
        {
            get { return GetLogAssessmentGrade(2); }
        }

        public PropertyMetadata LogAssessmentGrade3
        {
            get { return GetLogAssessmentGrade(3); }
        }

        public PropertyMetadata LogAssessmentGrade4
        {
            get { return GetLogAssessmentGrade(4); }
        }

        /// <summary>
        /// Prefix for the length slots. GetLogAssessmentLength appends the index to it, so slot 3
        /// becomes LogAssessmentLength3.
        /// </summary>
        public const string LOG_ASSESSMENT_LENGTH_PREFIX = "LogAssessmentLength";

        public PropertyMetadata LogAssessmentLength0
        {
            get { return GetLogAssessmentLength(0); }
        }

        public PropertyMetadata LogAssessmentLength1
        {
            get { return GetLogAssessmentLength(1); }
        }

        public PropertyMetadata LogAssessmentLength2
        {
            get { return GetLogAssessmentLength(2); }
        }

        public PropertyMetadata LogAssessmentLength3
        {
            get { return GetLogAssessmentLength(3); }
        }

        public PropertyMetadata LogAssessmentLength4
        {
            get { return GetLogAssessmentLength(4); }
        }

        /// <summary>
        /// Prefix for the percent-sound slots. GetLogAssessmentPercentSound appends the index to
        /// it, so slot 0 becomes LogAssessmentPercentSound0.
        /// </summary>
        public const string LOG_ASSESSMENT_PERCENT_SOUND_PREFIX = "LogAssessmentPercentSound";

        public PropertyMetadata LogAssessmentPercentSound0
        {
            get { return GetLogAssessmentPercentSound(0); }
        }

        public PropertyMetadata LogAssessmentPercentSound1
        {
            get { return GetLogAssessmentPercentSound(1); }
        }

        public PropertyMetadata LogAssessmentPercentSound2
        {
            get { return GetLogAssessmentPercentSound(2); }
        }

        public PropertyMetadata LogAssessmentPercentSound3
        {
            get { return GetLogAssessmentPercentSound(3); }
        }

        public PropertyMetadata LogAssessmentPercentSound4
        {
            get { return GetLogAssessmentPercentSound(4); }
        }

        public PropertyMetadata LogAssessmentsSummary
        {
            get
            {
                // Summary entry with only a name and a property, and no type, lookup or length.
                PropertyMetadata result = new PropertyMetadata
                {
                    Name = "Log Assessment Summary",
                    Property = "LogAssessmentsSummary"
                };

                return result;
            }
        }

        public PropertyMetadata MeasurementAnomaly
        {
            get
            {
                // Shown under the name "Mode". It is an alpha, nullable, single character from the
                // MeasurementAnomaly lookup, with default "N".
                PropertyMetadata result = new PropertyMetadata
                {
                    CharType = CharType.Alpha,
                    IsNullable = true,
                    DefaultValue = "N",
                    LookupSource = "MeasurementAnomaly",
                    MaxLen = 1,
                    Name = "Mode",
                    Property = "MeasurementAnomaly"
                };

                return result;
            }
        }

        public PropertyMetadata MicroscopeAge
        {
            get
            {
                // Positive integer that is not marked nullable, unlike BoringAge and TotalAge.
                PropertyMetadata result = new PropertyMetadata
                {
                    Name = "Microscope Age",
                    NumericType = Numeric.PositiveInteger,
                    Property = "MicroscopeAge"
                };

                return result;
            }
        }

        public PropertyMetadata Number
        {
            get
            {
                // No display Name is set here. The entry is a positive integer flagged
                // DefaultNotAllowed, and NearTreeNumber below uses the same settings.
                PropertyMetadata result = new PropertyMetadata
                {
                    DefaultNotAllowed = true,
                    NumericType = Numeric.PositiveInteger,
                    Property = "Number"
                };

                return result;
            }
        }

        public PropertyMetadata NearTreeNumber
        {
            get
            {
                PropertyMetadata result = new PropertyMetadata
                {
                    DefaultNotAllowed = true,
                    NumericType = Numeric.PositiveInteger,
                    Property = "NearTreeNumber"
                };

                return result;
            }
        }

        public PropertyMetadata PlotMeasurementId
        {
            get
            {
                // Nullable entry whose display name repeats the property name unchanged.
                PropertyMetadata result = new PropertyMetadata
                {
                    IsNullable = true,
                    Name = "PlotMeasurementId",
                    Property = "PlotMeasurementId"
                };

                return result;
            }
        }

        public virtual PropertyMetadata PlotMeasurementTypeName
        {
            get
            {
                // Virtual entry shown under the name "Plot". It sets only a name and a property.
                PropertyMetadata result = new PropertyMetadata
                {
                    Name = "Plot",
                    Property = "PlotMeasurementTypeName"
                };

                return result;
            }
        }

        public virtual PropertyMetadata ProratedLength
        {
            get
            {
                // Virtual, nullable decimal flagged DefaultNotAllowed. ProratedRingCount pairs it
                // with a positive-integer count.
                PropertyMetadata result = new PropertyMetadata
                {
                    DefaultNotAllowed = true,
                    IsNullable = true,
                    Name = "Prorated Length",
                    NumericType = Numeric.Decimal,
                    Property = "ProratedLength"
                };

                return result;
            }
        }

        public PropertyMetadata ProratedRingCount
        {
            get
            {
                PropertyMetadata result = new PropertyMetadata
                {
                    DefaultNotAllowed = true,
                    IsNullable = true,
                    Name = "Prorated Ring Count",
                    NumericType = Numeric.PositiveInteger,
                    Property = "ProratedRingCount"
                };

                return result;
            }
        }

        public PropertyMetadata Quadrant
        {
            get
            {
                // Only Property is set, so every other setting is left at whatever
                // PropertyMetadata starts with.
                PropertyMetadata result = new PropertyMetadata
                {
                    Property = "Quadrant"
                };

                return result;
            }
        }

        public virtual PropertyMetadata ResidualCode
        {
            get
            {
                // Virtual. A single character from the ResidualTree lookup with default "-".
                PropertyMetadata result = new PropertyMetadata
                {
                    DefaultValue = "-",
                    LookupSource = "ResidualTree",
                    MaxLen = 1,
                    Name = "Residual Tree Code",
                    Property = "ResidualCode"
                };

                return result;
            }
        }

        public PropertyMetadata SetLeadingSpeciesType
        {
            get
            {
                // Not marked nullable, while SetTopHeightTree below is. Both use the YesNo lookup
                // with MaxLen 1.
                PropertyMetadata result = new PropertyMetadata
                {
                    LookupSource = "YesNo",
                    MaxLen = 1,
                    Name = "Set Leading Species Type",
                    Property = "SetLeadingSpeciesType"
                };

                return result;
            }
        }

        public PropertyMetadata SetTopHeightTree
        {
            get
            {
                PropertyMetadata result = new PropertyMetadata
                {
                    IsNullable = true,
                    LookupSource = "YesNo",
                    MaxLen = 1,
                    Name = "Set Top Height Tree",
                    Property = "SetTopHeightTree"
                };

                return result;
            }
        }

        public PropertyMetadata SeverityRatingValue0
        {
            // Five severity slots, 0 to 4, built by GetSeverityRatingValue in the same way as the
            // damage agents.
            get { return GetSeverityRatingValue(0); }
        }

        public PropertyMetadata SeverityRatingValue1
        {
            get { return GetSeverityRatingValue(1); }
        }

        public PropertyMetadata SeverityRatingValue2
        {
            get { return GetSeverityRatingValue(2); }
        }

        public PropertyMetadata SeverityRatingValue3
        {
            get { return GetSeverityRatingValue(3); }
        }

        public PropertyMetadata SeverityRatingValue4
        {
            get { return GetSeverityRatingValue(4); }
        }

        public PropertyMetadata SiteSectorNumber
        {
            get
            {
                // Nullable positive integer. TaggingSectorNumber uses the same type but is not
                // marked nullable.
                PropertyMetadata result = new PropertyMetadata
                {
                    Name = "Site Sector Number",
                    NumericType = Numeric.PositiveInteger,
                    Property = "SiteSectorNumber",
                    IsNullable = true
                };

                return result;
            }
        }

        public virtual PropertyMetadata Slope
        {
            get
            {
                // Virtual. It uses Integer, where the counts in this class use PositiveInteger,
                // and it is flagged DefaultNotAllowed.
                PropertyMetadata result = new PropertyMetadata
                {
                    DefaultNotAllowed = true,
                    Name = "Angle from plot center to breast height on tree",
                    NumericType = Numeric.Integer,
                    Property = "Slope"
                };

                return result;
            }
        }

        public virtual PropertyMetadata SlopeDistance
        {
            get
            {
                // Virtual decimal flagged DefaultNotAllowed, matching Distance except for its name
                // and property.
                PropertyMetadata result = new PropertyMetadata
                {
                    DefaultNotAllowed = true,
                    Name = "Slope distance to plot center",
                    NumericType = Numeric.Decimal,
                    Property = "SlopeDistance"
                };

                return result;
            }
        }

        public virtual PropertyMetadata Species
        {
            get
            {
                // Virtual and alpha-only, with up to three characters from the TreeSpecies lookup.
                // The one-character default "S" fits within that MaxLen.
                PropertyMetadata result = new PropertyMetadata
                {
                    CharType = CharType.AlphaOnly,
                    DefaultValue = "S",
                    LookupSource = "TreeSpecies",
                    MaxLen = 3,
                    Property = "Species"
                };

                return result;
            }
        }

        public PropertyMetadata TaggingSectorNumber
        {
            get
            {
                PropertyMetadata result = new PropertyMetadata
                {
                    Name = "Tagging Sector Number",
                    NumericType = Numeric.PositiveInteger,
                    Property = "TaggingSectorNumber"
                };

                return result;
            }
        }

        public PropertyMetadata TotalAge
        {
            get
            {
                // Nullable positive integer flagged DefaultNotAllowed.
                PropertyMetadata result = new PropertyMetadata
                {
                    DefaultNotAllowed = true,
                    IsNullable = true,
                    Name = "Total Age",
                    NumericType = Numeric.PositiveInteger,
                    Property = "TotalAge"
                };

                return result;
            }
        }

        public PropertyMetadata TotalExposedBark
        {
            get
            {
                // Decimal with MaxLen 5, so the length limit applies alongside the numeric type.
                PropertyMetadata result = new PropertyMetadata
                {
                    Name = "Total Exposed Bark",
                    NumericType = Numeric.Decimal,
                    MaxLen = 5,
                    Property = "TotalExposedBark"
                };

                return result;
            }
        }

        public virtual PropertyMetadata TotalHeight
        {
            get
            {
                // Virtual. A nullable decimal flagged DefaultNotAllowed.
                PropertyMetadata result = new PropertyMetadata
                {
                    Name = "Total Height",
                    NumericType = Numeric.Decimal,
                    Property = "TotalHeight",
                    DefaultNotAllowed = true,
                    IsNullable = true
                };

                return result;
            }
        }

        public virtual PropertyMetadata TreeClass
        {
            get
            {
                // Virtual. A nullable single character from the TreeClass lookup with default "1".
                PropertyMetadata result = new PropertyMetadata
                {
                    CharType = CharType.AlphaSpaceCharsOnly,
                    DefaultValue = "1",
                    IsNullable = true,
                    LookupSource = "TreeClass",
                    MaxLen = 1,
                    Name = "Tree Class",
                    Property = "TreeClass"
                };

                return result;
            }
        }

        public PropertyMetadata TreeExtantStance
        {
            get
            {
                // The default "L S" is three characters counting the space, which is exactly
                // MaxLen 3.
                PropertyMetadata result = new PropertyMetadata
                {
                    CharType = CharType.AlphaOnly,
                    DefaultValue = "L S",
                    LookupSource = "TreeExtantStance",
                    MaxLen = 3,
                    Name = "Tree Extant Stance",
                    Property = "TreeExtantStance"
                };

                return result;
            }
        }

        public PropertyMetadata TreeLossIndicatorCode0
        {
            // Code slots 0 to 4, built by GetTreeLossIndicatorCode. The frequency slots below
            // follow the same scheme.
            get { return GetTreeLossIndicatorCode(0); }
        }

        public PropertyMetadata TreeLossIndicatorCode1
        {
            get { return GetTreeLossIndicatorCode(1); }
        }

        public PropertyMetadata TreeLossIndicatorCode2
        {
            get { return GetTreeLossIndicatorCode(2); }
        }

        public PropertyMetadata TreeLossIndicatorCode3
        {
            get { return GetTreeLossIndicatorCode(3); }
        }

        public PropertyMetadata TreeLossIndicatorCode4
        {
            get { return GetTreeLossIndicatorCode(4); }
        }

        public PropertyMetadata TreeLossIndicatorFrequency0
        {
            get { return GetTreeLossIndicatorFrequency(0); }
        }

        public PropertyMetadata TreeLossIndicatorFrequency1
        {
            get { return GetTreeLossIndicatorFrequency(1); }
        }

        public PropertyMetadata TreeLossIndicatorFrequency2
        {
            get { return GetTreeLossIndicatorFrequency(2); }
        }

        public PropertyMetadata TreeLossIndicatorFrequency3
        {
            get { return GetTreeLossIndicatorFrequency(3); }
        }

        public PropertyMetadata TreeLossIndicatorFrequency4
        {
            get { return GetTreeLossIndicatorFrequency(4); }
        }

        /// <summary>
        /// There are two prefixes for the same five slots. GetTreeLossIndicatorFrom uses the
        /// LOCATION prefix under a PSP site purpose and the FROM prefix otherwise, so slot 1 binds
        /// to TreeLossIndicatorLocation1 or TreeLossIndicatorFrom1.
        /// </summary>
        public const string TREE_LOSS_INDICATOR_FROM_PREFIX = "TreeLossIndicatorFrom";
        public const string TREE_LOSS_INDICATOR_LOCATION_PREFIX = "TreeLossIndicatorLocation";

        /// <summary>
        /// The template and the key these five slots get both depend on the site purpose at the
        /// moment of the read.
        /// </summary>
        public PropertyMetadata TreeLossIndicatorFrom0
        {
            get { return GetTreeLossIndicatorFrom(0); }
        }

        public PropertyMetadata TreeLossIndicatorFrom1
        {
            get { return GetTreeLossIndicatorFrom(1); }
        }

        public PropertyMetadata TreeLossIndicatorFrom2
        {
            get { return GetTreeLossIndicatorFrom(2); }
        }

        public PropertyMetadata TreeLossIndicatorFrom3
        {
            get { return GetTreeLossIndicatorFrom(3); }
        }

        public PropertyMetadata TreeLossIndicatorFrom4
        {
            get { return GetTreeLossIndicatorFrom(4); }
        }

        public PropertyMetadata TreeLossIndicatorsSummary
        {
            get
            {
                // Summary entry with only a name and a property, like LogAssessmentsSummary.
                PropertyMetadata result = new PropertyMetadata
                {
                    Name = "Tree Loss Indicators Summary",
                    Property = "TreeLossIndicatorsSummary"
                };

                return result;
            }
        }

        /// <summary>
        /// Prefix for the "To" slots. GetTreeLossIndicatorTo appends the index to it, so slot 4
        /// becomes TreeLossIndicatorTo4.
        /// </summary>
        public const string TREE_LOSS_INDICATOR_TO_PREFIX = "TreeLossIndicatorTo";

        public PropertyMetadata TreeLossIndicatorTo0
        {
            get { return GetTreeLossIndicatorTo(0); }
        }

        public PropertyMetadata TreeLossIndicatorTo1
        {
            get { return GetTreeLossIndicatorTo(1); }
        }

        public PropertyMetadata TreeLossIndicatorTo2
        {
            get { return GetTreeLossIndicatorTo(2); }
        }

        public PropertyMetadata TreeLossIndicatorTo3
        {
            get { return GetTreeLossIndicatorTo(3); }
        }

        public PropertyMetadata TreeLossIndicatorTo4
        {
            get { return GetTreeLossIndicatorTo(4); }
        }

        public PropertyMetadata TreeSiteTypes
        {
            get
            {
                // Only a name and a property are set.
                PropertyMetadata result = new PropertyMetadata
                {
                    Name = "Tree Site Types",
                    Property = "TreeSiteTypes"
                };

                return result;
            }
        }

        public PropertyMetadata WalkthroughCode
        {
            get
            {
                // The binding key is WalkthroughTree, not WalkthroughCode. The entry is a single
                // character from the WalkthroughTree lookup with default "-".
                PropertyMetadata result = new PropertyMetadata
                {
                    DefaultValue = "-",
                    LookupSource = "WalkthroughTree",
                    MaxLen = 1,
                    Name = "Walkthrough Code",
                    Property = "WalkthroughTree"
                };

                return result;
            }
        }

        public PropertyMetadata IsPlanted
        {
            get
            {
                // Non-nullable with default "N". It uses the YesBlank lookup, while IsBrokenTop
                // uses YesNo.
                PropertyMetadata result = new PropertyMetadata
                {
                    DefaultValue = "N",
                    IsNullable = false,
                    LookupSource = "YesBlank",
                    Name = "Planted",
                    Property = "IsPlanted"
                };

                return result;
            }
        }

        public PropertyMetadata WoodCondition
        {
            get
            {
                // Single alphanumeric character from the WoodCondition lookup with default "1".
                PropertyMetadata result = new PropertyMetadata
                {
                    CharType = CharType.AlphaNumeric,
                    DefaultValue = "1",
                    LookupSource = "WoodCondition",
                    MaxLen = 1,
                    Name = "Wood Condition",
                    Property = "WoodCondition"
                };

                return result;
            }
        }

        /// <summary>
        /// Takes DamageAgent from the shared TreeDamageMetadata and adds suffixes to both of its
        /// fields. Name gets a space and the 1-based slot number, and Property gets the 0-based
        /// index. For index 2, a template with name N and property P becomes "N 3" and "P2". The
        /// suffixes are appended to what the template returns, so this relies on the template
        /// holding the base name and property each time it is read.
        /// </summary>
        private static PropertyMetadata GetDamageAgent(int index)
        {
            var result = TreeDamageMetadata.DamageAgent;
            result.Name = result.Name + " " + (index + 1);
            result.Property = result.Property + index;

            return result;
        }

        private static PropertyMetadata GetLogAssessmentGrade(int index)
        {
            // Name is appended to, but Property is replaced outright with the prefix and the
            // index. For index 0 the key is LogAssessmentGrade0, whatever the template's own
            // Property is.
            var result = LogAssessmentMetadata.Grade;
            result.Name = result.Name + " " + (index + 1);
            result.Property = LOG_ASSESSMENT_GRADE_PREFIX + index;

            return result;
        }

        private PropertyMetadata GetLogAssessmentLength(int index)
        {
            // This helper is an instance method while its siblings are static, but it reads the
            // same static LogAssessmentMetadata. Index 1 gives LogAssessmentLength1 and a name
            // ending in " 2".
            var result = LogAssessmentMetadata.Length;
            result.Name = result.Name + " " + (index + 1);
            result.Property = LOG_ASSESSMENT_LENGTH_PREFIX + index;

            return result;
        }

        private static PropertyMetadata GetLogAssessmentPercentSound(int index)
        {
            // Same scheme as the grade slots, using the PercentSound template. Index 4 gives
            // LogAssessmentPercentSound4.
            var result = LogAssessmentMetadata.PercentSound;
            result.Name = result.Name + " " + (index + 1);
            result.Property = LOG_ASSESSMENT_PERCENT_SOUND_PREFIX + index;

            return result;
        }

        private static PropertyMetadata GetSeverityRatingValue(int index)
        {
            // Like GetDamageAgent, this appends the index to the template's own Property instead
            // of using a constant prefix.
            var result = TreeDamageMetadata.SeverityRatingValue;
            result.Name = result.Name + " " + (index + 1);
            result.Property = result.Property + index;

            return result;
        }

        private static PropertyMetadata GetTreeLossIndicatorCode(int index)
        {
            // Uses TREE_LOSS_INDICATOR_CODE_PREFIX, which is declared further down. C# constants
            // can be used before their declaration. Index 2 gives TreeLossIndicatorCode2.
            var result = TreeLossIndicatorVmMetadata.Code;
            result.Name = result.Name + " " + (index + 1);
            result.Property = TREE_LOSS_INDICATOR_CODE_PREFIX + index;

            return result;
        }

        private static PropertyMetadata GetTreeLossIndicatorFrequency(int index)
        {
            // Same scheme as the code slots. Index 0 gives TreeLossIndicatorFrequency0 and a name
            // ending in " 1".
            var result = TreeLossIndicatorVmMetadata.Frequency;
            result.Name = result.Name + " " + (index + 1);
            result.Property = TREE_LOSS_INDICATOR_FREQUENCY_PREFIX + index;

            return result;
        }

        private static PropertyMetadata GetTreeLossIndicatorFrom(int index)
        {
            // Builds its own TreeLossIndicatorVmMetadata instead of using the shared static one.
            // It then picks the Location template for PSP and the LocationFrom template otherwise.
            TreeLossIndicatorVmMetadata treeLossIndicatorVmMetadata = new TreeLossIndicatorVmMetadata();
            var result = DataGlobal.SitePurpose.IsPsp()
                            ? treeLossIndicatorVmMetadata.TreeLossIndicatorLocation
                            : treeLossIndicatorVmMetadata.LocationFrom;

            result.Name = result.Name + " " + (index + 1);
            // IsPsp is checked a second time here. Both checks read DataGlobal.SitePurpose, so as
            // long as that does not change between them, the key matches the template chosen
            // above. PSP with index 3 gives TreeLossIndicatorLocation3, and any other purpose
            // gives TreeLossIndicatorFrom3.
            result.Property = (DataGlobal.SitePurpose.IsPsp()
                                   ? TREE_LOSS_INDICATOR_LOCATION_PREFIX
                                   : TREE_LOSS_INDICATOR_FROM_PREFIX) + index;

            return result;
        }

        private static PropertyMetadata GetTreeLossIndicatorTo(int index)
        {
            // Uses the shared static template with a fixed prefix and no site-purpose check,
            // unlike the "From" slots.
            var result = TreeLossIndicatorVmMetadata.LocationTo;
            result.Name = result.Name + " " + (index + 1);
            result.Property = TREE_LOSS_INDICATOR_TO_PREFIX + index;

            return result;
        }

        /// <summary>
        /// Public prefixes for the code and frequency slots, so other code can build or match the
        /// same keys.
        /// </summary>
        public const string TREE_LOSS_INDICATOR_CODE_PREFIX = "TreeLossIndicatorCode";
        public const string TREE_LOSS_INDICATOR_FREQUENCY_PREFIX = "TreeLossIndicatorFrequency";

        /// <summary>
        /// Backing field for DataGlobal. It is static, so one resolved IDataGlobal serves every
        /// instance, and it stays null until the first read.
        /// </summary>
        private static IDataGlobal _dataGlobal;

        #endregion
    }
}
