/*
 * Requires a face or center target for any distance entered on a tree, but only when the tree plot
 * is variable radius. The plot cluster is looked up on the first read of IsVariablePlot and kept
 * in _treePlot. A site-visit change clears it, so the next validation looks it up again for the
 * new visit.
 */
using System;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
	public class VpDistanceNeedsTarget : InstanceRule
	{
		private readonly IGlobal _global;
		/// <summary>
		/// Cached plot cluster; it is null until first use and again after each site-visit change.
		/// </summary>
		private PlotClusterVm _treePlot;

		public VpDistanceNeedsTarget(IGlobal global, ISiteVisitChanged visitChanged)
		{
			_global = global;
			// Subscribing here ties cache clearing to the event for the lifetime of this rule
			// object.
			visitChanged.Subscribe(OnSiteVisitChanged);
		}

		private void OnSiteVisitChanged(Guid? siteVisitId)
		{
			_treePlot = null;
		}

		private bool IsVariablePlot
		{
			get
			{
				if (_treePlot == null)
				{
					// Ground-call purposes use the GroundCallXnp cluster; all other purposes use
					// the available tree plot cluster.
					if (_global.SiteVisit.SitePurpose.IsGroundCall())
					{
						_treePlot = _global.GetPlotCluster(PlotCategory.GroundCallXnp);
					}
					else
					{
						_treePlot = _global.GetAvailableTreePlotCluster();
					}
				}
				return _treePlot.IsVariableRadius;
			}
		}

		public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
			// On a fixed-radius plot every tree passes, without reading the instance.
			if( !IsVariablePlot )
			{
				return null;
			}

			var treeVm = instance as TreeDetailVm;
			// A distance with a null or empty target fails; a tree with no distance passes
			// whatever its target.
			return treeVm.Distance.HasValue && treeVm.DistanceTarget.IsNullOrEmpty() ? "Need Face/Center for Distance." : null;
		}
	}
}
