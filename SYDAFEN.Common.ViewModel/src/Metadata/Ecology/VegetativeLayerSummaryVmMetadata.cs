/*
 * Describes how each cover-percentage field of the tree and shrub summary view model is entered
 * and labelled. Each getter builds a PropertyMetadata with a maximum length, a character type, the
 * model property name as a string and a display label. The constructor only passes the record
 * title to the generic id-class base. Fields come in estimated and measured pairs for four
 * vegetation layers and three ground-cover kinds. Within a pair, only the character type and the
 * label differ: CodedFloat for estimates and Float for measurements. Getters share no state, so
 * they can be read in any order.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Model.Ecology;

namespace SYDAFEN.Common.ViewModel.Metadata.Ecology
{
    /// <summary>
    /// Cover-percentage metadata for the tree and shrub summary. Every layer has an estimated field
    /// and a measured field.
    /// </summary>
    public class VegetativeLayerSummaryVmMetadata : IdClassMetadata<VegetativeLayerSummaryVm>
    {
        #region Constructors

        /// <summary>
        /// Sets no per-field values. The title passed to the base is the only setting made here,
        /// and every field's settings come from its getter.
        /// </summary>
        public VegetativeLayerSummaryVmMetadata()
            : base("Tree and Shrub Summary")
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Labels use the layer codes. C = herbs, B1 = tall shrubs, B2 = low shrubs, A = trees, DR
        /// = rock, DH = soil, DW = wood.
        /// </summary>
        public PropertyMetadata HerbsEstimatedPercentage
        {
            // Builds a new object on each read, so a caller can change what it gets without
            // affecting later reads or any other field.
            get
            {
                // Five characters fit a percentage with one decimal place, up to "100.0".
                return new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.CodedFloat,
                    Property = "HerbsEstimatedPercentage",
                    Name = "C Estimated Total Percent"
                };
            }
        }

        /// <summary>
        /// Differs from HerbsEstimatedPercentage only in CharType and Name. Every measured field in
        /// this class differs from its estimate in this same way.
        /// </summary>
        public PropertyMetadata HerbsMeasuredPercentage
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.Float,
                    Property = "HerbsMeasuredPercentage",
                    Name = "C Measured Total Percent"
                };
            }
        }

        /// <summary>
        /// Getters are ordered alphabetically by property name, not by layer. That is why B2 comes
        /// before the rock, soil and B1 entries.
        /// </summary>
        public PropertyMetadata LowShrubsEstimatedPercentage
        {
            get
            {
                return new PropertyMetadata
                {
                    CharType = CharType.CodedFloat,
                    MaxLen = 5,
                    Property = "LowShrubsEstimatedPercentage",
                    Name = "B2 Estimated Total Percent"
                };
            }
        }

        /// <summary>
        /// Property is a plain string equal to this getter's name. The compiler does not link the
        /// two, so a rename has to update both.
        /// </summary>
        public PropertyMetadata LowShrubsMeasuredPercentage
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.Float,
                    Property = "LowShrubsMeasuredPercentage",
                    Name = "B2 Measured Total Percent"
                };
            }
        }

        /// <summary>
        /// Rock, soil and wood labels read "Percent" rather than "Total Percent", unlike the
        /// vegetation layers.
        /// </summary>
        public PropertyMetadata RockEstimatedPercentage
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.CodedFloat,
                    Property = "RockEstimatedPercentage",
                    Name = "DR Estimated Percent"
                };
            }
        }

        /// <summary>
        /// Rock, soil and wood take the D codes in their labels. The vegetation layers use C, B1,
        /// B2 and A.
        /// </summary>
        public PropertyMetadata RockMeasuredPercentage
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.Float,
                    Property = "RockMeasuredPercentage",
                    Name = "DR Measured Percent"
                };
            }
        }

        public PropertyMetadata SoilEstimatedPercentage
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.CodedFloat,
                    Property = "SoilEstimatedPercentage",
                    Name = "DH Estimated Percent"
                };
            }
        }

        /// <summary>
        /// No getter in this class sets IsNullable, unlike the two height fields of the plot item
        /// metadata. These entries therefore keep whatever default PropertyMetadata has.
        /// </summary>
        public PropertyMetadata SoilMeasuredPercentage
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.Float,
                    Property = "SoilMeasuredPercentage",
                    Name = "DH Measured Percent"
                };
            }
        }

        public PropertyMetadata TallShrubsEstimatedPercentage
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.CodedFloat,
                    Property = "TallShrubsEstimatedPercentage",
                    Name = "B1 Estimated Total Percent"
                };
            }
        }

        /// <summary>
        /// MaxLen is 5 here, as on every one of the fourteen getters. A change of field width has
        /// to be made in all of them.
        /// </summary>
        public PropertyMetadata TallShrubsMeasuredPercentage
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.Float,
                    Property = "TallShrubsMeasuredPercentage",
                    Name = "B1 Measured Total Percent"
                };
            }
        }

        public PropertyMetadata TreeEstimatedPercentage
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.CodedFloat,
                    Property = "TreeEstimatedPercentage",
                    Name = "A Estimated Total Percent"
                };
            }
        }

        /// <summary>
        /// Measured tree cover, labelled with layer code A. Its estimate pair is
        /// TreeEstimatedPercentage.
        /// </summary>
        public PropertyMetadata TreeMeasuredPercentage
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.Float,
                    Property = "TreeMeasuredPercentage",
                    Name = "A Measured Total Percent"
                };
            }
        }

        public PropertyMetadata WoodEstimatedPercentage
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.CodedFloat,
                    Property = "WoodEstimatedPercentage",
                    Name = "DW Estimated Percent"
                };
            }
        }

        /// <summary>
        /// The last measured ground-cover field. As with rock and soil, the label omits "Total".
        /// </summary>
        public PropertyMetadata WoodMeasuredPercentage
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 5,
                    CharType = CharType.Float,
                    Property = "WoodMeasuredPercentage",
                    Name = "DW Measured Percent"
                };
            }
        }

        #endregion Properties
    }
}
