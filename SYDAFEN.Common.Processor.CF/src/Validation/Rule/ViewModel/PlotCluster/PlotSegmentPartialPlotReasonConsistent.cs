/*
 * Checks a plot cluster's PlotSegment against its PartialPlotReason: HALF or QTR plots may not use
 * NORM, and FULL plots must use it. Center plots are skipped when the site purpose has no center
 * tree plot, and plots whose MeasurementStatus is NOC are not checked.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
	public class PlotSegmentPartialPlotReasonConsistent : InstanceRule
	{
		readonly IDataGlobal _dataGlobal;

		public PlotSegmentPartialPlotReasonConsistent(IDataGlobal dataGlobal)
		{
			_dataGlobal = dataGlobal;
		}

		public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
			var plot = (PlotClusterVm)instance;

            if ((plot.Category == PlotCategory.Center) && !_dataGlobal.SitePurpose.HasCenterTreePlot())
            {
                return null;
            }

			string message = null;
			if (plot.MeasurementStatus != "NOC")
			{
				if (plot.PartialPlotReason == "NORM")
				{
					// With NORM, any segment other than HALF or QTR passes.
					if (plot.PlotSegment == "HALF" || plot.PlotSegment == "QTR")
					{
                        message = plot.PlotSegment + " plot cannot have NORM Partial Plot Reason.";
					}
				}
				else if (plot.PlotSegment == "FULL")
				{
					// Any reason other than NORM, including null, fails only on a FULL plot.
					message = "FULL plot requires NORM Partial Plot Reason.";
				}
			}

			return message;
		}
	}
}
