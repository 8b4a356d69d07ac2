/*
 * Uses a strict <, so a value equal to the minimum passes, and NaN never counts as less.
 */
using System;

namespace SYDAFEN.Common.Processor.Validation.Rule.Minimum 
{
    public class NullableFloatMinimum : NullableMinimum<Single>
    {
        public NullableFloatMinimum(Single min) : base(min) { }
        
        protected override bool LessThan(Single value, Single minimum)
        {
            return value < minimum;
        }
    }
}
