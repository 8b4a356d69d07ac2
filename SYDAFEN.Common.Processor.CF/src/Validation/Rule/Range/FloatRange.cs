/*
 * Supplies float comparisons for the generic range rule, using strict greater-than and less-than.
 */
using System;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Resources;

namespace SYDAFEN.Common.Processor.Validation.Rule.Range
{
    public class FloatRange : Range<Single>
    {
        public FloatRange(Single min, Single max, String name)
            : base(min, max, name)
        {
        }

        /// <summary>
        /// This is strict, so a value equal to the bound is not greater. NaN compares false both
        /// ways.
        /// </summary>
        protected override Boolean GreaterThan(Single value, Single maximum)
        {
            return value > maximum;
        }

        protected override Boolean LessThan(Single value, Single minimum)
        {
            return value < minimum;
        }
    }
}
