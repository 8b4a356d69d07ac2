/*
 * Validates a string property against the values of a named lookup in ILookupCache. A value must
 * be non-blank and at most 10 characters. If the lookup's view metadata is a CodeViewMetadata, the
 * value must also not be in its Excludes list, unless IncludeExcludedCodes is set. Any value in
 * StringConstants.UndefinedStrings is accepted without a lookup. NullableCodeValid wraps this to
 * let null or empty input pass.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.LookUp;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Strings;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.Code
{
    public class CodeValid : PropertyRule
    {
        private string _lookupDescription;

        protected CodeValid() { }

        /// <summary>
        /// See <see cref="SmallCodeValid"/> for better performance when working with small code values. Deviate from this based on wisdom.
        /// </summary>
        public CodeValid(string lookupSource) => LookupSource = lookupSource;

        /// <summary>
        /// Allows clients to override Lookup description to be a something more user friendly.
        /// </summary>
        public CodeValid(string lookupSource, string lookupDescription)
        {
            LookupSource = lookupSource;
            LookupDescription = lookupDescription;
        }
        /// <summary>
        /// Falls back to the lookup source name split into words when no description was supplied,
        /// so messages always name the list.
        /// </summary>
        protected string LookupDescription
        {
            get => _lookupDescription ?? LookupSource.BlankSeparated();
            private set => _lookupDescription = value;
        }

        /// <summary>
        /// When true, a code found in the lookup is accepted even if the view metadata lists it
        /// under Excludes.
        /// </summary>
        public bool IncludeExcludedCodes { get; set; }
        protected string LookupSource { get; set; }

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            string message = null;
            var code = (string)property;

            if (code != null)
            {
                // The empty string reaches here, not the null branch, so "" is reported as an
                // invalid code instead of as missing. An 11-character value fails before any
                // lookup.
                bool isValid = !code.IsNullOrWhiteSpace() &&
                    code.Length <= 10;

                // A code equal to any undefined string skips the lookup entirely and keeps isValid
                // true.
                if (isValid && StringConstants.UndefinedStrings.All(ignore => ignore != code))
                {
                    // The lookup values are fetched and copied into a new list on every call,
                    // since nothing is cached here.
                    isValid = Injector.Resolve<ILookupCache>().Values(LookupSource).ToList().Contains(code);
                    if (isValid && !IncludeExcludedCodes)
                    {
                        var vmp = Injector.Resolve<IViewMetadataProvider>();
                        // Exclusions apply only if the lookup source is registered with the view
                        // metadata provider and resolves to CodeViewMetadata with a non-null
                        // Excludes.
                        if (vmp.IsRegistered(LookupSource) && vmp[LookupSource] is CodeViewMetadata viewMetadata && viewMetadata.Excludes != null)
                        {
                            isValid = viewMetadata.Excludes.All(exclude => exclude != code);
                        }
                    }
                }

                message = isValid ? null : $"\"{code}\" is not a valid code for {LookupDescription}.";
            }
            else
            {
                message = $"{LookupDescription} must be entered.";
            }
            return message;
        }
    }

    /// <summary>
    /// Treats both null and "" as valid. Any other value, including whitespace, goes through the
    /// full CodeValid check.
    /// </summary>
    public class NullableCodeValid : CodeValid
    {
        public NullableCodeValid(string lookupSource) : base(lookupSource) {}

        public override RuleResult Validate(ValidationData data, object instance, object property) =>
            string.IsNullOrEmpty(property as string) ? null : base.Validate(data, instance, property);
    }
}
