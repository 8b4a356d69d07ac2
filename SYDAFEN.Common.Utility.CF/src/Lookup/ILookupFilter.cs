using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Lookup {
    /// <summary>
    /// The <see cref="ILookupFilter"/> defines the contract for lookup code filtering.
    /// </summary>
    public interface ILookupFilter {
        /// <summary>
        /// Exclude by default if no filter text is provided for a list.
        /// </summary>
        bool ExcludeByDefaultForList { get; set; }
        /// <summary>
        /// Gets or sets the filter text.
        /// </summary>
        /// <value>The filter text.</value>
        string FilterText { get; set; }

        /// <summary>
        /// Gets or sets the type of the filter.
        /// </summary>
        /// <value>The type of the filter.</value>
        LookupFilterType FilterType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to ignore case when comparing.
        /// </summary>
        /// <value><c>true</c> if [ignore case]; otherwise, <c>false</c>.</value>
        bool IgnoreCase { get; set; }

        /// <summary>
        /// Gets or sets the lookup codes to use when filtering.
        /// </summary>
        /// <value>The lookup codes.</value>
        IList<LookupCode> LookupCodes { get; set; }

        /// <summary>
        /// Gets or sets which property to filter by.
        /// </summary>
        /// <value>The type of the lookup filter field.</value>
        LookupFilterFieldType LookupFilterFieldType { get; set; }

        /// <summary>
        /// Gets or sets the code to test against.
        /// </summary>
        /// <value>The test code.</value>
        string TestCode { get; set; }

        /// <summary>
        /// Gets or sets the description to test against.
        /// </summary>
        /// <value>The test description.</value>
        string TestDescription { get; set; }

        /// <summary>
        /// Gets the hot key for the first code found that contains the given code.
        /// </summary>
        /// <param name="code">The code to get the hot key for.</param>
        /// <returns>The for the code if found; otherwise, <c>null</c>.</returns>
        string HotKeyCode(string code);

        /// <summary>
        /// Determines whether the specified code and description are valid.
        /// </summary>
        /// <param name="code">The code to check.</param>
        /// <param name="description">The description to check.</param>
        /// <param name="filterText">The filter text to check against.</param>
        /// <returns>
        /// 	<c>true</c> if the specified code and description are valid; otherwise, <c>false</c>.
        /// </returns>
        bool IsValid(string code, string description, string filterText);

        /// <summary>
        /// Determine if the given code is in the lookup code list and set the hot key if it is.
        /// </summary>
        /// <param name="code">The code to find and get the hot key for.</param>
        /// <param name="outHotkey">The out hotkey.</param>
        /// <returns>True if the code is found or is empty, else false.</returns>
        bool IsValidCodeInList(string code, out string outHotkey);
    }

    /// <summary>
    /// Defines which property to use when filtering.
    /// </summary>
    public enum LookupFilterFieldType {
        /// <summary>
        /// Default, filters on the <see cref="LookupCode.Value"/> property.
        /// </summary>
        Value,

        /// <summary>
        /// Filters on the <see cref="LookupCode.Description"/> property.
        /// </summary>
        Description
    }
}
