/*
 * Keeps a grid of plot corners for a plot measurement: each added corner gets the cluster's Id, a
 * number if it has none, and a placeholder flag, and every add or delete triggers a deferred
 * renumbering of all corners.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Grid.Site
{
    public class PlotCornerGrid : Mobile.Grid.Core.SelfTrackingGridView<IdSelfTrackingCollection<PlotCorner>, PlotCorner>
    {
        public ViewModel.Model.Site.PlotClusterVm PlotClusterVm { get; set; }

        protected override void OnItemAdded(int index, PlotCorner item)
        {
            item.PlotMeasurementId = PlotClusterVm.Id;
            if (!item.Number.HasValue)
                item.Number = Collection.Any() ? Collection.Max(pc => pc.Number) + 1 : 1;
            RenumberCorners();
            item.IsPlaceHolder = true;
            base.OnItemAdded(index, item);
        }

        protected override void OnItemDeleted(int index)
        {
            base.OnItemDeleted(index);
            RenumberCorners();
        }

        private void RenumberCorners()
        {
            // Posted through BeginInvoke, so it runs after the current add or delete handling has
            // finished.
            BeginInvoke((System.Action)(() => 
            {
                var number = 0;
                // Numbers follow collection order from 1; deleting the second of four corners
                // leaves 1, 2, 3.
                Collection.ForEach(pc => pc.Number = ++number); 
            }));
        }
    }
}
