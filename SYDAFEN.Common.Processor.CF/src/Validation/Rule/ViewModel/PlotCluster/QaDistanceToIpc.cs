/*
 * Instance rule that compares the reference-point-to-IPC distance on a site navigation view model
 * with the first site visit's value, loaded through the domain processor. The rule passes when no
 * distance is entered. It fails when an entered distance has no first-visit counterpart or does
 * not match exactly. Every result is returned as a RuleResult built with 1.
 */
using System;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;


namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
  public class QaDistanceToIpc : InstanceRule
  {
    readonly IDomainProcessor _domainProcessor;
    readonly IGlobal _global;

    /// <summary>
    /// Both dependencies are injected. The global supplies the visit id and the processor loads
    /// that visit's navigation.
    /// </summary>
    public QaDistanceToIpc(IGlobal global, IDomainProcessor domainProcessor)
    {
      _global = global;
      _domainProcessor = domainProcessor;
    }

    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
      string message = null;
      var sitenavigationvm = (SiteNavigationVm)instance;
      // Calls Value on the sequence-one visit id, so that id must be available whenever this rule
      // runs.
      var siteavigation = _domainProcessor.GetSiteNavigationVm(_global.GetSiteVisitId(SiteVisitSequence.One).Value);
#pragma warning disable 640
      // Any entered distance that differs from the first visit's distance gets the message.
      if (sitenavigationvm.ReferencePointToIpcDistance != null &&
          !(siteavigation.ReferencePointToIpcDistance != null &&
            Math.Abs(sitenavigationvm.ReferencePointToIpcDistance.Value -
              siteavigation.ReferencePointToIpcDistance.Value) <= 0))
      {
        message = "1.0 Distance from Reference point to IPC is out of spec";
      }
#pragma warning restore 640
      // A RuleResult carrying 1 is returned even when message is null.
      return new RuleResult(message, 1);
    }
  }
}
