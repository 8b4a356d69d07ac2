/*
 * Declares a lookup cache that resolves a control's lookup codes from its ControlMetadata, either
 * as a list of codes or as LookupCodes.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.Caching;
using SYDAFEN.Common.Utility.Lookup;

namespace SYDAFEN.Common.Processor.Lookup {
    public interface IMetadataLookupCache : ILookupCache, ICache {
        List< Code > Codes( ControlMetadata metadata );
        LookupCodes Lookup( ControlMetadata metadata );
    }
}
