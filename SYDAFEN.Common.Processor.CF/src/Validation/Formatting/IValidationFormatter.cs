/*
 * Contract for turning a validation message into display text, tied to the validation ids it
 * handles.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Formatting
{
    public interface IValidationFormatter
    {
        IEnumerable<string> ValidationIds { get; }

        /// <summary>
        /// Takes the list, instance and property being validated alongside the raw message and
        /// validation.
        /// </summary>
        string Format(IDisplayProvider displayProvider, IPropertiesProvider propertiesProvider, string message, BaseValidation validation, IEnumerable<ISelfTracking> list, ISelfTracking instance, object property);
    }
}
