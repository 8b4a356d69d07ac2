/*
 * Flags a calibration call that records dead stems per hectare but lists no ocular layer with code
 * "D"; an empty ocular layer list is also flagged, since All is true for no items.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class IfHasSnagsShouldHaveADeadLayer : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var call = (CalibrationCall) instance;
            if (call.DeadStemsPerHectare != null)
                if (call.OcularLayers.All(layer => layer.Code != "D"))
                    return "Have Dead Stems count but no dead layer.";
            return null;
        }
    }
}
