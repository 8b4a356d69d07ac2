using System;
using System.Globalization;

namespace SYDAFEN.Common.Utility.Extensions
{
    public static class ValueTypeExtensions
    {
        /// <summary>
        /// Checks if a nullable Guid is empty, returns true if empty. 
        /// </summary>
        public static bool IsEmpty(Guid? val)

        {
            // Null is not counted as empty; only a value equal to Guid.Empty returns true.
            return val.HasValue && val.Value == Guid.Empty;
        }
        /// <summary>
        /// Checks if a Guid is empty, returns true if empty. 
        /// </summary>
        public static bool IsEmpty(Guid val)
        {
            return val == Guid.Empty;
        }

        /// <summary>
        /// Checks a nullable boolean value to see if it is not true. No value means not true.
        /// </summary>
        public static bool IsFalse(this bool? val)
        {
            // Null counts as false, so this returns true for null.
            return !val.IsTrue();
        }
        /// <summary>
        /// Checks a nullable boolean value to see if it has a value; returns true if it does not.
        /// </summary>
        public static bool IsNull(this bool? val)
        {
            return !val.HasValue;
        }
        /// <summary>
        /// Checks a nullable int value to see if it has a value; return true if it does not.
        /// </summary>
        public static bool IsNull(this int? val)
        {
            return !val.HasValue;
        }
        /// <summary>
        /// Checks a nullable float value to see if it has a value; return true if it does not.
        /// </summary>
        public static bool IsNull(this float? val)
        {
            return !val.HasValue;
        }
        /// <summary>
        /// Checks a nullable Guid value to see if it has a value; return true if it does not.
        /// </summary>
        public static bool IsNull(this Guid? val)
        {
            return !val.HasValue;
        }
        /// <summary>
        /// Checks a nullable double value to see if it has a value; return true if it does not.
        /// </summary>
        public static bool IsNull(this double? val)
        {
            return !val.HasValue;
        }
        /// <summary>
        /// Checks a nullable byte value to see if it has a value; return true if it does not.
        /// </summary>
        public static bool IsNull(this byte? val)
        {
            return !val.HasValue;
        }
        public static bool IsNull(this short? val)
        {
            return !val.HasValue;
        }
        /// <summary>
        /// Checks a nullable boolean value to see if it is true; true true if it does not have a value.
        /// </summary>
        public static bool IsNullableTrue(this bool? val)
        {
            // Null counts as true here, unlike IsTrue.
            return !val.HasValue || val.Value;
        }
        /// <summary>
        /// Checks a string to see if it is null or empty.
        /// </summary>
        public static bool IsNullOrEmpty(this string val)
        {
            return String.IsNullOrEmpty(val);
        }

        /// <summary>
        /// Checks to see if a string is empty; true if it is not.
        /// </summary>
        public static bool NotEmpty(this string val)
        {
            // Null counts as empty, so this is false for null.
            return val.IsNullOrEmpty() == false;
        }
        /// <summary>
        /// Checks a nullable float to see if it has a value greater than zero.
        /// </summary>
        public static bool IsGtZero(this float? val)
        {
            return val.HasValue && val.Value > 0;
        }
        /// <summary>
        /// Checks a nullable int to see if it has a value greater than zero.
        /// </summary>
        public static bool IsGtZero(this int? val)
        {
            return val.HasValue && val.Value > 0;
        }
        /// <summary>
        /// Return a String if the value is not Null or Empty
        /// </summary>
        public static string EmptyAsNull(this string val)
        {
            // Turns "" into null and passes other strings through unchanged.
            return val.IsNullOrEmpty() ? null : val;
        }

        /// <summary>
        /// Rounds up a nullabl float.
        /// </summary>
        public static float? RoundUp(this float? val)
        {
            return val.HasValue ? val.Value.RoundUp() : val;
        }
        /// <summary>
        /// Rounds up a float.
        /// </summary>
        public static float RoundUp(this float val)
        {
            // This adds 0.5 and takes the floor: 2.5 gives 3 and 2.4 gives 2, while -2.5 gives -2
            // because halves go toward positive infinity.
            return (float)Math.Floor(val + 0.5);
        }
        /// <summary>
        /// Converts a string to Title Case.
        /// </summary>
        public static string ToTitleCase(this string str)
        {
            // Lowercasing first makes all-caps words title-cased too; for example, "NEW SITE"
            // becomes "New Site". Null throws.
            return new CultureInfo("en-US", false).TextInfo.ToTitleCase(str.ToLower());
        }
        /// <summary>
        /// Checks a nullable boolean value to see if it has a value, and if it is true. 
        /// </summary>
        public static bool IsTrue(this bool? val)
        {
            return val.HasValue && val.Value;
        }

        /// <summary>
        /// Replace a character at a specific location.
        /// </summary>
        public static string ReplaceAt(this string val, int index, char newChar)
        {
            if (val == null)
            {
                throw new ArgumentNullException("input");
            }
            char[] chars = val.ToCharArray();
            // An index outside the string throws IndexOutOfRangeException.
            chars[index] = newChar;
            return new string(chars);
        }

        /// <summary>
        /// Return zero or a value.
        /// </summary>
        public static int ZeroOrValue(this int? val)
        {
            // Null becomes 0.
            return !val.HasValue ? 0 : val.Value;
        }
    }
}
