/*
 * Lower-bound rules named for nullable properties; NullableMinimum adds nothing to Minimum, so the
 * float and int versions run Minimum.Validate unchanged with a strict less-than.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Processor.Validation.Rule.Minimum
{
    public abstract class NullableMinimum<T> : Minimum<T>
        where T : struct
    {
        /// <summary>
        /// Passes the bound straight to Minimum, which stores it as Min.
        /// </summary>
        protected NullableMinimum(T minimum) : base(minimum)
        {
        }
    }

    public class NullableFloatMinimum : NullableMinimum<float>
    {
        public NullableFloatMinimum(float min) : base(min) { }

        protected override bool LessThan(float value, float minimum)
        {
            return value < minimum;
        }
    }

    public class NullableIntMinimum : NullableMinimum<int>
    {
        public NullableIntMinimum(int min) : base(min) { }

        protected override bool LessThan(int value, int minimum)
        {
            return value < minimum;
        }
    }
}
