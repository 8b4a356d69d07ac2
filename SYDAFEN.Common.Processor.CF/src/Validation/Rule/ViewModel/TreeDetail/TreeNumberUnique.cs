/*
 * Reports a tree whose number is already used by another tree in the same site visit. It searches
 * the tree view models of the plot measurement that owns this tree.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
	public class TreeNumberUnique : InstanceRule
	{
		private readonly IDomainProcessor _domainProcessor;

		public TreeNumberUnique(IDomainProcessor domainProcessor)
		{
			_domainProcessor = domainProcessor;
		}

		public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
			var treeVm = (TreeDetailVm)instance;
			var ownerReaderPlotMeasurement = _domainProcessor.PlotMeasurement(treeVm.PlotMeasurementId);
			// Placeholders and this instance itself are excluded. A null number never matches, and
			// each of two duplicates is reported when it is validated in turn.
			var result = ownerReaderPlotMeasurement.TreeDetailVms
				.Where( td => td.SiteVisitId == treeVm.SiteVisitId && ! td.IsPlaceHolder && td != treeVm )
				.Any( td => treeVm.Number != null && td.Number == treeVm.Number );

			return result ? string.Format("There 2+ trees with the same Number {0}.", treeVm.Number) : null;
		}
	}
}
