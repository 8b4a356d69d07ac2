/*
 * Ties RangeMicroPlotVm rows to a RangeMeasurement by passing the "RangeMicroPlots" property name
 * to the base, which mirrors removals into that collection.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;
using System.Collections.Generic;
using SYDAFEN.Common.ViewModel.Model.Core;

namespace SYDAFEN.Common.ViewModel.Model.Ecology
{
    public class RangeMicroPlotVmCollection : ViewModelChildCollection<RangeMeasurement, RangeMicroPlot, IIdSelfTrackingCollection<RangeMicroPlot>, RangeMicroPlotVm>
    {
        /// <summary>
        /// A collection built this way links to no parent collection.
        /// </summary>
        public RangeMicroPlotVmCollection()
        {
        }

        public RangeMicroPlotVmCollection(RangeMeasurement rangeMeasurement, IEnumerable<RangeMicroPlotVm> rangeMicroPlotVms)
            : base(rangeMeasurement, rangeMicroPlotVms, "RangeMicroPlots")
        {
        }
    }
}
