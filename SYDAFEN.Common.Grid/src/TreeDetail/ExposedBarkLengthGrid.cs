/*
 * Tracks the exposed bark lengths entered for the current tree and keeps the tree's bark totals in
 * step with them. Each cell edit or row deletion re-sums the non-null lengths. If an edit makes
 * the sum exceed the diameter, the edited cell is flagged and adding rows is blocked. Otherwise
 * the remaining bark percent and total are written back to the tree, and any error colouring is
 * cleared.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Numerics;

namespace SYDAFEN.Common.Grid.TreeDetail
{
    public class ExposedBarkLengthGrid : MetadataGridView<NotifiableCollection<ExposedBarkLength>, ExposedBarkLength>
    {
        #region Fields

        private TreeDetailVm _currentTree;

        #endregion

        #region Properties

        public TreeDetailVm CurrentTree
        {
            // Resolved from the injected global state on first access and cached, so a later
            // change to that global tree is not picked up by this grid.
            get { return _currentTree ?? (_currentTree = Injector.Resolve<IGlobal>().TreeDetail); }
        }

        public float TotalExposedBark
        {
            get
            {
                // Null entries are skipped, and an empty or all-null list sums to zero.
                return (float)Collection.Where(val => val.Value.HasValue).Sum(val => val.Value).Value;
            }
        }

        #endregion

        #region MetadataGridView Overrides

        protected override void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(sender, e);

            float totalExposedBark = TotalExposedBark;
            // A null diameter makes this comparison false, so the non-error branch runs.
            if (totalExposedBark > CurrentTree.Diameter && CurrentCell != null)
            {
                ToolTip.Set("The entry causes the sum to exceed the tree's diameter!", Domain.Enum.ErrorType.Error, true);
                CurrentCell.Style.BackColor = Processor.View.Core.Theme.ErrorBackColor;

                AllowUserToAddRows = false;
                Invalidate();
            }
            else
            {
                CalculateRemainingBarkPercent();
                // A cell whose colour differs from the theme background is treated as previously
                // flagged, so adding rows is re-allowed and the cell gets its normal row colour
                // back.
                if (CurrentCell != null && CurrentCell.Style.BackColor != Processor.View.Core.Theme.BackColor)
                {
                    AllowUserToAddRows = true;

                    CurrentCell.Style.BackColor = RowBackColor(CurrentCell.RowIndex);
                    Invalidate();
                }
            }
        }

        #endregion

        #region IDataGridView Overrides

        protected override void OnItemDeleted(int index)
        {
            base.OnItemDeleted(index);
            CalculateRemainingBarkPercent();
        }

        #endregion

        #region Methods

        private void CalculateRemainingBarkPercent()
        {
            try
            {
                float totalBark = TotalExposedBark;
                // Example: diameter 40 and bark 10 give 10/40*100 = 25, so the remaining percent
                // is 75. A null diameter throws on Value, and the catch leaves both tree values
                // unchanged.
                CurrentTree.RemainingBarkPercent = 100 - ((totalBark / CurrentTree.Diameter.Value) * 100).RoundedInteger();
                CurrentTree.TotalExposedBark = totalBark;
            }
            catch (Exception ex)
            {
                string s = ex.Message;
            }
        }

        #endregion
    }
}
