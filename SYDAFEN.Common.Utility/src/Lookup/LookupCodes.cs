/*
 * Holds a list of Code entries and a map from each hot-key character to the index of the code that
 * owns it. Assigning Codes rebuilds that map. Remove goes through the same setter, so the indexes
 * always follow the current list order.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Utility.Lookup
{
    public class LookupCodes
    {
        #region Declarations

        private PageableList<Code> _codes;
        private IDictionary<char, int> _hotKeyMap;

        #endregion

        #region Instance

        #endregion

        #region Public Properties

        /// <summary>
        /// The getter lazily creates an empty list but leaves the hot-key map untouched. The setter
        /// copies the list and rebuilds the map from scratch.
        /// </summary>
        public PageableList<Code> Codes
        {
            get { return  _codes ?? (_codes = new PageableList<Code>()); }
            set
            {
                _codes = new PageableList<Code>(value);
                _hotKeyMap =  new Dictionary<char, int>();
                int index = 0;
                // Walks the codes in order and counts every code, including those without hot
                // keys, so each map value is a position in Codes. For example, code 0 with hot key
                // "ab" and code 1 with hot key "bc" give a→0, b→0, c→1. The first code that claims
                // a character keeps it.
                _codes.ForEach(code =>
                                   {
                                       if (!code.HotKey.IsNullOrWhiteSpace())
                                       {
                                           foreach (char hotkey in code.HotKey)
                                           {
                                               if (!_hotKeyMap.ContainsKey(hotkey))
                                               {
                                                   _hotKeyMap.Add(hotkey, index);
                                               }
                                           }                                           
                                       }
                                       index++;
                                   });
            }
        }

        #endregion

        #region Public Method

        public IEnumerable<string> Descriptions
        {
            get { return Codes.Select(code => code.Description); }
        }

        /// <summary>
        /// Matches on Value only. SingleOrDefault throws if two codes share the value, and the
        /// result is null when none matches.
        /// </summary>
        public string Description(string codeName, string value)
        {
            Code code = Codes.SingleOrDefault(c => c.Value == value);
            return code == null ? null : code.Description;
        }

        /// <summary>
        /// The setter replaces the map without checking it against Codes.
        /// </summary>
        public IDictionary<char, int> HotKeyMap
        {
            get { return _hotKeyMap ?? (_hotKeyMap = new Dictionary<char, int>()); }
            set { _hotKeyMap = value; }
        }

        /// <summary>
        /// Goes through the Codes setter so the hot-key indexes are recomputed after the removal.
        /// </summary>
        public void Remove(string value)
        {
            Codes = new PageableList<Code>(Codes.Where(c => c.Value != value).ToList());
        }

        public List<string> Values
        {
            get { return Codes.Select(code => code.Value).ToList(); }
        }

        #endregion
    }
}
