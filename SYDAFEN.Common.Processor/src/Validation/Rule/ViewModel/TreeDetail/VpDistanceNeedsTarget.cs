/*
 * For a variable-radius plot, requires a Face/Center distance target on any tree that has a
 * distance. The plot cluster is cached in _treePlot and cleared by the site-visit-changed
 * subscription, so the next Validate after a visit change looks it up again.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.EventAggregator.SiteVisit;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using System;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
  public class VpDistanceNeedsTarget : InstanceRule
  {
    private readonly IGlobal _global;
    private PlotClusterVm _treePlot;

    public VpDistanceNeedsTarget(IGlobal global, ISiteVisitChanged visitChanged)
    {
      _global = global;
      visitChanged.Subscribe(OnSiteVisitChanged);
    }

    private void OnSiteVisitChanged(Guid? siteVisitId) { _treePlot = null; }

    private bool IsVariablePlot
    {
      get
      {
        if (_treePlot == null)
        {
          // Ground-call site purposes use the GC-category cluster; any other purpose uses the
          // available tree plot cluster.
          _treePlot = _global.SiteVisit.SitePurpose.IsGroundCall()
            ? _global.GetPlotCluster(PlotCategory.GC) : _global.GetAvailableTreePlotCluster();
        }
        return _treePlot.IsVariableRadius;
      }
    }

    public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation, ISelfTracking instance)
    {
      if (!IsVariablePlot)
      {
        return null;
      }
      var td = instance as TreeDetailVm;
      // A target that is null or empty fails only when a distance value is present.
      return (td.Distance.HasValue && (td.DistanceTarget.IsNullOrEmpty())) ? "Need Face/Center for Distance." : null;
    }
  }
}
