/*
 * Defines the properties of one site ecosystem location row, the view model shown in each row of
 * the site classification grid. Each getter returns a new PropertyMetadata giving the bound
 * view-model property, its input kind and its limits. L1 to L5 are drop-downs, and each names its
 * own lookup source. Location is a single alphabetic character, the percentage is a whole number,
 * and the two soil regimes are drop-downs with no lookup source set here. Every property is
 * nullable, so a row may be left partly empty.
 */
using System.Runtime.CompilerServices;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Model.Ecology;

namespace SYDAFEN.Common.Processor.View.Metadata.View.Ecology
{
    public class SiteEcosystemLocationVmMetadata: CommentedClassMetadata<SiteEcoSystemLocationVm>
    {
        /// <summary>
        /// The string passed to the base constructor names this metadata class. Its meaning depends
        /// on CommentedClassMetadata.
        /// </summary>
        public SiteEcosystemLocationVmMetadata():base("Site Ecosystem Location VM")
        {
        }

        /// <summary>
        /// Property must match the view-model property name for binding. Here it equals the getter
        /// name, while the two soil regime getters bind to the shorter "SMR" and "SNR".
        /// </summary>
        public PropertyMetadata L1
        {
            get
            {
                var propertyMetadata = new PropertyMetadata
                {
                    CharType = CharType.DropDown,
                    LookupSource = "LandBaseType",
                    IsNullable = true,
                    Property = "L1",
                };
                return propertyMetadata;
            }
        }

        public PropertyMetadata L2
        {
            get
            {
                var propertyMetadata = new PropertyMetadata
                {
                    CharType = CharType.DropDown,
                    LookupSource = "LandCoverType",
                    IsNullable = true,
                    Property = "L2"
                };
                return propertyMetadata;
            }
        }

        public PropertyMetadata L3
        {
            get
            {
                var propertyMetadata = new PropertyMetadata
                {
                    CharType = CharType.DropDown,
                    LookupSource = "LandscapePosition",
                    IsNullable = true,
                    Property = "L3",
                };
                return propertyMetadata;
            }
        }

        public PropertyMetadata L4
        {
            get
            {
                var propertyMetadata = new PropertyMetadata
                {
                    CharType = CharType.DropDown,
                    LookupSource = "LandCoverComponent",
                    IsNullable = true,
                    Property = "L4",
                };
                return propertyMetadata;
            }
        }

        public PropertyMetadata L5
        {
            get
            {
                var propertyMetadata = new PropertyMetadata
                {
                    CharType = CharType.DropDown,
                    LookupSource = "NonVegetatedCategory",
                    IsNullable = true,
                    Property = "L5",
                };
                return propertyMetadata;
            }
        }

        /// <summary>
        /// MaxLen 1 together with CharType.Alpha allows one letter, such as "A", or nothing,
        /// because the property is nullable.
        /// </summary>
        public PropertyMetadata Location
        {
            get
            {
                var propertyMetadata = new PropertyMetadata
                {
                    CharType = CharType.Alpha,
                    IsNullable = true,
                    MaxLen = 1,
                    Name = "Location",
                    Property = "Location",
                };
                return propertyMetadata;
            }
        }

        /// <summary>
        /// As an integer with MaxLen 3, the entry can be up to three digits, so "100" fits but
        /// "1000" does not. Name "%" is the short caption the grid column picks up.
        /// </summary>
        public PropertyMetadata SiteSeriesPercentage
        {
            get
            {
                var propertyMetadata = new PropertyMetadata
                {
                    IsNullable = true,
                    Name = "%",
                    Property = "SiteSeriesPercentage",
                    NumericType = Numeric.Integer,
                    MaxLen = 3
                };
                return propertyMetadata;
            }
        }

        /// <summary>
        /// The property name "SMR" differs from the getter name, so the grid column in
        /// SiteClassificationViewMetadata reaches this metadata through the getter, not through the
        /// bound name.
        /// </summary>
        public PropertyMetadata SoilMoistureRegime
        {
            get
            {
                var propertyMetadata = new PropertyMetadata
                {
                    IsNullable = true,
                    Name = "SMR",
                    Property = "SMR",
                    CharType = CharType.DropDown
                };
                return propertyMetadata;
            }
        }

        /// <summary>
        /// This matches SoilMoistureRegime: a nullable drop-down with no LookupSource here, bound
        /// to "SNR".
        /// </summary>
        public PropertyMetadata SoilNutrientRegime
        {
            get
            {
                var propertyMetadata = new PropertyMetadata
                {
                    IsNullable = true,
                    Name = "SNR",
                    Property = "SNR",
                    CharType = CharType.DropDown
                };
                return propertyMetadata;
            }
        }
    }
}
