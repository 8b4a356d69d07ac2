/*
 * Builds a lookup once, at construction, from each validation id to the resolved
 * IValidationFormatter that declares it. Callers can check IsRegistered before they use the
 * indexer.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Processor.Validation.Formatting;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.UI.Validation.Formatter
{
    public class ValidationFormatterProvider : IValidationFormatterProvider
    {
        private readonly IDictionary<string, IValidationFormatter> _validationFormatters;

        public ValidationFormatterProvider()
        {
            var formatters = Injector.ResolveAll<IValidationFormatter>();

            _validationFormatters = new Dictionary<string, IValidationFormatter>();

            formatters.ForEach(formatter =>
                                   {
                                       // If two formatters declare the same id, Add throws and
                                       // construction fails. Ids are matched case-sensitively by
                                       // the default string comparer.
                                       formatter.ValidationIds.ForEach(validationId => _validationFormatters.Add(validationId, formatter));
                                   });
        }

        public bool IsRegistered(string validationId)
        {
            return _validationFormatters.ContainsKey(validationId);
        }

        public IValidationFormatter this[string validationId]
        {
            get
            {
                // An unregistered id throws KeyNotFoundException.
                return _validationFormatters[validationId];
            }
        }
    }
}
