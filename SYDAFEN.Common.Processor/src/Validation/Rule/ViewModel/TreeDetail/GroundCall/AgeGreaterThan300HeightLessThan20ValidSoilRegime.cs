/*
 * Warns when a tree over 300 in total age and under 20 in total height sits on a soil nutrient
 * regime of D or E. The regime is read from the global calibration call, not from the tree.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.GroundCall
{
    public class AgeGreaterThan300HeightLessThan20ValidSoilRegime : InstanceRule
    {
        private readonly IGlobal _global;

        public AgeGreaterThan300HeightLessThan20ValidSoilRegime(IGlobal global)
        {
            _global=global;
        }
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            TreeDetailVm tree=(TreeDetailVm)instance;
            CalibrationCall cc = _global.CalibrationCall;
            // Example: age 350, height 15 and regime E yields the message; regime C, or a null
            // age, height or regime, yields null.
            return tree.TotalAge != null && tree.TotalAge.Value > 300
                && tree.TotalHeight != null && tree.TotalHeight.Value < 20f
                && cc.SoilNutrientRegime != null && (cc.SoilNutrientRegime == "D" || cc.SoilNutrientRegime == "E") ?
                "Unlikely Soil Nutrient Regime D or E Age & Height combination." : null;
        }
    }


}
