using System;
using SYDAFEN.Common.Utility.EventAggregator.Core;

namespace SYDAFEN.Common.Utility.IO.Directory.Events
{
    /// <summary>
    /// Publishes and subscribes folder has-files changes.
    /// </summary>
    public interface IDirectoryHasFilesChangeEvent : IPayloadEvent<DirectoryHasFilesChange, DirectoryHasFilesChangePayload>, IDisposable
    {
    }
}
