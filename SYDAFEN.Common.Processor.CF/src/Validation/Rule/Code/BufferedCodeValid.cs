using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Processor.Validation.Rule.Code {
  /// <summary>
  /// Code check that remembers codes already found valid, so repeat codes skip the lookup list.
  /// </summary>
  public class BufferedCodeValid : Core.PropertyRule {
    protected List<string> _codes;
    protected string _lookupName;
    private readonly int _padLength = 4;
    private string _knownValidCodes = string.Empty;

    /// <summary>
    ///   Prevent parameterless instantiation.
    /// </summary>
    private BufferedCodeValid() {
    }

    public BufferedCodeValid( string lookup ) {
      _lookupName = lookup;
    }

    protected List<string> Codes {
      get {
        // The lookup list is loaded on first use and kept for the life of this rule.
        return _codes ?? (_codes = Injector.Resolve<ILookupCache>().Values( _lookupName ).ToList());
      }
    }

    public override Core.RuleResult Validate( ValidationData data, object instance, object property ) {
      string message = null;
      var code = (string)property;
      if ( code != null && !code.IsNullOrWhiteSpace() ) {
        // Valid codes are kept as one string of 4-wide padded entries, each ended by a newline,
        // e.g. "AB" is stored as "AB  \n". The match is against whole entries only.
        string paddedCode = code.PadRight( _padLength );
        bool isValid = _knownValidCodes.Split( '\n' ).Contains( paddedCode );
        if ( !isValid ) {
          isValid = Codes.Contains( code );
          if ( isValid ) {
            // Only valid codes are remembered; invalid ones hit the lookup list each time.
            _knownValidCodes += paddedCode + "\n";
          }
        }

        // Here a blank code gets "must be entered", unlike CodeValid, which reports it as invalid.
        message = isValid ? null : ( "\"" + code + "\"" + " is not a valid code for " + _lookupName.BlankSeparated( false ) + "." );
      } else
        message = ( _lookupName.BlankSeparated( false ) + " must be entered." );
      return message;
    }
  }
}
