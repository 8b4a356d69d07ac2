/*
 * Carries the path a directory watcher reports as added or removed.
 */
using System;

namespace SYDAFEN.Common.Utility.IO.Directory
{
    public class DirectoryWatcherEventArgs : EventArgs
    {
        public string Path { get; set; }
    }
}
