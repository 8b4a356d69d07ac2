using System;

namespace SYDAFEN.Common.Utility.Numerics
{
    /// <summary>
    /// Extension methods applicable to Numerics
    /// </summary>
    public static class NumericExtensions
    {
        /// <summary>
        /// Field width 5, right aligned, one decimal place. The literal H, space or T sits after
        /// the digit so the fixed three-character tail ".0H", ".0T" or ".0 " can be cut off later.
        /// </summary>
        private const string H_FORMAT = "{0,5:0.0H}";
        private const string REG_FORMAT = "{0,5:0.0 }";
        private const string T_FORMAT = "{0,5:0.0T}";

        /// <summary>
        /// Rounds to two decimal places. Math.Round on a float widens it to double and uses
        /// banker's rounding, so 2.345 may come back as 2.34.
        /// </summary>
        public static float DoubleDecimal(this float value)
        {
            return Convert.ToSingle(Math.Round(value, 2));
        }

        public static double DoubleDecimal(this double value)
        {
            // The result stays a double, so 1.23456789 rounds to the double 1.23.
            return Math.Round(value, 2);
        }

        public static float? DoubleDecimal(this float? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            return Convert.ToSingle(Math.Round(value.Value, 2));
        }

        public static double? DoubleDecimal(this double? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            return Math.Round(value.Value, 2);
        }

        /// <summary>
        /// If the value is missing it will return 0, otherwise will return the double decimal value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>If the value is missing it will return 0, otherwise will return the double decimal value.</returns>
        public static float DoubleDecimalOrZero(this float? value)
        {
            // A null value is treated as 0 and gives 0, never null.
            return Convert.ToSingle(Math.Round(value ?? 0, 2));
        }

        /// <summary>
        /// If the value is missing it will return 0, otherwise will return the double decimal value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>If the value is missing it will return 0, otherwise will return the double decimal value</returns>
        public static double DoubleDecimalOrZero(this double? value)
        {
            return Math.Round(value ?? 0, 2);
        }

        /// <summary>
        /// Check a float to see if it equals zero
        /// </summary>
        /// <param name="value">the value to extend</param>
        /// <returns>True/False</returns>
        public static bool EqualsZero(this float value)
        {
            // Only exact zero (positive or negative) passes. -1e-45f rounds to the smallest
            // negative float and float.Epsilon is the smallest positive float, so no non-zero
            // float lies strictly between them.
            return value > -1e-45f && value < float.Epsilon;
        }

        /// <summary>
        /// Check a float (nullable) to see if its equals zero
        /// </summary>
        /// <param name="value">the value to extend</param>
        /// <returns>True/False</returns>
        public static bool EqualsZero(this float? value)
        {
            // A null value compares false on both sides, so null is never reported as zero.
            return value > -1e-45f && value < float.Epsilon;
        }

        /// <summary>
        /// Check a double to see if it equals zero
        /// </summary>
        /// <param name="value">the value to extend</param>
        /// <returns>True/False</returns>
        public static bool EqualsZero(this double value)
        {
            // Same rule for double: only 0.0 and -0.0 fall strictly between the smallest negative
            // and positive doubles.
            return value > -5e-324 && value < double.Epsilon;
        }

        /// <summary>
        /// Check to determine if both numbers are equal within a specified tolerance.  Only works with real numbers not integers.
        /// </summary>
        /// <param name="left">The left side value to compare.</param>
        /// <param name="right">The right side value to compare.</param>
        /// <param name="tolerance">The specified tolerance.</param>
        /// <returns>True if both numbers are in range, otherwise false</returns>
        public static bool FloatingPointEqual(this float? left, float? right, float tolerance)
        {
            // Two nulls count as equal. One null and one value count as unequal.
            if (!left.HasValue && !right.HasValue)
            {
                return true;
            }

            if (left.HasValue && right.HasValue)
            {
                return left.Value.FloatingPointEqual(right.Value, tolerance);
            }

            return false;
        }

        /// <summary>
        /// Check to determine if both numbers are equal within a specified tolerance.  Only works with real numbers not integers.
        /// </summary>
        /// <param name="left">The left side value to compare.</param>
        /// <param name="right">The right side value to compare.</param>
        /// <param name="tolerance">The specified tolerance.</param>
        /// <returns>True if both numbers are in range, otherwise false</returns>
        public static bool FloatingPointEqual(this double? left, double? right, float tolerance)
        {
            if (!left.HasValue && !right.HasValue)
            {
                return true;
            }

            if (left.HasValue && right.HasValue)
            {
                return left.Value.FloatingPointEqual(right.Value, tolerance);
            }

            return false;
        }

