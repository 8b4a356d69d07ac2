using System;
using System.Linq;

namespace SYDAFEN.Common.Utility.Lookup
{
    /// <summary>
    /// One entry of a LookupFilter list. It is matched on Value or Description. Exclude rejects a
    /// match, and HotKey is returned for it.
    /// </summary>
    [Serializable()]
    public class LookupCode
    {
        /// <summary>Default constructor.</summary>
        public LookupCode()
        {
        }

        /// <summary>Typical constructor.</summary>
        /// <param name="value">The value of the code.</param>
        /// <param name="hotKey">The hot key to store for the value.</param>
        public LookupCode(string value, string hotKey)
        {
            // Description stays null and Exclude false.
            Value = value;
            HotKey = hotKey;
        }

        /// <summary>The description of the lookup value.</summary>
        public string Description { get; set; }

        /// <summary>Whether to exclude this value as a result.</summary>
        public bool Exclude { get; set; }

        /// <summary>Hot key to use when storing the value if this was an evaluated list altered by the filter.</summary>
        public string HotKey { get; set; }

        /// <summary>Value of this code.</summary>
        public string Value { get; set; }

    }
}
