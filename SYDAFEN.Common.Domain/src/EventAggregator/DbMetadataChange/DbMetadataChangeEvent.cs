/*
 * Event type that carries a DbMetadataChangePayload through the event aggregator.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Domain.EventAggregator.DbMetadataChange
{
    public class DbMetadataChangeEvent : PubSubEvent<DbMetadataChangePayload>
    {
    }
}
