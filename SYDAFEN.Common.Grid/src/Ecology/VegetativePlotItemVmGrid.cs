/*
 * Edits a plot measurement's vegetative plot items through view-model rows. Each added row gets a
 * new VegetativePlotItem tied to PlotMeasurement, which is inserted at the same index in the
 * measurement's VegetativePlotItems. Adding and deleting both renumber SequenceNumber as 1..n in
 * collection order. PlotMeasurement must be set before any row is added.
 */
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ViewModel.Model.Ecology;

namespace SYDAFEN.Common.Grid.Ecology
{
    public class VegetativePlotItemVmGrid : SelfTrackingGridView<VegetativePlotItemVmCollection, VegetativePlotItemVm>
    {
        #region Public Properties

        public PlotMeasurement PlotMeasurement { get; set; }

        #endregion Public Properties

        #region Public Methods

        protected override void OnItemAdded(int index, VegetativePlotItemVm vegetativePlotItemVm)
        {
            // Adding an item to a placeholder measurement flags the measurement as new.
            if (PlotMeasurement.IsPlaceHolder)
            {
                PlotMeasurement.IsNew = true;
            }
            vegetativePlotItemVm.VegetativePlotItem = new VegetativePlotItem { PlotMeasurementId = PlotMeasurement.Id };
            PlotMeasurement.VegetativePlotItems.Insert(index, vegetativePlotItemVm.VegetativePlotItem);
            Renumber();
            base.OnItemAdded(index, vegetativePlotItemVm);
        }

        protected override void OnItemDeleted(int index)
        {
            base.OnItemDeleted(index);
            Renumber();
        }

        #endregion Public Methods

        #region Private Methods

        private void Renumber()
        {
            int count = 1;
            // count++ assigns 1, 2, 3… in collection order, so three items get 1, 2 and 3.
            Collection.ForEach(item => item.SequenceNumber = count++);
        }

        #endregion Private Methods
    }
}
