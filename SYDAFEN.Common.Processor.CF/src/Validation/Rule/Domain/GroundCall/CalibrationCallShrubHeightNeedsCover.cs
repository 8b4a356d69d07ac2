/*
 * Flags a calibration call that has a shrub height but no cover percent. For example, height 2.5
 * with a null cover returns the message, which converts to the RuleResult; every other combination
 * returns null.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
	using SYDAFEN.Common.Domain.Data;
	using SYDAFEN.Common.Domain.Validation;
	using SYDAFEN.Common.Utility.Tracking;

	public class CalibrationCallShrubHeightNeedsCover : SYDAFEN.Common.Processor.Validation.Rule.Core.InstanceRule
	{
		public override SYDAFEN.Common.Processor.Validation.Rule.Core.RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
			var cc = (CalibrationCall)instance;
			
			var error = cc.ShrubHeight.HasValue && !cc.ShrubCrownClosurePercent.HasValue ? "Shrub needs Cover%." : null;
			
			return error;
		}
	}
}
