/*
 * Describes filtering of lookup codes by text. The text is matched at the start, anywhere, or at
 * the end of either the code's value or its description, optionally ignoring case.
 */
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Lookup
{
    public enum LookupFilterType
    {
        StartsWith,
        Contains,
        /// <summary>
        /// Keep this spelling as it stands, since renaming it breaks every reference to it.
        /// </summary>
        EndsWidth
    }

    public enum LookupFilterFieldType
    {
        Value,
        Description
    }

    public interface ILookupFilter
    {
        IList<LookupCode> LookupCodes { get; set; }
        bool ExcludeByDefaultForList { get; set; }
        LookupFilterType FilterType { get; set; }
        bool IgnoreCase { get; set; }
        string TestCode { get; set; }
        string TestDescription { get; set; }
        string FilterText { get; set; }
        LookupFilterFieldType LookupFilterFieldType { get; set; }
        bool IsValidCodeInList(string code, out string outHotkey);
        bool IsValid(string code, string description, string filterText);
        string HotKeyCode(string code);
    }
}
