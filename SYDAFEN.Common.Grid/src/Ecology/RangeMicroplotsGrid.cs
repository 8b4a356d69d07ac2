/*
 * Edits the range microplots of one range measurement on one transect. Each added row gets a new
 * placeholder microplot using the measurement's default measured area and the transect id. The
 * microplot is also inserted into the measurement's own list, and the row gets a number chosen
 * from the transect type and the rows already present.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.UI;
using SYDAFEN.Common.UI.Dialogs.Domain;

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
            // For type "R": 1 if some row is numbered 0 and exactly one row is below 3, else 2;
            // {0} gives 1, {0, 1} gives 2. Other types: 3 if every existing microplot number is
            // below 3, else 4; {1, 2} gives 3, {3} gives 4.
            rangeMicroPlotVm.Number = Transect.TransectType == "R"
            ? (Collection.Any(ss => ss.Number == 0) && Collection.Count(ss => ss.Number < 3) == 1 ? 1 : 2)
            : (Collection.All(ss => ss.MicroPlot.Number < 3) ? 3 : 4);
            // Inserted at the grid's index, not appended.
            RangeMeasurement.RangeMicroPlots.Insert(index, rangeMicroPlotVm.MicroPlot);
            base.OnItemAdded(index, rangeMicroPlotVm);
        }
    }
}
