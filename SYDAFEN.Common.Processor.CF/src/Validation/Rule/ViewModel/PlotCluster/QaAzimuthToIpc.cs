/*
 * Compares the reference point to IPC azimuth with the value from the previous site visit. That
 * previous record is fetched through IDomainProcessor using the previous visit id from IGlobal,
 * and it is loaded before the current azimuth is checked.
 */
#region
using System;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Data;
#endregion

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    //BR11.
	public class QaAzimuthToIpc : InstanceRule
	{
		private readonly IDomainProcessor _domainProcessor;
		private readonly IGlobal _global;

		public QaAzimuthToIpc(IGlobal global, IDomainProcessor domainProcessor)
		{
			_global = global;
			_domainProcessor = domainProcessor;
		}

		public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
			string message = null;
			var siteVm = (SiteNavigationVm)instance;

			var previous =
				_domainProcessor.GetSiteNavigationVm(_global.GetSiteVisitId(SiteVisitSequence.Previous).Value);

			if (siteVm.ReferencePointToIpcAzimuth is not null)
			{
				// Flags when the previous azimuth is missing or the two differ by 3 or more: 120
				// against 122 passes, and 120 against 123 fails. A null current azimuth never
				// produces a message.
				if (previous.ReferencePointToIpcAzimuth is null
					|| Math.Abs(siteVm.ReferencePointToIpcAzimuth.Value - previous.ReferencePointToIpcAzimuth.Value) >= 3)
				{
					message = "1.0 Azimuth from Reference point to IPC is out of spec";
				}
			}
			return new RuleResult(message, 1f);
		}
	}
}
