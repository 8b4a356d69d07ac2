/*
 * Message sent with DbMetadataChangeEvent, holding the kind of change and the affected metadata.
 */
using SYDAFEN.Common.Domain.Metadata.Site;

namespace SYDAFEN.Common.Domain.EventAggregator.DbMetadataChange
{
    public class DbMetadataChangePayload
    {
        public DbMetadataChangeType ChangeType { get; set; }

        public DomainMetadata Metadata { get; set; }
    }
}
