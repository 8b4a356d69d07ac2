/*
 * Publishes database metadata change notices on the event aggregator. Each method wraps the given
 * DomainMetadata in a DbMetadataChangePayload tagged Added, Modified or Removed. It then publishes
 * the payload as a DbMetadataChangeEvent, so subscribers receive the change type together with the
 * metadata.
 */
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Domain.EventAggregator.DbMetadataChange
{
    public class DbMetadataChange : PayloadEvent<DbMetadataChangeEvent, DbMetadataChangePayload>, IDbMetadataChange
    {     
        public DbMetadataChange(IEventAggregator eventAggregator) : base(eventAggregator)
        {

        }

        public void Added(DomainMetadata domainMetadata)
        {
            Publish(new DbMetadataChangePayload { ChangeType = DbMetadataChangeType.Added, Metadata = domainMetadata});
        }

        public void Modified(DomainMetadata domainMetadata)
        {
            Publish(new DbMetadataChangePayload { ChangeType = DbMetadataChangeType.Modified, Metadata = domainMetadata});
        }

        public void Removed(DomainMetadata domainMetadata)
        {
            Publish(new DbMetadataChangePayload { ChangeType = DbMetadataChangeType.Removed, Metadata = domainMetadata});
        }
    }
}
