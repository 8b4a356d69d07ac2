/*
 * Maps a domain collection of vegetative layer summaries onto its view model. The mapping table
 * pairs the collection type with the view model type, and the converter assigns the collection to
 * the view model and then resets the view model's change tracking.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Data.CompositeData;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Ecology;
namespace SYDAFEN.Common.Processor.Mappings.Ecology
{
    /// <summary>
    /// VegetativeLayerSummaryVm represents the veg summary table in the viewmodel.
    /// </summary>
    public class VegetativeLayerSummaryVmMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary is built on every read, and MapKeyComparer is used to compare
                // its keys.
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                    {
                        {
                            new MapKey(typeof (IdSelfTrackingCollection<VegetativeLayerSummary>),
                                typeof (VegetativeLayerSummaryVm)),
                            DomainToViewModel
                        }
                    };
            }
        }

        public void DomainToViewModel (object domain, object viewModel)
        {
            var d = (IIdSelfTrackingCollection<VegetativeLayerSummary>) domain;
            var vm = (VegetativeLayerSummaryVm) viewModel;
            // The collection is assigned by reference, so the view model and the domain share the
            // same collection instance.
            vm.Summaries = d;                    
            // Tracking is reset after the assignment, so that it is the last step applied to the
            // view model.
            vm.ResetTracking();
        }
    }

}
