/*
 * Checks a string property against a named lookup and returns an error message, or null when the
 * code passes. The message names LookupDescription, which falls back to the blank-separated
 * LookupSource when no description was given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.LookUp;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.Validation.Rule.Code {
  public class CodeValid : Core.PropertyRule {
    public CodeValid( string lookupSource ) {
      LookupSource = lookupSource;
    }

    public CodeValid( string lookupSource, string lookupDescription ) {
      LookupSource = lookupSource;
      LookupDescription = lookupDescription;
    }

    protected CodeValid() {
    }

    public bool IncludeExcludedCodes { get; set; }

    protected string LookupDescription {
      get { return _lookupDescription ?? LookupSource.BlankSeparated( false ); }
      private set { _lookupDescription = value; }
    }

    protected string LookupSource { get; set; }

    public override Core.RuleResult Validate( ValidationData data, object instance, object property ) {
      string message = null;
      var code = (string)property;
      // A null code yields "... must be entered.". Whitespace, or more than 10 characters, is
      // rejected before any lookup; for example, an 11-character code fails.
      if ( code != null ) {
        bool isValid = ( !code.IsNullOrWhiteSpace() && code.Length <= 10 );
        if ( isValid ) {
          string[] undefinedValues = StringConstants.UndefinedStrings;
          // A value listed in StringConstants.UndefinedStrings passes without consulting the
          // lookup.
          if ( undefinedValues.All( ignore => ignore != code ) ) {
            // The lookup values are resolved and copied to a new list on every call; nothing is
            // cached between calls.
            List<string> codes = Injector.Resolve<ILookupCache>().Values( LookupSource ).ToList();
            isValid = codes.Contains( code );
            // Unless IncludeExcludedCodes is set, a code present in the lookup still fails when a
            // CodeViewMetadata registered under LookupSource lists it in Excludes.
            if ( isValid && !IncludeExcludedCodes ) {
              var provider = Injector.Resolve<IViewMetadataProvider>();
              if ( provider.IsRegistered( LookupSource ) ) {
                var metadata = provider[ LookupSource ] as CodeViewMetadata;
                if ( ( metadata != null ) && ( metadata.Excludes != null ) )
                  isValid = metadata.Excludes.All( exclude => exclude != code );
              }
            }
          }
        }
        message = isValid ? null : string.Format( "\"{0}\" is not a valid code for {1}.", code, LookupDescription );
      } else
        message = string.Format( "{0} must be entered.", LookupDescription );
      return message;
    }

    private string _lookupDescription;
  }
}
