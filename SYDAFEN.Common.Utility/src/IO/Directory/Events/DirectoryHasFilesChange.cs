/*
 * Defines the pub-sub event type that carries DirectoryHasFilesChangePayload messages.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Utility.IO.Directory.Events
{
    public class DirectoryHasFilesChange : PubSubEvent<DirectoryHasFilesChangePayload> { }
}
