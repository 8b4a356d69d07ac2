/*
 * Code lookup check for soil samples that is skipped when the sample's method is "F". The
 * constructors pass the lookup source, and optionally a description, straight to CodeValid.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public class SoilSampleCodeValid : CodeValid
    {
        public SoilSampleCodeValid(string lookupSource) : base(lookupSource)
        {
        }

        public SoilSampleCodeValid(string lookupSource, string lookupDescription) : base(lookupSource, lookupDescription)
        {
        }

        #region IRule

        public override RuleResult Validate(ValidationData validation, object instance, object property)
        {
            var soilSample = (SoilSample) instance;

            // For any other method, the base check runs unchanged with the same arguments.
            return soilSample.Method == "F" ? null : base.Validate(validation, instance, property);
        }

        #endregion
    }
}
