/*
 * Describes each field of a single vegetative plot item: one cover percentage per layer, the
 * heights of the two shrub layers, a sequence number and a species code. Each getter returns a new
 * PropertyMetadata naming the model property as a string, with a length and either a character
 * type or a numeric type. No getter sets both. The constructor passes the record title to the
 * commented-class base. Unlike the summary metadata, each layer has a single percentage, typed as
 * CodedFloat.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Model.Ecology;

namespace SYDAFEN.Common.ViewModel.Metadata.Ecology
{
    /// <summary>
    /// Metadata for a single vegetative plot item: per-layer cover percentages, shrub heights and
    /// species.
    /// </summary>
    public class VegetativePlotItemVmMetadata : CommentedClassMetadata<VegetativePlotItemVm>
    {
        #region Constructors

        /// <summary>
        /// Only the display title is passed up. Every field setting lives in the getters below.
        /// </summary>
        public VegetativePlotItemVmMetadata()
            : base("Vegetative Plot Item")
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Every percentage field uses the estimated character type and 5 characters, e.g. "100.0".
        /// </summary>
        public PropertyMetadata HerbsPercentage
        {
            // Returns a fresh instance per read, so edits by one caller never reach another.
            get
            {
                return new PropertyMetadata
                {
                    CharType = CharType.CodedFloat,
                    MaxLen = 5,
                    Property = "HerbsPercentage",
                    Name = "Herbs Percentage"
                };
            }
        }

        /// <summary>
        /// The height fields are the only nullable entries here, so they may be left blank. Values
        /// are decimal within 5 characters, e.g. "12.5".
        /// </summary>
        public PropertyMetadata LowShrubsHeight
        {
            // Describes the value with NumericType instead of a CharType, so the height is treated
            // as a number rather than as coded text like the percentages.
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 5,
                    Name = "Low Shrubs Height",
                    NumericType = Numeric.Decimal,
                    Property = "LowShrubsHeight"
                };
            }
        }

        public PropertyMetadata LowShrubsPercentage
        {
            get
            {
                return new PropertyMetadata
                {
                    CharType = CharType.CodedFloat,
                    MaxLen = 5,
                    Property = "LowShrubsPercentage",
                    Name = "Low Shrubs Percentage"
                };
            }
        }

        public PropertyMetadata RockPercentage
        {
            get
            {
                return new PropertyMetadata
                {
                    CharType = CharType.CodedFloat,
                    MaxLen = 5,
                    Property = "RockPercentage",
                    Name = "Rock Percentage"
                };
            }
        }

        /// <summary>
        /// Two flagged digits cap the sequence at 99.
        /// </summary>
        public PropertyMetadata SequenceNumber
        {
            // Carries only NumericType.Integral and no CharType. It is the one integer field in
            // this class.
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 2,
                    NumericType = Numeric.Integral,
                    Property = "SequenceNumber",
                    Name = "Sequence Number"
                };
            }
        }

        public PropertyMetadata SoilPercentage
        {
            get
            {
                return new PropertyMetadata
                {
                    CharType = CharType.CodedFloat,
                    MaxLen = 5,
                    Name = "Soil Percentage",
                    Property = "SoilPercentage"
                };
            }
        }

        /// <summary>
        /// Species sets no Name. Its value is drawn from the "Species" lookup, and codes are
        /// limited to 8 characters.
        /// </summary>
        public PropertyMetadata Species
        {
            // The only AlphaNumeric field, and the only one with a LookupSource. It is the single
            // entry tied to a named list rather than to a number format.
            get
            {
                return new PropertyMetadata
                {
                    CharType = CharType.AlphaNumeric,
                    LookupSource = "Species",
                    MaxLen = 8,
                    Property = "Species"
                };
            }
        }

        /// <summary>
        /// Identical to LowShrubsHeight except for Property and Name, so a change to height length
        /// or type belongs in both.
        /// </summary>
        public PropertyMetadata TallShrubsHeight
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 5,
                    NumericType = Numeric.Decimal,
                    Name = "Tall Shrubs Height",
                    Property = "TallShrubsHeight"
                };
            }
        }

        public PropertyMetadata TallShrubsPercentage
        {
            get
            {
                return new PropertyMetadata
                {
                    CharType = CharType.CodedFloat,
                    MaxLen = 5,
                    Name = "Tall Shrubs Percentage",
                    Property = "TallShrubsPercentage",
                };
            }
        }

        /// <summary>
        /// Tree cover for the plot item, with the same length and type as the other layer
        /// percentages.
        /// </summary>
        public PropertyMetadata TreePercentage
        {
            get
            {
                return new PropertyMetadata
                {
                    CharType = CharType.CodedFloat,
                    MaxLen = 5,
                    Name = "Tree Percentage",
                    Property = "TreePercentage"
                };
            }
        }

        /// <summary>
        /// Wood is the last ground-cover percentage. Like rock and soil, it uses the CodedFloat
        /// settings of the vegetation layers.
        /// </summary>
        public PropertyMetadata WoodPercentage
        {
            get
            {
                return new PropertyMetadata
                {
                    CharType = CharType.CodedFloat,
                    MaxLen = 5,
                    Name = "Wood Percentage",
                    Property = "WoodPercentage"
                };
            }
        }

        #endregion Properties
    }
}
