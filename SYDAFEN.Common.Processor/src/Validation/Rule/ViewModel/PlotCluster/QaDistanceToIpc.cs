/*
 * Compares the ReferencePointToIpcDistance of a site navigation with the one from the previous
 * site visit, which is loaded through the domain processor. An entered distance produces the
 * out-of-spec message if it differs from the previous one or if there is no previous value to
 * compare with. A missing current distance passes.
 */
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Enumerable;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Linq;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class QaDistanceToIpc : InstanceRule
    {
        private readonly IDomainProcessor _domainProcessor;
        private readonly IGlobal _global;

        public QaDistanceToIpc(IGlobal global,
                               IDomainProcessor domainProcessor)
        {
            _global = global;
            _domainProcessor = domainProcessor;
        }

        public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation,
                                            ISelfTracking instance)
        {
            string message = null;
            SiteNavigationVm navigation = (SiteNavigationVm)instance;
            SiteNavigationVm initialNavigation =
                _domainProcessor.GetSiteNavigationVm(_global.GetSiteVisitId(SiteVisitSequence.Previous).Value);
            
            if (navigation.ReferencePointToIpcDistance.HasValue)
            {
                // Any nonzero difference fails, so 12.0 against 12.0 passes, while 12.0 against
                // 12.1 or against no previous value fails.
                if (!initialNavigation.ReferencePointToIpcDistance.HasValue ||
                    Math.Abs((navigation.ReferencePointToIpcDistance -
                              initialNavigation.ReferencePointToIpcDistance).Value) > 0)
                {
                    message = "1.0 Distance from Reference point to IPC is out of spec";
                }
            }
            // The result is built even when message is null, with 1f as its second argument.
            return new RuleResult(message, 1f);
        }
    }
}
