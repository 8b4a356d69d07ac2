/*
 * Ties RangeMicroPlotVm items to the RangeMicroPlot children of a RangeMeasurement through the
 * ViewModelChildCollection base, which the second constructor gives the parent, the items and the
 * name "RangeMicroPlots".
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Core;
using System.Collections.Generic;

namespace SYDAFEN.Common.ViewModel.Model.Ecology
{
    public class RangeMicroPlotVmCollection : ViewModelChildCollection<RangeMeasurement, RangeMicroPlot,
        IIdSelfTrackingCollection<RangeMicroPlot>, RangeMicroPlotVm>
    {
        public RangeMicroPlotVmCollection()
        {
        }

        public RangeMicroPlotVmCollection(RangeMeasurement rangeMeasurement, IEnumerable<RangeMicroPlotVm> rangeMicroPlotVms)
            : base(rangeMeasurement, rangeMicroPlotVms, "RangeMicroPlots")
        {
        }
    }
}
