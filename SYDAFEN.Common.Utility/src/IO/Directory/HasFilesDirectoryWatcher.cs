/*
 * Extends the polling watcher to publish whether a directory holds files. Every added entry
 * publishes true for its parent directory. A removal publishes false only when the watched
 * directory has no files left.
 */
using System.IO;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.IO.Directory.Events;
using System.Linq;

namespace SYDAFEN.Common.Utility.IO.Directory
{
    public class HasFilesDirectoryWatcher : DirectoryWatcher, IHasFilesDirectoryWatcher
    {
        protected readonly IDirectoryHasFilesChangeEvent _DirectoryHasFilesChangeEvent;

        public HasFilesDirectoryWatcher(IDirectoryInfoProvider provider, ISettings settings, IDirectoryHasFilesChangeEvent directoryHasFilesChangeEvent) : base(provider, settings)
        {
            _DirectoryHasFilesChangeEvent = directoryHasFilesChangeEvent;
        }

        protected override void FireAdded(string path)
        {
            base.FireAdded(path);
            if (_DirectoryHasFilesChangeEvent != null)
            {
                _DirectoryHasFilesChangeEvent.Publish(new DirectoryHasFilesChangePayload(Path.GetDirectoryName(path), true));
            }
        }
        protected override void FireRemoved(string path)
        {
            base.FireRemoved(path);
            // GetFiles counts only files, so a directory holding only subfolders counts as empty.
            // The check looks at the watched Directory, while the payload names the removed
            // entry's parent.
            if (_DirectoryHasFilesChangeEvent != null && !System.IO.Directory.GetFiles(Directory).Any())
            {
                _DirectoryHasFilesChangeEvent.Publish(new DirectoryHasFilesChangePayload(Path.GetDirectoryName(path), false));
            }
        }
    }
}
