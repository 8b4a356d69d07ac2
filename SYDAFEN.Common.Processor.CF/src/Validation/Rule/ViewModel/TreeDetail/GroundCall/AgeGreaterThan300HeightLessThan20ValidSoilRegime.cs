/*
 * Warns when a tree's age and height look unlikely for the soil nutrient regime recorded on the
 * global calibration call, which is read anew on each Validate call.
 */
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
            _global = global;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;
            var cc = _global.CalibrationCall;
            // Every part must hold: age strictly above 300, height below 20 and regime exactly "D"
            // or "E". For example, age 320, height 15 and regime "E" give the message, while age
            // 300 passes.
            return (treeDetail.TotalAge != null && treeDetail.TotalAge > 300 &&
                    treeDetail.TotalHeight != null &&
                    treeDetail.TotalHeight < 20F &&
                    cc.SoilNutrientRegime != null &&
                    (cc.SoilNutrientRegime == "D" || cc.SoilNutrientRegime == "E"))
                       ? "Unlikely Soil Nutrient Regime D or E Age & Height combination."
                       : null;
        }
    }
}
