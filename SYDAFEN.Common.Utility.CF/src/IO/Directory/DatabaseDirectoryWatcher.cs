/*
 * Directory watcher for the database folder. After raising its own Added or Removed event, it also
 * publishes a repository change payload with the path and change type.
 */
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.IO.Repository;

namespace SYDAFEN.Common.Utility.IO.Directory
{
    public class DatabaseDirectoryWatcher : DirectoryWatcher, IDatabaseDirectoryWatcher
    {
        protected readonly IRepositoryChangeEvent _RepositoryChangeEvent;

        public DatabaseDirectoryWatcher(IDatabaseDirectoryInfo provider, ISettings settings, IRepositoryChangeEvent repositoryChangeEvent)
            : base(provider, settings)
        {
            _RepositoryChangeEvent = repositoryChangeEvent;
        }

        #region event managers

        protected override void FireAdded(string path)
        {
            // The base call runs first, so when Added has handlers, publishing waits until the
            // base has finished polling for the file to become readable.
            base.FireAdded(path);
            // No repository identifier is known at this point, so null is passed.
            _RepositoryChangeEvent.Publish(new RepositoryChangePayload(path, RepositoryChangeType.Added, null));
        }

        protected override void FireRemoved(string path)
        {
            base.FireRemoved(path);
            _RepositoryChangeEvent.Publish(new RepositoryChangePayload(path, RepositoryChangeType.Removed, null));
        }

        #endregion
    }
}
