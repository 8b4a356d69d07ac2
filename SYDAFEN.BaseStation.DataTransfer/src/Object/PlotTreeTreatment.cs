/*
 * Holds one treatment record with a code, a year and a percent, keyed by its own Guid and by the
 * Guid of its succession history.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;

    public class PlotTreeTreatment {
        public string PlotTreatmentTypeCode { get; set; }
        public Guid PlotTreeTreatmentGuid { get; set; }
        public Guid SuccessionHistoryGuid { get; set; }
        public int TreatmentPercent { get; set; }
        public int TreatmentYear { get; set; }
    }
}
