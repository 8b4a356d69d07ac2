/*
 * Extension methods that turn raw values into display text using control metadata, plus a
 * single-character replacement helper. The object overload converts the value to a string and
 * hands off to the string overload, which reformats numeric text with the metadata's format string
 * and otherwise returns its input unchanged.
 */
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.Strings;
using System;

namespace SYDAFEN.Common.UI.Extensions
{
    public static class StringExtensions
    {
        public static string FormattedString(this object value, ControlMetadata metadata)
        {
            if (value == null)
            {
                return string.Empty;
            }

            var text = Convert.ToString(value);

            return FormattedString(text, metadata);
        }

        public static string FormattedString(this string text, ControlMetadata metadata)
        {
            string newText = null;

            try
            {
                // Formatting happens only with non-blank text, metadata, a numeric type and a
                // format; in every other case newText stays null and the original text is
                // returned.
                if (!text.IsNullOrWhiteSpace() && metadata != null)
                {
                    // Metadata that is not a PropertyMetadata makes this cast throw, and the catch
                    // turns that into returning the text unchanged.
                    var numericType = ((PropertyMetadata)metadata).NumericType;
                    if (numericType.HasValue)
                    {
                        if (!metadata.Format.IsNullOrWhiteSpace())
                        {
                            // Spaces and commas are stripped so grouped input parses, e.g.
                            // "1,234.5" becomes "1234.5", which the Decimal case then renders
                            // again with the format under the current culture.
                            var input = text.RemoveCharacters(' ', ',');
                            switch (numericType.Value)
                            {
                                case Utility.Numerics.Numeric.Decimal:
                                    newText = decimal.Parse(input).ToString(metadata.Format);
                                    break;

                                case Utility.Numerics.Numeric.Integral:
                                case Utility.Numerics.Numeric.PosIntegral:
                                    newText = int.Parse(input).ToString(metadata.Format);
                                    break;

                                case Utility.Numerics.Numeric.FloatingPoint:
                                case Utility.Numerics.Numeric.PosFloatingPoint:
                                    newText = float.Parse(input).ToString(metadata.Format);
                                    break;

                                default:
                                    throw new ArgumentOutOfRangeException();
                            }
                        }
                    }
                }
            }
            catch
            {
                // Parse failures, overflow and the out-of-range numeric kind all end here, so the
                // caller gets the original text back.
                newText = null;
            }
            newText = newText ?? text;
            return newText;
        }

        public static string ReplaceAt(this string input, int index, char newChar)
        {
            if (input == null)
                throw new ArgumentNullException("input");
            char[] chars = input.ToCharArray();
            // An index outside the string throws from this array access, and the input string is
            // left as it was.
            chars[index] = newChar;
            return new string(chars);
        }
    }
}
