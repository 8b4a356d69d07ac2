/*
 * Applies the same rule to stump tallies: once base handling for an added, changed or deleted row
 * finishes, PlotMeasurement's MeasurementStatus is passed to SetDirty with its current value.
 */
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using System.Windows.Forms;

namespace SYDAFEN.Common.Grid.Site
{
    public class StumpTallyVmGrid : SelfTrackingGridView<SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<StumpTallyVm>, StumpTallyVm>
    {
        /// <summary>
        /// Has to be set by the owner before the grid is edited, since all three overrides read it
        /// without a check.
        /// </summary>
        public SYDAFEN.Common.Domain.Data.PlotMeasurement PlotMeasurement {get; set;}

        protected override void OnItemAdded(int index,  StumpTallyVm item)
        {
            base.OnItemAdded(index, item);

            PlotMeasurement.SetDirty(nameof(PlotMeasurement.MeasurementStatus), PlotMeasurement.MeasurementStatus);
        }

        protected override void OnItemChanged(int index,  StumpTallyVm item)
        {
            base.OnItemChanged(index, item);
            
            PlotMeasurement.SetDirty(nameof(PlotMeasurement.MeasurementStatus), PlotMeasurement.MeasurementStatus);
        }

        protected override void OnItemDeleted(int index)
        {
            base.OnItemDeleted(index);
            
            PlotMeasurement.SetDirty(nameof(PlotMeasurement.MeasurementStatus), PlotMeasurement.MeasurementStatus);
        }
    }
}
