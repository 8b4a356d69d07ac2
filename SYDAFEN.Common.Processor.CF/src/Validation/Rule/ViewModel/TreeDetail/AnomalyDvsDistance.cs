/*
 * Checks the distance of a tree marked with measurement anomaly "D" against the radius of a
 * circular plot. The tree needs both diameter and distance, and the PlotCondition measurement must
 * have shape "CI". The diameter threshold selects either the small-tree subplot radius or the full
 * plot radius, and the tree must not be inside it.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
	public class AnomalyDvsDistance : InstanceRule
	{
		private readonly IDataGlobal _dataGlobal;
		private readonly IGlobal _global;

		public AnomalyDvsDistance(IDataGlobal dg, IGlobal g)
		{
			_dataGlobal = dg;
			_global = g;
		}

		public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
			var treeVm = (TreeDetailVm) instance;
	    	if( treeVm.MeasurementAnomaly != "D" )
			{
				return null;
			}
			if( treeVm.Diameter != null && treeVm.Distance != null )
			{
				var plotMeasurement = _global.PlotMeasurement(PlotMeasurementType.PlotCondition);
				if( plotMeasurement.PlotShape != "CI" )
				{
					return null;
				}
				// The threshold is 4 for a PSP purpose and 9 otherwise. A diameter of 7 therefore
				// uses the subplot radius outside PSP and the plot radius inside it.
				var maxSize = _global.SiteVisit.SitePurpose.IsPsp() ? 4f : 9f;

			    float? radius = (float)treeVm.Diameter < maxSize ? plotMeasurement.SmallTreeSubplotRadius : plotMeasurement.PlotRadius;

				// If the chosen radius is null, the comparison is false and nothing is reported.
				// With a radius of 5, a distance of 4 fails and a distance of 5 passes.
				return (float)treeVm.Distance < radius ? string.Format( "Dropped tree must be beyond {0}m radius for the DBH", radius ) : null;
			}
			return null;
		}
	}
}
