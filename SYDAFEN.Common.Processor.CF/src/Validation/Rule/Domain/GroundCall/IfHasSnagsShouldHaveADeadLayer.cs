/*
 * Warns when a calibration call has a dead stems per hectare value but none of its ocular layers
 * has code "D"; a call with a value and no layers at all also gets the warning.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall {
  public class IfHasSnagsShouldHaveADeadLayer : InstanceRule {
    public override RuleResult Validate( ValidationData validation, ISelfTracking instance ) {
      var call = (CalibrationCall)instance;
      string message = ( call.DeadStemsPerHectare.HasValue && call.OcularLayers.All( layer => layer.Code != "D" ) )
                           ? "Have Dead Stems count but no dead layer."
                           : null;
      return message;
    }
  }
}
