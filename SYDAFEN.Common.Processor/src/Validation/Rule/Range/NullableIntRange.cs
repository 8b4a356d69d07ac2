/*
 * Int range rule in which a null value passes and an entered value must lie within the caller's
 * inclusive bounds.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using System;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;

namespace SYDAFEN.Common.Processor.Validation.Rule.Range
{
    public class NullableIntRange : NullableRange<int>
    {
        /// <summary>
        /// With min 0 and max 5, null and 5 pass, while 6 gives "Is greater than 5."
        /// </summary>
        public NullableIntRange(int min, int max, string name) : base(min, max, name) { }

        protected override bool GreaterThan(int value, int maximum)
        {
            return value > maximum;
        }

        protected override bool LessThan(int value, int minimum)
        {
            return value < minimum;
        }
    }
}
