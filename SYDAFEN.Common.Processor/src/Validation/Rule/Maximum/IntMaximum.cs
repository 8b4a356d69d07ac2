/*
 * Supplies the integer comparison that Maximum<int> calls from Validate, where a boxed int or null
 * is unboxed first and null fails as not entered.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Processor.Validation.Rule.Maximum
{
    /// <summary>
    /// Integer upper bound; IntMaximum(10) accepts 10 and rejects 11.
    /// </summary>
    public class IntMaximum : Maximum<int>
    {
        public IntMaximum(int max) : base(max) { }

        protected override bool GreaterThan(int value, int maximum)
        {
            return value > maximum;
        }
    }
}
