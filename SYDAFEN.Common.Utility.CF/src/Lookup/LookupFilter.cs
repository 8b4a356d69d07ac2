using System;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.Utility.Lookup
{
    /// <summary>
    /// Filters lookup codes in one of two modes. If LookupCodes is non-empty, the tested text must
    /// match a list entry exactly. Otherwise FilterText is compared by FilterType. Each evaluation
    /// also records the matched entry's hot key.
    /// </summary>
    public class LookupFilter : ILookupFilter
    {
        /// <summary>The hot key to store the values from the IsValid() method</summary>
        string _hotKey;

        /// <summary>Populate Default Values of the LookupField Filter as defaults.</summary>
        public LookupFilter()
        {
            LookupFilterFieldType = SYDAFEN.Common.Utility.Lookup.LookupFilterFieldType.Value;
            IgnoreCase = true;
            FilterType = LookupFilterType.Contains;
        }


        /// <summary>Value Lookup Filter constructor for single value LookupFiler</summary>
        /// <param name="fieldType">LookupFilterFiledType.  Value or Description.</param>
        /// <param name="ignoreCase">Whether to ignore the case when filtering. True or False</param>
        /// <param name="filterType">LookupFilterType. StartsWith, Contains...</param>
        /// <param name="filterText">The string value to use to filter the lookup.</param>
        public LookupFilter(LookupFilterFieldType fieldType, bool ignoreCase, LookupFilterType filterType, string filterText)
        {
            LookupFilterFieldType = fieldType;
            IgnoreCase = ignoreCase;
            FilterType = filterType;
            FilterText = filterText;
        }


        /// <summary>Forced Code List LookupFilter constructor.</summary>
        public LookupFilter(IList<LookupCode> codes)
        {
            // Only LookupCodes is set here, so IgnoreCase stays false and list matching is
            // case-sensitive until it is set.
            LookupCodes = codes;
        }

        /// <summary>Computer the include condition.</summary>
        bool Include
        {
            get
            {
                // Each evaluation clears _hotKey first, so a hot key never carries over from an
                // earlier test.
                bool include = false;
                string test = string.Empty;
                _hotKey = string.Empty;

                if (LookupFilterFieldType == LookupFilterFieldType.Description)
                    test = TestDescription;
                else
                    test = TestCode;

                // With IgnoreCase both sides are upper-cased and null becomes empty. For example,
                // "abc" contains "B" and is included.
                string lookup = IgnoreCase ? (test ?? string.Empty).ToUpper() : test;
                string compare = IgnoreCase ? (FilterText ?? string.Empty).ToUpper() : FilterText;

                // A non-empty list takes precedence, and FilterText and FilterType are ignored.
                if (LookupCodes != null && LookupCodes.Count() > 0)
                {
                    LookupCode code;
                    // A value with no list entry is included unless ExcludeByDefaultForList is
                    // set.
                    include = !ExcludeByDefaultForList; //invert the state we are testing for if we default to exclude.
                    if (LookupFilterFieldType == LookupFilterFieldType.Description)
                    {
                        if (IgnoreCase)
                            code = LookupCodes.FirstOrDefault(x => (x.Description ?? string.Empty).ToUpper() == lookup);
                        else
                            code = LookupCodes.FirstOrDefault(x => x.Description == lookup);
                    }
                    else
                    {
                        if (IgnoreCase)
                            code = LookupCodes.FirstOrDefault(x => x.Value.ToUpper() == lookup);
                        else
                            code = LookupCodes.FirstOrDefault(x => x.Value == lookup);
                    }

                    // The first matching entry wins if values repeat. Its hot key is kept even
                    // when its Exclude flag rejects it.
                    if (code != null)
                    {
                        _hotKey = code.HotKey;
                        include = !code.Exclude; //if we are testing to exclude, then get the opposite of exclude.
                    }
                }
                else
                {
                    // An unrecognised FilterType leaves include false.
                    switch (FilterType)
                    {
                        case LookupFilterType.StartsWith:
                            include = lookup.StartsWith(compare);
                            break;
                        case LookupFilterType.Contains:
                            include = lookup.Contains(compare);
                            break;
                        case LookupFilterType.EndsWidth:
                            include = lookup.EndsWith(compare);
                            break;
                        default:
                            break;
                    }
                }

                return include;
            }
        }

        /// <summary>
        /// When true, values missing from LookupCodes are rejected rather than accepted.
        /// </summary>
        public bool ExcludeByDefaultForList { get; set; }

        /// <summary>Filter text to test against the criteria.</summary>
        public string FilterText { get; set; }

        /// <summary>Filter evaluation criteria...starts with, contains, ends with.</summary>
        public LookupFilterType FilterType { get; set; }

        /// <summary>Returns the Hot Key assigned with the code in the runtime version of the filter. 
        /// This function returns empty if you do not declare a list of valid codes to use
        /// within your filter.  In it's filter-syntax form, the return is always empty string</summary>
        /// <param name="code">The 'code' to evaluate against.</param>
        /// <returns>The hot key assigned to the code record.</returns>
        public string HotKeyCode(string code)
        {
            // Returns empty without a list, and also for codes the list rejects.
            string hotKey = string.Empty;
            if (LookupCodes != null && LookupCodes.Any())
            {
                TestCode = code;
                if (Include)
                    hotKey = _hotKey;
            }
            return hotKey;
        }

        /// <summary>Whether to ignore the case when filtering.</summary>
        public bool IgnoreCase { get; set; }

        /// <summary>Validates the code and description in a single function.</summary>
        /// <param name="code">The 'code' in the test to use in evaluating this filter.</param>
        /// <param name="description">The description to use in the evaluation of this filter.</param>
        /// <returns>Whether the property filter evaluates correctly.</returns>
        public bool IsValid(string code, string description, string filterText)
        {
            // Only an empty string keeps the previous FilterText. Null replaces it.
            if (filterText != string.Empty)
                FilterText = filterText;
            // Both values are stored, but only the one selected by LookupFilterFieldType is
            // tested.
            TestCode = code;
            TestDescription = description;
            return Include;
        }

        /// <summary>Validates only the code of the test instance.
        /// Used to evaluate 'code only' lists.  
        /// Determines whether the test item is contained in this filter.</summary>
        /// <param name="code">Value to test.</param>
        /// <param name="hotkey">Returns the hotkey for the evaluated value in the filter criteria.</param>
        /// <returns>Whether the value is contained in the filter.</returns>
        public bool IsValidCodeInList(string code, out string hotkey)
        {
            // Without a list every code is valid, with an empty hot key.
            bool valid = true;
            hotkey = string.Empty;

            if (LookupCodes != null && LookupCodes.Any())
            {
                TestCode = code;
                valid = Include;
                // Hot key is returned even when valid is false, if the code matched an excluded
                // entry.
                hotkey = _hotKey;
            }
            return valid;
        }

        /// <summary>HardCoded List to filter on.  You can use this instead of the filter/filter type arguments.</summary>
        public IList<LookupCode> LookupCodes { get; set; }

        /// <summary>Whether the filter is on the Value, Description, or Value or Description of the lookup.</summary>
        public LookupFilterFieldType LookupFilterFieldType { get; set; }

        /// <summary>Hard Test Criteria for the filter.  Normally populated internally only at runtime.</summary>
        public string TestCode { get; set; }

        /// <summary>Hard Test description to evaluate.  Normally this is manually populated by the designer.</summary>
        public string TestDescription { get; set; }
    }
}
