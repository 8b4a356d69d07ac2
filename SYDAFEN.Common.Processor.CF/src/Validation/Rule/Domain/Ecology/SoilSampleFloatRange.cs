/*
 * Range-checks a float property of a soil sample with FloatRange, except that samples whose Method
 * is "F" skip the check and get a null result.
 */
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using System.Linq.Expressions;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public class SoilSampleFloatRange : FloatRange
    {
        #region Constructors
        public SoilSampleFloatRange(float min, float max, string name) : base(min, max, name)
        { }

        #endregion

        #region Methods

        public override RuleResult Validate(ValidationData validation, object instance, object property)
        {
            // The instance must be a SoilSample, or this cast throws.
            var soilSample = ((SoilSample)instance);
            // Any method other than exactly "F", including null, goes through the normal min/max
            // check with unchanged arguments.
            var ruleResult = soilSample.Method == "F" ? null : base.Validate(validation, instance, property);
            return ruleResult;
        }

        #endregion
    }
}
