/*
 * Flags a RangeMeasurement whose GraminoidsCollected is true but whose GraminoidsWeight is null;
 * the message string becomes the RuleResult, and null is returned otherwise.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public class RangeMeasurementGraminoidsCollectedValid : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // A direct cast, so an instance of any other type throws InvalidCastException instead
            // of passing.
            var vm = (RangeMeasurement)instance;
            var result = vm.GraminoidsCollected.IsTrue() && vm.GraminoidsWeight == null
                             ? "Graminoids collected but missing the weight."
                             : null;
            return result;
        }
    }
}
