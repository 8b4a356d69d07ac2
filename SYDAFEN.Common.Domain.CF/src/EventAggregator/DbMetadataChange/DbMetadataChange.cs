/*
 * Publishes metadata change notifications through an event aggregator: each of the three methods
 * wraps the given domain metadata in a new payload tagged Added, Modified or Removed and hands it
 * to the inherited Publish, so subscribers learn both what changed and how.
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
			Publish(new DbMetadataChangePayload
			{
				Metadata = domainMetadata,
				ChangeType = DbMetadataChangeType.Added
			});
		}

		public void Modified(DomainMetadata domainMetadata)
		{
			Publish(new DbMetadataChangePayload
			{
				Metadata = domainMetadata,
				ChangeType = DbMetadataChangeType.Modified
			});
		}

		public void Removed(DomainMetadata domainMetadata)
		{
			Publish(new DbMetadataChangePayload
			{
				Metadata = domainMetadata,
				ChangeType = DbMetadataChangeType.Removed
			});
		}
	}
}
