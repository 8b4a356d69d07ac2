/*
 * Turns a validation message into display text prefixed with the instance's short name and, for
 * property validations, the failing property's label. The label is the metadata Name of the first
 * validated property, or that property's raw name when the metadata type has no property of that
 * name.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Formatting
{
    public class ValidationFormatter : IValidationFormatter
    {
        public string Format(IDisplayProvider displayProvider, IPropertiesProvider propertiesProvider, string message,
            BaseValidation validation, IEnumerable<ISelfTracking> list, ISelfTracking instance, object property)
        {
            Type t = instance.GetType();
            var displayer = displayProvider[t];
            string name = displayer.ShortName(instance);
            if (validation.Type == ValidationType.Property && displayer.Metadata != null)
            {
                var info = propertiesProvider[displayer.Metadata.GetType()]
                    .Select(i => i.Property)
                    .SingleOrDefault(prop => prop.Name == validation.Properties.First());
                if (info != null)
                {
                    var meta = displayer.Metadata.GetValue<PropertyMetadata>(info);
                    // CRLF becomes a space: short name "Tree 3" with metadata Name
                    // "Crown\r\nClass" gives "Tree 3 - Crown Class - " followed by the message.
                    name = meta != null ? $"{name} - {meta.Name.Replace("\r\n"," ")}" : name;
                }
                else
                {
                    name = $"{name} - {validation.Properties.First()}";
                }
            }
            return $"{name} - {message}";
        }

        public IEnumerable<string> ValidationIds => null;
    }
}
