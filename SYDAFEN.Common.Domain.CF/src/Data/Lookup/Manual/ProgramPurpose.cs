/*
 * Plain data row extending BaseData with two string values drawn from named lookup sources, a hot
 * key string and an optional sort number.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
    public class ProgramPurpose : BaseData
    {
        [LookupSource("BusinessProgram")]
        public string BusinessProgram { get; set; }

        public string HotKey { get; set; }
        [LookupSource("SitePurposeType")]
        public string SitePurposeType { get; set; }

        /// <summary>
        /// Nullable, so a row may carry no sort value at all.
        /// </summary>
        public int? Sort { get; set; }
    }
}
