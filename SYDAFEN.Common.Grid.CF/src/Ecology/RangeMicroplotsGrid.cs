/*
 * Grid of range microplots for one transect of one range measurement. Each added row gets a
 * placeholder microplot built from the measurement's defaults and a plot number chosen from the
 * transect type and the numbers already in use. The microplot is then inserted into the
 * measurement's list at the row's index. RangeMeasurement and Transect must be set before any row
 * is added.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Mobile.Grid.Core;

namespace SYDAFEN.Common.Grid.Ecology
{
    public class RangeMicroplotsGrid : SelfTrackingGridView<IdSelfTrackingCollection<RangeMicroPlotVm>, RangeMicroPlotVm>
    {
        public RangeMeasurement RangeMeasurement { get; set; }

        public Transect Transect { get; set; }

        protected override void OnItemAdded(int index, RangeMicroPlotVm rangeMicroPlotVm)
        {
            if (Transect.IsPlaceHolder)
            {
                Transect.IsNew = true;
            }

            rangeMicroPlotVm.MicroPlot = new RangeMicroPlot
                {
                    MeasuredArea = RangeMeasurement.DefaultMeasuredArea,
                    RangeMeasurementId = RangeMeasurement.Id,
                    TransectId = Transect.Id,
                    Collected = "Y",
                    IsPlaceHolder = true
                };

            // Non-"R" transects get 3 while every existing microplot number is below 3, else 4.
            // "R" transects get 1 only when some row is numbered 0 and exactly one row is below 3,
            // so rows numbered 0 and 3 give 1; any other case gives 2.
            rangeMicroPlotVm.Number = Transect.TransectType != "R"
                                          ? (Collection.All(ss => ss.MicroPlot.Number < 3) ? 3 : 4)
                                          : (!Collection.Any(ss => ss.Number == 0) ||
                                             Collection.Count(ss => ss.Number < 3) != 1)
                                              ? 2
                                              : 1;

            RangeMeasurement.RangeMicroPlots.Insert(index, rangeMicroPlotVm.MicroPlot);

            base.OnItemAdded(index, rangeMicroPlotVm);
        }
    }
}
