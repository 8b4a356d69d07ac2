/*
 * Describes each editable field of the tree detail view model as a PropertyMetadata object:
 * display name, bound property name, numeric kind, range, length, default, nullability and lookup
 * list. Every public property builds a new PropertyMetadata on each read, so getters that consult
 * the site purpose (age measure, crown class, loss-indicator location) reflect its value at the
 * moment of access. Repeating groups have five slots, numbered 0 to 4: damage agents, log
 * assessments, severity ratings and tree loss indicators. Each slot calls a private helper that
 * takes base metadata from a related metadata object, adds a 1-based number to the display name
 * and a 0-based index to the property name. The site purpose comes from an IDataGlobal that is
 * resolved through the injector on first use and cached in a static field shared by all instances.
 */
namespace SYDAFEN.Common.ViewModel.Metadata.TreeDetail
{

    using System;
    using System.Collections.Generic;

    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.Data.Lookup.Core;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.Metadata.Core;
    using SYDAFEN.Common.Domain.Metadata.TreeDetail;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Utility.DependencyInjection;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Lookup;
    using SYDAFEN.Common.Utility.Strings;

    /// <summary>
    /// The generic argument ties this metadata to TreeDetailVm. The nameof references make renaming
    /// a view model member a compile error here rather than a silently unbound field; the two
    /// summary entries use string literals and lack that check.
    /// </summary>
    public class TreeDetailVmMetadata : CommentedClassMetadata<TreeDetailVm>
    {
        #region Private Fields

        /// <summary>
        /// Shared source of base metadata for the log assessment slot helpers; each helper reads a
        /// property from it and then overrides Name and Property for its slot.
        /// </summary>
        private static readonly LogAssessmentMetadata LogAssessmentMetadata = new LogAssessmentMetadata();
        /// <summary>
        /// Base metadata for damage agent and severity rating slots; unlike the other helpers,
        /// those slots append the index to the Property this object supplies instead of replacing
        /// it.
        /// </summary>
        private static readonly TreeDamageMetadata TreeDamageMetadata = new TreeDamageMetadata();

        /// <summary>
        /// Supplies the code, frequency and "to" metadata for loss-indicator slots. The "from" slot
        /// builds its own instance instead.
        /// </summary>
        private static readonly TreeLossIndicatorVmMetadata TreeLossIndicatorVmMetadata = new TreeLossIndicatorVmMetadata();

        /// <summary>
        /// Backing field for DataGlobal. It stays null until the first read, which triggers the
        /// injector lookup.
        /// </summary>
        private static IDataGlobal _dataGlobal;

        #endregion Private Fields

        #region Public Constructors

