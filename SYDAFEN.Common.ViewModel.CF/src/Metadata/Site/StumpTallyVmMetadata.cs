/*
 * Describes how each field of the StumpTallyVm view model is labelled, looked up and limited, with
 * "Stump Plot" handed to the CommentedClassMetadata base as the title. Every property getter
 * builds a new PropertyMetadata each time it is read, so changes made to a returned object do not
 * carry over to the next read. Six of the properties are static and can be read without an
 * instance; the rest are instance members. Several display labels differ from their member names,
 * so searching by label will not find the member.
 */
using SYDAFEN.Common.Domain.Style;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Domain.Metadata.Core;using SYDAFEN.Common.Domain.ViewModel.Site;

namespace SYDAFEN.Common.ViewModel.Metadata.Site
{
    public class StumpTallyVmMetadata : CommentedClassMetadata<StumpTallyVm>
    {
        public StumpTallyVmMetadata()
            : base("Stump Plot")
        {
        }

        /// <summary>
        /// The Name here repeats the member name with no space, so this label reads differently
        /// from the spaced labels used elsewhere. Values come from the BarkRetention lookup and are
        /// one character long.
        /// </summary>
        public PropertyMetadata BarkRetention
        {
            get
            {
                var metadata = new PropertyMetadata()
                {
                    Name = "BarkRetention",
                    Property = "BarkRetention",
                    LookupSource = "BarkRetention",
                    MaxLen = 1
                };
                return metadata;
            }
        }

        /// <summary>
        /// Damage agents come from the DamageAgent lookup, narrowed by an include filter applied to
        /// the lookup code field with the filter text given. DefaultNotAllowed is set, and the
        /// value is limited to three characters.
        /// </summary>
        public PropertyMetadata DamageAgent
        {
            get
            {
                var metadata = new PropertyMetadata()
                {
                    Name = "Damage Agent",
                    Property = "DamageAgent",
                    LookupSource = "DamageAgent",
                    LookupFilter = new LookupFilter()
                    {
                        LookupFilterFieldType= LookupFilterFieldType.Code,
                        FilterType=LookupFilterType.Include,
                        FilterText = "DR"
                    },
                    DefaultNotAllowed=true,
                    MaxLen=3
                };
                return metadata;
            }
        }

        /// <summary>
        /// Declared static, like five other properties in this class, so it can be read as
        /// StumpTallyVmMetadata.DiameterInsideBark without creating the metadata object.
        /// </summary>
        public static PropertyMetadata DiameterInsideBark
        {
            get
            {
                var metadata = new PropertyMetadata()
                {
                    Name = "Diameter Inside Bark",
                    Property = "DiameterInsideBark",
                    NumericType=Numeric.Decimal_1,
                    MaxLen = 5
                };
                return metadata;
            }
        }

        public static PropertyMetadata DiameterOutsideBark
        {
            get
            {
                var metadata = new PropertyMetadata()
                {
                    Name = "Diameter Outside Bark",
                    Property = "DiameterOutsideBark",
                    NumericType = Numeric.Decimal_1,
                    MaxLen = 5
                };
                return metadata;
            }
        }

        /// <summary>
        /// Frequency and Length set no Name. Frequency uses the Decimal_3 numeric type with a
        /// three-character limit, while Length uses Decimal_1 with four.
        /// </summary>
        public PropertyMetadata Frequency
        {
            get
            {
                var metadata = new PropertyMetadata()
                {
                    Property = "Frequency",
                    NumericType = Numeric.Decimal_3,
                    MaxLen = 3
                };
                return metadata;
            }
        }

        public PropertyMetadata Length
        {
            get
            {
                var metadata = new PropertyMetadata()
                {
                    Property = "Length",
                    NumericType = Numeric.Decimal_1,
                    MaxLen = 4
                };
                return metadata;
            }
        }

