/*
 * Builds a lookup from validation id to formatter once, at construction, from every
 * IValidationFormatter the injector resolves. Each formatter is registered under every id in its
 * ValidationIds, and IsRegistered lets callers test an id before they use the indexer.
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
                    formatter.ValidationIds.ForEach(validationId =>
                    {
                        // Dictionary.Add throws ArgumentException if two formatters list the same
                        // id, which makes construction fail.
                        _validationFormatters.Add(validationId, formatter);
                    });
                });
        }

        #region Implementation of IValidationFormatterProvider

        public bool IsRegistered(string validationId)
        {
            return _validationFormatters.ContainsKey(validationId);
        }

        public IValidationFormatter this[string validationId]
        {
            // Throws KeyNotFoundException for an id that was never registered.
            get { return _validationFormatters[validationId]; }
        }

        #endregion
    }
}
