/*
 * Warns about an unlikely combination of tree age, tree height and the calibration call's soil
 * nutrient regime. Ages under 60 with heights over 40 are flagged only when the regime is exactly
 * "A" or "B".
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.GroundCall
{
	public class AgeLessThan60HeightGreaterThan40ValidSoilRegime : InstanceRule
	{
		private readonly IGlobal _global;

		public AgeLessThan60HeightGreaterThan40ValidSoilRegime(IGlobal global)
		{
			_global = global;
		}

		public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
			var treeVm = (TreeDetailVm) instance;
			CalibrationCall init = _global.CalibrationCall;
			// A null age or height makes its comparison false, so no warning is given. Age 45,
			// height 42 and regime "B" warn, while regime "b" does not, because Equals is
			// case-sensitive.
			string result = treeVm.TotalAge < 60 && treeVm.TotalHeight > 40 && init.SoilNutrientRegime != null && (init.SoilNutrientRegime.Equals("A") || init.SoilNutrientRegime.Equals("B"))
				? "Unlikely Soil Nutrient Regime A or B Age & Height combination."
				: null;

			return result;
		}
	}
}
