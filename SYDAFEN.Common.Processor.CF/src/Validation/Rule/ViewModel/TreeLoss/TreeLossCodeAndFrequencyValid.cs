using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
    /// <summary>
    /// Loss codes SNG, DTP and BTP have to carry a frequency of exactly 1. Other codes and a null
    /// code pass.
    /// </summary>
    public class TreeLossCodeAndFrequencyValid : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var lossIndicator = (TreeLossIndicatorVm)instance;

            // Wrapping the comma list and the code in commas makes Contains match whole codes
            // only, so fragments such as "TP" or "NG,D" and an empty code do not match.
            string msg = lossIndicator.Code != null && ",SNG,DTP,BTP,".Contains("," + lossIndicator.Code + ",") && lossIndicator.Frequency != 1 ? string.Format("{0} frequency must be 1.", lossIndicator.Code) : null;

            return (RuleResult)msg;
        }
    }
}