        /// <summary>
        /// Check to determine if both numbers are equal within a specified tolerance.  Only works with real numbers not integers.
        /// </summary>
        /// <param name="left">The left side value to compare.</param>
        /// <param name="right">The right side value to compare.</param>
        /// <param name="tolerance">The specified tolerance.</param>
        /// <returns>True if both numbers are in range, otherwise false</returns>
        public static bool FloatingPointEqual(this float left, float right, float tolerance)
        {
            // The difference must be strictly less than the tolerance. With tolerance 0.001, 1.0
            // and 1.001 are not equal, while 1.0 and 1.0005 are.
            return Math.Abs(left - right) < tolerance;
        }

        /// <summary>
        /// Check to determine if both numbers are equal within a specified tolerance.  Only works with real numbers not integers.
        /// </summary>
        /// <param name="left">The left side value to compare.</param>
        /// <param name="right">The right side value to compare.</param>
        /// <param name="tolerance">The specified tolerance.</param>
        /// <returns>True if both numbers are in range, otherwise false</returns>
        public static bool FloatingPointEqual(this double left, double right, float tolerance)
        {
            // The float tolerance is widened to double before the comparison.
            return Math.Abs(left - right) < tolerance;
        }

        /// <summary>
        /// Check to determine if both numbers are equal within a specified default tolerance of 0.001.  Only works with real numbers not integers.
        /// </summary>
        /// <param name="left">The left side value to compare.</param>
        /// <param name="right">The right side value to compare.</param>
        /// <returns>True if both numbers are in range, otherwise false</returns>
        public static bool FloatingPointEqual(this float? left, float? right)
        {
            if (!left.HasValue && !right.HasValue)
            {
                return true;
            }

            if (left.HasValue && right.HasValue)
            {
                return left.Value.FloatingPointEqual(right.Value);
            }

            return false;
        }

        /// <summary>
        /// Check to determine if both numbers are equal within a specified default tolerance of 0.001.  Only works with real numbers not integers.
        /// </summary>
        /// <param name="left">The left side value to compare.</param>
        /// <param name="right">The right side value to compare.</param>
        /// <returns>True if both numbers are in range, otherwise false</returns>
        public static bool FloatingPointEqual(this double? left, double? right)
        {
            if (!left.HasValue && !right.HasValue)
            {
                return true;
            }

            if (left.HasValue && right.HasValue)
            {
                return left.Value.FloatingPointEqual(right.Value);
            }

            return false;
        }

        /// <summary>
        /// Check to determine if both numbers are equal within a specified default tolerance of 0.001.  Only works with real numbers not integers.
        /// </summary>
        /// <param name="left">The left side value to compare.</param>
        /// <param name="right">The right side value to compare.</param>
        /// <returns>True if both numbers are in range, otherwise false</returns>
        public static bool FloatingPointEqual(this float left, float right)
        {
            return left.FloatingPointEqual(right, 0.001f);
        }

        /// <summary>
        /// Check to determine if both numbers are equal within a specified default tolerance of 0.001.  Only works with real numbers not integers.
        /// </summary>
        /// <param name="left">The left side value to compare.</param>
        /// <param name="right">The right side value to compare.</param>
        /// <returns>True if both numbers are in range, otherwise false</returns>
        public static bool FloatingPointEqual(this double left, double right)
        {
            return left.FloatingPointEqual(right, 0.001f);
        }

        /// <summary>
        /// Helper method to determine if a numeric is one of the following:
        /// Decimal, Floating Point, Positive Floating Point
        /// </summary>
        /// <param name="numeric">The enumerated numeric being extended.</param>
        /// <returns>True if it is one of the following, otherwise false</returns>
        public static bool HasADecimal(this Numeric? numeric)
        {
            // A null numeric matches no pattern and returns false.
            return numeric is Numeric.Decimal or Numeric.FloatingPoint or Numeric.PosFloatingPoint;
        }

        /// <summary>
        /// Whether float val is not initialized or close to 0
        /// </summary>
        /// <param name="val">value to check</param>
        /// <returns>true if null or close to 0</returns>
        public static bool IsNullOrZero(this float? val)
        {
            // Null returns true, and otherwise only an exact zero does, because EqualsZero has no
            // tolerance.
            return (val == null || (val ?? 0f).EqualsZero());
        }

        /// <summary>
        /// Returns the ceiling of the value.  EX: 2.4 returns 3
        /// </summary>
        /// <param name="value">Value to extend</param>
        /// <returns>Rounded Int</returns>
        public static int RoundedInteger(this float value)
        {
            // Always rounds up: 2.4 gives 3 and -2.4 gives -2. Convert.ToInt32 throws
            // OverflowException for values beyond int range or for NaN.
            return Convert.ToInt32(Math.Ceiling(value));
        }

        /// <summary>
        /// Returns the ceiling of the value.  EX: 2.4 returns 3
        /// </summary>
        /// <param name="value">Value to extend</param>
        /// <returns>Rounded Int</returns>
        public static int RoundedInteger(this double value)
        {
            return Convert.ToInt32(Math.Ceiling(value));
        }