        /// <summary>
        /// Shown under the label "Sample Date". It has no type, length or lookup rule, only the
        /// label and the member name.
        /// </summary>
        public static PropertyMetadata MeasurementDate
        {
            get
            {
                var metadata = new PropertyMetadata()
                {
                    Name = "Sample Date",
                    Property = "MeasurementDate"
                };
                return metadata;
            }
        }

        public static PropertyMetadata PartialPlotReason
        {
            get
            {
                var metadata = new PropertyMetadata()
                {
                    Name = "Partial Plot Reason",
                    Property = "PartialPlotReason",
                    LookupSource = "PartialPlotReason",
                    MaxLen = 10,
                    IsNullable = true
                };
                return metadata;
            }
        }

        public static PropertyMetadata PlotRadius
        {
            get
            {
                var metadata = new PropertyMetadata()
                {
                    Name = "Plot Radius",
                    Property = "PlotRadius",
                    NumericType = Numeric.Decimal_1,
                    MaxLen = 10
                };
                return metadata;
            }
        }

        /// <summary>
        /// The member PlotSegment is shown as "Plot Size" and takes its values from the PlotSegment
        /// lookup. Like PartialPlotReason, it is nullable and up to ten characters long.
        /// </summary>
        public static PropertyMetadata PlotSegment
        {
            get
            {
                var metadata = new PropertyMetadata()
                {
                    Name = "Plot Size",
                    Property = "PlotSegment",
                    LookupSource = "PlotSegment",
                    MaxLen = 10,
                    IsNullable = true
                };
                return metadata;
            }
        }

        /// <summary>
        /// An integer limited to three characters, with no nullable flag.
        /// </summary>
        public PropertyMetadata SoundWoodPercent
        {
            get
            {
                var metadata = new PropertyMetadata()
                {
                    Name = "Sound Wood Percent",
                    Property = "SoundWoodPercent",
                    NumericType = Numeric.Integer,
                    MaxLen = 3
                };
                return metadata;
            }
        }

        public PropertyMetadata TreeSpecies
        {
            get
            {
                var metadata = new PropertyMetadata()
                {
                    Name = "Tree Species",
                    Property = "TreeSpecies",
                    LookupSource = "TreeSpecies",
                    CharType = CharType.AlphaNumericUppercase,
                    MaxLen = 3
                };
                return metadata;
            }
        }

        /// <summary>
        /// Shown as "Wildlife User". This field and WildlifeUse, which is shown as "Wildlife
        /// Activity", are the only single-character uppercase lookup fields in this class marked
        /// nullable.
        /// </summary>
        public PropertyMetadata WildlifeSpecies
        {
            get
            {
                var metadata = new PropertyMetadata()
                {
                    Name = "Wildlife User",
                    Property = "WildlifeSpecies",
                    LookupSource = "WildlifeSpecies",
                    CharType = CharType.AlphaNumericUppercase,
                    MaxLen = 1,
                    IsNullable=true
                };
                return metadata;
            }
        }

        public PropertyMetadata WildlifeUse
        {
            get
            {
                var metadata = new PropertyMetadata()
                {
                    Name = "Wildlife Activity",
                    Property = "WildlifeUse",
                    LookupSource = "WildlifeUse",
                    CharType = CharType.AlphaNumericUppercase,
                    MaxLen = 1,
                    IsNullable= true
                };
                return metadata;
            }
        }

        /// <summary>
        /// Sets both the Integer numeric type and the Alpha character type, and gives "1" as a
        /// string default, the only DefaultValue in this class. It draws from the WoodCondition
        /// lookup and is one character long.
        /// </summary>
        public PropertyMetadata WoodCondition
        {
            get
            {
                var metadata = new PropertyMetadata()
                {
                    Name = "Wood Condition",
                    Property = "WoodCondition",
                    LookupSource = "WoodCondition",
                    NumericType = Numeric.Integer,
                    CharType = CharType.Alpha,
                    MaxLen = 1,
                    DefaultValue="1"
                };
                return metadata;
            }
        }
    }
}
