/*
 * For a validation id, gives the view name and the tags of its controls.
 */
namespace SYDAFEN.Common.UI.Validation.Core
{
    using System.Collections.Generic;

    public interface IValidationViewData
    {
        IEnumerable<string> ControlTags(string validationId);

        string ViewName(string validationId);
    }
}
