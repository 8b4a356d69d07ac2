/*
 * Shows stump tally rows and marks the owning plot measurement dirty after each add, change or
 * delete.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Grid.Core;

namespace SYDAFEN.Common.Grid.Site
{
    public class StumpTallyVmGrid : SelfTrackingGridView<IdSelfTrackingCollection<StumpTallyVm>, StumpTallyVm>
    {
        /// <summary>
        /// Must be set before rows are edited, since every handler below dereferences it.
        /// </summary>
        public PlotMeasurement PlotMeasurement { get; set; }

        protected override void OnItemAdded(int index, StumpTallyVm item)
        {
            base.OnItemAdded(index, item);
            // Passes MeasurementStatus its own value through SetDirty after base tracking, so the
            // plot counts as changed whenever a tally row changes.
            PlotMeasurement.SetDirty("MeasurementStatus", PlotMeasurement.MeasurementStatus);
        }

        protected override void OnItemChanged(int index, StumpTallyVm item)
        {
            base.OnItemChanged(index, item);
            PlotMeasurement.SetDirty("MeasurementStatus", PlotMeasurement.MeasurementStatus);
        }

        protected override void OnItemDeleted(int index)
        {
            base.OnItemDeleted(index);
            PlotMeasurement.SetDirty("MeasurementStatus", PlotMeasurement.MeasurementStatus);
        }
    }
}
