/*
 * Static helpers that produce random booleans, numbers, dates and strings, all drawing from one
 * shared Random instance created once for the class. The string builders pick each character
 * through RandomInt, so its exclusive upper bound also applies to character ranges.
 */
using System;

namespace SYDAFEN.Common.Utility.Numerics
{
    public static class RandomGenerator
    {
        private static readonly Random _Random = new Random();

        public static bool CoinFlip()
        {
            // NextDouble returns a value in [0, 1), so each outcome has equal odds.
            return _Random.NextDouble() < 0.5;
        }

        /// <summary>
        /// Adds a whole number of days from 0 to maxDays - 1; maxDays 0 adds nothing.
        /// </summary>
        public static DateTime IncrementedRandomDate(this DateTime initialDate, int maxDays)
        {
            return initialDate + TimeSpan.FromDays(_Random.Next(0, maxDays));
        }

        public static string RandomAsciiCharacters(int count, bool upper)
        {
            var chars = string.Empty;
            for (var i = 0; i < count; i++)
            {
                chars += Convert.ToChar(RandomInt(97, 122)).ToString();
            }
            return upper ? chars.ToUpper() : chars;
        }

        public static bool RandomBool(double trueProbability)
        {
            // A probability of 0 never yields true, and 1 always does.
            return _Random.NextDouble() < trueProbability;
        }

        public static string RandomCharacters(int count, int minCharValue, int maxCharValue)
        {
            var chars = string.Empty;
            for (var i = 0; i < count; i++)
            {
                chars += Convert.ToChar(RandomInt(minCharValue, maxCharValue)).ToString();
            }
            return chars;
        }

        ///     Excludes unprintable ASCII characters and the space character
        public static string RandomCharacters(int count)
        {
            var chars = string.Empty;
            for (var i = 0; i < count; i++)
            {
                chars += Convert.ToChar(RandomInt(33, 126)).ToString();
            }
            return chars;
        }

        public static DateTime RandomDate(int offsetRangeStartDaysFromNow, int offsetRangeEndDaysFromNow)
        {
            // The start offset is inclusive and the end is exclusive: (-10, 0) lands between ten
            // and one days before now.
            return DateTime.UtcNow + TimeSpan.FromDays(_Random.Next(offsetRangeStartDaysFromNow, offsetRangeEndDaysFromNow));
        }

        public static float RandomFloat(float min, float max)
        {
            // Scales [0, 1) onto [min, max): with min 2 and max 6, a draw of 0.25 gives 3.
            return ((float)_Random.NextDouble()) * (max - min) + min;
        }

        public static int RandomInt(int min, int max)
        {
            // The max is exclusive, so (1, 4) returns 1, 2 or 3.
            return _Random.Next(min, max);
        }

        public static string RandomLowerCharacters(int count)
        {
            return RandomAsciiCharacters(count, false);
        }

        public static string RandomUpperCharacters(int minCount, int maxCount)
        {
            // The length ranges from minCount to maxCount - 1.
            return RandomAsciiCharacters(RandomInt(minCount, maxCount), true);
        }

        public static string RandomUpperCharacters(int count)
        {
            return RandomAsciiCharacters(count, true);
        }
    }
}
