/*
 * Specialises NullableRange for float values by supplying strict greater-than and less-than
 * comparisons. Min, max and name pass to the base unchanged.
 */
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Range
{
    public class NullableFloatRange : NullableRange<float>
    {
        #region Constructors

        public NullableFloatRange(float min, float max, string name) : base(min, max, name)
        { }

        #endregion

        #region Methods

        /// <summary>
        /// The comparison is strict, so a value equal to the maximum returns false, and likewise
        /// for the minimum below.
        /// </summary>
        protected override bool GreaterThan(float value, float maximum)
        {
            return value > maximum;
        }

        protected override bool LessThan(float value, float minimum)
        {
            return value < minimum;
        }

        #endregion
    }
}
