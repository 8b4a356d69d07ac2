/*
 * Gathers character classifiers, shared placeholder constants, string formatting and parsing
 * extensions, a recursive object dumper and a reflection-based trimmer. Many StringExtension
 * methods meet null or empty input by returning the input, an empty string, null or false, each by
 * its own rule, so check the method before relying on one. Print walks an object through public
 * properties or enumerable elements, appending one indented line per value to a shared
 * StringBuilder. Trimmer walks public read/write properties in the same way but writes trimmed
 * strings back. It serializes calls with a lock and keeps a static per-root list of visited
 * objects.
 */
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Reflection;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace SYDAFEN.Common.Utility.Strings;

/// <summary>
/// The Pos variants and IsGreaterThanZeroIntegral also accept control characters. IsIntegral and
/// IsFloatingPoint add the dash to their Pos counterparts, and IsDecimal is the same test as
/// IsFloatingPoint. char.IsDigit accepts decimal digits from any Unicode script, not only '0' to
/// '9'.
/// </summary>
public static class CharacterExtensions
{
    public static bool IsBackSlash(this char c)
    {
        return c == '\\';
    }

    /// <summary>
    /// Accepts the characters IsPosFloatingPoint accepts, plus the uppercase letters 'T' and 'H'
    /// only.
    /// </summary>
    public static bool IsCodedFloat(this char c)
    {
        return IsPosFloatingPoint(c) || c == 'T' || c == 'H';
    }

    public static bool IsComma(this char c)
    {
        return c == ',';
    }

    public static bool IsControl(this char c)
    {
        return char.IsControl(c);
    }

    public static bool IsDash(this char c)
    {
        return c == '-';
    }

    public static bool IsDashAlphaNumeric(this char c)
    {
        return char.IsLetterOrDigit(c) || IsDash(c);
    }

    public static bool IsDecimal(this char c)
    {
        return IsFloatingPoint(c);
    }

    public static bool IsDigit(this char c)
    {
        return char.IsDigit(c);
    }

    public static bool IsFloatingPoint(this char c)
    {
        return IsDash(c) || IsPosFloatingPoint(c);
    }

    public static bool IsForwardSlash(this char c)
    {
        return c == '/';
    }

    public static bool IsGreaterThanZeroIntegral(this char c)
    {
        // The '0' exclusion applies to digits only, so control characters still pass.
        return (IsDigit(c) || IsControl(c)) && c != '0';
    }

    public static bool IsIntegral(this char c)
    {
        return IsDash(c) || IsPosIntegral(c);
    }

    public static bool IsPeriod(this char c)
    {
        return c == '.';
    }

    public static bool IsPosFloatingPoint(this char c)
    {
        return IsDigit(c) || IsPeriod(c) || IsControl(c);
    }

    public static bool IsPosIntegral(this char c)
    {
        return IsDigit(c) || IsControl(c);
    }

    public static bool IsQuestionMark(this char c)
    {
        return c == '?';
    }
}
/// <summary>
/// Static initializers run in textual order, so DOES_NOT_APPLY must stay above UndefinedStrings or
/// the array would capture null instead of "-".
/// </summary>
public static class StringConstants
{
    public static string DOES_NOT_APPLY = new('-', 1);
    public static readonly string[] UndefinedStrings = { DOES_NOT_APPLY, string.Empty };
    public const string BLANK = " ";
    public const char DEFAULT_VALUE_KEY_CHAR = '.';
    public const char DOES_NOT_APPLY_CHAR = '-';
    public const string DOES_NOT_APPLY_DESCRIPTION = "N/A";
}
public static class StringExtension
{
    private const int _INDEX_NOT_FOUND = -1;
    private const char _TAB = '\t';
    private static readonly Type _StringType = typeof(string);

