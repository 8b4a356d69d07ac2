/*
 * Range rule for int values with caller-chosen inclusive bounds; a null value fails.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using System;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;


namespace SYDAFEN.Common.Processor.Validation.Rule.Range
{
    public class IntRange : Range<int>
    {
        /// <summary>
        /// With min 1 and max 10, 10 passes and 11 gives "Is greater than 10."
        /// </summary>
        public IntRange(int min, int max, string name) : base(min, max, name) { }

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
