/*
 * Adds Start and Stop control and Added and Removed file events to a disposable directory
 * provider.
 */
using System;

namespace SYDAFEN.Common.Utility.IO.Directory
{
    public interface IDirectoryWatcher : IDirectoryInfoProvider, IDisposable
    {
        event EventHandler<DirectoryWatcherEventArgs> Added;
        event EventHandler<DirectoryWatcherEventArgs> Removed;
        void Start();
        void Stop();
    }
}
