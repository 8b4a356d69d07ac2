/*
 * Range rule for azimuths in whole degrees, bounded by 0 and 359.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Range
{
    public class AzimuthRange : Range<int>
    {
        public AzimuthRange(string name) : base(0, 359, name)
        {
        }

        /// <summary>
        /// Strict comparison: 360 counts as above the maximum, 359 does not.
        /// </summary>
        protected override bool GreaterThan(int value, int maximum)
        {
            return value > maximum;
        }

        /// <summary>
        /// Strict here too, so 0 is not below the minimum but -1 is.
        /// </summary>
        protected override bool LessThan(int value, int minimum)
        {
            return value < minimum;
        }
    }
}
