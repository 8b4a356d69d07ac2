/*
 * Describes the fields of a leading-species tally row. Species, crown class, leading code and
 * quadrant label are text. Basal area, its percent and diameter are decimals. The directional, IPC
 * and total stem counts, the tree number and the sector are integers. Each getter builds a new
 * PropertyMetadata with a length, an optional numeric type, the model property name as a string
 * and a label. A field without a NumericType is text. The constructor passes the record title to
 * the id-class base. Getters share no state, so they can be read in any order.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.ViewModel.Metadata.Tool
{
    /// <summary>
    /// Field metadata for a leading-species tally row. Most fields allow 10 characters.
    /// </summary>
    public class LeadingSpeciesVmMetadata : IdClassMetadata<LeadingSpeciesVm>
    {
        #region Constructors

        /// <summary>
        /// The title is the only value given to the base. Each field's settings come from its own
        /// getter.
        /// </summary>
        public LeadingSpeciesVmMetadata()
            : base("Leading Species")
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Basal area, its percent and diameter are decimal. The stem counts and tree number use
        /// the flagged numeric type.
        /// </summary>
        public PropertyMetadata BasalArea
        {
            // MaxLen counts characters, not digits. For example, "123.456789" uses all ten, point
            // included.
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 10,
                    NumericType = Numeric.Decimal,
                    Property = "BasalArea",
                    Name = "Basal Area"
                };
            }
        }

        /// <summary>
        /// Shares BasalArea's length and decimal type. Nothing here relates the percent to the area
        /// value.
        /// </summary>
        public PropertyMetadata BasalAreaPercent
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 10,
                    NumericType = Numeric.Decimal,
                    Property = "BasalAreaPercent",
                    Name = "Basal Area Percent"
                };
            }
        }

        /// <summary>
        /// Crown class, leading code, species and quadrant label set no NumericType, so they are
        /// plain text.
        /// </summary>
        public PropertyMetadata CrownClass
        {
            // Has no NumericType, so it is described only by its 10-character length and label.
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 10,
                    Property = "CrownClass",
                    Name = "Crown Class"
                };
            }
        }

        /// <summary>
        /// Decimal like the basal-area fields, so a value such as "25.4" fits well within 10
        /// characters.
        /// </summary>
        public PropertyMetadata Diameter
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 10,
                    NumericType = Numeric.Decimal,
                    Property = "Diameter",
                    Name = "Diameter"
                };
            }
        }

        /// <summary>
        /// One of the four directional stem counts. All four are Integral with a MaxLen of 10.
        /// </summary>
        public PropertyMetadata EastStemCount
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 10,
                    NumericType = Numeric.Integral,
                    Property = "EastStemCount",
                    Name = "East Stem Count"
                };
            }
        }

        /// <summary>
        /// The stem count fields (IPC, north, east, south, west and total) all use identical
        /// settings. Changing one kind of count usually means changing all of them.
        /// </summary>
        public PropertyMetadata IpcStemCount
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 10,
                    NumericType = Numeric.Integral,
                    Property = "IpcStemCount",
                    Name = "IPC Stem Count"
                };
            }
        }

        /// <summary>
        /// Text with the same 10-character length as CrownClass and Species.
        /// </summary>
        public PropertyMetadata LeadingCode
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 10,
                    Property = "LeadingCode",
                    Name = "Leading Code"
                };
            }
        }

        /// <summary>
        /// Same settings as the east, south and west counts. Only Property and Name change.
        /// </summary>
        public PropertyMetadata NorthStemCount
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 10,
                    NumericType = Numeric.Integral,
                    Property = "NorthStemCount",
                    Name = "North Stem Count"
                };
            }
        }

        /// <summary>
        /// Name repeats the property name without spaces, as TreeNumber does.
        /// </summary>
        public PropertyMetadata QuadrantLabel
        {
            get
            {
                return new PropertyMetadata
                {
                    Property = "QuadrantLabel",
                    Name = "QuadrantLabel",
                    MaxLen = 10,
                };
            }
        }

        /// <summary>
        /// A single character, so only one-digit sectors can be entered.
        /// </summary>
        public PropertyMetadata Sector
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 1,
                    NumericType = Numeric.Integral,
                    Property = "Sector",
                    Name = "Sector"
                };
            }
        }

        /// <summary>
        /// Directional count for the south side. A change to its type or length should follow the
        /// other counts.
        /// </summary>
        public PropertyMetadata SouthStemCount
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 10,
                    NumericType = Numeric.Integral,
                    Property = "SouthStemCount",
                    Name = "South Stem Count"
                };
            }
        }

        /// <summary>
        /// Unlike the plot item's Species, it has no LookupSource or CharType and allows 10
        /// characters instead of 8.
        /// </summary>
        public PropertyMetadata Species
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 10,
                    Property = "Species",
                    Name = "Species"
                };
            }
        }

        /// <summary>
        /// A separate entry. Nothing here ties it to the directional or IPC counts, so any sum is
        /// kept outside this metadata.
        /// </summary>
        public PropertyMetadata TotalStemCount
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 10,
                    NumericType = Numeric.Integral,
                    Property = "TotalStemCount",
                    Name = "Total Stem Count"
                };
            }
        }

        /// <summary>
        /// Integral and 10 characters long, matching the stem counts rather than the one-character
        /// Sector.
        /// </summary>
        public PropertyMetadata TreeNumber
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 10,
                    NumericType = Numeric.Integral,
                    Property = "TreeNumber",
                    Name = "TreeNumber"
                };
            }
        }

        /// <summary>
        /// The last of the directional counts. Its settings are identical to NorthStemCount apart
        /// from Property and Name.
        /// </summary>
        public PropertyMetadata WestStemCount
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 10,
                    NumericType = Numeric.Integral,
                    Property = "WestStemCount",
                    Name = "West Stem Count"
                };
            }
        }

        #endregion Properties
    }
}
