/*
 * Registers one converter, from a RangeMicroPlot domain object to a RangeMicroPlotVm, which hands
 * the domain object to the view model whole.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.ViewModel.Model.Ecology;


namespace SYDAFEN.Common.Processor.Mappings.Ecology
{
    public class RangeMicroPlotVmMapping : ObjectMapping
    {
        #region IMapper

        /// <summary>
        /// A new dictionary is built on each read of Mappings.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings =>
            new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {new MapKey(typeof(RangeMicroPlot), typeof(RangeMicroPlotVm)), DomainToViewModel}
            };

        #endregion

        #region Mapper

        public void DomainToViewModel(object domain, object viewModel)
        {
            RangeMicroPlot d = (RangeMicroPlot)domain;
            RangeMicroPlotVm v = (RangeMicroPlotVm)viewModel;

            v.MicroPlot = d;

            // Called after the assignment, so tracking is reset with MicroPlot already set.
            v.ResetTracking();
        }

        #endregion
    }
}