        /// <summary>
        /// Convert a decimal to single decimal float value
        /// </summary>
        /// <param name="value">Decimal to extend</param>
        /// <returns>Float value</returns>
        public static float? SingleDecimal(this float? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            return value.Value.SingleDecimal();
        }

        /// <summary>
        /// Convert a decimal to single decimal float value
        /// </summary>
        /// <param name="value">Decimal to extend</param>
        /// <returns>Float value</returns>
        public static float SingleDecimal(this float value)
        {
            // Banker's rounding to one place after widening to double, then narrowed back to
            // float.
            return Convert.ToSingle(Math.Round(value, 1));
        }

        /// <summary>
        /// Convert a coded string to the true value based on the code
        /// </summary>
        /// <param name="value">String to extend</param>
        /// <returns>float value</returns>
        public static float CodedStringToFloat(this string value)
        {
            float result = 0;

            try
            {
                // ToUpper uses the current culture, so lowercase t and h suffixes are accepted.
                var valueUpper = value.ToUpper();

                // T is checked before H, so text containing both takes the T branch and the parse
                // then fails, giving 0. For example "2.5T" becomes 2.5 / 1000 = 0.0025.
                if (valueUpper.Contains("T"))
                {
                    result = float.Parse(valueUpper.Replace("T", ""));
                    result /= 1000f;
                }
                else if (valueUpper.Contains("H"))
                {
                    // For example "7.5H" becomes 7.5 / 100 = 0.075.
                    result = float.Parse(valueUpper.Replace("H", ""));
                    result /= 100f;
                }
                else
                {
                    // Parses the original string with the current culture, so the decimal
                    // separator depends on the machine.
                    result = float.Parse(value);
                }
            }
            catch
            {
                // Any failure, including a null string or unparseable text, yields 0 rather than
                // an exception.
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Convert a float to a string. Append "H" to result if float is large enough, or 
        /// append "T" to result is float is large enough.
        /// </summary>
        /// <param name="value">float to extend</param>
        /// <returns>string value</returns>
        public static string FloatToCodedString(this float? value)
        {
            string result = null;

            var convert = value;
            var formatString = REG_FORMAT;

            if (convert != null)
            {
                // The T range is tested first, so values from 0.0001 to 0.0999 always become
                // thousandths. For example 0.025 gives 25.0T, which is shortened to "25T".
                if (value >= 0.0001 && value <= 0.0999)
                {
                    convert = value * 1000;
                    formatString = T_FORMAT;
                }
                else if (value > 0.001 && value <= 0.999)
                {
                    convert = value * 100;
                    formatString = H_FORMAT;
                }

                // The default format provider is the current culture, so the ".0H" and ".0T"
                // checks only match where the decimal separator is a period.
                result = string.Format(formatString, convert);

                // Drops the last three characters, which are the ".0" plus suffix. This is only
                // kept when the value formatted to a whole number with ".0".
                var truncated = result.Substring(0, result.Length - 3);
                // A fractional result such as "12.5T" keeps its full text and suffix. Only a whole
                // result loses the ".0".
                if (result.Contains(".0H"))
                {
                    result = truncated + "H";
                }
                else if (result.Contains(".0T"))
                {
                    result = truncated + "T";
                }

                // Removes the trailing space left by the plain format. Leading padding from the
                // width of 5 is kept.
                result = result.TrimEnd().ToUpper();
            }

            return result;
        }

        /// <summary>
        /// Convert a float to a string. Append "H" to result if float is large enough, or 
        /// append "T" to result is float is large enough.
        /// </summary>
        /// <param name="value">float to extend</param>
        /// <returns>string value</returns>
        public static string FloatToCodedString(this float value)
        {
            return FloatToCodedString((float?)value);
        }

        /// <summary>
        /// Convert a nullable float to a string. Append "H" to result if float is large enough, or 
        /// append "T" to result is float is large enough.
        /// </summary>
        /// <param name="value">float to extend</param>
        /// <param name="width">field width to pad to; set field width to 0 to NOT pad</param>
        /// <param name="isAlignedLeft">if true, field will be aligned left, otherwise aligned right</param>
        /// <returns>string value</returns>
        public static string FloatToCodedString(this float? value, int width, bool isAlignedLeft)
        {
            // The width and isAlignedLeft arguments are ignored. The result is the same as the
            // single-argument overload.
            return FloatToCodedString(value);
        }

        /// <summary>
        /// Convert a nullable float to a string. Append "H" to result if float is large enough, or 
        /// append "T" to result is float is large enough.
        /// </summary>
        /// <param name="value">float to extend</param>
        /// <param name="width">field width to pad to; set field width to 0 to NOT pad</param>
        /// <param name="isAlignedLeft">if true, field will be aligned left, otherwise aligned right</param>
        /// <returns>string value</returns>
        public static string FloatToCodedString(this float value, int width, bool isAlignedLeft)
        {
            return FloatToCodedString((float?)value, width, isAlignedLeft);
        }
    }
}