    /// <summary>
    /// Splits on whitespace, keeps the first abbreviationLength characters of each word and joins
    /// the pieces with no separator. For example, "hello big world" with 3 and capFirstChar true
    /// gives "HelBigWor".
    /// </summary>
    public static string AbbreviateWords(this string text, int abbreviationLength, bool capFirstChar)
    {
        var abbreviatedText = string.Empty;

        if (!string.IsNullOrEmpty(text))
        {
            var words = text
                .Split(null)
                .Where(w => !string.IsNullOrEmpty(w))
                .Select(w => w.Take(abbreviationLength).ToArray())
                .ToList();

            if (capFirstChar)
            {
                // Each word is a char array held by reference in the list, so this upper-cases in
                // place.
                words.ForEach(w => w[0] = char.ToUpper(w[0]));
            }

            abbreviatedText = string.Join(null, words.Select(w => new string(w)).ToArray());
        }

        return abbreviatedText;
    }

    /// <summary>
    /// Lower-cases each word, then upper-cases its first character. Words are rejoined with single
    /// spaces, so runs of whitespace collapse: "hELLO   wORLD" gives "Hello World".
    /// </summary>
    public static string AllWordsFirstCharUpper(this string text)
    {
        var newText = string.Empty;

        if (!string.IsNullOrEmpty(text))
        {
            var newWords = new List<string>();
            var words = text.Split(null);

            words
                .Where(w => !string.IsNullOrEmpty(w))
                .ForEach(
                    w =>
                    {
                        var wordChars = w.ToLower().ToList();
                        wordChars[0] = char.ToUpper(wordChars[0]);
                        newWords.Add(new string(wordChars.ToArray()));
                    });

            newText = string.Join(" ", newWords.ToArray());
        }

        return newText;
    }

    public static string AppendColon(this string text)
    {
        return string.Format("{0}:", text);
    }
    /// <summary>
    /// Puts a blank before each uppercase letter after the first character; "FirstName" gives
    /// "First Name".
    /// </summary>
    public static string BlankSeparated(this string text, bool toUpper)
    {
        return text.Separate(" ", toUpper);
    }

    public static string ConvertEmptyToNull(this string value)
    {
        if (value == string.Empty)
        {
            value = null;
        }
        return value;
    }

    /// <summary>
    /// Keeps only the characters char.IsDigit accepts. Null or empty input gives an empty string.
    /// </summary>
    public static string Digits(this string text)
    {
        string digits = string.Empty;

        if (!string.IsNullOrEmpty(text))
        {
            digits = new string(text.Where(char.IsDigit).ToArray());
        }

        return digits;
    }

    /// <summary>
    /// Splits on '^', the default delimiter Marry joins with. Null or empty input yields an empty
    /// list, so Marry([""]) gives "" and comes back as an empty list, not one empty item.
    /// </summary>
    public static ICollection<string> Divorce(this string item)
    {
        return item.Divorce('^');
    }

    public static ICollection<string> Divorce(this string item, char delimiter)
    {
        var items = new List<string>();

        if (!string.IsNullOrEmpty(item))
        {
            item.Split(delimiter).ToList().ForEach(items.Add);
        }

        return items;
    }

    /// <summary>
    /// "..." is appended even when the text is shorter than length: "abcdef" with 3 gives "abc...",
    /// and "ab" with 3 gives "ab...".
    /// </summary>
    public static string Ellipsis(this string text, int length)
    {
        string ellipsis = text;

        if (!string.IsNullOrEmpty(text))
        {
            ellipsis = string.Format("{0}...", text.Substring(0, text.Length >= length ? length : text.Length));
        }

        return ellipsis;
    }

