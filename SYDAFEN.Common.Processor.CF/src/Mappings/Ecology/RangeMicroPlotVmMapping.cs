/*
 * Maps a RangeMicroPlot domain object onto a RangeMicroPlotVm view model: the view model takes the
 * domain object as its MicroPlot, then its tracking is reset.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.ViewModel.Model.Ecology;

namespace SYDAFEN.Common.Processor.Mappings.Ecology
{
    public class RangeMicroPlotVmMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary is built on each read, with keys compared through
                // MapKeyComparer.
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(RangeMicroPlot), typeof(RangeMicroPlotVm)), DomainToViewModel }
                };
            }
        }

        #region Members

        public void DomainToViewModel(object domain, object viewModel)
        {
            // Both casts throw InvalidCastException if the arguments do not match the registered
            // type pair.
            RangeMicroPlot domainEntity = (RangeMicroPlot)domain;
            RangeMicroPlotVm viewModelEntity = (RangeMicroPlotVm)viewModel;
            viewModelEntity.MicroPlot = domainEntity;
            // Runs after the MicroPlot assignment, so any tracking it clears covers that
            // assignment too.
            viewModelEntity.ResetTracking();
        }
        #endregion
    }
}
