/*
 * Implements IValidationViewData with lookups that return null for every id. The
 * ValidationViewInfo subclass adds a Type that is set in its constructor.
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

    public class ValidationViewInfo : ValidationViewData
    {
        /// <summary>
        /// Type also has a public setter, so it can be replaced after construction.
        /// </summary>
        public ValidationViewInfo(System.Type type)
        {
            Type = type;
        }

        public System.Type Type { get; set; }
    }
}
