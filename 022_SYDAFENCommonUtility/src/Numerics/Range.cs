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

        public int Max
        {
            // Max is computed once and cached, so later changes to Min or Length do not alter it.
            // E.g. Min 5, Length 3 gives 7.
            get { return _max ?? (_max = Min + Length - 1).GetValueOrDefault(); }
        }

        public int Min { get; set; }

        public bool InRange(int value)
        {
            return Min <= value && value <= Max;
        }
    }
}
