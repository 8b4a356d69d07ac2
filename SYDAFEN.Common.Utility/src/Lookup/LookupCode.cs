/*
 * Serializable lookup entry with value, description, hot key and an Exclude flag that LookupFilter
 * uses to accept or reject it.
 */
using System;
using System.Linq;

namespace SYDAFEN.Common.Utility.Lookup
{
    [Serializable]
    public class LookupCode
    {
        #region Instance

        public LookupCode()
        {
        }

        public LookupCode(string value, string hotKey)
        {
            Value = value;
            HotKey = hotKey;
        }

        #endregion
        #region Public Properties

        public string Description { get; set; }
        /// <summary>
        /// When LookupFilter finds this entry by equality, the filter result is the inverse of this
        /// flag.
        /// </summary>
        public bool Exclude { get; set; }
        public string HotKey { get; set; }
        public string Value { get; set; }

        #endregion
    }
}
