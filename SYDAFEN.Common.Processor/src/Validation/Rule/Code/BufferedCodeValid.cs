/*
 * Checks a string property against a named lookup list held in ILookupCache. Codes already
 * accepted are remembered in a per-instance newline-separated string, so repeat values skip the
 * lookup list. The full list is loaded lazily on the first cache miss and kept for the life of the
 * rule. A null or blank value yields a "must be entered" message, and an unknown code yields a
 * "not a valid code" message.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.LookUp;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Domain.LookUp;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.Code
{
    public class BufferedCodeValid : PropertyRule
    {
        /// <summary>
        /// Lazily filled by Codes; stays null until a code misses the accepted-codes cache.
        /// </summary>
        protected List<string> _codes;
        private readonly int _padLength = 4;
        /// <summary>
        /// Grows by one padded entry plus a newline for each newly accepted code. For example,
        /// after accepting "AB" and "CD" it holds "AB  \nCD  \n".
        /// </summary>
        private string _knownValidCodes = string.Empty;

        protected string _lookupName;

        private BufferedCodeValid() { }

        public BufferedCodeValid(string lookup) => _lookupName = lookup;

        /// <summary>
        /// Loads the lookup values once per instance. Later calls reuse the same list, even if the
        /// cache changes afterwards.
        /// </summary>
        protected List<string> Codes => _codes ?? (_codes = Injector.Resolve<ILookupCache>().Values(_lookupName).ToList());

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            string message = null;

            var code = (string)property;
            if (code != null && !code.IsNullOrWhiteSpace())
            {
                // Padding to four characters makes "AB" look up as "AB  ", which matches the form
                // stored on acceptance.
                var paddedCode = code.PadRight(_padLength);
                // Each cached entry ends in a newline, so only a whole entry matches; a code
                // longer than 4 characters is stored unpadded.
                bool isValid = _knownValidCodes.Split('\n').Contains(paddedCode);

                if(!isValid)
                {
                    // The membership test uses the unpadded code, so the lookup values must match
                    // the raw input exactly.
                    isValid = Codes.Contains(code);

                    if (isValid) _knownValidCodes += paddedCode + "\n";
                }

                message = isValid ? null :
                    $"\"{property}\" is not a valid code for {_lookupName.BlankSeparated()}.";
            }
            else
            {
                // Whitespace-only input takes this branch, as does null.
                message = $"{_lookupName.BlankSeparated()} must be entered.";
            }
            return message;
        }
    }
}
