/*
 * Shows the vegetative plot item view models of one plot measurement. Each added view model gets a
 * new VegetativePlotItem carrying the measurement's Id, and that item is inserted into the
 * measurement's VegetativePlotItems at the grid's index. A placeholder measurement is marked new
 * when an item is added. Sequence numbers are rewritten from 1 in collection order after every add
 * and delete.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Mobile.Grid.Core;


namespace SYDAFEN.Common.Grid.Ecology
{
    public class VegetativePlotItemVmGrid : SelfTrackingGridView<VegetativePlotItemVmCollection, VegetativePlotItemVm>
    {
        #region Public Properties

        public PlotMeasurement PlotMeasurement { get; set; }

        #endregion

        #region Public Methods

        protected override void OnItemAdded(int index, VegetativePlotItemVm vegetativePlotItemVm)
        {
            if (PlotMeasurement.IsPlaceHolder)
                PlotMeasurement.IsNew = true;

            vegetativePlotItemVm.VegetativePlotItem = new VegetativePlotItem
                
                {
                    PlotMeasurementId = PlotMeasurement.Id
                };
            PlotMeasurement.VegetativePlotItems.Insert(index, vegetativePlotItemVm.VegetativePlotItem);
            Renumber();
            base.OnItemAdded(index, vegetativePlotItemVm);
        }

        protected override void OnItemDeleted(int index)
        {
            base.OnItemDeleted(index);
            Renumber();
        }

        private void Renumber()
        {
            var i = 1;
            // The captured counter rises once per item, so four items get 1, 2, 3 and 4 in
            // collection order.
            Collection.ForEach(item => item.SequenceNumber = i++);
        }

        #endregion

    }
}
