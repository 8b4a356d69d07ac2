/*
 * Supplies validation metadata for a plot corner's azimuth, distance and corner number as
 * PropertyMetadata carrying range, length and numeric type. No lookup source is set, so CharType
 * stays unset.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;

namespace SYDAFEN.Common.Domain.Metadata.Site
{
    /// <summary>
    /// Each getter builds a new PropertyMetadata on every call, so changes made to a returned
    /// instance are not kept.
    /// </summary>
    public class PlotCornerMetadata : SYDAFEN.Common.Domain.Metadata.Core.ClassMetadata<PlotCorner>
    {
        
        /// <summary>
        /// Passes the display label to the base metadata class.
        /// </summary>
        public PlotCornerMetadata():base("Plot Corner") { }  
        /// <summary>
        /// Whole degrees 0 to 359, so 360 is outside the range; three digits fill MaxLen 3.
        /// </summary>
        public PropertyMetadata Azimuth
        {
            get
            {
                return new PropertyMetadata
                {
                    MaxLen = 3,
                    Minimum = 0,
                    Maximum = 359,
                    IsNullable = false ,
                    NumericType = Utility.Numerics.Numeric.Integer, 
                    Property = "Azimuth"
                    };
                }
        }
        public PropertyMetadata Distance
        {
            get
            {
                // Range 0.00 to 999.99: three integer digits, the point and two decimals fill
                // MaxLen 6. The bounds are boxed floats, unlike the int bounds of the other two
                // properties.
                return new PropertyMetadata
                {
                    IsNullable = false ,
                    MaxLen = 6,
                    Minimum = (float)0.00,
                    Maximum = (float)999.99,
                    NumericType = Utility.Numerics.Numeric.Decimal, 
                    Property = "Distance"
                    };
                }
        }
        /// <summary>
        /// Corner numbers 1 to 4 fit in one digit.
        /// </summary>
        public PropertyMetadata Number
        {
            get
            {
                return new PropertyMetadata
                {
                    IsNullable = false ,
                    MaxLen = 1,
                    Minimum = 1,
                    Maximum = 4,
                    NumericType = Utility.Numerics.Numeric.Integer, 
                    Property = "Number"
                    };
                }
        }
    }
}
