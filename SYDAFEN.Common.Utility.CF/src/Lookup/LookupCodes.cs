using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Utility.Lookup
{
    /// <summary>
    /// A list of codes, plus code helper functions.
    /// </summary>
    public class LookupCodes
    {
        PageableList<Code> _codes;

        /// <summary>
        /// A list of all valid codes for this table. Some tables do not have a 
        /// description column; in this case the description will be equal to 
        /// the value (identification code).
        /// </summary>
        /// <value>Codes</value>
        /// 
        public PageableList<Code> Codes { 
            // Reading before any set gives an empty list, never null.
            get { return _codes ?? (_codes = new PageableList<Code>()); } 
            set
            {
                // The setter copies the given codes and always rebuilds HotKeyMap from scratch.
                _codes = new PageableList<Code>(value);
                HotKeyMap = new Dictionary<char, int>();
                int i = 0;
                _codes.ForEach(code=>
                {
                    if (!code.HotKey.IsNullOrWhiteSpace())
                    {
                        foreach (char c in code.HotKey)
                        {
                            // The first code that claims a character keeps it. Example: code 0
                            // with hot key "ab" and code 1 with hot key "b" give a→0 and b→0.
                            if (!HotKeyMap.ContainsKey(c))
                                HotKeyMap.Add(c, i);
                        }
                    }
                    // The counter also advances for codes without a hot key, so each stored value
                    // stays the code's position in Codes.
                    i++;
                });
            } 
        }

        /// <summary>
        /// A list of descriptions, in case that is all that we want
        /// </summary>
        /// 
        /// <value>Descriptions</value>
        public IEnumerable<string> Descriptions { get { return Codes.Select(code => code.Description); } }

        /// <summary>
        /// the relationship of the lookup code to its position in the codes collection
        /// </summary>
        /// <value>HotKeyMap</value>
        public IDictionary<char, int> HotKeyMap
        {
            //CF can not support serialization of a read-only collection...

            get { return _hotKeyMap ?? (_hotKeyMap = new Dictionary<char, int>()); }
            set { _hotKeyMap = value; }
        }

        /// <summary>
        /// A list of values, in case that is all that we want
        /// </summary>
        /// 
        /// <value>Values</value>
        public List<string> Values { get { return Codes.Select(code => code.Value).ToList(); }}

        /// <summary>
        /// Get the description based on the value. Returns null if not found.
        /// </summary>
        /// <param name="codeName">Name of the code.</param>
        /// <param name="value">The value.</param>
        /// <returns>Description</returns>
        public string Description(string codeName, string value)
        {
            // SingleOrDefault throws if two codes share the same value.
            var code = Codes.SingleOrDefault(c => c.Value == value);

            return code == null ? null : code.Description;
        }

        /// <summary>
        /// Removes the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void Remove(string value)
        {
            // Goes through the Codes setter, so HotKeyMap is rebuilt and the positions of later
            // codes shift down by one.
            this.Codes = new PageableList<Code>(Codes.Where(c => c.Value != value).ToList());
        }

        IDictionary<char, int> _hotKeyMap;
    }
}
