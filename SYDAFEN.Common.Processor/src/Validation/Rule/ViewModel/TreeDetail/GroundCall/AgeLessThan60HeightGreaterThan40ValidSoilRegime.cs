/*
 * Warns when a tree under 60 in total age and over 40 in total height sits on a soil nutrient
 * regime of A or B. The regime is read from the global calibration call, not from the tree.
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
    public class AgeLessThan60HeightGreaterThan40ValidSoilRegime : InstanceRule
    {
        private readonly IGlobal _global;

        public AgeLessThan60HeightGreaterThan40ValidSoilRegime(IGlobal global)
        {
            _global=global;
        }
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            TreeDetailVm tree=(TreeDetailVm )instance;
            CalibrationCall cc = _global.CalibrationCall;
            // Both bounds are strict: age 59, height 41 and regime B yields the message, while age
            // 60, height 40, or a null value in any of the three fields yields null.
            return tree.TotalAge !=null && tree.TotalAge.Value < 60 
                && tree.TotalHeight!=null && tree.TotalHeight.Value > 40f 
                && cc.SoilNutrientRegime !=null && (cc.SoilNutrientRegime=="A" ||  cc.SoilNutrientRegime =="B")?
                "Unlikely Soil Nutrient Regime A or B Age & Height combination.":null;
        }
    }

    
}
