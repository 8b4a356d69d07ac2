/*
 * Polls a directory on a background thread and raises Removed and Added by comparing each new
 * listing with the previous one. The constructor reads the poll interval from settings and then
 * calls Initialize. Initialize takes a snapshot of the current entries and starts the thread, so
 * entries already present are never reported as added. Subclasses override FireAdded and
 * FireRemoved to publish further events, and these run on the monitoring thread. Stop sets the
 * ManualResetEvent and joins the thread. Disposal calls Stop only while the event field is
 * non-null.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Ninject;
using SYDAFEN.Common.Utility.BaseClass;
using System.Windows.Forms;

namespace SYDAFEN.Common.Utility.IO.Directory
{
    public abstract class DirectoryWatcher : Disposable, IDirectoryWatcher
    {
        protected readonly IDirectoryInfoProvider _Provider;
        private ICollection<string> _files;
        protected Thread _MonitoringThread;
        protected ManualResetEvent _StopEvent;

        protected DirectoryWatcher(IDirectoryInfoProvider provider, ISettings settings)
        {
            PollInterval = settings.DirectoryWatcherPollInterval;
            _Provider = provider;
            Initialize();
        }

        public event EventHandler<DirectoryWatcherEventArgs> Added;
        public IEnumerable<string> CurrentFiles { get { return _Provider.CurrentFiles; } }
        public string Directory { get { return _Provider.Directory; } }
        public DirectoryInfo DirectoryInfo { get { return _Provider.DirectoryInfo; } }
        public string Filter { get { return _Provider.Filter; } }
        public event EventHandler<DirectoryWatcherEventArgs> Removed;
        public int PollInterval { get; set; }
        /// <summary>
        /// Returns true while opening for reading fails, for example while another process holds
        /// the entry exclusively. Any exception counts as not loaded.
        /// </summary>
        private static bool FileIsNotLoaded(string filePath)
        {
            var results = true;
            try
            {
                using (File.OpenRead(filePath))
                {
                    results = false;
                }
            }
            catch
            {
                // file is not available
            }
            return results;
        }
        protected virtual void FireAdded(string filePath)
        {
            // Copying the delegate first keeps it from becoming null between the check and the
            // call if a handler is removed on another thread.
            var added = Added;
            if (added != null)
            {
                //wait a few moments in case the file is still being written
                do
                {
                    // Each pass sleeps 500 ms first, so even a ready entry is delayed at least
                    // that long. Without an Added handler no wait happens at all.
                    Thread.Sleep(500);
                } while (File.Exists(filePath) && FileIsNotLoaded(filePath));

                // A file deleted again before it could be opened is not reported as added.
                if (File.Exists(filePath))
                {
                    added(this, new DirectoryWatcherEventArgs { Path = filePath });
                }
            }
        }
        protected virtual void FireRemoved(string filePath)
        {
            if (Removed != null)
            {
                Removed(this, new DirectoryWatcherEventArgs { Path = filePath });
            }
        }
        protected virtual void Initialize()
        {
            _files = CurrentFiles.ToList();
            Start();
        }
        protected override void OnDisposing()
        {
            if (_StopEvent != null)
            {
                Stop();
            }
        }
        public virtual void Start()
        {
            _StopEvent = new ManualResetEvent(false);
            // A background thread does not keep the process alive on exit.
            _MonitoringThread = new Thread(MonitorThread) { IsBackground = true };
            _MonitoringThread.Start();
        }
        public virtual void Stop()
        {
            _StopEvent.Set();
            // Join blocks until the current pass ends, including any wait inside FireAdded.
            _MonitoringThread.Join();
            _StopEvent = null;
        }
        private void MonitorThread()
        {
            do
            {
                var files = CurrentFiles.ToList();

                // Removals fire before additions. For example, a previous listing [a, b] and a new
                // listing [b, c] raise Removed for a, then Added for c, and [b, c] becomes the
                // next baseline.
                _files.Except(files).ForEach(file => FireRemoved(file));
                files.Except(_files).ForEach(file => FireAdded(file));

                _files = files;
            } while (_StopEvent != null && !_StopEvent.WaitOne(PollInterval, false));
        }
    }
    public class DirectoryWatcherEventArgs : EventArgs
    {
        public string Path { get; set; }
    }
}
