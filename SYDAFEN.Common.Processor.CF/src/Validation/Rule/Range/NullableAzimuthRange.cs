/*
 * Fixes the azimuth bounds at 0 and 359 for NullableRange. Both comparisons are strict, so 0 and
 * 359 are neither below nor above the bounds, while -1 and 360 fall outside them.
 */
#region
#endregion

namespace SYDAFEN.Common.Processor.Validation.Rule.Range
{
    /// <summary>
    /// AzimuthRange for a nullable azimuth value.
    /// </summary>
    public class NullableAzimuthRange : NullableRange<int>
    {
        public NullableAzimuthRange(string name) : base(0, 359, name) {}

        #region Overrides of NullableRange<int>

        protected override bool GreaterThan(int value, int maximum)
        {
            return value > maximum;
        }

        protected override bool LessThan(int value, int minimum)
        {
            return value < minimum;
        }

        #endregion
    }
}
