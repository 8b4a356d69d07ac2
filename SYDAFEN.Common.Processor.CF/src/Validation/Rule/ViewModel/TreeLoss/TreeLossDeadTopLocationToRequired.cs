/*
 * Requires a DTP loss entry to have a LocationTo value.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
    public class TreeLossDeadTopLocationToRequired : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var lossVM = (TreeLossIndicatorVm)instance;
	        // IGlobal is resolved from the injector on every validation call.
	        var global = Injector.Resolve<IGlobal>();

	        // Single throws when no tree detail, or more than one, has this measurement id.
	        var td = global.TreeDetails.Single(t => t.Id == lossVM.TreeMeasurementId);

			// A null LocationTo and one that EqualsZero treats as zero both count as missing.
			return lossVM.Code == "DTP" && (lossVM.LocationTo == null || lossVM.LocationTo.Value.EqualsZero()) ?
				"Loss DTP is missing the location To value." :
				null;
        }
    }
}