        public TreeDetailVmMetadata() : base("Tree", "Notes")
        {
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Decimal with no Minimum or Maximum set here, so no range limit is declared for missed
        /// years.
        /// </summary>
        public PropertyMetadata AgeCoreMissedYears => new PropertyMetadata
        {
            Name = "Missed Years",
            NumericType = Utility.Numerics.Numeric.Decimal,
            Property = nameof(TreeDetailVm.AgeCoreMissedYears)
        };

        public PropertyMetadata AgeCoreMissedYearsLab => new PropertyMetadata
        {
            Name = "Lab Missed Years",
            NumericType = Utility.Numerics.Numeric.Decimal,
            Property = nameof(TreeDetailVm.AgeCoreMissedYearsLab)
        };
        public PropertyMetadata AgeCorrection => new PropertyMetadata
        {
            Name = "Direct Age Correction",
            NumericType = Utility.Numerics.Numeric.Decimal,
            Property = nameof(TreeDetailVm.AgeCorrection)
        };

        /// <summary>
        /// The lookup list is chosen on every read. A ground-call site purpose gets
        /// AGE_MEASURE_GROUND_CALL; any other purpose gets AGE_MEASURE. Metadata kept from before a
        /// purpose change still points at the old list. MaxLen 3 allows codes of up to three
        /// characters.
        /// </summary>
        public PropertyMetadata AgeMeasure => new PropertyMetadata
        {
            IsNullable = true,
            LookupSource = DataGlobal.SitePurpose.IsGroundCall() // NOTE: Ground Call Depedency! Field defaults different for ground call.
                ? LookupName.AGE_MEASURE_GROUND_CALL
                : LookupName.AGE_MEASURE,
            MaxLen = 3,
            Name = "Age Measure Code",
            Property = nameof(TreeDetailVm.AgeMeasure)
        };

        public PropertyMetadata AgeMeasurementHeight => new PropertyMetadata
        {
            Name = "Bored Height",
            NumericType = Utility.Numerics.Numeric.Decimal,
            Property = nameof(TreeDetailVm.AgeMeasurementHeight)
        };

        /// <summary>
        /// Integral degrees limited to 0 through 359, so 360 falls outside the range and a full
        /// turn has to be entered as 0. Nullable, so the azimuth may be left empty.
        /// </summary>
        public PropertyMetadata Azimuth => new PropertyMetadata
        {
            IsNullable = true,
            Minimum = 0,
            Maximum = 359,
            Name = "Azimuth",
            NumericType = Utility.Numerics.Numeric.Integral,
            Property = nameof(TreeDetailVm.Azimuth)
        };

        /// <summary>
        /// Single alphanumeric code from the bark retention list, starting as "1" when a default is
        /// applied.
        /// </summary>
        public PropertyMetadata BarkRetention => new PropertyMetadata
        {
            CharType = CharType.AlphaNumeric,
            DefaultValue = "1",
            LookupSource = LookupName.BARK_RETENTION,
            MaxLen = 1,
            Name = "Bark Retention",
            Property = nameof(TreeDetailVm.BarkRetention)
        };

        /// <summary>
        /// Integral and nullable, so a tree may have no boring height age. No range is set.
        /// </summary>
        public PropertyMetadata BoringAge => new PropertyMetadata
        {
            IsNullable = true,
            Name = "Boring Height Age",
            NumericType = Utility.Numerics.Numeric.Integral,
            Property = nameof(TreeDetailVm.BoringAge)
        };

        /// <summary>
        /// Builds the lookup filter from the site purpose on each read. There are three outcomes:
        /// no purpose gives a null filter; a purpose that is neither Cmi nor Vri gives an empty
        /// LookupFilter with no codes; a Cmi or Vri purpose gives the four-code group filter.
        /// </summary>
        public PropertyMetadata CrownClass
        {
            get
            {
                // Starts as an empty filter. It stays that way unless the Cmi/Vri branch fills it
                // or the no-purpose branch replaces it with null.
                var lookupFilter = new LookupFilter();

                if (DataGlobal.SitePurpose.HasValue)
                {
                    var sitePurpose = DataGlobal.SitePurpose.Value;

                    // Only these two purposes restrict the crown class list. Other purposes fall
                    // through with the empty filter created above.
                    if (sitePurpose.IsCmi() || sitePurpose.IsVri())
                    {
                        // Each entry pairs the stored crown class code with a group value. The
                        // filter matches on Value because of LookupFilterFieldType below.
                        lookupFilter.LookupCodes = new List<LookupCode>
                        {
                            new("D", "7D"), // Dominant
                            new("C", "4C"), // Codominant
                            new("I", "1I"), // Intermediate
                            new("S", "0S") // Suppressed
                        };
                        // Together with the Value field type, this marks the listed codes as a
                        // group filter that is applied by default when the list is built.
                        lookupFilter.ExcludeByDefaultForList = true;
                        lookupFilter.LookupFilterFieldType = LookupFilterFieldType.Value;
                    }
                }
                else
                {
                    // With no site purpose set, the metadata carries no filter at all, rather than
                    // an empty one.
                    lookupFilter = null;
                }

                // Not nullable and defaulting to "C", so a new row starts with that crown class
                // code whatever filter applies.
                return new PropertyMetadata
                {
                    DefaultValue = "C",
                    IsNullable = false,
                    LookupSource = LookupName.CROWN_CLASS,
                    LookupFilter = lookupFilter,
                    MaxLen = 1,
                    Name = "Crown Class",
                    Property = nameof(TreeDetailVm.CrownClass)
                };
            }
        }

        public PropertyMetadata CrownCondition => new PropertyMetadata
        {
            CharType = CharType.AlphaNumeric,
            DefaultValue = "1",
            LookupSource = LookupName.CROWN_CONDITION,
            MaxLen = 1,
            Name = "Crown Condition",
            Property = nameof(TreeDetailVm.CrownCondition)
        };

        /// <summary>
        /// Five damage agent slots. Slot 0 is shown with the suffix 1 and slot 4 with the suffix 5,
        /// while Property gets the raw index appended.
        /// </summary>
        public PropertyMetadata DamageAgent0 => GetDamageAgent(0);
        public PropertyMetadata DamageAgent1 => GetDamageAgent(1);
        public PropertyMetadata DamageAgent2 => GetDamageAgent(2);
        public PropertyMetadata DamageAgent3 => GetDamageAgent(3);
        public PropertyMetadata DamageAgent4 => GetDamageAgent(4);

        /// <summary>
        /// Nullable, so the field may be blank. An entered value must be at least 1, so 0.5 falls
        /// below the declared minimum.
        /// </summary>
        public PropertyMetadata Diameter => new PropertyMetadata
        {
            IsNullable = true,
            Minimum = 1f,
            Name = "DBH",
            NumericType = Utility.Numerics.Numeric.Decimal,
            Property = nameof(TreeDetailVm.Diameter)
        };

        /// <summary>
        /// Same rule as Diameter: blank is allowed, and an entered value must be at least 1.
        /// </summary>
        public PropertyMetadata DiameterAtBoringHeight => new PropertyMetadata
        {
            IsNullable = true,
            Minimum = 1f,
            Name = "Diameter at boring height",
            NumericType = Utility.Numerics.Numeric.Decimal,
            Property = nameof(TreeDetailVm.DiameterAtBoringHeight)
        };
        /// <summary>
        /// Defaults to "M" from the diameter source list. HeightSource follows the same pattern for
        /// heights.
        /// </summary>
        public PropertyMetadata DiameterSource => new PropertyMetadata
        {
            DefaultValue = "M",
            LookupSource = LookupName.DIAMETER_SOURCE,
            MaxLen = 1,
            Name = "Diameter Measured/Estimated",
            Property = nameof(TreeDetailVm.DiameterSource)
        };

        /// <summary>
        /// Virtual, so a derived metadata class can replace it. DefaultNotAllowed keeps a metadata
        /// default from being applied; the view model supplies the value.
        /// </summary>
        public virtual PropertyMetadata Distance => new PropertyMetadata
        {
            DefaultNotAllowed = true, /* Grid, but default handled in ViewModel */
            Name = "Distance to plot center",
            NumericType = Utility.Numerics.Numeric.Decimal,
            Property = nameof(TreeDetailVm.Distance)
        };

        /// <summary>
        /// Sets no Name, unlike most entries here. Nullable, with the letter "F" as its default
        /// from the distance target list.
        /// </summary>
        public virtual PropertyMetadata DistanceTarget => new PropertyMetadata
        {
            CharType = CharType.Letter,
            DefaultValue = "F",
            IsNullable = true,
            LookupSource = LookupName.DISTANCE_TARGET,
            MaxLen = 1,
            Property = nameof(TreeDetailVm.DistanceTarget)
        };

        public PropertyMetadata HeightSource => new PropertyMetadata
        {
            DefaultValue = "M",
            LookupSource = LookupName.HEIGHT_SOURCE,
            MaxLen = 1,
            Name = "Height Measured/Estimated",
            Property = nameof(TreeDetailVm.HeightSource)
        };

        /// <summary>
        /// Integral and nullable. As with the other grid fields, DefaultNotAllowed leaves the
        /// default to the view model.
        /// </summary>
        public PropertyMetadata HeightToLiveCrown => new PropertyMetadata
        {
            DefaultNotAllowed = true, /* Grid, but default handled in ViewModel */
            IsNullable = true,
            NumericType = Utility.Numerics.Numeric.Integral,
            Name = "Height To Live Crown",
            Property = nameof(TreeDetailVm.HeightToLiveCrown)
        };
        /// <summary>
        /// Not nullable, so the yes/no answer always has a value, starting at "N".
        /// </summary>
        public PropertyMetadata IsBrokenTop => new PropertyMetadata
        {
            DefaultValue = "N",
            IsNullable = false,
            LookupSource = LookupName.YES_NO,
            Name = "Broken Top",
            Property = nameof(TreeDetailVm.IsBrokenTop)
        };

        /// <summary>
        /// Nullable flag with no lookup or default. IsLeadingSpeciesTree, IsOtherTree,
        /// IsSecondSpeciesTree, IsTopHeightTree and IsVeteran follow the same shape.
        /// </summary>
        public PropertyMetadata IsExtraTree => new PropertyMetadata
        {
            IsNullable = true,
            Name = "Extra Tree",
            Property = nameof(TreeDetailVm.IsExtraTree)
        };

        public PropertyMetadata IsLeadingSpeciesTree => new PropertyMetadata
        {
            IsNullable = true,
            Name = "Leading Species Tree",
            Property = nameof(TreeDetailVm.IsLeadingSpeciesTree)
        };

        public PropertyMetadata IsOtherTree => new PropertyMetadata
        {
            IsNullable = true,
            Name = "Other Tree",
            Property = nameof(TreeDetailVm.IsOtherTree)
        };

        /// <summary>
        /// Leaves IsNullable unset, unlike the nullable tree flags around it. IsResidual is the
        /// same.
        /// </summary>
        public PropertyMetadata IsOutOfPlot => new PropertyMetadata
        {
            Name = "Out Of Plot Tree",
            Property = nameof(TreeDetailVm.IsOutOfPlot)
        };
        public PropertyMetadata IsResidual => new PropertyMetadata
        {
            Name = "Residual Tree",
            Property = nameof(TreeDetailVm.IsResidual)
        };
        public PropertyMetadata IsSecondSpeciesTree => new PropertyMetadata
        {
            IsNullable = true,
            Name = "Second Species Tree",
            Property = nameof(TreeDetailVm.IsSecondSpeciesTree)
        };

        /// <summary>
        /// Nullable one-character yes/no entry with no default, so it stays empty until a value is
        /// set.
        /// </summary>
        public PropertyMetadata IsSuitableForAge => new PropertyMetadata
        {
            IsNullable = true,
            /* No Default Value ... depends on SO Flag */
            Name = "Suitable For Age",
            Property = nameof(TreeDetailVm.IsSuitableForAge),
            LookupSource = LookupName.YES_NO,
            MaxLen = 1
        };

        public PropertyMetadata IsSuitableForHeight => new PropertyMetadata
        {
            IsNullable = true,
            /* No Default Value ... depends on SO Flag */
            Name = "Suitable For Height",
            Property = nameof(TreeDetailVm.IsSuitableForHeight),
            LookupSource = LookupName.YES_NO,
            MaxLen = 1
        };

        /// <summary>
        /// The display name says "Site", but the binding is to IsSuitableForSiteIndex on the view
        /// model.
        /// </summary>
        public PropertyMetadata IsSuitableForSite => new PropertyMetadata
        {
            IsNullable = true,
            /* No Default Value ... depends on SO Flag */
            Name = "Suitable For Site",
            Property = nameof(TreeDetailVm.IsSuitableForSiteIndex),
            LookupSource = LookupName.YES_NO,
            MaxLen = 1
        };

        public PropertyMetadata IsTopHeightTree => new PropertyMetadata
        {
            IsNullable = true,
            Name = "Top Height Tree",
            Property = nameof(TreeDetailVm.IsTopHeightTree)
        };

        public PropertyMetadata IsVeteran => new PropertyMetadata
        {
            IsNullable = true,
            Name = "Veteran Tree",
            Property = nameof(TreeDetailVm.IsVeteran)
        };

        /// <summary>
        /// Single digit from the layer list, defaulting to "1".
        /// </summary>
        public PropertyMetadata Layer => new PropertyMetadata
        {
            CharType = CharType.Number,
            DefaultValue = "1",
            LookupSource = LookupName.LAYER,
            MaxLen = 1,
            Property = nameof(TreeDetailVm.Layer)
        };

        /// <summary>
        /// Five grade slots. Each maps index N to Property "LogAssessmentGrade" + N and a display
        /// name ending in N + 1.
        /// </summary>
        public PropertyMetadata LogAssessmentGrade0 => GetLogAssessmentGrade(0);
        public PropertyMetadata LogAssessmentGrade1 => GetLogAssessmentGrade(1);
        public PropertyMetadata LogAssessmentGrade2 => GetLogAssessmentGrade(2);
        public PropertyMetadata LogAssessmentGrade3 => GetLogAssessmentGrade(3);
        public PropertyMetadata LogAssessmentGrade4 => GetLogAssessmentGrade(4);

        /// <summary>
        /// Length slots follow the same numbering as grades, using the length prefix.
        /// </summary>
        public PropertyMetadata LogAssessmentLength0 => GetLogAssessmentLength(0);
        public PropertyMetadata LogAssessmentLength1 => GetLogAssessmentLength(1);
        public PropertyMetadata LogAssessmentLength2 => GetLogAssessmentLength(2);
        public PropertyMetadata LogAssessmentLength3 => GetLogAssessmentLength(3);
        public PropertyMetadata LogAssessmentLength4 => GetLogAssessmentLength(4);

        /// <summary>
        /// Percent sound slots follow the same numbering, using the percent sound prefix.
        /// </summary>
        public PropertyMetadata LogAssessmentPercentSound0 => GetLogAssessmentPercentSound(0);
        public PropertyMetadata LogAssessmentPercentSound1 => GetLogAssessmentPercentSound(1);
        public PropertyMetadata LogAssessmentPercentSound2 => GetLogAssessmentPercentSound(2);
        public PropertyMetadata LogAssessmentPercentSound3 => GetLogAssessmentPercentSound(3);
        public PropertyMetadata LogAssessmentPercentSound4 => GetLogAssessmentPercentSound(4);

        /// <summary>
        /// Property is a string literal rather than nameof, so nothing checks it against a
        /// TreeDetailVm member at compile time.
        /// </summary>
        public PropertyMetadata LogAssessmentsSummary => new PropertyMetadata
        {
            Name = "Log Assessment Summary",
            Property = "LogAssessmentsSummary"
        };

        /// <summary>
        /// Displayed as "Mode" while bound to MeasurementAnomaly. It takes a single upper-case
        /// character from the anomaly list and defaults to "N".
        /// </summary>
        public PropertyMetadata MeasurementAnomaly => new PropertyMetadata
        {
            CharType = CharType.Upper,
            IsNullable = true,
            DefaultValue = "N",
            LookupSource = LookupName.MEASUREMENT_ANOMALY,
            MaxLen = 1,
            Name = "Mode",
            Property = nameof(TreeDetailVm.MeasurementAnomaly)
        };

        /// <summary>
        /// Integral with no range or nullability set.
        /// </summary>
        public PropertyMetadata MicroscopeAge => new PropertyMetadata
        {
            Name = "Microscope Age",
            NumericType = Utility.Numerics.Numeric.Integral,
            Property = nameof(TreeDetailVm.MicroscopeAge)
        };

        /// <summary>
        /// Has no Name, and DefaultNotAllowed stops a metadata default from being used.
        /// NearTreeNumber below is set up the same way.
        /// </summary>
        public PropertyMetadata Number => new PropertyMetadata
        {
            DefaultNotAllowed = true,
            NumericType = Utility.Numerics.Numeric.Integral,
            // NOTE: Default is handled in ViewModel loader depending on grid/individual add
            Property = nameof(TreeDetailVm.Number)
        };
        public PropertyMetadata NearTreeNumber => new PropertyMetadata
        {
            DefaultNotAllowed = true,
            NumericType = Utility.Numerics.Numeric.Integral,
            // NOTE: Default is handled in ViewModel loader depending on grid/individual add
            Property = nameof(TreeDetailVm.NearTreeNumber)
        };

        /// <summary>
        /// Nullable, so a row can exist without a plot measurement id.
        /// </summary>
        public PropertyMetadata PlotMeasurementId => new PropertyMetadata
        {
            IsNullable = true,
            Name = "PlotMeasurementId",
            Property = nameof(TreeDetailVm.PlotMeasurementId)
        };

        /// <summary>
        /// Virtual display entry for the plot type name, overridable by derived metadata.
        /// </summary>
        public virtual PropertyMetadata PlotMeasurementTypeName => new PropertyMetadata
        {
            Name = "Plot",
            Property = nameof(TreeDetailVm.PlotMeasurementTypeName)
        };
        /// <summary>
        /// Decimal and nullable, with the default supplied by the view model. ProratedRingCount is
        /// the integral counterpart.
        /// </summary>
        public virtual PropertyMetadata ProratedLength => new PropertyMetadata
        {
            DefaultNotAllowed = true, /* Grid, but default handled in ViewModel */
            IsNullable = true,
            Name = "Prorated Length",
            NumericType = Utility.Numerics.Numeric.Decimal,
            Property = nameof(TreeDetailVm.ProratedLength)
        };
        public PropertyMetadata ProratedRingCount => new PropertyMetadata
        {
            DefaultNotAllowed = true, /* Grid, but default handled in ViewModel */
            IsNullable = true,
            Name = "Prorated Ring Count",
            NumericType = Utility.Numerics.Numeric.Integral,
            Property = nameof(TreeDetailVm.ProratedRingCount)
        };
        /// <summary>
        /// Only binds the property. No name, type, lookup or default is declared.
        /// </summary>
        public PropertyMetadata Quadrant => new PropertyMetadata
        {
            Property = nameof(TreeDetailVm.Quadrant)
        };

        /// <summary>
        /// Defaults to "-" from the residual tree list. Virtual, so derived metadata may use
        /// another code or list.
        /// </summary>
        public virtual PropertyMetadata ResidualCode => new PropertyMetadata
        {
            DefaultValue = "-",
            LookupSource = LookupName.RESIDUAL_TREE,
            MaxLen = 1,
            Name = "Residual Tree Code",
            Property = nameof(TreeDetailVm.ResidualCode)
        };
        /// <summary>
        /// Yes/no entry limited to one character, with IsNullable left unset.
        /// </summary>
        public PropertyMetadata SetLeadingSpeciesType => new PropertyMetadata
        {
            LookupSource = LookupName.YES_NO,
            MaxLen = 1,
            Name = "Set Leading Species Type",
            Property = nameof(TreeDetailVm.SetLeadingSpeciesType)
        };

        public PropertyMetadata SetTopHeightTree => new PropertyMetadata
        {
            IsNullable = true, /* No need to be specific here and there is use of no. */
            LookupSource = LookupName.YES_NO,
            MaxLen = 1,
            Name = "Set Top Height Tree",
            Property = nameof(TreeDetailVm.SetTopHeightTree)
        };

        /// <summary>
        /// Five severity slots built from TreeDamageMetadata, numbered like the damage agent slots.
        /// </summary>
        public PropertyMetadata SeverityRatingValue0 => GetSeverityRatingValue(0);
        public PropertyMetadata SeverityRatingValue1 => GetSeverityRatingValue(1);
        public PropertyMetadata SeverityRatingValue2 => GetSeverityRatingValue(2);
        public PropertyMetadata SeverityRatingValue3 => GetSeverityRatingValue(3);
        public PropertyMetadata SeverityRatingValue4 => GetSeverityRatingValue(4);

        /// <summary>
        /// Integral and nullable. Tagging sector number below has the same type but is not marked
        /// nullable.
        /// </summary>
        public PropertyMetadata SiteSectorNumber => new PropertyMetadata
        {
            Name = "Site Sector Number",
            NumericType = Utility.Numerics.Numeric.Integral,
            Property = nameof(TreeDetailVm.SiteSectorNumber),
            IsNullable = true /* No need to be specific here and there is use of no. */
        };

        /// <summary>
        /// Decimal angle with its default left to the view model. Virtual for derived metadata.
        /// </summary>
        public virtual PropertyMetadata Slope => new PropertyMetadata
        {
            DefaultNotAllowed = true, /* Grid, but default handled in ViewModel */
            Name = "Angle from plot center to breast height on tree",
            NumericType = Utility.Numerics.Numeric.Decimal,
            Property = nameof(TreeDetailVm.Slope)
        };

        public virtual PropertyMetadata SlopeDistance => new PropertyMetadata
        {
            DefaultNotAllowed = true, /* Grid, but default handled in ViewModel */
            Name = "Slope distance to plot center",
            NumericType = Utility.Numerics.Numeric.Decimal,
            Property = nameof(TreeDetailVm.SlopeDistance)
        };

        /// <summary>
        /// Up to three letters from the species list, defaulting to "S". Virtual, so derived
        /// metadata can change it.
        /// </summary>
        public virtual PropertyMetadata Species => new PropertyMetadata
        {
            CharType = CharType.Letter,
            DefaultValue = "S",
            LookupSource = LookupName.TREE_SPECIES,
            MaxLen = 3,
            Property = nameof(TreeDetailVm.Species)
        };

        public PropertyMetadata TaggingSectorNumber => new PropertyMetadata
        {
            Name = "Tagging Sector Number",
            NumericType = Utility.Numerics.Numeric.Integral,
            Property = nameof(TreeDetailVm.TaggingSectorNumber)
        };

        /// <summary>
        /// Integral and nullable. The view model supplies the default.
        /// </summary>
        public PropertyMetadata TotalAge => new PropertyMetadata
        {
            DefaultNotAllowed = true, /* Grid, but default handled in ViewModel */
            IsNullable = true,
            Name = "Total Age",
            NumericType = Utility.Numerics.Numeric.Integral,
            Property = nameof(TreeDetailVm.TotalAge)
        };

        /// <summary>
        /// The only numeric entry here that also sets a MaxLen, of 5.
        /// </summary>
        public PropertyMetadata TotalExposedBark => new PropertyMetadata
        {
            Name = "Total Exposed Bark",
            NumericType = Utility.Numerics.Numeric.Decimal,
            MaxLen = 5,
            Property = nameof(TreeDetailVm.TotalExposedBark)
        };

        /// <summary>
        /// Decimal and nullable, with DefaultNotAllowed. Virtual for derived metadata.
        /// </summary>
        public virtual PropertyMetadata TotalHeight => new PropertyMetadata
        {
            Name = "Total Height",
            NumericType = Utility.Numerics.Numeric.Decimal,
            Property = nameof(TreeDetailVm.TotalHeight),
            DefaultNotAllowed = true, /* Grid, but default handled in ViewModel */
            IsNullable = true
        };

        /// <summary>
        /// Single digit from the tree class list, defaulting to "1", and nullable.
        /// </summary>
        public virtual PropertyMetadata TreeClass => new PropertyMetadata
        {
            CharType = CharType.Number,
            DefaultValue = "1",
            IsNullable = true,
            LookupSource = LookupName.TREE_CLASS,
            MaxLen = 1,
            Name = "Tree Class",
            Property = nameof(TreeDetailVm.TreeClass)
        };

        /// <summary>
        /// The default "L S" is three characters including the space, which exactly fills MaxLen 3.
        /// </summary>
        public PropertyMetadata TreeExtantStance => new PropertyMetadata
        {
            CharType = CharType.Letter,
            DefaultValue = "L S",
            LookupSource = LookupName.TREE_EXTANT_STANCE,
            MaxLen = 3,
            Name = "Tree Extant Stance",
            Property = nameof(TreeDetailVm.TreeExtantStance)
        };

        /// <summary>
        /// Five code slots and five frequency slots. Each uses its prefix constant plus the 0-based
        /// index, for example slot 3 gives "TreeLossIndicatorCode3".
        /// </summary>
        public PropertyMetadata TreeLossIndicatorCode0 => GetTreeLossIndicatorCode(0);
        public PropertyMetadata TreeLossIndicatorCode1 => GetTreeLossIndicatorCode(1);
        public PropertyMetadata TreeLossIndicatorCode2 => GetTreeLossIndicatorCode(2);
        public PropertyMetadata TreeLossIndicatorCode3 => GetTreeLossIndicatorCode(3);
        public PropertyMetadata TreeLossIndicatorCode4 => GetTreeLossIndicatorCode(4);
        public PropertyMetadata TreeLossIndicatorFrequency0 => GetTreeLossIndicatorFrequency(0);
        public PropertyMetadata TreeLossIndicatorFrequency1 => GetTreeLossIndicatorFrequency(1);
        public PropertyMetadata TreeLossIndicatorFrequency2 => GetTreeLossIndicatorFrequency(2);
        public PropertyMetadata TreeLossIndicatorFrequency3 => GetTreeLossIndicatorFrequency(3);
        public PropertyMetadata TreeLossIndicatorFrequency4 => GetTreeLossIndicatorFrequency(4);
        /// <summary>
        /// The "from" slots depend on the site purpose each time they are read. See
        /// GetTreeLossIndicatorFrom.
        /// </summary>
        public PropertyMetadata TreeLossIndicatorFrom0 => GetTreeLossIndicatorFrom(0);
        public PropertyMetadata TreeLossIndicatorFrom1 => GetTreeLossIndicatorFrom(1);
        public PropertyMetadata TreeLossIndicatorFrom2 => GetTreeLossIndicatorFrom(2);
        public PropertyMetadata TreeLossIndicatorFrom3 => GetTreeLossIndicatorFrom(3);
        public PropertyMetadata TreeLossIndicatorFrom4 => GetTreeLossIndicatorFrom(4);
        /// <summary>
        /// Another literal Property name with no compile-time check against the view model.
        /// </summary>
        public PropertyMetadata TreeLossIndicatorsSummary => new PropertyMetadata
        {
            Name = "Tree Loss Indicators Summary",
            Property = "TreeLossIndicatorsSummary"
        };

        /// <summary>
        /// "To" slots keep the same property name whatever the site purpose.
        /// </summary>
        public PropertyMetadata TreeLossIndicatorTo0 => GetTreeLossIndicatorTo(0);
        public PropertyMetadata TreeLossIndicatorTo1 => GetTreeLossIndicatorTo(1);
        public PropertyMetadata TreeLossIndicatorTo2 => GetTreeLossIndicatorTo(2);
        public PropertyMetadata TreeLossIndicatorTo3 => GetTreeLossIndicatorTo(3);
        public PropertyMetadata TreeLossIndicatorTo4 => GetTreeLossIndicatorTo(4);

        public PropertyMetadata TreeSiteTypes => new PropertyMetadata
        {
            Name = "Tree Site Types",
            Property = nameof(TreeDetailVm.TreeSiteTypes)
        };

        /// <summary>
        /// Named "Walkthrough Code" but bound to WalkthroughTree. Defaults to "-".
        /// </summary>
        public PropertyMetadata WalkthroughCode => new PropertyMetadata
        {
            DefaultValue = "-",
            LookupSource = LookupName.WALKTHROUGH_TREE,
            MaxLen = 1,
            Name = "Walkthrough Code",
            Property = nameof(TreeDetailVm.WalkthroughTree)
        };

        /// <summary>
        /// Uses the YES_BLANK list rather than YES_NO. It is not nullable and starts at "N".
        /// </summary>
        public PropertyMetadata IsPlanted => new PropertyMetadata
        {
            DefaultValue = "N",
            IsNullable = false,
            LookupSource = LookupName.YES_BLANK,
            Name = "Planted",
            Property = nameof(TreeDetailVm.IsPlanted),
        };

        /// <summary>
        /// Single alphanumeric code from the wood condition list, defaulting to "1".
        /// </summary>
        public PropertyMetadata WoodCondition => new PropertyMetadata
        {
            CharType = CharType.AlphaNumeric,
            DefaultValue = "1",
            LookupSource = LookupName.WOOD_CONDITION,
            MaxLen = 1,
            Name = "Wood Condition",
            Property = nameof(TreeDetailVm.WoodCondition)
        };

        #endregion Public Properties

        #region Public Fields

        /// <summary>
        /// Prefixes that the slot helpers join with a 0-based index to form property names, for
        /// example "LogAssessmentGrade" + 2 gives "LogAssessmentGrade2". Damage agent and severity
        /// slots have no prefix here because they extend the Property from TreeDamageMetadata.
        /// </summary>
        public const string LOG_ASSESSMENT_GRADE_PREFIX = "LogAssessmentGrade";
        public const string LOG_ASSESSMENT_LENGTH_PREFIX = "LogAssessmentLength";
        public const string LOG_ASSESSMENT_PERCENT_SOUND_PREFIX = "LogAssessmentPercentSound";
        public const string TREE_LOSS_INDICATOR_CODE_PREFIX = "TreeLossIndicatorCode";
        public const string TREE_LOSS_INDICATOR_FREQUENCY_PREFIX = "TreeLossIndicatorFrequency";
        public const string TREE_LOSS_INDICATOR_FROM_PREFIX = "TreeLossIndicatorFrom";
        /// <summary>
        /// Replaces the "from" prefix in loss-indicator slots when the site purpose IsPsp.
        /// </summary>
        public const string TREE_LOSS_INDICATOR_LOCATION_PREFIX = "TreeLossIndicatorLocation";
        public const string TREE_LOSS_INDICATOR_TO_PREFIX = "TreeLossIndicatorTo";

        #endregion Public Fields

        #region Private Properties

        /// <summary>
        /// Resolves IDataGlobal on the first read and stores it in the static field, so later reads
        /// from any instance reuse the same object.
        /// </summary>
        private static IDataGlobal DataGlobal => _dataGlobal ?? (_dataGlobal = Injector.Resolve<IDataGlobal>());

        #endregion Private Properties

        #region Private Methods

        /// <summary>
        /// Takes the base damage agent metadata and adds the 1-based slot number to its name. It
        /// then appends the raw index to the existing Property, so a base property "X" becomes "X0"
        /// for slot 0.
        /// </summary>
        private static PropertyMetadata GetDamageAgent(int index)
        {
            var propertyMetadata = TreeDamageMetadata.DamageAgent;
            propertyMetadata.Name = $"{propertyMetadata.Name} {index + 1}";
            propertyMetadata.Property += index;
            return propertyMetadata;
        }

        /// <summary>
        /// Takes the base grade metadata and adds the 1-based number to its name. The property name
        /// is rebuilt from the prefix, not from the base Property.
        /// </summary>
        private static PropertyMetadata GetLogAssessmentGrade(int index)
        {
            var propertyMetadata = LogAssessmentMetadata.Grade;
            propertyMetadata.Name = $"{propertyMetadata.Name} {index + 1}";
            propertyMetadata.Property = $"{LOG_ASSESSMENT_GRADE_PREFIX}{index}";
            return propertyMetadata;
        }

        /// <summary>
        /// Same pattern as the grade helper, using the length base metadata and prefix.
        /// </summary>
        private PropertyMetadata GetLogAssessmentLength(int index)
        {
            var propertyMetadata = LogAssessmentMetadata.Length;
            propertyMetadata.Name = $"{propertyMetadata.Name} {index + 1}";
            propertyMetadata.Property = $"{LOG_ASSESSMENT_LENGTH_PREFIX}{index}";
            return propertyMetadata;
        }

        /// <summary>
        /// Same pattern as the grade helper, using the percent sound base metadata and prefix.
        /// </summary>
        private static PropertyMetadata GetLogAssessmentPercentSound(int index)
        {
            var propertyMetadata = LogAssessmentMetadata.PercentSound;
            propertyMetadata.Name = $"{propertyMetadata.Name} {index + 1}";
            propertyMetadata.Property = $"{LOG_ASSESSMENT_PERCENT_SOUND_PREFIX}{index}";
            return propertyMetadata;
        }

        /// <summary>
        /// Appends the index to the base Property, as GetDamageAgent does, so severity slot names
        /// follow whatever TreeDamageMetadata supplies.
        /// </summary>
        private static PropertyMetadata GetSeverityRatingValue(int index)
        {
            var propertyMetadata = TreeDamageMetadata.SeverityRatingValue;
            propertyMetadata.Name = $"{propertyMetadata.Name} {index + 1}";
            propertyMetadata.Property += index;
            return propertyMetadata;
        }

        /// <summary>
        /// Rebuilds the property name from the code prefix, so slot 4 binds
        /// "TreeLossIndicatorCode4" and shows the base name with " 5".
        /// </summary>
        private static PropertyMetadata GetTreeLossIndicatorCode(int index)
        {
            var propertyMetadata = TreeLossIndicatorVmMetadata.Code;
            propertyMetadata.Name = $"{propertyMetadata.Name} {index + 1}";
            propertyMetadata.Property = $"{TREE_LOSS_INDICATOR_CODE_PREFIX}{index}";
            return propertyMetadata;
        }

        /// <summary>
        /// Same pattern for frequency, using its prefix.
        /// </summary>
        private static PropertyMetadata GetTreeLossIndicatorFrequency(int index)
        {
            var propertyMetadata = TreeLossIndicatorVmMetadata.Frequency;
            propertyMetadata.Name = $"{propertyMetadata.Name} {index + 1}";
            propertyMetadata.Property = $"{TREE_LOSS_INDICATOR_FREQUENCY_PREFIX}{index}";
            return propertyMetadata;
        }

        /// <summary>
        /// Builds its own metadata instance and tests IsPsp twice, once for the metadata and once
        /// for the prefix. A Psp purpose, with index 1, gives TreeLossIndicatorLocation metadata
        /// bound to "TreeLossIndicatorLocation1". Any other purpose gives LocationFrom bound to
        /// "TreeLossIndicatorFrom1".
        /// </summary>
        private static PropertyMetadata GetTreeLossIndicatorFrom(int index)
        {
            var propertyMetadata = new TreeLossIndicatorVmMetadata();

            var frompropertyMetadata = DataGlobal.SitePurpose.IsPsp()
                ? propertyMetadata.TreeLossIndicatorLocation
                : propertyMetadata.LocationFrom;
            frompropertyMetadata.Name = $"{frompropertyMetadata.Name} {index + 1}";
            frompropertyMetadata.Property = $"{(DataGlobal.SitePurpose.IsPsp()
                ? TREE_LOSS_INDICATOR_LOCATION_PREFIX
                : TREE_LOSS_INDICATOR_FROM_PREFIX)}{index}";
            return frompropertyMetadata;
        }

        /// <summary>
        /// Uses the shared LocationTo metadata with the "to" prefix whatever the site purpose, so
        /// slot 0 binds "TreeLossIndicatorTo0".
        /// </summary>
        private static PropertyMetadata GetTreeLossIndicatorTo(int index)
        {
            var propertyMetadata = TreeLossIndicatorVmMetadata.LocationTo;
            propertyMetadata.Name = $"{propertyMetadata.Name} {index + 1}";
            propertyMetadata.Property = $"{TREE_LOSS_INDICATOR_TO_PREFIX}{index}";
            return propertyMetadata;
        }

        #endregion Private Methods
    }
}
