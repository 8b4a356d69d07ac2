/*
 * Holds one table's id mapping and a dictionary of property mappings, which the constructor
 * creates empty.
 */
using System.Collections.Generic;

namespace SYDAFEN.Common.Utility.Map
{
    public class TableMapping
    {
        public TableMapping()
        {
            PropertyMappings = new Dictionary<string, string>();
        }

        public KeyValuePair<string, string> IdMapping { get; set; }
        public IDictionary<string, string> PropertyMappings { get; set; }
    }
}
