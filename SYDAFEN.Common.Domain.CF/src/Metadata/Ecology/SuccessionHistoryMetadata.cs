/*
 * Describes three optional coded properties of SuccessionHistory, under the display name
 * "Succession Additional". Each getter returns a fresh PropertyMetadata that marks the value
 * nullable, caps its length and names the lookup it draws codes from.
 */
namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    using SYDAFEN.Common.Domain.Metadata.Core;
    using Data;

    /// <summary>
    /// Metadata for <see cref="SuccessionHistory"/>
    /// </summary>
    public class SuccessionHistoryMetadata : CommentedClassMetadata<SuccessionHistory>
    {
        /// <summary>
        /// Initializes a succession history metadata
        /// </summary>
        public SuccessionHistoryMetadata()
            : base("Succession Additional")
        { }

        /// <summary>
        /// Gets the stand structure
        /// </summary>
        public PropertyMetadata StandStructure
        {
            get
            {
                // The code is at most 4 characters and comes from the "SuccessionStandStructure"
                // lookup, whose name differs from the member name.
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 4,
                    Name = "Stand Structure",
                    Property = "StandStructure",
                    LookupSource = "SuccessionStandStructure"
                };
            }
        }

        /// <summary>
        /// Gets the succession stage
        /// </summary>
        public PropertyMetadata SuccessionStage
        {
            get
            {
                // A two-character code, taken from the lookup that shares the member's name.
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 2,
                    Name = "Succession Stage",
                    Property = "SuccessionStage",
                    LookupSource = "SuccessionStage"
                };
            }
        }

        /// <summary>
        /// Gets the wetland class
        /// </summary>
        public PropertyMetadata WetlandClass
        {
            get
            {
                // A single-character code from the "SuccessionWetlandClass" lookup.
                return new PropertyMetadata
                {
                    IsNullable = true,
                    MaxLen = 1,
                    Name = "Wetland Class",
                    Property = "WetlandClass",
                    LookupSource = "SuccessionWetlandClass"
                };
            }
        }
    }
}
