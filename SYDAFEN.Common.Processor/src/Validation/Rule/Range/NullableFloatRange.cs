/*
 * Float range rule in which a null value passes and an entered value must lie within the caller's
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
    public class NullableFloatRange : NullableRange<float>
    {
        public NullableFloatRange(float min, float max, string name) : base(min, max, name) { }

        /// <summary>
        /// NaN is neither greater nor less than any bound, so an entered NaN passes.
        /// </summary>
        protected override bool GreaterThan(float value, float maximum)
        {
            return value > maximum;
        }

        protected override bool LessThan(float value, float minimum)
        {
            return value < minimum;
        }
    }
}
