/*
 * Tracks tree loss indicator rows for one tree measurement and keeps Global.TreeLossIndicator on
 * the row being added or entered. F5 opens the Tree Details List view for Global.TreeDetail; when
 * no indicator row is bound, it maps the column the user was on to a property of that view.
 * Validation errors for the measurement itself only focus the grid.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core;

namespace SYDAFEN.Common.Grid.TreeDetail
{
    public class TreeLossIndicatorVmsGrid : SelfTrackingGridView<IdSelfTrackingCollection<TreeLossIndicatorVm>, TreeLossIndicatorVm>
    {
        public Guid TreeMeasurementId { get; set; }

        protected override bool OnF5()
        {
            // Captured before base.OnF5 runs; its column's DataPropertyName, or Code when no cell
            // was current, picks the destination property. With no current row, the last row's
            // item is used, which may be null.
            DataGridViewCell currentCell = CurrentCell;
            base.OnF5();
            Global.TreeLossIndicator = CurrentRow != null ?
                (TreeLossIndicatorVm)CurrentRow.DataBoundItem :
                (TreeLossIndicatorVm)Rows[RowCount - 1].DataBoundItem;
            ViewInfo viewInfo = DynamicView(ViewMetadataProvider.ViewType("Tree Details List"), "Tree Details List", Global.TreeDetail.Id, typeof(TreeDetailVm));

            // Only when no indicator is bound is the view pointed at a specific property, through
            // the mapping from Tree Details to Tree Details List.
            if (Global.TreeLossIndicator == null)
            {
                ViewMapping viewMapping = DynamicParent.ViewMappingProvider[new ViewMappingKey("Tree Details", "Tree Details List")];

                ControlInfo controlInfo = new ControlInfo(Name, currentCell == null ? "Code" : currentCell.OwningColumn.DataPropertyName);

                viewInfo.Property = viewMapping.DestinationControl(controlInfo).Property;
            }

            ((IViewSelector)ViewManager).Select(viewInfo);

            // F5 is reported as handled on every path that returns.
            return true;
        }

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
            // Rows without a bound item leave the previous indicator in Global.
            if (treeLossIndicatorVm != null) Global.TreeLossIndicator = treeLossIndicatorVm;
        }

        protected override void SelectCell( string property,  Guid? instanceId,  ValidationResult validationResult)
        {
            base.SelectCell(property, instanceId, validationResult);

            // With no instance, the first row of the column named by property becomes the selected
            // current cell.
            if (instanceId == null)
            {
                CurrentCell = this[property, 0];
                CurrentCell.Selected = true;
            }
        }

        public override void SelectValidationError( ValidationResult validationResult)
        {
            if (validationResult.InstanceId == TreeMeasurementId)
            {
                Focus();
            }
            else base.SelectValidationError(validationResult);
        }
    }
}
