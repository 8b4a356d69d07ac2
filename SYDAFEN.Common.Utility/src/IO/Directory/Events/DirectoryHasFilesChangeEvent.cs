/*
 * Binds the DirectoryHasFilesChange event and its payload type to a given event aggregator,
 * exposed as IDirectoryHasFilesChangeEvent.
 */
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Utility.IO.Directory.Events
{
    public class DirectoryHasFilesChangeEvent : PayloadEvent<DirectoryHasFilesChange, DirectoryHasFilesChangePayload>, IDirectoryHasFilesChangeEvent
    {
        public DirectoryHasFilesChangeEvent(IEventAggregator eventAggregator) : base(eventAggregator) {}
    }
}
