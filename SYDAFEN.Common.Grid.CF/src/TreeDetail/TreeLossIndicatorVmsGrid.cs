using System;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Grid.Core;
using DataGridViewCellEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs;

namespace SYDAFEN.Common.Grid.TreeDetail
{
    /// <summary>
    /// Mobile copy of the desktop grid of loss indicators for one tree measurement (SYDAFEN.Common.Grid holds the
    /// desktop one, over the desktop grid); keeps Global.TreeLossIndicator pointed at the row being
    /// worked on.
    /// </summary>
    public class TreeLossIndicatorVmsGrid : SelfTrackingGridView<IdSelfTrackingCollection<TreeLossIndicatorVm>, TreeLossIndicatorVm>
    {
        public Guid TreeMeasurementId { get; set; }

        protected override void OnItemAdded(int index, TreeLossIndicatorVm treeLossIndicatorVm)
        {
            treeLossIndicatorVm.TreeMeasurementId = TreeMeasurementId;
            Global.TreeLossIndicator = treeLossIndicatorVm;
            base.OnItemAdded(index, treeLossIndicatorVm);
        }

        protected override void OnRowEnter(object sender, DataGridViewCellEventArgs e)
        {
            base.OnRowEnter(sender, e);

            TreeLossIndicatorVm treeLossIndicatorVm = (TreeLossIndicatorVm)Rows[e.RowIndex].DataBoundItem;
            if (treeLossIndicatorVm != null) Global.TreeLossIndicator = treeLossIndicatorVm;
        }
    }
}
