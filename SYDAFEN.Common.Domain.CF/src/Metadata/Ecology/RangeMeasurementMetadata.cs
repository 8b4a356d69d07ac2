/*
 * Describes the editable properties of a RangeMeasurement for the metadata layer, under the class
 * display name "Range Measurement". Each getter builds a new PropertyMetadata every time it is
 * read, so changes made by callers to a returned object do not persist. Name holds the label shown
 * to users and Property holds the data member it applies to. Numeric limits, lengths and lookup
 * sources are the rules that layer works from.
 */
namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Domain.Metadata.Core;
    using SYDAFEN.Common.Utility.Classification;
    using SYDAFEN.Common.Utility.Numerics;

    /// <summary>
    /// Metadata for <see cref="RangeMeasurement"/>
    /// </summary>
    public class RangeMeasurementMetadata : CommentedClassMetadata<RangeMeasurement>
    {
        /// <summary>
        /// Initializes a range measurement metadata
        /// </summary>
        public RangeMeasurementMetadata()
            : base("Range Measurement")
        { }

        /// <summary>
        /// Gets the site measured area metadata
        /// </summary>
        public PropertyMetadata DefaultMeasuredArea
        {
            get
            {
                // The value may be left empty; when present it must lie between 0.000001 and
                // 9.999999. MaxLen 8 fits the longest allowed text, "9.999999", which is 8
                // characters. The label reads "Default Plot Area" while the member is
                // DefaultMeasuredArea.
                return new PropertyMetadata
                {
                    IsNullable = true,
                    NumericType = Numeric.RealMinMax,
                    Maximum = 9.999999d,
                    Minimum = 1e-06d,
                    MaxLen = 8,
                    Name = "Default Plot Area",
                    Property = "DefaultMeasuredArea"
                };
            }
        }

        /// <summary>
        /// Gets the forbs collected
        /// </summary>
        public PropertyMetadata ForbsCollected
        {
            get
            {
                // Only a name and a member are set here, so nullability, numeric type and limits
                // stay at whatever PropertyMetadata defaults to.
                return new PropertyMetadata
                {
                    Name = "Forbs Collected",
                    Property = "ForbsCollected"
                };
            }
        }

        /// <summary>
        /// Gets the forbs weight
        /// </summary>
        public PropertyMetadata ForbsWeight
        {
            get
            {
                // The weight is optional and runs from 0.1 to 9999.9. MaxLen 6 matches "9999.9",
                // six characters with the decimal point.
                return new PropertyMetadata
                {
                    IsNullable = true,
                    NumericType = Numeric.RealMinMax,
                    MaxLen = 6,
                    Minimum = 0.1f,
                    Maximum = 9999.9f,
                    Name = "Forbs Weight",
                    Property = "ForbsWeight"
                };
            }
        }

        /// <summary>
        /// Gets the graminoids collected
        /// </summary>
        public PropertyMetadata GraminoidsCollected
        {
            get
            {
                return new PropertyMetadata
                {
                    Name = "Graminoids Collected",
                    Property = "GraminoidsCollected"
                };
            }
        }

        /// <summary>
        /// Gets the graminoids weight
        /// </summary>
        public PropertyMetadata GraminoidsWeight
        {
            get
            {
                // Uses the same optional 0.1 to 9999.9 range and six-character length as
                // ForbsWeight.
                return new PropertyMetadata
                {
                    IsNullable = true,
                    NumericType = Numeric.RealMinMax,
                    MaxLen = 6,
                    Minimum = 0.1f,
                    Maximum = 9999.9f,
                    Name = "Graminoids Weight",
                    Property = "GraminoidsWeight"
                };
            }
        }

        /// <summary>
        /// Gets the plot segment metadata
        /// </summary>
        public PropertyMetadata PlotSegment
        {
            get
            {
                // Values come from the lookup named "PlotSegment", up to 10 characters, and are
                // labelled "Plot Shape" to the user.
                return new PropertyMetadata
                {
                    LookupSource = "PlotSegment",
                    MaxLen = 10,
                    Name = "Plot Shape",
                    Property = "PlotSegment"
                };
            }
        }
    }
}
