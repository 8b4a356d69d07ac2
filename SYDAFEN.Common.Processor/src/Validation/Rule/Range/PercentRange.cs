/*
 * Int range rule capped at 100 with a caller-chosen minimum; a null value fails with "Must be
 * entered."
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using System;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;

namespace SYDAFEN.Common.Processor.Validation.Rule.Range
{
    /// <summary>
    /// Declared internal, so only code in the same assembly can create it.
    /// </summary>
    internal class PercentRange : Range<int>
    {
        public PercentRange(int min, string name) : base(min, 100, name) { }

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
