/*
 * Declares a processor that answers lookups by code name: the codes, their values, all
 * descriptions, or the description of one value.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Utility.Lookup;

namespace SYDAFEN.Common.Processor.Lookup {
    public interface ILookupCodeProvider : IProcessor {
        IList< Code > Codes( string codeName );
        IEnumerable< string > CodeValues( string codeName );
        string Description( string codeName, string value );
        IEnumerable< string > Descriptions( string codeName );
    }
}
