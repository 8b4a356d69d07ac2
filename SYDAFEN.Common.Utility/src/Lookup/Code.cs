/*
 * Serializable lookup entry holding a value, a display description and hot-key characters, plus a
 * shared NullCode instance.
 */
using System;

namespace SYDAFEN.Common.Utility.Lookup
{
    [Serializable]
    public class Code
    {
        /// <summary>
        /// A single shared instance with settable properties, so changing any of its properties
        /// changes it for every holder.
        /// </summary>
        public static readonly Code NullCode = new Code()
                                                   {
                                                       Description = "Not Defined",
                                                       Value = string.Empty,
                                                       HotKey = string.Empty
                                                   };

        public string Description { get; set; }
        public string HotKey { get; set; }
        public string Value { get; set; }
    }
}