    /// <summary>
    /// Strips every non-digit, then chooses a grouping by digit count. For example, "555.123.4567"
    /// has 10 digits and becomes "(555) 123-4567". Null or empty input is returned unchanged.
    /// </summary>
    public static string FormatPhoneNumber(this string phoneNumber)
    {
        if (string.IsNullOrEmpty(phoneNumber)) { return phoneNumber; }

        phoneNumber = Digits(phoneNumber);

        Regex regex = null;
        string replacement = string.Empty;
        switch (phoneNumber.Length)
        {
            case 5:
                regex = new Regex(@"(\d{3})(\d{2})");
                replacement = "$1 $2";
                break;
            case 6:
                regex = new Regex(@"(\d{2})(\d{2})(\d{2})");
                replacement = "$1 $2 $3";
                break;
            case 7:
                regex = new Regex(@"(\d{3})(\d{4})");
                replacement = "$1-$2";
                break;
            case 8:
                regex = new Regex(@"(\d{4})(\d{2})(\d{2})");
                replacement = "$1 $2 $3";
                break;
            case 9:
                regex = new Regex(@"(\d{3})(\d{3})(\d{3})");
                replacement = "$1 $2 $3";
                break;
            case 10:
                regex = new Regex(@"(\d{3})(\d{3})(\d{4})");
                replacement = "($1) $2-$3";
                break;
            case 11:
                regex = new Regex(@"(\d{1})(\d{3})(\d{3})(\d{4})");
                replacement = "+$1 ($2) $3-$4";
                break;
            case 12:
                regex = new Regex(@"(\d{2})(\d{3})(\d{3})(\d{4})");
                replacement = "+$1 ($2) $3-$4";
                break;
            case 13:
                regex = new Regex(@"(\d{3})(\d{3})(\d{3})(\d{4})");
                replacement = "+$1 ($2) $3-$4";
                break;
            case 14:
                regex = new Regex(@"(\d{1})(\d{3})(\d{3})(\d{3})(\d{4})");
                replacement = "+$1-$2 ($3) $4-$5";
                break;
            default:
                // This also covers non-empty input with fewer than 5 digits, including input with
                // no digits, which leaves an empty string.
                throw new InvalidOperationException("The number of the digits in the phone number must be between 5 and 14.");
        }

        return regex.Replace(phoneNumber, replacement);
    }

    public static string GetString(this object obj)
    {
        return obj != null ? obj.ToString() : null;
    }

    /// <summary>
    /// Sums each character's code times its 1-based position, so "ab" gives 97*1 + 98*2 = 293. int
    /// arithmetic wraps on overflow unless checked arithmetic is enabled.
    /// </summary>
    public static int HashCode(this string text)
    {
        var placeValue = 1;
        int hashCode = 0;

        text.ForEach(
            c =>
            {
                hashCode += Convert.ToInt32(c) * placeValue;
                placeValue++;
            });

        return hashCode;
    }

    /// <summary>
    /// Returns one tab per level.
    /// </summary>
    public static string Indentation(this int level)
    {
        return level != 0 ? new string('\t', level) : string.Empty;
    }

    /// <summary>
    /// False for null or empty input, so an empty string is not "all digits".
    /// </summary>
    public static bool IsAllDigits(this string text)
    {
        var isAllDigits = !string.IsNullOrEmpty(text);

        if (isAllDigits)
        {
            isAllDigits = text.All(char.IsDigit);
        }

        return isAllDigits;
    }

    public static bool IsNullOrWhiteSpace(this string value)
    {
        return string.IsNullOrWhiteSpace(value);
    }

    /// <summary>
    /// Only the exact string "Y" counts; "y" and "Yes" are false.
    /// </summary>
    public static bool IsYes(this string text)
    {
        return text == "Y";
    }

    /// <summary>
    /// Splits on '\r' and '\n' separately, trims each piece and drops the empty ones. For example,
    /// "\r\nA\r\n B " gives [" ", "A", "B"], where the leading " " comes from the check below.
    /// </summary>
    public static IEnumerable<string> LineStrings(this string text)
    {
        var lines = text.Split(new[] { '\r', '\n' }).Select(t => t.Trim()).Where(s => !string.IsNullOrEmpty(s)).ToList();

        // Only a leading '\r' inserts the placeholder line; text starting with '\n' gets none.
        if (text.StartsWith("\r"))
        {
            lines.Insert(0, " ");
        }

        return lines;
    }
    public static string Marry(this IEnumerable<string> items)
    {
        return items.Marry("^");
    }

