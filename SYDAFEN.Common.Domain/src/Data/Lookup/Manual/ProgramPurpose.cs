using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Lookup;

namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
    using SYDAFEN.Common.Domain.Attributes;

    /// <summary>
    /// Mapping of Business Program/Site Purpose combinations to display Site Purposes
    /// based on the Program.
    /// </summary>
    public class ProgramPurpose : BaseData
    {
        /// <summary>
        /// Values come from the BusinessProgram lookup.
        /// </summary>
        [LookupSource("BusinessProgram")]
        public string BusinessProgram { get; set; }

        public string HotKey { get; set; }

        [LookupSource("SitePurposeType")]
        public string SitePurposeType { get; set; }

        public int? Sort { get; set; }
    }
}
