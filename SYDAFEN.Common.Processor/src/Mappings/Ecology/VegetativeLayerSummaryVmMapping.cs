/*
 * Registers one converter that gives a VegetativeLayerSummaryVm the summary collection itself as
 * its Summaries, with IdSelfTrackingCollection of VegetativeLayerSummary as the source type.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Ecology;


namespace SYDAFEN.Common.Processor.Mappings.Ecology
{
    public class VegetativeLayerSummaryVmMapping : ObjectMapping
    {
        #region IMapper

        public override IDictionary<MapKey, Converter> Mappings =>
            new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {new MapKey(typeof(IdSelfTrackingCollection<VegetativeLayerSummary>), typeof(VegetativeLayerSummaryVm)), DomainToViewModel}
            };

        #endregion

        #region Mapper

        public void DomainToViewModel(object domain, object viewModel)
        {
            // The collection is not copied: the view model and the caller hold the same object.
            var d = (IIdSelfTrackingCollection<VegetativeLayerSummary>)domain;
            VegetativeLayerSummaryVm v = (VegetativeLayerSummaryVm)viewModel;

            v.Summaries = d;

            // Tracking is reset after Summaries is set.
            v.ResetTracking();
        }

        #endregion
    }
}
