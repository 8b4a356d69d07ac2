/*
 * Holds an inclusive integer span as a start and a count; Max is derived on each read, so changing
 * Min or Length moves it.
 */
namespace SYDAFEN.Common.Utility.Numerics
{
    public class Range
    {
        public Range(int min, int length)
        {
            Min = min;
            Length = length;
        }

        public int Length { get; set; }

        public int Max
        {
            // Max follows Min and Length. E.g. Min 5, Length 3 gives 7.
            get { return Min + Length - 1; }
        }

        public int Min { get; set; }

        public bool InRange(int value)
        {
            // Both ends are inclusive, so a Length of 0 puts Max below Min and no value passes.
            return Min <= value && value <= Max;
        }
    }
}
