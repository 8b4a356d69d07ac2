using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
    using SYDAFEN.Common.Domain.Attributes;

    /// <summary>
    /// Mapping Site Purposes to their associated Measurement types.
    /// </summary>
    public class PurposeMeasurementType : BaseData
    {
        /// <summary>
        /// Each row pairs one site purpose with one allowed plot measurement type; a purpose may
        /// appear on several rows.
        /// </summary>
        [LookupSource("PlotMeasurementType")]
        public string PlotMeasurementType { get; set; }

        [LookupSource("SitePurposeType")]
        public string SitePurposeType { get; set; }
    }
}
