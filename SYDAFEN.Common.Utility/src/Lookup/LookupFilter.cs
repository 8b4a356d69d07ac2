/*
 * Decides whether a code or description passes a filter, in one of two modes. When LookupCodes is
 * non-empty, the tested value must equal an entry in the list, and that entry's Exclude flag and
 * HotKey decide the result. Otherwise the value is compared with FilterText by StartsWith,
 * Contains or EndsWith. The public methods first store their arguments in TestCode,
 * TestDescription and FilterText, then read the private Include property. Include also leaves the
 * matched hot key in _hotKey. Because of this, one instance keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.Utility.Lookup
{
    public class LookupFilter : ILookupFilter
    {
        /// <summary>
        /// Cleared at the start of each Include evaluation and set only when a list entry matches.
        /// HotKeyCode and IsValidCodeInList read it straight after Include.
        /// </summary>
        private string _hotKey;

        /// <summary>
        /// Defaults to a case-insensitive Contains test on the code value.
        /// </summary>
        public LookupFilter()
        {
            LookupFilterFieldType = LookupFilterFieldType.Value;
            IgnoreCase            = true;
            FilterType            = LookupFilterType.Contains;
        }

        public LookupFilter(LookupFilterFieldType fieldType, 
                            bool                  ignoreCase, 
                            LookupFilterType      filterType, 
                            string                filterText)
        {
            LookupFilterFieldType = fieldType;
            IgnoreCase            = ignoreCase;
            FilterType            = filterType;
            FilterText            = filterText;
        }

        /// <summary>
        /// Leaves IgnoreCase false and the field and filter types at their type defaults, unlike
        /// the parameterless constructor.
        /// </summary>
        public LookupFilter(IList<LookupCode> codes)
        {
            LookupCodes = codes;
        }

        /// <summary>
        /// The field is chosen by LookupFilterFieldType: Description tests TestDescription, and any
        /// other value tests TestCode.
        /// </summary>
        private bool Include
        {
            get
            {
                bool result = false;
                string sValue = string.Empty;

                _hotKey = string.Empty;

                if (LookupFilterFieldType == LookupFilterFieldType.Description)
                {
                    sValue = TestDescription;
                }
                else
                {
                    sValue = TestCode;
                }

                // With IgnoreCase set, both sides are upper-cased and null becomes empty. For
                // example, a test value of "abc" with a filter of "B" becomes "ABC" and "B", so
                // Contains passes.
                string test = IgnoreCase ? (sValue ?? string.Empty).ToUpper() : sValue;
                string filter = IgnoreCase ? (FilterText ?? string.Empty).ToUpper() : FilterText;

                if (LookupCodes != null && LookupCodes.Count > 0)
                {
                    // In list mode FilterText and FilterType are ignored. An unmatched value
                    // passes unless ExcludeByDefaultForList is set.
                    result = !ExcludeByDefaultForList;

                    LookupCode item = null;

                    if (LookupFilterFieldType == LookupFilterFieldType.Description)
                    {
                        if (IgnoreCase)
                        {
                            // The list side is upper-cased as well, so the comparison is a
                            // case-insensitive equality, not a partial match.
                            item = LookupCodes.FirstOrDefault(x => (x.Description ?? string.Empty).ToUpper() == test); 
                        }
                        else
                        {
                            item = LookupCodes.FirstOrDefault(x => x.Description == test); 
                        }                       
                    }
                    else
                    {
                        if (IgnoreCase)
                        {
                            item = LookupCodes.FirstOrDefault(x => x.Value.ToUpper() == test); 
                        }
                        else
                        {
                            item = LookupCodes.FirstOrDefault(x => x.Value == test); 
                        }
                    }

                    // FirstOrDefault means that when entries share a value, the first one in list
                    // order decides the result and the hot key.
                    if (item != null)
                    {
                        _hotKey = item.HotKey;
                        result = !item.Exclude;
                    }
                }
                else
                {
                    // Any FilterType not listed here leaves the result false.
                    switch (FilterType)
                    {
                        case LookupFilterType.StartsWith:
                            result = test.StartsWith(filter);
                            break;
                        case LookupFilterType.Contains:
                            result = test.Contains(filter);
                            break;
                        case LookupFilterType.EndsWidth:
                            result = test.EndsWith(filter);
                            break;
                    }
                }

                return result;
            }
        }

        public bool ExcludeByDefaultForList { get; set; }
        public string FilterText { get; set; }
        public LookupFilterType FilterType { get; set; }

        /// <summary>
        /// Returns an empty string when there is no list. It also returns empty when the code is
        /// rejected, or when it passes only by default without matching an entry.
        /// </summary>
        public string HotKeyCode(string code)
        {
            string result = string.Empty;

            if (LookupCodes != null && LookupCodes.Any())
            {
                TestCode = code;

                if (Include)
                {
                    result = _hotKey;
                }
            }

            return result;
        }

        public bool IgnoreCase { get; set; }

        /// <summary>
        /// An empty filterText keeps the previous FilterText, while null overwrites it. In list
        /// mode filterText has no effect at all.
        /// </summary>
        public bool IsValid(string code, string description, string filterText)
        {
            if (filterText != string.Empty)
                FilterText = filterText;

            TestCode = code;
            TestDescription = description;
            return Include;
        }

        /// <summary>
        /// Returns true with an empty hot key when there is no list. Include chooses the field by
        /// LookupFilterFieldType, so with Description selected the result comes from the current
        /// TestDescription, not from the code passed here.
        /// </summary>
        public bool IsValidCodeInList(string code, out string hotkey)
        {
            bool result = true;
            hotkey = string.Empty;

            if (LookupCodes != null && LookupCodes.Any())
            {
                TestCode = code;
                result = Include;
                hotkey = _hotKey;
            }

            return result;
        }

        public IList<LookupCode> LookupCodes { get; set; }
        public LookupFilterFieldType LookupFilterFieldType { get; set; }
        public string TestCode { get; set; }
        public string TestDescription { get; set; }
    }
}
