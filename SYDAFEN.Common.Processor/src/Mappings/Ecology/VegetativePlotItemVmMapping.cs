/*
 * Registers one converter from a VegetativePlotItem to a VegetativePlotItemVm that hands the item
 * itself to the view model, with no mapping back.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using System;
using System.Collections.Generic;


namespace SYDAFEN.Common.Processor.Mappings.Ecology
{
    public class VegetativePlotItemVmMapping : ObjectMapping
    {
        #region IMapper

        public override IDictionary<MapKey, Converter> Mappings =>
            new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {new MapKey(typeof(VegetativePlotItem), typeof(VegetativePlotItemVm)), DomainToViewModel}
            };

        #endregion

        #region Mapper

        public void DomainToViewModel(object domain, object viewModel)
        {
            VegetativePlotItem d = (VegetativePlotItem)domain;
            VegetativePlotItemVm v = (VegetativePlotItemVm)viewModel;

            v.VegetativePlotItem = d;

            // Runs after the assignment, so the reset happens with VegetativePlotItem already set.
            v.ResetTracking();
        }

        #endregion
    }
}
