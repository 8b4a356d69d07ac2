/*
 * Names the three kinds of metadata change, with Added as the zero default.
 */
namespace SYDAFEN.Common.Domain.EventAggregator.DbMetadataChange
{
    public enum DbMetadataChangeType
    {
        Added = 0,
        Removed = 1,
        Modified = 2
    }
}