    public static string Marry(this IEnumerable<string> items, char delimiter)
    {
        return Marry(items, new string(delimiter, 1));
    }

    public static string Marry(this IEnumerable<string> items, string delimiter)
    {
        // Null or empty input gives null, not an empty string; Divorce turns null back into an
        // empty list.
        return items == null || !items.Any() ? null : string.Join(delimiter, items.ToArray());
    }

    /// <summary>
    /// Also drops leading and trailing whitespace: "  a   b " gives "a b". Null input gives an
    /// empty string.
    /// </summary>
    public static string OneSpaceBetweenWordsFormat(this string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }

        var words = text.Split(null).Where(w => !string.IsNullOrEmpty(w)).ToArray();

        return string.Join(" ", words);
    }

    /// <summary>
    /// Writes "label - " at the current indentation, then a "TrackingType: name " prefix unless
    /// this is an element or root. Non-generic value types and strings end the line with their
    /// value. Any other object ends the line and recurses one level deeper: enumerables through
    /// their elements labeled [0], [1], and so on, and other objects through each property selected
    /// by bindingFlags. Generic structs such as KeyValuePair take the property path.
    /// </summary>
    public static void Print(this object obj, StringBuilder builder, string label, Type propertyType, int indentationLevel, BindingFlags bindingFlags, bool isEnumElement)
    {
        if (label != null)
        {
            builder.Append(string.Format("{0}{1} - ", indentationLevel.Indentation(), label));
        }

        if (obj != null)
        {
            var objType = obj.GetType();

            if (!isEnumElement)
            {
                builder.Append(string.Format("TrackingType: {0} ", PrintTypeName(objType)));
            }

            if ((objType.IsValueType && !objType.IsGenericType) || objType == _StringType)
            {
                // Elements print with a leading space and no "Value:" prefix. An int 5 at index 0,
                // level 1, gives "\t[0] -  5".
                var objString = isEnumElement ? string.Format(" {0}", obj) : string.Format("Value: {0}", obj);
                builder.AppendLine(objString);
            }
            else
            {
                builder.Append(Environment.NewLine);
                indentationLevel++;

                var enumerable = obj as IEnumerable;

                if (enumerable != null)
                {
                    var objects = enumerable.ToObjectArray();

                    for (int index = 0; index < objects.Length; index++)
                    {
                        objects[index].Print(builder, string.Format("[{0}]", index), null, indentationLevel, bindingFlags, true);
                    }
                }
                else
                {
                    objType.GetProperties(bindingFlags)
                        .ForEach(prop => prop.GetValue(obj, null).Print(builder, prop.Name, prop.PropertyType, indentationLevel, bindingFlags, false));
                }
            }
        }
        else
        {
            // propertyType is null for elements and for the root, so in those cases no type name
            // can be printed for a null.
            string objString = isEnumElement ? " Null" : propertyType == null ? "Value: Null" : string.Format("TrackingType: {0} Value: Null", PrintTypeName(propertyType));
            builder.AppendLine(objString);
        }
    }

    /// <summary>
    /// The root goes through the element path (isEnumElement true), so it gets no TrackingType
    /// prefix. A null root gives an empty string rather than a "Null" line.
    /// </summary>
    public static string Print(this object obj, string label, int indentationLevel, BindingFlags bindingFlags)
    {
        var builder = new StringBuilder();

        if (obj != null)
        {
            obj.Print(builder, label, null, indentationLevel, bindingFlags, true);
        }

        return builder.ToString();
    }

    /// <summary>
    /// Builds a readable name for generic types. For example, Dictionary&lt;string,
    /// List&lt;int&gt;&gt; gives "Dictionary&lt;String, List&lt;Int32&gt;&gt;", and the arity
    /// suffix after the backtick in "Dictionary`2" is cut by RemoveAfterLastMarker.
    /// </summary>
    private static string PrintTypeName(Type type)
    {
        string typeName;

        if (type.IsGenericType)
        {
            var arguments = string.Join(", ",
                type.GetGenericArguments()
                    .Select(
                        arg =>
                        arg.IsGenericType
                            ? PrintTypeName(arg)
                            : arg.Name)
                    .ToArray());

            var name = type.GetGenericTypeDefinition().Name.RemoveAfterLastMarker("`", true);

            typeName = string.Format("{0}<{1}>", name, arguments);
        }
        else
        {
            typeName = type.Name;
        }

        return typeName;
    }

    /// <summary>
    /// Embedded quote characters are not escaped.
    /// </summary>
    public static string Quoted(this string text)
    {
        return "\"" + text + "\"";
    }

    /// <summary>
    /// Cuts at the last occurrence of marker, using a current-culture comparison. "List`1" with "`"
    /// gives "List" when removeMarker is true and "List`" when it is false. If the marker is
    /// absent, value is returned unchanged.
    /// </summary>
    public static string RemoveAfterLastMarker(this string value, string marker, bool removeMarker)
    {
        var lastIndex = value.LastIndexOf(marker, StringComparison.CurrentCulture);

        if (lastIndex != -1)
        {
            value = value.Substring(0, removeMarker ? lastIndex : lastIndex + marker.Length);
        }

        return value;
    }

    /// <summary>
    /// Finds searchSubstring with comparison and passes its span to the overload below. A null
    /// searchSubstring means the whole string from index 0, with no length limit. If the substring
    /// is not found, value is returned unchanged. Null or empty value skips every check.
    /// </summary>
    public static string RemoveBetweenMarkers(this string value, string startMarker, string endMarker, string searchSubstring, bool removeStartMarker, bool removeEndMarker, StringComparison comparison)
    {
        if (!string.IsNullOrEmpty(value))
        {
            if (searchSubstring != null && searchSubstring.Length > value.Length)
            {
                throw new ArgumentException("The search substring is larger than the string being searched.", "searchSubstring");
            }

            if (searchSubstring != null && searchSubstring == startMarker + endMarker)
            {
                throw new ArgumentException("A search substring contains only the start and end markers.", "searchSubstring");
            }

            var searchIndex = searchSubstring == null ? 0 : value.IndexOf(searchSubstring, comparison);

            if (searchIndex != -1)
            {
                value = value.RemoveBetweenMarkers(startMarker, endMarker, searchIndex, searchSubstring?.Length, removeStartMarker, removeEndMarker, comparison);
            }
        }

        return value;
    }

    /// <summary>
    /// Removes the text between the first startMarker in the range and the next endMarker after it.
    /// Text outside [searchIndex, searchIndex + searchLength) is kept. For example, "a[b]c" with
    /// "[" and "]" from index 0 gives "ac" when both remove flags are true and "a[]c" when both are
    /// false.
    /// </summary>
    public static string RemoveBetweenMarkers(this string value, string startMarker, string endMarker, int searchIndex, int? searchLength, bool removeStartMarker, bool removeEndMarker, StringComparison comparison)
    {
        if (!string.IsNullOrEmpty(value))
        {
            // When searchLength is null, the lifted sum is null and the last test is false, so
            // only searchIndex is checked against the length.
            if (searchIndex < 0 || searchIndex >= value.Length || (searchLength.HasValue && (searchLength.Value < 0 || searchLength.Value > value.Length)) || searchIndex + searchLength > value.Length)
            {
                throw new ArgumentException("The rangeIndex or rangeLength parameter is not valid.");
            }

            if (string.IsNullOrEmpty(startMarker) || string.IsNullOrEmpty(endMarker))
            {
                throw new ArgumentException("The start marker and end marker must be defined and not empty.");
            }

            var valueBeforeRange = value.Substring(0, searchIndex);
            // Without a length, the range runs to the end of the string and nothing follows it.
            var valueRange = searchLength.HasValue ? value.Substring(searchIndex, searchLength.Value) : value.Substring(searchIndex);
            var valueAfterRange = searchLength.HasValue ? value.Substring(searchIndex + searchLength.Value) : string.Empty;

            var startMarkerIndex = valueRange.IndexOf(startMarker, comparison);
            if (startMarkerIndex == -1)
            {
                // With no start marker in the range, nothing is removed even if an end marker is
                // present.
                return value;
            }
            // The end marker is searched after the start marker.
            var startSearchIndex = startMarkerIndex + startMarker.Length;
            // endMarkerIndex is relative to the range.
            var endMarkerIndex = valueRange.Substring(startSearchIndex).IndexOf(endMarker, comparison) + startSearchIndex;

            // Keeps the text before the start marker, plus the start marker when removeStartMarker
            // is false.
            var combinedPrefix = valueRange.Substring(0, removeStartMarker ? startMarkerIndex : startSearchIndex);
            // With the example "a[b]c", endMarkerIndex is 1 + 2 = 3, so the suffix starts at 4
            // ("c") when removing the end marker and at 3 ("]c") when not.
            var combinedSuffix = valueRange.Substring(removeEndMarker ? endMarkerIndex + endMarker.Length : endMarkerIndex);

            value = valueBeforeRange + combinedPrefix + combinedSuffix + valueAfterRange;
        }

        return value;
    }

    /// <summary>
    /// Removes every occurrence of each listed character; "a-b-c" with '-' gives "abc". Null or
    /// empty input is returned as is.
    /// </summary>
    public static string RemoveCharacters(this string value, params char[] charactersToRemove)
    {
        string removed = value;

        if (!string.IsNullOrEmpty(value))
        {
            removed = new string(value.ToArray());

            charactersToRemove
                .ForEach(
                    c =>
                    {
                        removed = removed.Replace(new string(c, 1), string.Empty);
                    });
        }

        return removed;
    }

    public static string RemoveWhitespace(this string text)
    {
        if (text != null)
        {
            text = new string(text.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        return text;
    }

    /// <summary>
    /// Changes the list in place. Each pass of the while loop replaces the first remaining null,
    /// using RemoveAt then Insert, until none are left. For example, ["a", null, null] needs two
    /// passes and ends as ["a", "", ""].
    /// </summary>
    public static void ReplaceNullWithEmpty(this IList<string> list)
    {
        var count = list.Count();

        while (list.Any(s => s == null))
        {
            var replaced = false;

            for (var index = 0; index < count && !replaced; index++)
            {
                replaced = list.ElementAt(index) == null;

                if (replaced)
                {
                    list.RemoveAt(index);
                    list.Insert(index, string.Empty);
                }
            }
        }
    }

    /// <summary>
    /// Inserts separation before every uppercase character except the first; with toUpper true,
    /// every character is also upper-cased. "FirstName" with "_" gives "FIRST_NAME", and "ABC" with
    /// " " gives "A B C". separation is read before the null check, so it must be non-null even
    /// when text is null.
    /// </summary>
    public static string Separate(this string text, string separation, bool toUpper)
    {
        List<char> chars = new List<char>();
        char[] separationChars = separation.ToCharArray();

        string separated = text;
        if (text != null)
        {
            foreach (char character in text.ToCharArray())
            {
                if (char.IsUpper(character) && chars.Count > 0)
                {
                    chars.AddRange(separationChars);
                }
                chars.Add(toUpper ? char.ToUpper(character) : character);
            }
            separated = new string(chars.ToArray());
        }
        return separated;
    }

    /// <summary>
    /// Separators are kept in the output. "hello_world" with '_' gives "hello_World" in camel case
    /// and "Hello_World" otherwise. With no separators, everything after the first letter is
    /// lower-cased.
    /// </summary>
    public static string SetCase(this string value, bool makeCamelCase, params char[] separators)
    {
        if (!string.IsNullOrEmpty(value))
        {
            // The first letter is lower-cased for camel case and upper-cased otherwise.
            var letters = value.ToArray();
            letters[0] = makeCamelCase ? char.ToLower(letters[0]) : char.ToUpper(letters[0]);

            for (var x = 1; x < letters.Length; x++)
            {
                // A letter right after a separator is upper-cased; all others are lower-cased.
                letters[x] = separators.Contains(letters[x - 1]) ? char.ToUpper(letters[x]) : char.ToLower(letters[x]);
            }

            value = new string(letters);
        }

        return value;
    }
    /// <summary>
    /// Null counts as "No".
    /// </summary>
    public static string ToYesOrNo(this bool? value)
    {
        return !value.HasValue || !value.Value ? "No" : "Yes";
    }

    public static string ToYesOrNo(this bool value)
    {
        return !value ? "No" : "Yes";
    }

    /// <summary>
    /// Only "Y" maps to "Yes", as IsYes decides; anything else, null included, maps to "No".
    /// </summary>
    public static string ToYesOrNo(this string text)
    {
        return !text.IsYes() ? "No" : "Yes";
    }

    /// <summary>
    /// Null counts as "N".
    /// </summary>
    public static string ToYorN(this bool? val)
    {
        return !val.HasValue || !val.Value ? "N" : "Y";
    }

    public static string ToYorN(this bool value)
    {
        return !value ? "N" : "Y";
    }
    public static string UnderScoreSeparated(this string text, bool toUpper)
    {
        return text.Separate("_", toUpper);
    }
}
/// <summary>
/// Trims every string reachable through public instance read/write properties and writes each
/// result back. Strings inside collections are not reached, because enumerables are skipped, and
/// struct properties are not walked into.
/// </summary>
public static class Trimmer
{
    private static readonly object _Lockobj = new object();
    private static readonly Type _StringType = typeof(string);
    /// <summary>
    /// Maps each root passed to Trim to the objects already walked under it, so shared or cyclic
    /// references are visited once.
    /// </summary>
    private static readonly Dictionary<object, List<object>> _Visited = new Dictionary<object, List<object>>();

    private static object InternalTrim(object rootObj, object obj)
    {
        if (obj != null)
        {
            var type = obj.GetType();

            // A root that is itself a string comes back trimmed; any other root is the same
            // object, changed in place.
            if (type == _StringType)
            {
                obj = ((string)obj).Trim();
            }
            else if (!type.IsValueType && !(obj is IEnumerable)
                     && _Visited[rootObj].All(o => o != obj))
            {
                _Visited[rootObj].Add(obj);

                type
                    .GetProperties(BindingFlags.Instance | BindingFlags.Public)
                    .Where(propInfo => propInfo.CanRead && propInfo.CanWrite)
                    .ForEach(
                        propInfo =>
                        {
                            var value = Reflector.GetValue(obj, propInfo);

                            if (value != null)
                            {
                                var newValue = InternalTrim(rootObj, value);
                                // InternalTrim returns a new value only for strings. Other values
                                // come back as the same reference after their own properties are
                                // trimmed.
                                Reflector.SetValue(obj, propInfo, newValue);
                            }
                        });
            }
        }

        return obj;
    }

    public static object Trim(object obj)
    {
        // The lock serializes whole Trim calls, because _Visited is static and shared by all
        // callers.
        lock (_Lockobj)
        {
            object trimmedObj = null;

            if (obj != null)
            {
                _Visited.Add(obj, new List<object>());

                try
                {
                    trimmedObj = InternalTrim(obj, obj);
                }
                finally
                {
                    // Removing the root even when a getter or setter throws keeps stale entries
                    // out of the shared dictionary and lets the same root be trimmed again.
                    _Visited.Remove(obj);
                }
            }

            return trimmedObj;
        }
    }
}
