/*
 * Holds an inclusive integer span given by a start and a count, and tests whether a value falls
 * inside it.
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

        /// <summary>
        /// Max is the inclusive end. Min 5 and Length 3 give Max 7, while Length 0 gives Max 4, so
        /// no value is in range.
        /// </summary>
        public int Max => Min + Length - 1;

        public int Min { get; set; }

        public bool InRange(int value)
        {
            return Min <= value && value <= Max;
        }
    }
}
