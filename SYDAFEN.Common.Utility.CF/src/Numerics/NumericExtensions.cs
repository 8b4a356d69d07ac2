/*
 * Extension methods that round float and double values, test them against zero or a tolerance, and
 * convert floats to and from a short coded text in which a T suffix means thousandths and an H
 * suffix means hundredths. Nullable overloads handle null first, then delegate to the non-nullable
 * versions.
 */
using System;

namespace SYDAFEN.Common.Utility.Numerics
{
    public static class NumericExtensions
    {
        /// <summary>
        /// Width 5 right-aligns the number. The literal space in REG_FORMAT gives plain values a
        /// trailing space that TrimEnd later removes, but any leading padding stays.
        /// </summary>
        private const string H_FORMAT = "{0,5:0.0H}";
        private const string REG_FORMAT = "{0,5:0.0 }";
        private const string T_FORMAT = "{0,5:0.0T}";
        
        /// <summary>
        /// Widens to double and rounds to two places; Math.Round's default midpoint rounding is to
        /// even.
        /// </summary>
        public static float DoubleDecimal(this float value)
        {
            return System.Convert.ToSingle((System.Math.Round((double)value, 2)));
        }

        public static double DoubleDecimal(this double value)
        {
            return System.Math.Round(value, 2);
        }

        public static float? DoubleDecimal(this float? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            return System.Convert.ToSingle((System.Math.Round((double) value.Value, 2)));
        }

        public static double? DoubleDecimal(this double? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            return System.Math.Round(value.Value, 2);
        }

        public static float DoubleDecimalOrZero(this float? value)
        {
            return System.Convert.ToSingle((System.Math.Round((double) (value ?? 0), 2)));
        }

        public static double DoubleDecimalOrZero(this double? value)
        {
            return System.Math.Round(value ?? 0, 2);
        }

       
        public static bool EqualsZero(this float value)
        {
            const float epsilon = float.Epsilon;
            const float negativeEpsilon = -1E-45f;

            // float.Epsilon is the smallest positive subnormal, and -1E-45f rounds to its
            // negative, so only positive or negative zero passes; any nonzero value, however
            // small, returns false.
            return value > negativeEpsilon && value < epsilon;
        }

        public static bool EqualsZero(this float? value)
        {
            const float epsilon = float.Epsilon;
            const float negativeEpsilon = -1E-45f;

            // A null value makes both lifted comparisons false, so null returns false here;
            // IsNullOrZero checks null separately.
            return value > negativeEpsilon && value < epsilon;
        }

        public static bool EqualsZero(this double value)
        {
            const double epsilon = double.Epsilon;
            const double negativeEpsilon = (double)-5E-324;

            return value > negativeEpsilon && value < epsilon;
        }

        public static bool FloatingPointEqual(this float? left, float? right, float tolerance)
        {
            // Two nulls are equal, one null is never equal, and two values go to the tolerance
            // overload.
            return (!left.HasValue && !right.HasValue) || (left.HasValue && right.HasValue && (left.Value.FloatingPointEqual(right.Value, tolerance)));
        }

        public static bool FloatingPointEqual(this double? left, double? right, float tolerance)
        {
            return (!left.HasValue && !right.HasValue) || (left.HasValue && right.HasValue && (left.Value.FloatingPointEqual(right.Value, tolerance)));
        }

        public static bool FloatingPointEqual(this float left, float right, float tolerance)
        {
            // The difference must be strictly below the tolerance; for example, 1.0 and 1.0005 are
            // equal under .001, but 1.0 and 1.002 are not.
            return (System.Math.Abs(left - right) < tolerance);
        }

        public static bool FloatingPointEqual(this double left, double right, float tolerance)
        {
            return (System.Math.Abs(left - right) < tolerance);
        }

        public static bool FloatingPointEqual(this float? left, float? right)
        {
            return (!left.HasValue && !right.HasValue) || (left.HasValue && right.HasValue && (left.Value.FloatingPointEqual(right.Value, .001f)));
        }

