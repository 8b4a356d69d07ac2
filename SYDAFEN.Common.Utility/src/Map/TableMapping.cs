using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Map
{
    /// <summary>
    /// Column mapping for one table: property name to column name, with the id kept apart from the
    /// other fields.
    /// </summary>
    public class TableMapping
    {
        public TableMapping()
        {
            // IdMapping starts as a default pair with a null key, which callers test with
            // IsNullOrEmpty.
            PropertyMappings = new Dictionary<string, string>();
        }

        /// <summary>
        /// Gets or sets the id mapping
        /// </summary>
        public KeyValuePair<string, string> IdMapping { get; set; }

        /// <summary>
        /// Gets or sets the property mappings
        /// </summary>
        public IDictionary<string, string> PropertyMappings { get; set; }
    }
}
