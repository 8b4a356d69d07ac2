/*
 * Describes the fields of a range microplot record as PropertyMetadata objects. Each property
 * getter builds a new instance naming the target property and its limits, such as maximum length,
 * character type, lookup list, numeric kind and range. Because every getter returns a fresh
 * object, changing a returned instance has no effect on later calls.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Domain.Metadata.Ecology
{
    public class RangeMicroPlotMetadata : CommentedClassMetadata<RangeMicroPlot>
    {
        private RangeMicroPlotLayerMetadata _layerMetadata;

        #region Constructors

        /// <summary>
        /// Passes the label "Range Microplot" to the base metadata and creates the layer metadata
        /// held in _layerMetadata for this instance.
        /// </summary>
        public RangeMicroPlotMetadata() : base("Range Microplot")
        {
            _layerMetadata = new RangeMicroPlotLayerMetadata();
        }

        #endregion

        /// <summary>
        /// A single uppercase letter tied to the "YesNo" lookup; no display Name is set here.
        /// </summary>
        public PropertyMetadata Collected
        {
            get
            {
                return new PropertyMetadata
                           {
                               CharType = CharType.Letter | CharType.Upper,
                               LookupSource = "YesNo",
                               MaxLen = 1,
                               Property = "Collected"
                           };
            }
        }

        public PropertyMetadata ForageDegree
        {
            get
            {
                return new PropertyMetadata
                           {
                               CharType = CharType.Letter | CharType.Upper,
                               LookupSource = "HerbaceousForageDegree",
                               MaxLen = 1,
                               Name = "Forage Degree",
                               Property = "ForageDegree"
                           };
            }
        }

        /// <summary>
        /// Nullable decimal from .000001 to 9.999999. MaxLen 8 matches the widest value in that
        /// range, since "9.999999" is one digit, a point and six decimals.
        /// </summary>
        public PropertyMetadata MeasuredArea
        {
            get
            {
                return new PropertyMetadata
                           {
                               IsNullable = true,
                               NumericType = Numeric.Decimal,
                               Maximum = 9.999999,
                               Minimum = .000001,
                               MaxLen = 8,
                               Name = "Area",
                               Property = "MeasuredArea"
                           };
            }
        }

        /// <summary>
        /// Integral value of 1 or 2, so a single character is enough.
        /// </summary>
        public PropertyMetadata Number
        {
            get
            {
                return new PropertyMetadata
                           {
                               Maximum = 2,
                               MaxLen = 1,
                               Minimum = 1,
                               NumericType = Numeric.Integral,
                               Property = "Number"
                           };
            }
        }
    }
}
