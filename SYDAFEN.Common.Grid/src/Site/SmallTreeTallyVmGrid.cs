/*
 * After each row of small-tree tallies is added, changed or deleted, passes the assigned
 * PlotMeasurement's MeasurementStatus, with its current value, to SetDirty. The base handling
 * always runs first, so the tally change is recorded before the measurement is touched.
 */
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Extensions;
using System.Windows.Forms;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Grid.Site
{
    public class SmallTreeTallyVmGrid : SelfTrackingGridView<SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SmallTreeGridVm>, SmallTreeGridVm>
    {
        /// <summary>
        /// Must be assigned before any row changes, because every add, change and delete
        /// dereferences it.
        /// </summary>
        public SYDAFEN.Common.Domain.Data.PlotMeasurement PlotMeasurement {get; set;}

        protected override void OnItemAdded(int index,  SmallTreeGridVm item)
        {
            base.OnItemAdded(index, item);

            PlotMeasurement.SetDirty(nameof(PlotMeasurement.MeasurementStatus), PlotMeasurement.MeasurementStatus);
        }

        protected override void OnItemChanged(int index,  SmallTreeGridVm item)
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
