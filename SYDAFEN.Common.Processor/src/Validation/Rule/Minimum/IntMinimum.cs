/*
 * Int lower-bound rule: with a minimum of 0, -1 gives "Is less than 0." and 0 passes.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Processor.Validation.Rule.Minimum
{
    public class IntMinimum : Minimum<int>
    {
        public IntMinimum(int min) : base(min) { }

        protected override bool LessThan(int value, int minimum)
        {
            return value < minimum;
        }
    }
}
