/*
 * Bounds an integer to 0 through 359 inclusive, using plain comparisons for the abstract Range
 * checks.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using System;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;

namespace SYDAFEN.Common.Processor.Validation.Rule.Range
{
    public class AzimuthRange : Range<int>
    {
        /// <summary>
        /// For example, 359 passes, 360 gives "Is greater than 359." and -1 gives "Is less than
        /// 0."; a null value fails with "Must be entered."
        /// </summary>
        public AzimuthRange(string name) : base(0, 359, name) { }

        protected override bool GreaterThan(int value, int maximum)
        {
            return value > maximum;
        }

        protected override bool LessThan(int value, int minimum)
        {
            return value < minimum;
        }
    }

    /// <summary>
    /// Same bounds, but a null value passes and only an entered value is checked.
    /// </summary>
    public class NullableAzimuthRange : NullableRange<int>
    {
        public NullableAzimuthRange(string name) : base(0, 359, name) { }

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
