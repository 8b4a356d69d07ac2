/*
 * Property rule that reports a missing date under the first property name held in the validation
 * data.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;
using System;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.VriHeader
{
    public class PreExportCheckDateNotNull : PropertyRule
    {
        public override RuleResult Validate(ValidationData data, object instance, object value)
        {
            var date = (DateTime?)value;
            var message = string.Empty;
            // Without property names the empty string is returned; with a single name X and a null
            // date the message is "X is missing."
            if (data.Properties != null && data.Properties.Count > 0)
            {
                message = date.HasValue == false ? data.Properties.First() + " is missing." : null;
            }

            return message;
        }
    }
}
