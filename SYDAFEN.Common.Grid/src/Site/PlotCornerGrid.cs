/*
 * Manages a tracked grid of plot corners. Each added corner is linked to PlotClusterVm.Id and
 * given a Number, and every add or delete renumbers all corners from 1 in list order.
 */
using SYDAFEN.BaseStation.Grid.Core;
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.ViewModel.Model.Site;
using System.Linq;

namespace SYDAFEN.Common.Grid.Site
{
    public class PlotCornerGrid : SelfTrackingGridView<SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<PlotCorner>, PlotCorner>
    {
        public PlotClusterVm PlotClusterVm{ get; set; }

        protected override void OnItemAdded(int index, PlotCorner item)
        {
            item.PlotMeasurementId = PlotClusterVm.Id;

            // A missing Number becomes one above the current maximum, or 1 for an empty list; this
            // is provisional, since RenumberCorners rewrites every Number. PlotClusterVm must be
            // set before rows are added.
            if (item.Number == null) item.Number = Collection.Any() ? Collection.Max(pc => pc.Number) + 1 : 1;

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
            // Renumbering is posted with BeginInvoke, so it runs after the current add or delete
            // handling returns.
            BeginInvoke(new System.Action(() =>
            {
                int number = 0;

                Collection.ForEach(pc => pc.Number = ++number);
            }));
        }
    }
}