        public static bool FloatingPointEqual(this double? left, double? right)
        {
            return (!left.HasValue && !right.HasValue) || (left.HasValue && right.HasValue && (left.Value.FloatingPointEqual(right.Value, .001f)));
        }

        public static bool FloatingPointEqual(this float left, float right)
        {
            return left.FloatingPointEqual(right, .001f);
        }

        public static bool FloatingPointEqual(this double left, double right)
        {
            // The tolerance parameter is a float, so .001f widens to about 0.00100000005 in the
            // double overloads.
            return left.FloatingPointEqual(right, .001f);
        }

        public static bool HasADecimal(this Numeric? numeric)
        {
            if (numeric.HasValue)
            {
                // Only Decimal, FloatingPoint and PosFloatingPoint count; null returns false.
                if (numeric == Numeric.Decimal || numeric == Numeric.FloatingPoint || numeric == Numeric.PosFloatingPoint)
                {
                    return true;
                }
            }

            return false;
        }

        public static bool IsNullOrZero(this float? val)
        {
            return (!val.HasValue || val.Value.EqualsZero());
        }
        
        public static int RoundedInteger(this float value)
        {
            // Math.Ceiling rounds up, so 2.1 gives 3 and -2.9 gives -2; values beyond the Int32
            // range make Convert.ToInt32 throw OverflowException.
            return System.Convert.ToInt32((System.Math.Ceiling(value)));
        }

        public static int RoundedInteger(this double value)
        {
            return System.Convert.ToInt32((System.Math.Ceiling(value)));
        }

        public static float? SingleDecimal(this float? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            return value.Value.SingleDecimal();
        }

        public static float SingleDecimal(this float value)
        {
            return System.Convert.ToSingle((System.Math.Round((double)value, 1)));
        }

        public static float CodedStringToFloat(this string value)
        {
            var returnVal = 0.0f;
            try
            {
                // Upper-casing lets lower-case suffixes match. A null value throws here, and like
                // parse failures, which follow the current culture, it is caught and gives 0.
                var verified = value.ToUpper();
                if (verified.Contains("T"))
                {
                    // Every T is removed before parsing; for example, 50T parses 50 and divides by
                    // 1000 to give 0.05.
                    returnVal = float.Parse(verified.Replace("T", ""));
                    returnVal = returnVal/1000;
                }
                else if (verified.Contains("H"))
                {
                    returnVal = float.Parse(verified.Replace("H", ""));
                    returnVal = returnVal/100;
                }
                else
                {
                    returnVal = float.Parse(value);
                }
            }
            catch
            {
                returnVal = 0.0f;
            }

            return returnVal;
        }

        public static string FloatToCodedString(this float? value)
        {
            string returnVal = null;
            if (value != null)
            {
                var format = REG_FORMAT;
                // The T range is checked first, so 0.05 becomes 50 with T_FORMAT even though it
                // also lies in the H range; 0.5 becomes 50 with H_FORMAT.
                if (value >= .0001 && value <= .0999)
                {
                    value = value*1000;
                    format = T_FORMAT;
                }
                else if (value > .001 && value <= .999)
                {
                    value = value*100;
                    format = H_FORMAT;
                }

                returnVal = string.Format(format, value);
                // Cuts the last three characters, the .0 and the suffix, so the text is only used
                // when the tenths digit is zero; for example, 50.0H becomes 50H, while 55.5H is
                // kept whole.
                var truncated = returnVal.Substring(0, returnVal.Length - 3);
                if (returnVal.Contains(".0H"))
                {
                    returnVal = truncated + "H";
                }
                else if (returnVal.Contains(".0T"))
                {
                    returnVal = truncated + "T";
                }

                returnVal = returnVal.TrimEnd().ToUpper();
            }

            return returnVal;
        }

        public static string FloatToCodedString(this float value)
        {
            return ((float?) value).FloatToCodedString();
        }

        public static string FloatToCodedString(this float? value, int width, bool isAlignedLeft)
        {
            return value.FloatToCodedString();
        }

        public static string FloatToCodedString(this float value, int width, bool isAlignedLeft)
        {
            return ((float?) value).FloatToCodedString(width, isAlignedLeft);
        }
    }
}
