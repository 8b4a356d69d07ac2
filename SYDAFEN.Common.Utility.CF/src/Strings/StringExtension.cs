/*
 * Static string helpers written as extension methods: reshaping words and case, splitting and
 * joining on a delimiter, trimming by markers, converting to yes or no, formatting phone numbers
 * and dumping objects by reflection. Many methods pass null or empty input straight through, or
 * return an empty value, instead of throwing. Divorce and Marry split and join on '^' by default.
 * Print walks an object graph recursively, using Indentation for nesting, PrintTypeName for type
 * labels and _StringType to keep strings as leaf values. The string overload of
 * RemoveBetweenMarkers finds a window and hands it to the index overload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Utility.Strings
{
	public static partial class StringExtension
	{
		/// <summary>
		/// The value IndexOf and LastIndexOf return when a marker is absent; both marker-removal
		/// methods compare against it.
		/// </summary>
		private const int _INDEX_NOT_FOUND = -1;
		private const char _TAB = '\t';

		/// <summary>
		/// Keeps the first abbreviationLength characters of each whitespace-delimited word and
		/// joins them with no separator, so "quick brown fox" with 2 and capFirstChar gives
		/// "QuBrFo". Runs of whitespace produce empty entries, which are filtered out. Null or
		/// empty text returns an empty string.
		/// </summary>
		public static string AbbreviateWords(this string text, int abbreviationLength, bool capFirstChar)
		{
			string retVal = string.Empty;

			if (!string.IsNullOrEmpty(text))
			{
				var newWords = text.Split((char[]) null).Where(w => !string.IsNullOrEmpty(w)).Select(w => w.Take(abbreviationLength).ToArray()).ToList();

				if (capFirstChar)
				{
					// Each word's array is indexed at 0, so an abbreviationLength of 0 or less
					// leaves empty arrays and this line throws IndexOutOfRangeException.
					newWords.ForEach(w => w[0] = char.ToUpper(w[0]));
				}

				// convert each character list to a string and join all into one string.
				retVal = string.Join(null, newWords.Select(w => new string(w)).ToArray());
			}

			return retVal;
		}

		/// <summary>
		/// Lower-cases every word, upper-cases its first character and rejoins the words with
		/// single spaces, so "hELLO   wORLD" becomes "Hello World"; leading, trailing and repeated
		/// whitespace is dropped. Null or empty text returns an empty string.
		/// </summary>
		public static string AllWordsFirstCharUpper(this string text)
		{
			string retVal = string.Empty;

			if (!string.IsNullOrEmpty(text))
			{
				var newWords = new List<string>();
				var words = text.Split((char[]) null);

				newWords = new List<string>();

				words.Where(w => !string.IsNullOrEmpty(w)).ForEach(w => {
					var chars = w.ToLower().ToList();

					chars[0] = char.ToUpper(chars[0]);
					newWords.Add(new string(chars.ToArray()));
				});

				retVal = string.Join(" ", newWords.ToArray());
			}

			return retVal;
		}

		/// <summary>
		/// string.Format renders a null argument as empty, so null text yields ":".
		/// </summary>
		public static string AppendColon(this string text)
		{
			return string.Format("{0}:", text);
		}

		/// <summary>
		/// Inserts a space before each upper-case letter after the first: "FirstName" becomes
		/// "First Name", or "FIRST NAME" when toUpper is set.
		/// </summary>
		public static string BlankSeparated(this string text, bool toUpper)
		{
			return Separate(text, " ", toUpper);
		}

		/// <summary>
		/// Converts an empty string to null.
		/// </summary>
		///
		/// <param name="value">
		/// The incoming value to check.
		/// </param>
		///
		/// <returns>
		/// Null, when the incoming string was empty.  Otherwise, the original value is returned.
		/// </returns>
		public static string ConvertEmptyToNull(this string value)
		{
			if (value == string.Empty)
			{
				value = null;
			}

			return value;
		}

		/// <summary>
		/// Uses the '^' delimiter, the same default that Marry joins with.
		/// </summary>
		public static ICollection<string> Divorce(this string item)
		{
			return Divorce(item, '^');
		}

		/// <summary>
		/// Returns a new list that keeps empty pieces, so "a^^b" gives "a", "" and "b"; null or
		/// empty input gives an empty list rather than one empty item.
		/// </summary>
		public static ICollection<string> Divorce(this string item, char delimiter)
		{
			var s = new List<string>();

			if (!string.IsNullOrEmpty(item))
			{
				var lists = item.Split(new[] {delimiter}).ToList();

				foreach (var list in lists)
				{
					s.Add(list);
				}
			}

			return s;
		}

		/// <summary>
		/// Pass along some text, and it will return that text with ellipsis next to it.
		/// </summary>
		/// <param name="text">The incoming text to be shortened with ... after it.</param>
		/// <param name="length">The number of characters to keep.</param>
		/// <returns></returns>
		public static string Ellipsis(this string text, int length)
		{
			// The "..." is appended even when the text is no longer than length, so "abc" with 5
			// gives "abc...". Null and empty text pass through unchanged, and a negative length
			// makes Substring throw.
			var newString = string.IsNullOrEmpty(text) ? text : string.Format("{0}...", text.Substring(0, text.Length >= length ? length : text.Length));
			return newString;
		}

		/// <summary>
		/// Formats a phone number string in a strange format to a phone number.
		/// Example pattern of a result: <example>+1 (123) 111-1234</example>
		/// Supported number of digits are: from 5 to 14.
		/// Output example for different cases:
		/// Input string of 5 digits  '12345'   =>  123 45
		/// Input string of 6 digits  '123456'   =>  12 34 56
		/// Input string of 7 digits  '1234567'   =>  123-4567
		/// Input string of 8 digits  '12345678'  =>  1234 56 78
		/// Input string of 9 digits  '123456789'  =>  123 456 789
		/// Input string of 10 digits '1234567890'  =>  (123) 456-7890
		/// Input string of 11 digits '12345678901'  =>  +1 (234) 567-8901
		/// Input string of 12 digits '123456789012'  =>  +12 (345) 678-9012
		/// Input string of 13 digits '1234567890123'  =>  +123 (456) 789-0123
		/// Input string of 14 digits '12345678901234'  =>  +1-234 (567) 890-1234
		/// </summary>
		/// <param name="phoneNumber">The incoming phone number to format.</param>
		/// <returns>A formatted phone number.</returns>
		public static string FormatPhoneNumber(this string phoneNumber)
		{
			if (string.IsNullOrEmpty(phoneNumber)) { return phoneNumber; }

			// The length is taken after Digits() reduces the input, and that length alone picks
			// the pattern. When only digits remain, the group widths add up to the length, so one
			// unanchored match covers the whole string.
			phoneNumber = phoneNumber.Digits();
			Regex regex = null;
			var replacementPattern = string.Empty;

			switch(phoneNumber.Length)
			{
				case 5:
					regex = new Regex(@"(\d{3})(\d{2})");
					replacementPattern = "$1 $2";
					break;
				case 6:
					regex = new Regex(@"(\d{2})(\d{2})(\d{2})");
					replacementPattern = "$1 $2 $3";
					break;
				case 7:
					regex = new Regex(@"(\d{3})(\d{4})");
					replacementPattern = "$1-$2";
					break;
				case 8:
					regex = new Regex(@"(\d{4})(\d{2})(\d{2})");
					replacementPattern = "$1 $2 $3";
					break;
				case 9:
					regex = new Regex(@"(\d{3})(\d{3})(\d{3})");
					replacementPattern = "$1 $2 $3";
					break;
				case 10:
					regex = new Regex(@"(\d{3})(\d{3})(\d{4})");
					replacementPattern = "($1) $2-$3";
					break;
				case 11:
					regex = new Regex(@"(\d{1})(\d{3})(\d{3})(\d{4})");
					replacementPattern = "+$1 ($2) $3-$4";
					break;
				case 12:
					regex = new Regex(@"(\d{2})(\d{3})(\d{3})(\d{4})");
					replacementPattern = "+$1 ($2) $3-$4";
					break;
				case 13:
					regex = new Regex(@"(\d{3})(\d{3})(\d{3})(\d{4})");
					replacementPattern = "+$1 ($2) $3-$4";
					break;
				case 14:
					regex = new Regex(@"(\d{1})(\d{3})(\d{3})(\d{3})(\d{4})");
					replacementPattern = "+$1-$2 ($3) $4-$5";
					break;
				default:
					// Any other length, including zero, throws instead of returning the input.
					throw new InvalidOperationException("The number of the digits in the phone number must be between 5 and 14.");
			}

			return regex.Replace(phoneNumber, replacementPattern);
		}

		/// <summary>
		/// Converts an object to its string representation.  Null objects will result in null,
		/// all other objects will return their string representation.
		/// </summary>
		///
		/// <param name="obj">
		/// The object to convert.
		/// </param>
		///
		/// <returns>
		/// The converted object, or null for null objects.
		/// </returns>
		public static string GetString(this object obj)
		{
			if (obj == null) { return null; }

			return obj.ToString();
		}

		/// <summary>
		/// Sums each character's code times its 1-based position, so "ab" gives 97*1 + 98*2 = 293
		/// while "ba" gives 292; an empty string gives 0.
		/// </summary>
		public static int HashCode(this string text)
		{
			var i = 1;
			var hashCode = 0;

			text.ForEach(c => hashCode += (Convert.ToInt32(c) * i++));

			return hashCode;
		}

		/// <summary>
		/// Returns x characters in a tabbed pattern.
		/// </summary>
		/// <param name="level">The number of tabs to return.</param>
		/// <returns>The tabbed string.</returns>
		public static string Indentation(this int level)
		{
			// Returns level tab characters, so 3 gives three tabs; a negative level makes the
			// string constructor throw ArgumentOutOfRangeException.
			return level == 0 ? string.Empty : new string(_TAB, level);
		}

		public static bool IsAllDigits(this string text)
		{
			// Null or empty text is false rather than true by default; char.IsDigit also accepts
			// non-ASCII Unicode decimal digits.
			bool retVal = !string.IsNullOrEmpty(text);

			if (retVal)
			{
				retVal = text.All(char.IsDigit);
			}

			return retVal;
		}

		/// <summary>
		/// Note: Our .NET CF framework does not have string.IsNullOrWhiteSpace.
		/// 
		/// Returns True when a string is null, empty, or consists only of whitespace characters such as '\t', '\n', '\v', '\f', '\r', or ' ',
		/// False otherwise.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static bool IsNullOrWhiteSpace(this string value)
		{
			return string.IsNullOrEmpty(value == null ? null : value.Trim());
		}

		public static bool IsYes(this string text)
		{
			// An exact, case-sensitive comparison: only "Y" is true, while "y", "Yes" and null are
			// false.
			return text == "Y";
		}

		/// <summary>
		/// Splits on '\r' and '\n' separately, so each "\r\n" pair yields an empty piece; the
		/// filter removes that along with blank and whitespace-only lines, and trims each kept
		/// line. Null text throws at Split.
		/// </summary>
		public static IEnumerable<string> LineStrings(this string text)
		{
			// split and remove empty strings from the list.
			var strings = text.Split(new[] { '\r', '\n' }).Select(t => t.Trim()).Where(s => !string.IsNullOrEmpty(s)).ToList();

			// Text that begins with '\r' gets a single " " placeholder at the front, so
			// "\r\nA\r\n\r\nB" gives " ", "A" and "B"; text that starts with '\n' alone gets none.
			if (text.StartsWith("\r")) {
				strings.Insert(0, " ");
			}

			return strings;
		}

		public static string Marry(this IEnumerable<string> items)
		{
			return Marry(items, '^');
		}

		public static string Marry(this IEnumerable<string> items, char delimiter)
		{
			return Marry(items, new string(delimiter, 1));
		}

		/// <summary>
		/// A null or empty sequence gives null rather than an empty string; null items become empty
		/// pieces in the joined result.
		/// </summary>
		public static string Marry(this IEnumerable<string> items, string delimiter)
		{
			if (items == null || !items.Any()) { return null; }

			return String.Join(delimiter, items.ToArray());
		}

		/// <summary>
		/// Conforms a string of words to have 1 blank space in between each word.
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public static string OneSpaceBetweenWordsFormat(this string text)
		{
			// Null or empty input gives String.Empty rather than null.
			if (string.IsNullOrEmpty(text)) { return String.Empty; }

			// Split(null) splits on whitespace, and dropping the empty pieces collapses runs and
			// trims both ends, so "  a \t b " becomes "a b".
			var words = text.Split(null).Where(w => !string.IsNullOrEmpty(w)).ToArray();

			var retVal = String.Join(" ", words);

			return retVal;
		}

		/// <summary>
		/// Appends a recursive, tab-indented dump of obj. Strings and non-generic value types are
		/// leaves, printed as "Value: x", or as " x" inside a collection. Any other IEnumerable
		/// prints each element, labelled [i], one level deeper. Everything else prints each
		/// property chosen by bindingFlags under its own name. isEnumElement suppresses the
		/// "TrackingType:" prefix, and propertyType is used only to name the type of a null value.
		/// </summary>
		public static void Print(this object obj, StringBuilder builder, string label, Type propertyType, int indentationLevel, BindingFlags bindingFlags, bool isEnumElement)
		{
			if (label != null) { builder.Append(string.Format("{0}{1} - ", indentationLevel.Indentation(), label)); }

			if (obj != null)
			{
				var objectType = obj.GetType();

				if (!isEnumElement) { builder.Append(string.Format("TrackingType: {0} ", PrintTypeName(objectType))); }

				// This leaf test runs before the IEnumerable test, so strings print whole rather
				// than as lists of characters. Generic value types such as KeyValuePair fall
				// through to property printing.
				if (objectType.IsValueType && !objectType.IsGenericType || objectType == _StringType)
				{
					#pragma warning disable 168
					var printString = isEnumElement ? string.Format(" {0}", obj) : string.Format("Value: {0}", obj);
					#pragma warning restore 168
					builder.AppendLine(printString);
					return;
				}

				builder.Append(Environment.NewLine);
				// Every element or property printed below this object sits one tab deeper.
				indentationLevel++;

				var objects = obj as IEnumerable;

				if (objects != null)
				{
					var globalCollection = objects.ToObjectArray();
					for(int i = 0; i < globalCollection.Length; i++)
					{
						// Elements pass a null propertyType and isEnumElement true, so a null
						// element prints " Null" and a leaf element prints " x" with no type
						// prefix.
						Print(globalCollection[i], builder, string.Format("[{0}]", i), null, indentationLevel, bindingFlags, true);
					}
					return;
				}

				var properties = objectType.GetProperties(bindingFlags);

				properties.ForEach(prop => {
					var propValue = prop.GetValue(obj, null);
					Print(propValue, builder, prop.Name, prop.PropertyType, indentationLevel, bindingFlags, false);
				});

				return; // don't carry on to the string builder below.
			}

			#pragma warning disable 168
			// With no object to call GetType() on, a null value reports the declared property type
			// when one was passed in.
			var nullString = isEnumElement ? " Null" : propertyType == null ? "Value: Null" : string.Format("TrackingType: {0} Value: Null", PrintTypeName(propertyType));
			#pragma warning restore 168
			builder.AppendLine(nullString);
		}

		/// <summary>
		/// Returns the dump as a string, or an empty string for a null obj. The root is printed as
		/// a collection element, so it gets no "TrackingType:" prefix, and a null label leaves out
		/// the heading.
		/// </summary>
		public static string Print(this object obj, string label, int indentationLevel, BindingFlags bindingFlags)
		{
			var builder = new StringBuilder();

			if (obj != null){ obj.Print(builder, label, null, indentationLevel, bindingFlags, true); }

			var retVal = builder.ToString();

			return retVal;
		}

		/// <summary>
		/// Formats a generic type with its arguments, recursing into nested generic arguments, so
		/// Dictionary&lt;string, List&lt;int&gt;&gt; prints as "Dictionary&lt;String,
		/// List&lt;Int32&gt;&gt;". Non-generic types use Type.Name, which has no namespace.
		/// </summary>
		private static string PrintTypeName(Type type)
		{
			string retVal;

			if (type.IsGenericType)
			{
				// print generic (container) type name (with brackets)
				var containedTypeNames = string.Join(", ",
				   type.GetGenericArguments().Select(arg => arg.IsGenericType ? PrintTypeName(arg) : arg.Name).ToArray());

				// Generic definition names carry an arity suffix, as in "List`1"; cutting at the
				// last backtick leaves "List".
				var typeName = RemoveAfterLastMarker(type.GetGenericTypeDefinition().Name, "`", true);

				retVal = string.Format("{0}<{1}>", typeName, containedTypeNames);
			} else {
				retVal = type.Name;
			}

			return retVal;
		}

		public static string Quoted(this string text)
		{
			// Null text gives just the two quote characters.
			var retVal = "\"" + text + "\"";

			return retVal;
		}

		/// <summary>
		/// Cuts at the last ordinal occurrence of marker and keeps or drops the marker itself:
		/// "a.b.c" with "." gives "a.b" when removeMarker is true and "a.b." otherwise. A missing
		/// marker leaves value unchanged.
		/// </summary>
		public static string RemoveAfterLastMarker(this string value, string marker, bool removeMarker)
		{
			int searchIndex = value.LastIndexOf(marker, StringComparison.Ordinal);

			if (searchIndex != _INDEX_NOT_FOUND)
			{
				value = value.Substring(0, removeMarker ? searchIndex : searchIndex + marker.Length);
			}

			return value;
		}

		/// <summary>
		/// Sets the window to edit at the first occurrence of searchSubstring, or at index 0
		/// through the end when searchSubstring is null, then hands it to the index overload. A
		/// null or empty value is returned before any argument check, and a searchSubstring that is
		/// not found leaves value unchanged.
		/// </summary>
		public static string RemoveBetweenMarkers(this string value, string startMarker, string endMarker, string searchSubstring,
			bool removeStartMarker, bool removeEndMarker, StringComparison comparison)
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

				int searchIndex = searchSubstring == null ? 0 : value.IndexOf(searchSubstring, comparison);

				if (searchIndex != _INDEX_NOT_FOUND)
				{
					value = value.RemoveBetweenMarkers(startMarker, endMarker, searchIndex, searchSubstring == null ? (int?)null : searchSubstring.Length,
						removeStartMarker, removeEndMarker, comparison);
				}
			}

			return value;
		}

		/// <summary>
		/// Splits value into a prefix before searchIndex, a window of searchLength characters (the
		/// rest of the string when null) and a suffix. It removes the text between the first
		/// startMarker in the window and the next endMarker after it, once. Example: "a[bc]d" with
		/// "[" and "]", index 0 and a null length gives "ad" when both markers are removed and
		/// "a[]d" when both are kept.
		/// </summary>
		public static string RemoveBetweenMarkers(this string value, string startMarker, string endMarker, int searchIndex, int? searchLength,
			bool removeStartMarker, bool removeEndMarker, StringComparison comparison)
		{
			if (!string.IsNullOrEmpty(value))
			{
				// searchIndex must point inside the string, so an index equal to the length
				// throws. With a null searchLength the lifted sum and comparison yield null and
				// false, so only the index is checked.
				if (searchIndex < 0 || searchIndex >= value.Length || (searchLength.HasValue && (searchLength < 0 || searchLength > value.Length)) || searchIndex + searchLength > value.Length)
				{
					throw new ArgumentException("The rangeIndex or rangeLength parameter is not valid.");
				}

				if (string.IsNullOrEmpty(startMarker) || string.IsNullOrEmpty(endMarker))
				{
					throw new ArgumentException("The start marker and end marker must be defined and not empty.");
				}

				var prefix = value.Substring(0, searchIndex);
				var search = searchLength.HasValue ? value.Substring(searchIndex, searchLength.Value) : value.Substring(searchIndex);
				var suffix = searchLength.HasValue ? value.Substring(searchIndex + searchLength.Value) : string.Empty;
				var firstStartMarkerIndex = search.IndexOf(startMarker, comparison);
				// When the window has no start marker, the original value is returned untouched.
				if (firstStartMarkerIndex == _INDEX_NOT_FOUND) { return value; }
				var startingStringLocation = firstStartMarkerIndex + startMarker.Length;
				// The end marker is searched only after the start marker and the result is shifted
				// back to a window index: for "a[bc]d" the start ends at 2, and "]" is at 2 in
				// "bc]d", giving 4.
				var endMarkerIndex = search.Substring(startingStringLocation).IndexOf(endMarker, comparison) + startingStringLocation;
				var removedBetweenStart = search.Substring(0, removeStartMarker ? firstStartMarkerIndex : startingStringLocation);
				var removedBetweenEnd = search.Substring(removeEndMarker ? endMarkerIndex + endMarker.Length : endMarkerIndex);
				value = prefix + removedBetweenStart + removedBetweenEnd + suffix;
			}

			return value;
		}

		/// <summary>
		/// Removes every occurrence of each listed character, so "a-b_c" with '-' and '_' gives
		/// "abc"; a null or empty value is returned as it came.
		/// </summary>
		public static string RemoveCharacters(this string value, params char[] charactersToRemove)
		{
			var retVal = value;
			
			if (!string.IsNullOrEmpty(value))
			{
				retVal = new string(value.ToArray());

				charactersToRemove.ForEach(c => retVal = retVal.Replace(new string(new [] { c }), string.Empty));
			}

			return retVal;
		}

		/// <summary>
		/// Drops every whitespace character, inner ones too, so "a b\tc" gives "abc"; null stays
		/// null.
		/// </summary>
		public static string RemoveWhitespace(this string text)
		{
			if (text != null)
			{
				text = new string(text.Where(c => !char.IsWhiteSpace(c)).ToArray());
			}

			return text;
		}

		/// <summary>
		/// Replaces each null item with an empty string in place, keeping positions and count:
		/// [null, "a", null] becomes ["", "a", ""].
		/// </summary>
		public static void ReplaceNullWithEmpty(this IList<string> list)
		{
			var count = list.Count();

			// Each inner pass stops right after replacing its first null, so the outer loop runs
			// once per null until none remain. count stays valid because RemoveAt and Insert at
			// the same index keep the size.
			while (list.Any(s => s == null))
			{
				var nullWasNotReplaced = false;

				for(int i = 0; i < count && !nullWasNotReplaced; i++)
				{
					nullWasNotReplaced = list.ElementAt(i) == null;
					if (nullWasNotReplaced)
					{
						list.RemoveAt(i);
						list.Insert(i, string.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Inserts separation before each upper-case character except the first and can upper-case
		/// everything. Each capital gets its own separator, so "OrderID" with "_" and toUpper gives
		/// "ORDER_I_D".
		/// </summary>
		public static string Separate(this string text, string separation, bool toUpper)
		{
			var newChars = new List<char>();
			// separation is converted before text is checked, so a null separation throws even
			// when text is null; a null text with a valid separation comes back as null.
			var charSep = separation.ToCharArray();
			var retVal = text;

			if (text != null)
			{
				var chars = text.ToCharArray();

				for (int i = 0; i < chars.Length; i++)
				{
					var thisChar = chars[i];

					if (char.IsUpper(thisChar) && i != 0)
					{
						newChars.AddRange(charSep);
					}

					newChars.Add(toUpper ? char.ToUpper(thisChar) : thisChar);
				}

				retVal = new string(newChars.ToArray());
			}

			return retVal;
		}

		/// <summary>
		/// Makes the first character lower (makeCamelCase) or upper, upper-cases each character
		/// that follows one of the separators and lower-cases the rest; separators are kept.
		/// "hello_WORLD" with '_' gives "hello_World" in camel case and "Hello_World" otherwise.
		/// </summary>
		public static string SetCase(this string value, bool makeCamelCase, params char[] separators)
		{
			if (!string.IsNullOrEmpty(value))
			{
				var chars = value.ToArray();
				chars[0] = makeCamelCase ? char.ToLower(chars[0]) : char.ToUpper(chars[0]);
				for(int i = 1; i < chars.Length; i++)
				{
					chars[i] = separators.Contains(chars[i - 1]) ? char.ToUpper(chars[i]) : char.ToLower(chars[i]);
				}

				value = new string(chars);
			}
			
			return value;
		}

		public static string ToYesOrNo(this bool? value)
		{
			// A null value counts as false and gives "No".
			return !value.HasValue || !value.Value ? "No" : "Yes";
		}

		public static string ToYesOrNo(this bool value)
		{
			return !value ? "No" : "Yes";
		}

		public static string ToYesOrNo(this string text)
		{
			// Follows IsYes, so only the exact string "Y" maps to "Yes".
			return !text.IsYes() ? "No" : "Yes";
		}

		public static string ToYorN(this bool? val)
		{
			// A null value gives "N".
			return val.HasValue && val.Value ? "Y" : "N";
		}

		public static string ToYorN(this bool value)
		{
			return !value ? "N" : "Y";
		}

		public static string UnderScoreSeparated(this string text, bool toUpper)
		{
			// Inserts underscores before inner capitals, so "OrderId" gives "Order_Id", or
			// "ORDER_ID" with toUpper.
			return Separate(text, "_", toUpper);
		}

		/// <summary>
		/// Compared in Print so that strings, although they are IEnumerable, print as single
		/// values.
		/// </summary>
		private static readonly Type _StringType = typeof(string);
	}
}
