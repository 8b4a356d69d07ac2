/*
 * Declares a lookup cache that resolves codes, or the full LookupCodes, from a control's metadata
 * on top of ILookupCache and ICache.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Utility.Caching;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Processor.View.Metadata.Core;

namespace SYDAFEN.Common.Processor.Lookup
{
  public interface IMetadataLookupCache : ILookupCache, ICache
  {
    List<Code> Codes(ControlMetadata metadata);
    LookupCodes Lookup(ControlMetadata metadata);
  }
}
