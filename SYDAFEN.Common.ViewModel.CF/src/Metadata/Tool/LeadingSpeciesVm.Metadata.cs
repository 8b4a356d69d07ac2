/*
 * Describes the fields of LeadingSpeciesVm as PropertyMetadata objects, one read-only property per
 * field, grouped under the text passed to the IdClassMetadata base. Each entry pairs a member name
 * string with a readable name, a maximum length and, for numeric fields, a Numeric kind. Every
 * getter builds a fresh object, so there is no shared state and no call order to respect.
 */
namespace SYDAFEN.Common.ViewModel.Metadata.Tool
{
    using Domain.Metadata.Core;
    using Model.Site;
    using Utility.Numerics;

    /// <summary>
    /// The generic argument ties this metadata to LeadingSpeciesVm, but the Property values below
    /// are plain strings that the compiler never checks against that type's members, so a renamed
    /// member must be renamed here by hand.
    /// </summary>
    public class LeadingSpeciesVmMetadata : IdClassMetadata<LeadingSpeciesVm>
    {
        /// <summary>
        /// The only constructor; it supplies the text "Leading Species" to the base and sets
        /// nothing else.
        /// </summary>
        public LeadingSpeciesVmMetadata() : base("Leading Species") { }

        /// <summary>
        /// A Decimal field capped at 10, the same MaxLen used by every entry except Sector.
        /// </summary>
        public PropertyMetadata BasalArea
        {
            get
            {
                // A new instance is returned on each read, so a caller that changes MaxLen or Name
                // on the result changes only its own copy and not later reads.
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
        /// Stored as a Decimal with the same cap of 10 as the absolute basal area; nothing here
        /// limits the value to a 0–100 range.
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
        /// NumericType is left at its default here, as it is for LeadingCode, QuadrantLabel and
        /// Species; every other entry names a Numeric kind.
        /// </summary>
        public PropertyMetadata CrownClass
        {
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
        /// The four directional stem counts (East, North, South, West) share one shape: Integer,
        /// MaxLen 10 and a spaced readable name.
        /// </summary>
        public PropertyMetadata EastStemCount
        {
            get
            {
                return new PropertyMetadata
                           {
                               MaxLen = 10,
                               NumericType = Numeric.Integer,
                               Property = "EastStemCount",
                               Name = "East Stem Count"
                           };
            }
        }

        /// <summary>
        /// The readable name keeps the acronym in upper case while the Property string matches the
        /// member's casing.
        /// </summary>
        public PropertyMetadata IpcStemCount
        {
            get
            {
                return new PropertyMetadata
                           {
                               MaxLen = 10,
                               NumericType = Numeric.Integer,
                               Property = "IpcStemCount",
                               Name = "IPC Stem Count"
                           };
            }
        }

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

        public PropertyMetadata NorthStemCount
        {
            get
            {
                return new PropertyMetadata
                           {
                               MaxLen = 10,
                               NumericType = Numeric.Integer,
                               Property = "NorthStemCount",
                               Name = "North Stem Count"
                           };
            }
        }

        /// <summary>
        /// Name is the same string as Property, with no space added; TreeNumber follows the same
        /// pattern.
        /// </summary>
        public PropertyMetadata QuadrantLabel 
        { 
            get
            {
                return new PropertyMetadata
                        {
                            Property = "QuadrantLabel",
                            Name = "QuadrantLabel",
                            MaxLen = 10
                        };    
            }
        }

        /// <summary>
        /// Sector alone has MaxLen 1, against 10 for every other entry.
        /// </summary>
        public PropertyMetadata Sector
        {
            get
            {
                return new PropertyMetadata
                           {
                               MaxLen = 1,
                               NumericType = Numeric.Integer,
                               Property = "Sector",
                               Name = "Sector"
                           };
            }
        }

        public PropertyMetadata SouthStemCount
        {
            get
            {
                return new PropertyMetadata
                           {
                               MaxLen = 10,
                               NumericType = Numeric.Integer,
                               Property = "SouthStemCount",
                               Name = "South Stem Count"
                           };
            }
        }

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
        /// Declared on its own like the directional counts; this metadata states no sum relation
        /// between the total and the four directions.
        /// </summary>
        public PropertyMetadata TotalStemCount
        {
            get
            {
                return new PropertyMetadata
                           {
                               MaxLen = 10,
                               NumericType = Numeric.Integer,
                               Property = "TotalStemCount",
                               Name = "Total Stem Count"
                           };
            }
        }

        /// <summary>
        /// An Integer with MaxLen 10 whose readable name equals its Property string.
        /// </summary>
        public PropertyMetadata TreeNumber
        {
            get
            {
                return new PropertyMetadata
                           {
                               MaxLen = 10,
                               NumericType = Numeric.Integer,
                               Property = "TreeNumber",
                               Name = "TreeNumber"
                           };
            }
        }

        public PropertyMetadata WestStemCount
        {
            get
            {
                return new PropertyMetadata
                           {
                               MaxLen = 10,
                               NumericType = Numeric.Integer,
                               Property = "WestStemCount",
                               Name = "West Stem Count"
                           };
            }
        }
    }
}
