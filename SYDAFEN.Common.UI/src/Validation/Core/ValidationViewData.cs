/*
 * Base validation data for a view, looked up by validation id; both lookups return null here.
 */
using System.Collections.Generic;

namespace SYDAFEN.Common.UI.Validation.Core
{
    public class ValidationViewData : IValidationViewData
    {
        public IEnumerable<string> ControlTags(string validationId)
        {
            return null;
        }

        public string ViewName(string validationId)
        {
            return null;
        }
    }
}
