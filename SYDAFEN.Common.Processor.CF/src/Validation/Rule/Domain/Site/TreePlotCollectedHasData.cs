/*
 * Checks that a collected plot cluster of one configured measurement type has tree data. Validate
 * skips clusters of another type or with a status other than COL. For the rest, it loads the tree
 * details of the initial site visit into the inherited Collection and then calls the base
 * CollectedHasData check. The details come from the plot measurements cached on Global when a
 * matching entry exists, and from the domain processor otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Coordinator;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Domain.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
	public class TreePlotCollectedHasData : CollectedHasData
	{
		private readonly IDomainProcessor _domainProcessor;
		/// <summary>
		/// This is fixed per instance, so one rule object handles exactly one measurement type.
		/// </summary>
		private readonly PlotMeasurementType _plotMeasurementType;
		private readonly IDataGlobal _dataGlobal;

		public TreePlotCollectedHasData(IGlobal global,
			IDataGlobal dataGlobal,
			IDomainProcessor domainProcessor,
			PlotMeasurementType plotMeasurementType)
			: base(global)
		{
			_domainProcessor = domainProcessor;
			_plotMeasurementType = plotMeasurementType;
			_dataGlobal = dataGlobal;
		}

		public override RuleResult Validate(ValidationData data, object instance, object value)
		{
			var result = new RuleResult();
			var plotCluster = (PlotClusterVm)instance;

			//no error for a center tree measurement when the site purpose has no center tree plot
			if (_plotMeasurementType == PlotMeasurementType.CenterTreeMeasurement && !_dataGlobal.SitePurpose.HasCenterTreePlot())
				return null;

			// A cluster of another type or status gets an empty RuleResult back, not null as in
			// the center tree case above.
			if (plotCluster.MeasurementType != _plotMeasurementType ||
				plotCluster.MeasurementStatus != "COL") return result;

			// Both dictionary levels are checked before the lookup. For ground call sites, the
			// cluster Number selects the measurement; otherwise null is passed.
			if (Global.PlotMeasurements != null && Global.PlotMeasurements.ContainsKey(plotCluster.MeasurementType) && Global.PlotMeasurements[plotCluster.MeasurementType].ContainsKey(SiteVisitSequence.Initial))
			{
				var pm = Global.PlotMeasurement(plotCluster.MeasurementType, SiteVisitSequence.Initial, _dataGlobal.SitePurpose.IsGroundCall() ? plotCluster.Number : (int?)null);
				 
				// Only details whose SiteVisitId matches the measurement's own visit are kept.
				Collection = pm.TreeDetailVms.Where(td => td.SiteVisitId == pm.SiteVisitId).ToList();
			}
			else
			{
				var pm = _domainProcessor.PlotMeasurement(_plotMeasurementType, SiteVisitSequence.Initial, plotCluster.PlotNumber, false);

				// When the domain processor returns no measurement, an empty list is used, and
				// base.Validate is still called.
				Collection = pm != null? pm.TreeDetailVms.Where(td => td.SiteVisitId == pm.SiteVisitId).ToList(): new List<TreeDetailVm>();
			}
						
			
			// Collection is reassigned on every call before this point, so it holds only the
			// current cluster's tree details.
			result = base.Validate(data, instance, value);
		 
			return result;
		} 
	}
}
