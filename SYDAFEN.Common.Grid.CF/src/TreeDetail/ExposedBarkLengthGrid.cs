/*
 * Lets the user enter exposed bark lengths for the current tree and keeps the tree's
 * RemainingBarkPercent and TotalExposedBark in step with them. After each cell change the sum of
 * lengths is compared with the tree's diameter. A sum over the diameter marks the cell in error
 * and blocks new rows. Otherwise the tree's values are recalculated and the cell colour is
 * restored.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Utility.Containers;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Domain.ViewModel.Utility;

namespace SYDAFEN.Common.Grid.TreeDetail
{
    public class ExposedBarkLengthGrid : MetadataGridView<NotifiableCollection<ExposedBarkLength>, ExposedBarkLength>
    {
        private TreeDetailVm _currentTree;

        public TreeDetailVm CurrentTree
        {
            // Resolved lazily from the global tree detail on first use and then cached for the
            // grid's lifetime.
            get { return _currentTree ?? (_currentTree = Injector.Resolve<IGlobal>().TreeDetail); }
        }

        public float TotalExposedBark
        {
            get
            {
                // Null lengths are skipped. A nullable Sum returns 0, not null, for an empty
                // collection, so the Value read below succeeds.
                var value = Collection.Where(val => val.Value != null).Sum(val=>val.Value);
                return value.Value;
            }
        }

        private void CalculateRemainingBarkPercent()
        {
            try
            {
                var totalExposedBark = TotalExposedBark;

                // Example: a total of 12 on a 40 diameter gives 12 / 40 * 100 = 30, so
                // RemainingBarkPercent is 70. Any exception, such as a null Diameter here, is
                // swallowed and leaves both tree values unchanged.
                CurrentTree.RemainingBarkPercent = 100 - ((totalExposedBark/CurrentTree.Diameter.Value)*100).RoundedInteger();
                CurrentTree.TotalExposedBark = totalExposedBark;
            }
            catch (Exception)
            {
            }
        }

        protected override void OnCellValueChanged(object sender, Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(sender, e);
            var totalExposedBark = TotalExposedBark;

            // When Diameter is null, the lifted comparison is false, so the else branch runs.
            if (totalExposedBark > CurrentTree.Diameter && CurrentTree.Diameter != null && CurrentCell != null)
            {
                ToolTip.Set("The entry causes the sum to exceed the tree's diameter!", Domain.Enum.ErrorType.Error, true);
                CurrentCell.Style.BackColor = Theme.ErrorBackColor;
                AllowUserToAddRows = false;
                Invalidate();
            }
            else
            {
                CalculateRemainingBarkPercent();
                // Colour and row adding are restored only when the cell's colour differs from the
                // theme colour.
                if (CurrentCell != null && CurrentCell.Style.BackColor != Theme.BackColor)
                {
                    AllowUserToAddRows = true;
                    CurrentCell.Style.BackColor = RowBackColor(CurrentCell.RowIndex);
                    Invalidate();
                }
            }
        }

        protected override void OnItemDeleted(int index)
        {
            base.OnItemDeleted(index);
            // Deleting recalculates the values but does not recheck the sum against the diameter
            // or reset any error colour.
            CalculateRemainingBarkPercent();
        }
    }
}
