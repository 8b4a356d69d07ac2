/*
 * Formats text for a control from its metadata. When the metadata names both a numeric type and a
 * format string, the text loses its spaces and commas, is parsed as a number and is rewritten with
 * that format. Any failure leaves the original text in place, so callers always get a string back
 * for non-null input. ReplaceAt swaps one character of a string.
 */
using System;
using System.Globalization;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.UI.Extensions
{
    public static class StringExtensions
    {

        /// <summary>
        /// Null becomes an empty string; any other value is turned into its string form and passed
        /// to the string overload.
        /// </summary>
        public static string FormattedString(this object value, ControlMetadata metadata)
        {
            if (value == null)
                return string.Empty;
            return FormattedString(Convert.ToString(value), metadata);
        }

        public static string FormattedString(this string text, ControlMetadata metadata)
        {
            // This stays null unless formatting succeeds, and null means the caller gets the input
            // back.
            string result = null;

            try
            {
                if (!StringExtension.IsNullOrWhiteSpace(text) && metadata != null)
                {
                    if (metadata.NumericType!=null && !StringExtension.IsNullOrWhiteSpace(metadata.Format))
                    {
                        // Group separators are removed first. Under a culture using '.' for
                        // decimals, "1,234.5" becomes "1234.5", and as Decimal with format "0.00"
                        // it prints "1234.50".
                        var unformattedText = text.RemoveCharacters(new char[] { ' ', ',' });
                        switch (metadata.NumericType.Value)
                        {
                            case Numeric.Decimal:
                                result = decimal.Parse(unformattedText).ToString(metadata.Format);
                                break;
                            case Numeric.Integer:
                            case Numeric.NonNegativeInteger:
                                // int.Parse rejects fractional text such as "1234.5"; that throws,
                                // so the text comes back unchanged.
                                result = int.Parse(unformattedText).ToString(metadata.Format);
                                break;
                            // These two types are parsed as decimal with the same number styles
                            // that float parsing accepts, so all integer digits are kept.
                            case Numeric.NonZeroNegativeInt:
                            case Numeric.PositiveInteger:
                                result = decimal.Parse(unformattedText, NumberStyles.Float | NumberStyles.AllowThousands).ToString(metadata.Format);
                                break;
                            default:
                                // An unlisted numeric type also lands in the catch below and falls
                                // back to the raw text.
                                throw new ArgumentOutOfRangeException();
                        }
                    }
                }
            }
            catch
            {
                result = null;
            }
            // Blank text, missing metadata, no numeric type or no format all reach here with
            // result still null, so the input is returned as given.
            result = result ?? text;

            return result;
        }
        
        public static string ReplaceAt(this string input, int index, char newChar)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            // An index outside the string throws from the array access. The input is not changed;
            // a new string is returned.
            var chars = input.ToCharArray();
            chars[index] = newChar;
            return new string(chars);
        }
    }
}
