/*
 * Compares the reference point to IPC azimuth on the record being checked with the one in the
 * navigation view model that the domain processor loads for the current site visit.
 */
using System;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class QaAzimuthToIpc : InstanceRule
    {
        private readonly IDomainProcessor _domainProcessor;
        private readonly Data.IGlobal _global;

        public QaAzimuthToIpc(Data.IGlobal global, IDomainProcessor domainProcessor)
        {
            _global = global;
            _domainProcessor = domainProcessor;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            string message = null;

            var svm = (SiteNavigationVm)instance;

            // The stored record is loaded even when the checked azimuth is empty.
            var whole = _domainProcessor.GetSiteNavigationVm(_global.GetSiteVisitId().Value);

            if (svm.ReferencePointToIpcAzimuth != null)
            {
                // The azimuth is out of spec when the stored value is missing or differs by 3 or
                // more. For example, 120 against 123 fails, and 120 against 122 passes.
                if (whole.ReferencePointToIpcAzimuth == null || (Math.Abs(svm.ReferencePointToIpcAzimuth.Value - whole.ReferencePointToIpcAzimuth.Value) >= 3))
                {
                    message = "1.0 Azimuth from Reference point to IPC is out of spec";
                }
            }

            return new RuleResult(message, 1f);
        }
    }
}
