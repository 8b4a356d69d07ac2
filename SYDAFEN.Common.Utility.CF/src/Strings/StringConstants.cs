/*
 * Shared marker strings for values that do not apply or are blank.
 */
namespace SYDAFEN.Common.Utility.Strings
{
    public static class StringConstants
    {
        public static string DOES_NOT_APPLY = new string(DOES_NOT_APPLY_CHAR, 1);
        public const string BLANK = " ";
        public const char DEFAULT_VALUE_KEY_CHAR = '.';
        public const char DOES_NOT_APPLY_CHAR = '-';
        public const string DOES_NOT_APPLY_DESCRIPTION = "N/A";
        /// <summary>
        /// DOES_NOT_APPLY is declared above, so static initialization in textual order sets it
        /// before this array is built.
        /// </summary>
        public static readonly string[] UndefinedStrings = { DOES_NOT_APPLY, string.Empty };
    }
}
