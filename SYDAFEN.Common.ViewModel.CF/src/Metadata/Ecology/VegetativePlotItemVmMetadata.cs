/*
 * Describes how each field of the VegetativePlotItemVm view model is labelled and checked, with
 * "Vegetative Plot Item" passed to the CommentedClassMetadata base as the class title. Each
 * property getter builds and returns a new PropertyMetadata on every read. It names the view-model
 * member in Property and a display label in Name, then adds character, numeric, length or lookup
 * rules. The seven cover percentages share one setup and the two shrub heights share another.
 * Species is the only field tied to a lookup source.
 */
using SYDAFEN.Common.Domain.Style;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Domain.Metadata.Core;using SYDAFEN.Common.ViewModel.Model.Ecology;

namespace SYDAFEN.Common.ViewModel.Metadata.Ecology
{
    public class VegetativePlotItemVmMetadata : CommentedClassMetadata<VegetativePlotItemVm>
    {
        public VegetativePlotItemVmMetadata()
            : base("Vegetative Plot Item")
        {
        }

        /// <summary>
        /// Percentages are typed by the AlphaNumericHerbsPercentage character type with a
        /// five-character limit, not by a numeric type, so the accepted input is whatever that
        /// character type admits. The other cover-percentage properties below repeat this same
        /// setup.
        /// </summary>
        public PropertyMetadata HerbsPercentage
        {
            get
            {
                var metadata = new PropertyMetadata
                {
                    Property = "HerbsPercentage",
                    Name = "Herbs Percentage",
                    CharType = CharType.AlphaNumericHerbsPercentage,
                    MaxLen = 5
                };
                return metadata;
            }
        }

        /// <summary>
        /// Heights use the Decimal_1 numeric type and allow five characters. They are the only
        /// fields in this class marked IsNullable; the percentage fields leave it unset.
        /// </summary>
        public PropertyMetadata LowShrubsHeight
        {
            get
            {
                var metadata = new PropertyMetadata
                {
                    Name = "Low Shrubs Height",
                    Property = "LowShrubsHeight",
                    MaxLen = 5,
                    NumericType = Numeric.Decimal_1,
                    IsNullable=true
                };
                return metadata;
            }
        }

        public PropertyMetadata LowShrubsPercentage
        {
            get
            {
                var metadata = new PropertyMetadata
                {
                    Property = "LowShrubsPercentage",
                    Name = "Low Shrubs Percentage",
                    CharType = CharType.AlphaNumericHerbsPercentage,
                    MaxLen = 5
                };
                return metadata;
            }
        }

        public PropertyMetadata RockPercentage
        {
            get
            {
                var metadata = new PropertyMetadata
                {
                    Property = "RockPercentage",
                    Name = "Rock Percentage",
                    CharType = CharType.AlphaNumericHerbsPercentage,
                    MaxLen = 5
                };
                return metadata;
            }
        }

        /// <summary>
        /// An integer limited to two characters, so at most two digits can be entered.
        /// </summary>
        public PropertyMetadata SequenceNumber
        {
            get
            {
                var metadata = new PropertyMetadata
                {
                    Property = "SequenceNumber",
                    Name = "Sequence Number",
                    NumericType = Numeric.Integer,
                    MaxLen = 2
                };
                return metadata;
            }
        }

        public PropertyMetadata SoilPercentage
        {
            get
            {
                var metadata = new PropertyMetadata
                {
                    Name = "Soil Percentage",
                    Property = "SoilPercentage",
                    CharType = CharType.AlphaNumericHerbsPercentage,
                    MaxLen = 5
                };
                return metadata;
            }
        }

        /// <summary>
        /// Species sets no Name, unlike every other property here. It draws its values from the
        /// "Species" lookup source, up to eight uppercase alphanumeric characters.
        /// </summary>
        public PropertyMetadata Species
        {
            get
            {
                var metadata = new PropertyMetadata
                {
                    Property = "Species",
                    LookupSource = "Species",
                    MaxLen = 8,
                    CharType = CharType.AlphaNumericUppercase
                };
                return metadata;
            }
        }

        /// <summary>
        /// Matches LowShrubsHeight in every rule; only the label and member name differ.
        /// </summary>
        public PropertyMetadata TallShrubsHeight
        {
            get
            {
                var metadata = new PropertyMetadata
                {
                    Name = "Tall Shrubs Height",
                    Property = "TallShrubsHeight",
                    MaxLen = 5,
                    NumericType = Numeric.Decimal_1,
                    IsNullable = true
                };
                return metadata;
            }
        }

        /// <summary>
        /// Same percentage rule as HerbsPercentage and the other cover fields.
        /// </summary>
        public PropertyMetadata TallShrubsPercentage
        {
            get
            {
                var metadata = new PropertyMetadata
                {
                    Name = "Tall Shrubs Percentage",
                    Property = "TallShrubsPercentage",
                    CharType = CharType.AlphaNumericHerbsPercentage,
                    MaxLen = 5
                };
                return metadata;
            }
        }

        public PropertyMetadata TreePercentage
        {
            get
            {
                var metadata = new PropertyMetadata
                {
                    Name = "Tree Percentage",
                    Property = "TreePercentage",
                    CharType = CharType.AlphaNumericHerbsPercentage,
                    MaxLen = 5
                };
                return metadata;
            }
        }

        public PropertyMetadata WoodPercentage
        {
            get
            {
                var metadata = new PropertyMetadata
                {
                    Name = "Wood Percentage",
                    Property = "WoodPercentage",
                    CharType = CharType.AlphaNumericHerbsPercentage,
                    MaxLen = 5
                };
                return metadata;
            }
        }
    }
}
