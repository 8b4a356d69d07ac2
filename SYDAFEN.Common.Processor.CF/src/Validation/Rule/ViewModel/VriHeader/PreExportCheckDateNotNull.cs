/*
 * Reports a missing date, naming the field from the first entry of data.Properties, as in "X is
 * missing.". When no property names are supplied, the message keeps its initial value.
 */
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using System;
using System.Linq;
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.VriHeader
{
    public class PreExportCheckDateNotNull : PropertyRule
    {
        public override RuleResult Validate(ValidationData data, object instance, object value)
        {
            // The value must be a DateTime or null.
            var date = (DateTime?)value;
            var checkedProperty = string.Empty;

            if (data.Properties != null && data.Properties.Count > 0)
            {
                checkedProperty = date == null ?
                    data.Properties.First() + " is missing."
                    : null;
            }

            return checkedProperty;
        }
    }
}
