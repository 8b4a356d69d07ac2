namespace SYDAFEN.Common.Utility.Numerics
{
    public class Range
    {
        private int? _max;

        public Range(int min, int length)
        {
            Min = min;
            Length = length;
        }

        public int Length { get; set; }

        public int Max => (_max = _max ?? Min + Length - 1).Value;

        public int Min { get; set; }

        public bool InRange(int value)
        {
            return Min <= value && value <= Max;
        }
    }
}
