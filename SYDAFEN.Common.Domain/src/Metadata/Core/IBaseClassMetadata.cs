/*
 * Gives a metadata entry a name and a site visit filter.
 */
using SYDAFEN.Common.Domain.Core;

namespace SYDAFEN.Common.Domain.Metadata.Core
{
    public interface IBaseClassMetadata
    {
        SiteVisitFilter Filter { get; }
        string Name { get; }
    }
}
