/*
 * An event that carries a DbMetadataChangePayload, with one method for each change kind, each
 * taking the affected DomainMetadata. It also extends IDisposable, so whoever holds it should
 * dispose it.
 */
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using System;

namespace SYDAFEN.Common.Domain.EventAggregator.DbMetadataChange
{
    public interface IDbMetadataChange : IPayloadEvent<DbMetadataChangeEvent, DbMetadataChangePayload>, IDisposable
    {
        void Added(DomainMetadata domainMetadata);

        void Modified(DomainMetadata domainMetadata);

        void Removed(DomainMetadata domainMetadata);
    }
}
