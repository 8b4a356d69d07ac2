/*
 * Extends the polling directory watcher so that each added or removed entry is also published as a
 * repository change. The change carries the path, the change type and a null identifier, and is
 * published after the base handlers have run. Stop signals the monitoring thread. When the running
 * product has one particular name, Stop sleeps for two poll intervals instead of joining the
 * thread.
 */
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.IO.Repository;

namespace SYDAFEN.Common.Utility.IO.Directory
{
    public class DatabaseDirectoryWatcher : DirectoryWatcher, IDatabaseDirectoryWatcher
    {
        protected readonly IRepositoryChangeEvent _RepositoryChangeEvent;

        public DatabaseDirectoryWatcher(IDatabaseDirectoryInfo provider, ISettings settings, IRepositoryChangeEvent repositoryChangeEvent) : base(provider, settings)
        {
            _RepositoryChangeEvent = repositoryChangeEvent;
        }

        protected override void FireAdded(string path)
        {
            // The base waits until the entry can be opened and skips its Added event if the entry
            // vanished, but the repository change below is published either way.
            base.FireAdded(path);
            if (_RepositoryChangeEvent != null)
            {
                _RepositoryChangeEvent.Publish(new RepositoryChangePayload(path, RepositoryChangeType.Added, null));
            }
        }
        protected override void FireRemoved(string path)
        {
            base.FireRemoved(path);
            if (_RepositoryChangeEvent != null)
            {
                _RepositoryChangeEvent.Publish(new RepositoryChangePayload(path, RepositoryChangeType.Removed, null));
            }
        }

        public override void Stop()
        {
            if (_StopEvent != null)
            {
                _StopEvent.Set();
            }

            if (Application.ProductName == "SYDAFEN.Tool.Data.Generator.UI")
            {
                // With a PollInterval of 1000 this sleeps 2000 ms. The thread is not joined, so it
                // may still be running when Stop returns.
                Thread.Sleep(PollInterval + PollInterval);
            }
            else if (_MonitoringThread != null)
            {
                _MonitoringThread.Join();
            }

            // Clearing the event makes a later OnDisposing skip Stop.
            _StopEvent = null;
        }
    }
}
