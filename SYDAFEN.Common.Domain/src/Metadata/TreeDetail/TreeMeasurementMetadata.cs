/*
 * Describes how each field of a tree measurement record is labelled, typed, bounded, defaulted and
 * looked up, by handing out a PropertyMetadata per field. Plain fields build their metadata
 * inline. Repeating groups of five slots (damage agents, severity ratings, log assessments and
 * tree loss indicators) come from private helpers. Each helper takes a field's metadata from a
 * companion metadata class and numbers its name and bound property by slot. A few fields read the
 * current site purpose through a lazily resolved IDataGlobal held in a static field. For those
 * fields, the lookup list, filter or bound property depends on that global state at the moment the
 * getter runs.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Domain.Metadata.TreeDetail {
    /// <summary>
    /// Every getter builds its result when it is called, not when the object is constructed. Plain
    /// fields therefore yield a new PropertyMetadata per read, and any value that depends on the
    /// site purpose reflects the global as it stands at that read.
    /// </summary>
    public class TreeMeasurementMetadata : CommentedClassMetadata<TreeMeasurement> {
        /// <summary>
        /// Static, so every TreeMeasurementMetadata shares this one instance as the source for the
        /// log assessment slot helpers.
        /// </summary>
        private static readonly LogAssessmentMetadata LogAssessmentMetadata = new LogAssessmentMetadata();
        /// <summary>
        /// Shared source for the damage agent and severity rating slot helpers.
        /// </summary>
        private static readonly TreeDamageMetadata TreeDamageMetadata = new TreeDamageMetadata();
        /// <summary>
        /// Shared source for the tree loss indicator Code, Frequency and To helpers. The From
        /// helper builds its own TreeLossIndicatorMetadata instead of using this one.
        /// </summary>
        private static readonly TreeLossIndicatorMetadata TreeLossIndicatorMetadata = new TreeLossIndicatorMetadata();

        /// <summary>
        /// Cache behind DataGlobal. It stays null until the first read and is then shared by all
        /// instances.
        /// </summary>
        private static IDataGlobal _dataGlobal;
        /// <summary>
        /// The two strings are passed to CommentedClassMetadata. No field metadata is prepared
        /// here, because each getter builds its own on demand.
        /// </summary>
        public TreeMeasurementMetadata() : base("Tree", "Notes") {
        }

        /// <summary>
        /// Integral count with no bounds or nullability set. AgeCoreMissedYearsLab below has the
        /// same shape and binds to its own property.
        /// </summary>
        public PropertyMetadata AgeCoreMissedYears {
            get {
                return new PropertyMetadata {
                    Name = "Missed Years",
                    NumericType = Numeric.Integral,
                    Property = "AgeCoreMissedYears"
                };
            }
        }

        public PropertyMetadata AgeCoreMissedYearsLab {
            get {
                return new PropertyMetadata {
                    Name = "Lab Missed Years",
                    NumericType = Numeric.Integral,
                    Property = "AgeCoreMissedYearsLab"
                };
            }
        }

        /// <summary>
        /// Nullable flag with no lookup list, unlike the YesNo-backed fields such as IsBrokenTop.
        /// </summary>
        public PropertyMetadata HasAgeCore {
            get {
                return new PropertyMetadata {
                    IsNullable = true,
                    Name = "Cored?",
                    Property = "HasAgeCore"
                };
            }
        }

        public PropertyMetadata AgeCorrection {
            get {
                return new PropertyMetadata {
                    Name = "Direct Age Correction",
                    NumericType = Numeric.Integral,
                    Property = "AgeCorrection"
                };
            }
        }

        /// <summary>
        /// The lookup list is chosen on every read. When the site purpose reports IsGroundCall, the
        /// "AgeMeasureGroundCall" list is used; otherwise the "AgeMeasure" list is used. The code
        /// is up to three characters either way.
        /// </summary>
        public PropertyMetadata AgeMeasure {
            get {
                return new PropertyMetadata {
                    IsNullable = true,
                    LookupSource = DataGlobal.SitePurpose.IsGroundCall() ? "AgeMeasureGroundCall" : "AgeMeasure",
                    MaxLen = 3,
                    Name = "Age Measure Code",
                    Property = "AgeMeasure"
                };
            }
        }

        public PropertyMetadata AgeMeasurementHeight {
            get {
                return new PropertyMetadata {
                    Name = "Bored Height",
                    NumericType = Numeric.FloatingPoint,
                    Property = "AgeMeasurementHeight"
                };
            }
        }

        /// <summary>
        /// Integral and nullable, bounded 0 to 359 inclusive, so 0 and 359 pass and 360 falls
        /// outside the range.
        /// </summary>
        public PropertyMetadata Azimuth {
            get {
                return new PropertyMetadata {
                    IsNullable = true,
                    Minimum = 0,
                    Maximum = 359,
                    Name = "Azimuth",
                    NumericType = Numeric.Integral,
                    Property = "Azimuth"
                };
            }
        }

        /// <summary>
        /// Single-character numeric code from the BarkRetention lookup, defaulting to "1".
        /// CrownCondition, Layer, WoodCondition and TreeClass follow the same numeric
        /// single-character shape.
        /// </summary>
        public PropertyMetadata BarkRetention {
            get {
                return new PropertyMetadata {
                    CharType = CharType.Number,
                    DefaultValue = "1",
                    LookupSource = "BarkRetention",
                    MaxLen = 1,
                    Name = "Bark Retention",
                    Property = "BarkRetention"
                };
            }
        }

        /// <summary>
        /// Nullable integral age, distinct from the non-nullable MicroscopeAge and the nullable
        /// TotalAge.
        /// </summary>
        public PropertyMetadata BoringAge {
            get {
                return new PropertyMetadata {
                    IsNullable = true,
                    Name = "Boring Height Age",
                    NumericType = Numeric.Integral,
                    Property = "BoringAge"
                };
            }
        }

        /// <summary>
        /// The filter has three outcomes. With no site purpose, the metadata carries a null filter.
        /// With a site purpose that reports IsCmi or IsVri, the filter carries four listed codes.
        /// With any other site purpose, a LookupFilter with only its own default settings is
        /// attached.
        /// </summary>
        public PropertyMetadata CrownClass {
            get {
                LookupFilter lookupFilter = new LookupFilter();
                if (DataGlobal.SitePurpose != null) {
                    // The global's value is cast to SitePurpose so that IsCmi and IsVri can be
                    // called on it; the null check above keeps a null from reaching the cast.
                    SitePurpose sitePurpose = (SitePurpose) DataGlobal.SitePurpose;
                    if (sitePurpose.IsCmi() || sitePurpose.IsVri()) {
                        lookupFilter.LookupCodes = new List<LookupCode> {
                            new LookupCode("D", "7D"),
                            new LookupCode("C", "4C"),
                            new LookupCode("I", "1I"),
                            new LookupCode("S", "0S")
                        };
                        // With ExcludeByDefaultForList set, codes not named above are left out of
                        // the list instead of being shown.
                        lookupFilter.ExcludeByDefaultForList = true;
                        // Matching is done on the value field of each lookup entry.
                        lookupFilter.LookupFilterFieldType = LookupFilterFieldType.Value;
                    }
                } else {
                    // With no site purpose, the filter is dropped entirely rather than left as the
                    // unconfigured instance created above.
                    lookupFilter = null;
                }

                // The default "C" is one of the four filtered codes, so it remains a listed choice
                // when the CMI/VRI filter is active.
                return new PropertyMetadata {
                    DefaultValue = "C",
                    IsNullable = false,
                    LookupSource = "CrownClass",
                    LookupFilter = lookupFilter,
                    MaxLen = 1,
                    Name = "Crown Class",
                    Property = "CrownClass"
                };
            }
        }

        public PropertyMetadata CrownCondition {
            get {
                return new PropertyMetadata {
                    CharType = CharType.Number,
                    DefaultValue = "1",
                    LookupSource = "CrownCondition",
                    MaxLen = 1,
                    Name = "Crown Condition",
                    Property = "CrownCondition"
                };
            }
        }

        /// <summary>
        /// Five damage agent slots, 0 to 4, all built by GetDamageAgent. Slot 0 is shown as number
        /// 1 and binds to the source property with "0" appended.
        /// </summary>
        public PropertyMetadata DamageAgent0 {
            get {
                return GetDamageAgent(0);
            }
        }

        public PropertyMetadata DamageAgent1 {
            get {
                return GetDamageAgent(1);
            }
        }

        public PropertyMetadata DamageAgent2 {
            get {
                return GetDamageAgent(2);
            }
        }

        public PropertyMetadata DamageAgent3 {
            get {
                return GetDamageAgent(3);
            }
        }

        public PropertyMetadata DamageAgent4 {
            get {
                return GetDamageAgent(4);
            }
        }

        /// <summary>
        /// Resolves IDataGlobal through the Injector only while the cache is null, then returns the
        /// cached instance. If resolution yields null, nothing is cached and the next read resolves
        /// again.
        /// </summary>
        private static IDataGlobal DataGlobal => _dataGlobal ?? (_dataGlobal = Injector.Resolve<IDataGlobal>());

        /// <summary>
        /// A float minimum of 1 rules out zero and negative diameters while still accepting
        /// fractional values such as 1.5. Null is allowed; DiameterAtBoringHeight uses the same
        /// rule.
        /// </summary>
        public PropertyMetadata Diameter {
            get {
                return new PropertyMetadata {
                    IsNullable = true,
                    Minimum = 1f,
                    Name = "DBH",
                    NumericType = Numeric.FloatingPoint,
                    Property = "Diameter"
                };
            }
        }

        public PropertyMetadata DiameterAtBoringHeight {
            get {
                return new PropertyMetadata {
                    IsNullable = true,
                    Minimum = 1f,
                    Name = "Diameter at boring height",
                    NumericType = Numeric.FloatingPoint,
                    Property = "DiameterAtBoringHeight"
                };
            }
        }

        /// <summary>
        /// Single-character lookup code defaulting to "M". HeightSource below uses the same shape
        /// with its own lookup.
        /// </summary>
        public PropertyMetadata DiameterSource {
            get {
                return new PropertyMetadata {
                    DefaultValue = "M",
                    LookupSource = "DiameterSource",
                    MaxLen = 1,
                    Name = "Diameter Measured/Estimated",
                    Property = "DiameterSource"
                };
            }
        }

        /// <summary>
        /// Virtual so a derived metadata class can replace it. DefaultNotAllowed is set here, as on
        /// Slope and SlopeDistance.
        /// </summary>
        public virtual PropertyMetadata Distance {
            get {
                return new PropertyMetadata {
                    DefaultNotAllowed = true,
                    Name = "Distance to plot center",
                    NumericType = Numeric.FloatingPoint,
                    Property = "Distance"
                };
            }
        }

        public PropertyMetadata HeightSource {
            get {
                return new PropertyMetadata {
                    DefaultValue = "M",
                    LookupSource = "HeightSource",
                    MaxLen = 1,
                    Name = "Height Measured/Estimated",
                    Property = "HeightSource"
                };
            }
        }

        /// <summary>
        /// Integral and nullable, unlike TotalHeight, which is floating point. DefaultNotAllowed is
        /// set.
        /// </summary>
        public PropertyMetadata HeightToLiveCrown {
            get {
                return new PropertyMetadata {
                    DefaultNotAllowed = true,
                    IsNullable = true,
                    NumericType = Numeric.Integral,
                    Name = "Height To Live Crown",
                    Property = "HeightToLiveCrown"
                };
            }
        }

        /// <summary>
        /// Unlike the nullable flags such as IsVeteran, this one is non-nullable, backed by the
        /// YesNo lookup and defaults to "N".
        /// </summary>
        public PropertyMetadata IsBrokenTop {
            get {
                return new PropertyMetadata {
                    DefaultValue = "N",
                    IsNullable = false,
                    LookupSource = "YesNo",
                    Name = "Broken Top",
                    Property = "IsBrokenTop"
                };
            }
        }

		public PropertyMetadata IsExtraTree {
			get {
				return new PropertyMetadata {
					IsNullable = true,
					Name = "Extra Tree",
					Property = "IsExtraTree"
				};
			}
		}

        /// <summary>
        /// Nullable flag with no lookup or default. IsOtherTree, IsSecondSpeciesTree,
        /// IsTopHeightTree and IsVeteran share this shape.
        /// </summary>
        public PropertyMetadata IsLeadingSpeciesTree {
            get {
                return new PropertyMetadata {
                    IsNullable = true,
                    Name = "Leading Species Tree",
                    Property = "IsLeadingSpeciesTree"
                };
            }
        }

        public PropertyMetadata IsOtherTree {
            get {
                return new PropertyMetadata {
                    IsNullable = true,
                    Name = "Other Tree",
                    Property = "IsOtherTree"
                };
            }
        }

        public PropertyMetadata IsOutOfPlot {
            get {
                return new PropertyMetadata {
                    Name = "Out Of Plot Tree",
                    Property = "IsOutOfPlot"
                };
            }
        }

        public PropertyMetadata IsResidual {
            get {
                return new PropertyMetadata {
                    Name = "Residual Tree",
                    Property = "IsResidual"
                };
            }
        }

        public PropertyMetadata IsSecondSpeciesTree {
            get {
                return new PropertyMetadata {
                    IsNullable = true,
                    Name = "Second Species Tree",
                    Property = "IsSecondSpeciesTree"
                };
            }
        }

        /// <summary>
        /// Non-nullable single-character YesNo field with no default value. IsSuitableForHeight and
        /// IsSuitableForSite share this shape.
        /// </summary>
        public PropertyMetadata IsSuitableForAge {
            get {
                return new PropertyMetadata {
                    IsNullable = false,
                    Name = "Suitable For Age",
                    Property = "IsSuitableForAge",
                    LookupSource = "YesNo",
                    MaxLen = 1
                };
            }
        }

        public PropertyMetadata IsSuitableForHeight {
            get {
                return new PropertyMetadata {
                    IsNullable = false,
                    Name = "Suitable For Height",
                    Property = "IsSuitableForHeight",
                    LookupSource = "YesNo",
                    MaxLen = 1
                };
            }
        }

        /// <summary>
        /// Binds to the entity property "IsSuitableForSiteIndex", so the member name and the bound
        /// property name differ. Renaming either one must keep this string in step with the entity.
        /// </summary>
        public PropertyMetadata IsSuitableForSite {
            get {
                return new PropertyMetadata {
                    IsNullable = false,
                    Name = "Suitable For Site",
                    Property = "IsSuitableForSiteIndex",
                    LookupSource = "YesNo",
                    MaxLen = 1
                };
            }
        }

        public PropertyMetadata IsTopHeightTree {
            get {
                return new PropertyMetadata {
                    IsNullable = true,
                    Name = "Top Height Tree",
                    Property = "IsTopHeightTree"
                };
            }
        }

        public PropertyMetadata IsVeteran {
            get {
                return new PropertyMetadata {
                    IsNullable = true,
                    Name = "Veteran Tree",
                    Property = "IsVeteran"
                };
            }
        }

        /// <summary>
        /// No Name is set here, unlike most fields in this class.
        /// </summary>
        public PropertyMetadata Layer {
            get {
                return new PropertyMetadata {
                    CharType = CharType.Number,
                    DefaultValue = "1",
                    LookupSource = "Layer",
                    MaxLen = 1,
                    Property = "Layer"
                };
            }
        }

        /// <summary>
        /// Grade, Length and PercentSound each have five slots. The same index gives matching
        /// property names across the groups; for example, index 2 binds LogAssessmentGrade2,
        /// LogAssessmentLength2 and LogAssessmentPercentSound2.
        /// </summary>
        public PropertyMetadata LogAssessmentGrade0 {
            get {
                return GetLogAssessmentGrade(0);
            }
        }

        public PropertyMetadata LogAssessmentGrade1 {
            get {
                return GetLogAssessmentGrade(1);
            }
        }

        public PropertyMetadata LogAssessmentGrade2 {
            get {
                return GetLogAssessmentGrade(2);
            }
        }

        public PropertyMetadata LogAssessmentGrade3 {
            get {
                return GetLogAssessmentGrade(3);
            }
        }

        public PropertyMetadata LogAssessmentGrade4 {
            get {
                return GetLogAssessmentGrade(4);
            }
        }

        public PropertyMetadata LogAssessmentLength0 {
            get {
                return GetLogAssessmentLength(0);
            }
        }

        public PropertyMetadata LogAssessmentLength1 {
            get {
                return GetLogAssessmentLength(1);
            }
        }

        public PropertyMetadata LogAssessmentLength2 {
            get {
                return GetLogAssessmentLength(2);
            }
        }

        public PropertyMetadata LogAssessmentLength3 {
            get {
                return GetLogAssessmentLength(3);
            }
        }

        public PropertyMetadata LogAssessmentLength4 {
            get {
                return GetLogAssessmentLength(4);
            }
        }

        public PropertyMetadata LogAssessmentPercentSound0 {
            get {
                return GetLogAssessmentPercentSound(0);
            }
        }

        public PropertyMetadata LogAssessmentPercentSound1 {
            get {
                return GetLogAssessmentPercentSound(1);
            }
        }

        public PropertyMetadata LogAssessmentPercentSound2 {
            get {
                return GetLogAssessmentPercentSound(2);
            }
        }

        public PropertyMetadata LogAssessmentPercentSound3 {
            get {
                return GetLogAssessmentPercentSound(3);
            }
        }

        public PropertyMetadata LogAssessmentPercentSound4 {
            get {
                return GetLogAssessmentPercentSound(4);
            }
        }

        public PropertyMetadata LogAssessmentsSummary {
            get {
                return new PropertyMetadata {
                    Name = "Log Assessment Summary",
                    Property = "LogAssessmentsSummary"
                };
            }
        }

        /// <summary>
        /// Displayed as "Mode". It is nullable and also carries a default of "N" from the
        /// MeasurementAnomaly lookup.
        /// </summary>
        public PropertyMetadata MeasurementAnomaly {
            get {
                return new PropertyMetadata {
                    IsNullable = true, DefaultValue = "N",
                    LookupSource = "MeasurementAnomaly",
                    MaxLen = 1,
                    Name = "Mode",
                    Property = "MeasurementAnomaly"
                };
            }
        }

        public PropertyMetadata MicroscopeAge {
            get {
                return new PropertyMetadata {
                    Name = "Microscope Age",
                    NumericType = Numeric.Integral,
                    Property = "MicroscopeAge"
                };
            }
        }

        /// <summary>
        /// Integral with DefaultNotAllowed and no Name.
        /// </summary>
        public PropertyMetadata Number {
            get {
                return new PropertyMetadata {
                    DefaultNotAllowed = true,
                    NumericType = Numeric.Integral,
                    Property = "Number"
                };
            }
        }

        public PropertyMetadata PlotMeasurementId {
            get {
                return new PropertyMetadata {
                    IsNullable = true,
                    Name = "PlotMeasurementId",
                    Property = "PlotMeasurementId"
                };
            }
        }

        /// <summary>
        /// Virtual so a derived metadata class can relabel or replace the plot name field.
        /// </summary>
        public virtual PropertyMetadata PlotMeasurementTypeName {
            get {
                return new PropertyMetadata {
                    Name = "Plot",
                    Property = "PlotMeasurementTypeName"
                };
            }
        }

        /// <summary>
        /// Virtual, nullable floating-point length. ProratedRingCount below is its integral
        /// counterpart.
        /// </summary>
        public virtual PropertyMetadata ProratedLength {
            get {
                return new PropertyMetadata {
                    DefaultNotAllowed = true,
                    IsNullable = true,
                    Name = "Prorated Length",
                    NumericType = Numeric.FloatingPoint,
                    Property = "ProratedLength"
                };
            }
        }

        public PropertyMetadata ProratedRingCount {
            get {
                return new PropertyMetadata {
                    DefaultNotAllowed = true,
                    IsNullable = true,
                    Name = "Prorated Ring Count",
                    NumericType = Numeric.Integral,
                    Property = "ProratedRingCount"
                };
            }
        }

        /// <summary>
        /// Only the bound property is set, so every other attribute keeps PropertyMetadata's own
        /// defaults.
        /// </summary>
        public PropertyMetadata Quadrant {
            get {
                return new PropertyMetadata {
                    Property = "Quadrant"
                };
            }
        }

        /// <summary>
        /// The three radial increment fields (5, 10 and 20 years) share one shape: nullable,
        /// floating point, with DefaultNotAllowed.
        /// </summary>
        public PropertyMetadata RadialIncrementLast10Yr {
            get {
                return new PropertyMetadata {
                    DefaultNotAllowed = true,
                    IsNullable = true,
                    Name = "Radial increment for the last 10 years",
                    NumericType = Numeric.FloatingPoint,
                    Property = "RadialIncrementLast10Yr"
                };
            }
        }

        public PropertyMetadata RadialIncrementLast20Yr {
            get {
                return new PropertyMetadata {
                    DefaultNotAllowed = true,
                    IsNullable = true,
                    Name = "Radial increment for the last 20 years",
                    NumericType = Numeric.FloatingPoint,
                    Property = "RadialIncrementLast20Yr"
                };
            }
        }

        public PropertyMetadata RadialIncrementLast5Yr {
            get {
                return new PropertyMetadata {
                    DefaultNotAllowed = true,
                    IsNullable = true,
                    Name = "Radial increment for the last 5 years",
                    NumericType = Numeric.FloatingPoint,
                    Property = "RadialIncrementLast5Yr"
                };
            }
        }

        /// <summary>
        /// Integral percentage bounded 0 to 100 inclusive; MaxLen 3 fits the widest value, "100".
        /// The default is the integer 100 rather than a string like the other defaults in this
        /// class.
        /// </summary>
        public PropertyMetadata RemainingBarkPercent {
            get {
                return new PropertyMetadata {
                    DefaultNotAllowed = true,
                    DefaultValue = 100,
                    IsNullable = true,
                    Minimum = 0,
                    MaxLen = 3,
                    Maximum = 100,
                    Name = "Remaining Bark Percent",
                    NumericType = Numeric.Integral,
                    Property = "RemainingBarkPercent"
                };
            }
        }

        /// <summary>
        /// Virtual single-character code from the ResidualTree lookup, defaulting to "-".
        /// </summary>
        public virtual PropertyMetadata ResidualCode {
            get {
                return new PropertyMetadata {
                    DefaultValue = "-",
                    LookupSource = "ResidualTree",
                    MaxLen = 1,
                    Name = "Residual Tree Code",
                    Property = "ResidualCode"
                };
            }
        }

        /// <summary>
        /// Non-nullable YesNo field as written. SetTopHeightTree below is the nullable variant.
        /// </summary>
        public PropertyMetadata SetLeadingSpeciesType {
            get {
                return new PropertyMetadata {
                    LookupSource = "YesNo",
                    MaxLen = 1,
                    Name = "Set Leading Species Type",
                    Property = "SetLeadingSpeciesType"
                };
            }
        }

        public PropertyMetadata SetTopHeightTree {
            get {
                return new PropertyMetadata {
                    IsNullable = true,
                    LookupSource = "YesNo",
                    MaxLen = 1,
                    Name = "Set Top Height Tree",
                    Property = "SetTopHeightTree"
                };
            }
        }

        /// <summary>
        /// Five severity slots built from the same TreeDamageMetadata as the damage agent slots and
        /// numbered the same way.
        /// </summary>
        public PropertyMetadata SeverityRatingValue0 {
            get {
                return GetSeverityRatingValue(0);
            }
        }

        public PropertyMetadata SeverityRatingValue1 {
            get {
                return GetSeverityRatingValue(1);
            }
        }

        public PropertyMetadata SeverityRatingValue2 {
            get {
                return GetSeverityRatingValue(2);
            }
        }

        public PropertyMetadata SeverityRatingValue3 {
            get {
                return GetSeverityRatingValue(3);
            }
        }

        public PropertyMetadata SeverityRatingValue4 {
            get {
                return GetSeverityRatingValue(4);
            }
        }

        public PropertyMetadata SiteSectorNumber {
            get {
                return new PropertyMetadata {
                    Name = "Site Sector Number",
                    NumericType = Numeric.Integral,
                    Property = "SiteSectorNumber",
                    IsNullable = true
                };
            }
        }

        /// <summary>
        /// Virtual and integral, unlike SlopeDistance, which is floating point.
        /// </summary>
        public virtual PropertyMetadata Slope {
            get {
                return new PropertyMetadata {
                    DefaultNotAllowed = true,
                    Name = "Angle from plot center to breast height on tree",
                    NumericType = Numeric.Integral,
                    Property = "Slope"
                };
            }
        }

        public virtual PropertyMetadata SlopeDistance {
            get {
                return new PropertyMetadata {
                    DefaultNotAllowed = true,
                    Name = "Slope distance to plot center",
                    NumericType = Numeric.FloatingPoint,
                    Property = "SlopeDistance"
                };
            }
        }

        /// <summary>
        /// Virtual, up to three letters from the TreeSpecies lookup, defaulting to "S". No Name is
        /// set.
        /// </summary>
        public virtual PropertyMetadata Species {
            get {
                return new PropertyMetadata {
                    CharType = CharType.Letter,
                    DefaultValue = "S",
                    LookupSource = "TreeSpecies",
                    MaxLen = 3,
                    Property = "Species"
                };
            }
        }

        public PropertyMetadata TaggingSectorNumber {
            get {
                return new PropertyMetadata {
                    Name = "Tagging Sector Number",
                    NumericType = Numeric.Integral,
                    Property = "TaggingSectorNumber"
                };
            }
        }

        public PropertyMetadata TotalAge {
            get {
                return new PropertyMetadata {
                    DefaultNotAllowed = true,
                    IsNullable = true,
                    Name = "Total Age",
                    NumericType = Numeric.Integral,
                    Property = "TotalAge"
                };
            }
        }

        /// <summary>
        /// Floating-point value that also carries a MaxLen of 5.
        /// </summary>
        public PropertyMetadata TotalExposedBark {
            get {
                return new PropertyMetadata {
                    Name = "Total Exposed Bark",
                    NumericType = Numeric.FloatingPoint,
                    MaxLen = 5,
                    Property = "TotalExposedBark"
                };
            }
        }

        /// <summary>
        /// Virtual so a derived class can change it. It is nullable, with DefaultNotAllowed set.
        /// </summary>
        public virtual PropertyMetadata TotalHeight {
            get {
                return new PropertyMetadata {
                    Name = "Total Height",
                    NumericType = Numeric.FloatingPoint,
                    Property = "TotalHeight",
                    DefaultNotAllowed = true,
                    IsNullable = true
                };
            }
        }

        /// <summary>
        /// Virtual and nullable, yet it still carries the single-digit default "1".
        /// </summary>
        public virtual PropertyMetadata TreeClass {
            get {
                return new PropertyMetadata {
                    CharType = CharType.Number,
                    DefaultValue = "1",
                    IsNullable = true,
                    LookupSource = "TreeClass",
                    MaxLen = 1,
                    Name = "Tree Class",
                    Property = "TreeClass"
                };
            }
        }

        /// <summary>
        /// The default "L S" is three characters including the space, exactly the MaxLen of 3.
        /// </summary>
        public PropertyMetadata TreeExtantStance {
            get {
                return new PropertyMetadata {
                    CharType = CharType.Letter,
                    DefaultValue = "L S",
                    LookupSource = "TreeExtantStance",
                    MaxLen = 3,
                    Name = "Tree Extant Stance",
                    Property = "TreeExtantStance"
                };
            }
        }

        /// <summary>
        /// Tree loss indicators have five slots each of Code, Frequency, From and To. All four
        /// groups build their bound names from prefix constants, not from the source metadata's own
        /// Property.
        /// </summary>
        public PropertyMetadata TreeLossIndicatorCode0 {
            get {
                return GetTreeLossIndicatorCode(0);
            }
        }

        public PropertyMetadata TreeLossIndicatorCode1 {
            get {
                return GetTreeLossIndicatorCode(1);
            }
        }

        public PropertyMetadata TreeLossIndicatorCode2 {
            get {
                return GetTreeLossIndicatorCode(2);
            }
        }

        public PropertyMetadata TreeLossIndicatorCode3 {
            get {
                return GetTreeLossIndicatorCode(3);
            }
        }

        public PropertyMetadata TreeLossIndicatorCode4 {
            get {
                return GetTreeLossIndicatorCode(4);
            }
        }



        public PropertyMetadata TreeLossIndicatorFrequency0 {
            get {
                return GetTreeLossIndicatorFrequency(0);
            }
        }

        public PropertyMetadata TreeLossIndicatorFrequency1 {
            get {
                return GetTreeLossIndicatorFrequency(1);
            }
        }

        public PropertyMetadata TreeLossIndicatorFrequency2 {
            get {
                return GetTreeLossIndicatorFrequency(2);
            }
        }

        public PropertyMetadata TreeLossIndicatorFrequency3 {
            get {
                return GetTreeLossIndicatorFrequency(3);
            }
        }

        public PropertyMetadata TreeLossIndicatorFrequency4 {
            get {
                return GetTreeLossIndicatorFrequency(4);
            }
        }

        /// <summary>
        /// The From slots bind to TreeLossIndicatorLocationN when the site purpose reports IsPsp,
        /// and to TreeLossIndicatorFromN otherwise. The member name therefore does not always match
        /// the property it describes.
        /// </summary>
        public PropertyMetadata TreeLossIndicatorFrom0 {
            get {
                return GetTreeLossIndicatorFrom(0);
            }
        }

        public PropertyMetadata TreeLossIndicatorFrom1 {
            get {
                return GetTreeLossIndicatorFrom(1);
            }
        }

        public PropertyMetadata TreeLossIndicatorFrom2 {
            get {
                return GetTreeLossIndicatorFrom(2);
            }
        }

        public PropertyMetadata TreeLossIndicatorFrom3 {
            get {
                return GetTreeLossIndicatorFrom(3);
            }
        }

        public PropertyMetadata TreeLossIndicatorFrom4 {
            get {
                return GetTreeLossIndicatorFrom(4);
            }
        }

        /// <summary>
        /// Prefixes for the slot property names. Each helper appends the slot index, so the prefix
        /// "LogAssessmentGrade" with index 3 gives "LogAssessmentGrade3". Damage agents and
        /// severity ratings have no prefix here; their helpers extend the source Property instead.
        /// </summary>
        public const string LOG_ASSESSMENT_GRADE_PREFIX = "LogAssessmentGrade";
        public const string LOG_ASSESSMENT_LENGTH_PREFIX = "LogAssessmentLength";
        public const string LOG_ASSESSMENT_PERCENT_SOUND_PREFIX = "LogAssessmentPercentSound";
        public const string TREE_LOSS_INDICATOR_CODE_PREFIX = "TreeLossIndicatorCode";

        public const string TREE_LOSS_INDICATOR_FREQUENCY_PREFIX = "TreeLossIndicatorFrequency";
        public const string TREE_LOSS_INDICATOR_FROM_PREFIX = "TreeLossIndicatorFrom";
        /// <summary>
        /// Replaces the From prefix only when the site purpose reports IsPsp.
        /// </summary>
        public const string TREE_LOSS_INDICATOR_LOCATION_PREFIX = "TreeLossIndicatorLocation";
        public const string TREE_LOSS_INDICATOR_TO_PREFIX = "TreeLossIndicatorTo";

        /// <summary>
        /// The To slots use their prefix for every site purpose, unlike the From slots.
        /// </summary>
        public PropertyMetadata TreeLossIndicatorTo0 {
            get {
                return GetTreeLossIndicatorTo(0);
            }
        }

        public PropertyMetadata TreeLossIndicatorTo1 {
            get {
                return GetTreeLossIndicatorTo(1);
            }
        }

        public PropertyMetadata TreeLossIndicatorTo2 {
            get {
                return GetTreeLossIndicatorTo(2);
            }
        }

        public PropertyMetadata TreeLossIndicatorTo3 {
            get {
                return GetTreeLossIndicatorTo(3);
            }
        }

        public PropertyMetadata TreeLossIndicatorTo4 {
            get {
                return GetTreeLossIndicatorTo(4);
            }
        }

        public PropertyMetadata TreeLossIndicatorsSummary {
            get {
                return new PropertyMetadata {
                    Name = "Tree Loss Indicators Summary",
                    Property = "TreeLossIndicatorsSummary"
                };
            }
        }

        public PropertyMetadata TreeSiteTypes {
            get {
                return new PropertyMetadata {
                    Name = "Tree Site Types",
                    Property = "TreeSiteTypes"
                };
            }
        }

        /// <summary>
        /// Binds to "WalkthroughTree", not to a property named WalkthroughCode. Its lookup and
        /// default follow the ResidualCode pattern.
        /// </summary>
        public PropertyMetadata WalkthroughCode {
            get {
                return new PropertyMetadata {
                    DefaultValue = "-",
                    LookupSource = "WalkthroughTree",
                    MaxLen = 1,
                    Name = "Walkthrough Code",
                    Property = "WalkthroughTree"
                };
            }
        }

        public PropertyMetadata WoodCondition {
            get {
                return new PropertyMetadata {
                    CharType = CharType.Number,
                    DefaultValue = "1",
                    LookupSource = "WoodCondition",
                    MaxLen = 1,
                    Name = "Wood Condition",
                    Property = "WoodCondition"
                };
            }
        }

        /// <summary>
        /// Takes the damage agent metadata from the shared TreeDamageMetadata and numbers it. The
        /// display name gains a space and the 1-based slot, and the bound property gains the
        /// 0-based index. With a source name N and property P, index 2 yields "N 3" and "P2". The
        /// returned object is edited in place, so the result holds only if the source getter hands
        /// out a new object per call.
        /// </summary>
        private static PropertyMetadata GetDamageAgent(int index) {
            PropertyMetadata propertyMetadata = TreeDamageMetadata.DamageAgent;
            propertyMetadata.Name = propertyMetadata.Name + " " + (index + 1);
            propertyMetadata.Property = propertyMetadata.Property + index;
            return propertyMetadata;
        }

        /// <summary>
        /// Numbers the name as GetDamageAgent does, but replaces the property with prefix plus
        /// index instead of appending. Index 0 therefore gives "LogAssessmentGrade0" whatever the
        /// source Property held.
        /// </summary>
        private static PropertyMetadata GetLogAssessmentGrade(int index) {
            PropertyMetadata propertyMetadata = LogAssessmentMetadata.Grade;
            propertyMetadata.Name = propertyMetadata.Name + " " + (index + 1);
            propertyMetadata.Property = LOG_ASSESSMENT_GRADE_PREFIX + index;
            return propertyMetadata;
        }

        /// <summary>
        /// Same scheme with the Length prefix; index 4 gives the name suffix " 5" and the property
        /// "LogAssessmentLength4".
        /// </summary>
        private PropertyMetadata GetLogAssessmentLength(int index) {
            PropertyMetadata propertyMetadata = LogAssessmentMetadata.Length;
            propertyMetadata.Name = propertyMetadata.Name + " " + (index + 1);
            propertyMetadata.Property = LOG_ASSESSMENT_LENGTH_PREFIX + index;
            return propertyMetadata;
        }

        /// <summary>
        /// Same scheme with the PercentSound prefix; index 1 gives the name suffix " 2" and the
        /// property "LogAssessmentPercentSound1".
        /// </summary>
        private static PropertyMetadata GetLogAssessmentPercentSound(int index) {
            PropertyMetadata propertyMetadata = LogAssessmentMetadata.PercentSound;
            propertyMetadata.Name = propertyMetadata.Name + " " + (index + 1);
            propertyMetadata.Property = LOG_ASSESSMENT_PERCENT_SOUND_PREFIX + index;
            return propertyMetadata;
        }

        /// <summary>
        /// Appends the index to the source Property, as GetDamageAgent does, rather than using a
        /// prefix constant.
        /// </summary>
        private static PropertyMetadata GetSeverityRatingValue(int index) {
            PropertyMetadata propertyMetadata = TreeDamageMetadata.SeverityRatingValue;
            propertyMetadata.Name = propertyMetadata.Name + " " + (index + 1);
            propertyMetadata.Property = propertyMetadata.Property + index;
            return propertyMetadata;
        }

        /// <summary>
        /// Prefix scheme on the shared TreeLossIndicatorMetadata's Code; index 3 gives the property
        /// "TreeLossIndicatorCode3".
        /// </summary>
        private static PropertyMetadata GetTreeLossIndicatorCode(int index) {
            PropertyMetadata propertyMetadata = TreeLossIndicatorMetadata.Code;
            propertyMetadata.Name = propertyMetadata.Name + " " + (index + 1);
            propertyMetadata.Property = TREE_LOSS_INDICATOR_CODE_PREFIX + index;
            return propertyMetadata;
        }

        /// <summary>
        /// Prefix scheme on the shared TreeLossIndicatorMetadata's Frequency; index 0 gives the
        /// name suffix " 1" and the property "TreeLossIndicatorFrequency0".
        /// </summary>
        private static PropertyMetadata GetTreeLossIndicatorFrequency(int index) {
            PropertyMetadata propertyMetadata = TreeLossIndicatorMetadata.Frequency;
            propertyMetadata.Name = propertyMetadata.Name + " " + (index + 1);
            propertyMetadata.Property = TREE_LOSS_INDICATOR_FREQUENCY_PREFIX + index;
            return propertyMetadata;
        }

        /// <summary>
        /// Builds its own TreeLossIndicatorMetadata, then uses the site purpose to choose both the
        /// source field and the prefix. With IsPsp true and index 1, the source is
        /// TreeLossIndicatorLocation, the name gains " 2" and the property is
        /// "TreeLossIndicatorLocation1". Otherwise, the source is LocationFrom and the property is
        /// "TreeLossIndicatorFrom1".
        /// </summary>
        private static PropertyMetadata GetTreeLossIndicatorFrom(int index) {
            TreeLossIndicatorMetadata treeLossIndicatorMetadata = new TreeLossIndicatorMetadata();
            PropertyMetadata propertyMetadata = DataGlobal.SitePurpose.IsPsp() ? treeLossIndicatorMetadata.TreeLossIndicatorLocation : treeLossIndicatorMetadata.LocationFrom;
            propertyMetadata.Name = propertyMetadata.Name + " " + (index + 1);
            propertyMetadata.Property = (DataGlobal.SitePurpose.IsPsp() ? TREE_LOSS_INDICATOR_LOCATION_PREFIX : TREE_LOSS_INDICATOR_FROM_PREFIX) + index;
            return propertyMetadata;
        }

        /// <summary>
        /// Uses LocationTo from the shared metadata and the To prefix regardless of the site
        /// purpose; index 4 gives "TreeLossIndicatorTo4".
        /// </summary>
        private static PropertyMetadata GetTreeLossIndicatorTo(int index) {
            PropertyMetadata propertyMetadata = TreeLossIndicatorMetadata.LocationTo;
            propertyMetadata.Name = propertyMetadata.Name + " " + (index + 1);
            propertyMetadata.Property = TREE_LOSS_INDICATOR_TO_PREFIX + index;
            return propertyMetadata;
        }
    }
}
