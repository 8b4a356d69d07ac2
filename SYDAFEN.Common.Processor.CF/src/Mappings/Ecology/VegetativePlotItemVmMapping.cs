/*
 * Maps a VegetativePlotItem domain object onto a VegetativePlotItemVm: the single mapping entry
 * pairs that type pair with DomainToViewModel, which puts the domain item on the view model and
 * then resets its tracking.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Processor.Mappings.Ecology
{
    public class VegetativePlotItemVmMapping : ObjectMapping
    {
        #region Implementation of IObjectMapping

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary is built on every get, keyed through MapKeyComparer.
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {
                        new MapKey(typeof (VegetativePlotItem), typeof (VegetativePlotItemVm)),
                        DomainToViewModel
                    }
                };
            }
        }

        #endregion

        public void DomainToViewModel(object domain, object viewModel)
        {
            // Direct casts, so any other argument types throw InvalidCastException.
            var treeDomain = (VegetativePlotItem)domain;
            var tvvm = (VegetativePlotItemVm)viewModel;

            tvvm.VegetativePlotItem = treeDomain;

            tvvm.ResetTracking();
        }
    }
}
