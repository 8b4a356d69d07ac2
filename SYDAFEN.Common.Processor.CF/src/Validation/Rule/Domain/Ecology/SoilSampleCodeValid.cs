/*
 * Validates a soil sample's code against a lookup source, except when the sample's Method is "F".
 * In that case no lookup happens and null is returned.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public class SoilSampleCodeValid : CodeValid
    {
        #region Constructors

        public SoilSampleCodeValid(string lookupSource)
            : base(lookupSource)
        { }

        public SoilSampleCodeValid(string lookupSource, string lookupDescription)
            : base(lookupSource, lookupDescription) { }

        #endregion

        #region Methods

        public override RuleResult Validate(ValidationData validation, object instance, object property)
        {
            // The cast throws InvalidCastException if instance is not a SoilSample, so this rule
            // fits only soil sample metadata.
            var soilSample = (SoilSample) instance;

            // The == comparison is ordinal, so a lowercase "f" still goes through the base lookup.
            var result = soilSample.Method == "F" ? null : base.Validate(validation, instance, property);

            return result;
        }

        #endregion
    }
}
