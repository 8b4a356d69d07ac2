using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using System;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    /// <summary>
    /// Validates that a measurement date does not lie in the future.
    /// </summary>
    internal class MeasureDateInFuture : PropertyRule
    {
        #region Methods

        /// <summary>
        /// Performs the validation of the measurement date and its possible error message.
        /// </summary>
        /// <param name="data">The validation data instance.</param>
        /// <param name="instance">The domain entity instance.</param>
        /// <param name="property">The measurement date property.</param>
        /// <returns>Returns a validation error message if validation failed; otherwise <c>NULL</c>.</returns>
        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            // The instance must implement IMeasurementDate, otherwise the cast throws. The
            // property argument is not used.
            var date = (IMeasurementDate)instance;

            string result = null;

            // A missing date passes this rule.
            if (date.MeasurementDate != null)
            {
                // Only the date parts are compared, so any time later today still passes. The
                // comparison uses the device's local DateTime.Today.
                if (date.MeasurementDate.Value.Date > DateTime.Today)
                {
                    result = "Date cannot be in the future.";
                }
            }

            return result;
        }

        #endregion
    }
}
