using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Configuration;
using Timer = System.Threading.Timer;

namespace SYDAFEN.Common.Utility.IO.Directory
{
    /// <summary>
    /// Takes a snapshot of the provider's files when constructed. PollInterval is read from
    /// settings.
    /// </summary>
    public abstract class DirectoryWatcher : Disposable, IDirectoryWatcher
    {
        #region events
        public event EventHandler<DirectoryWatcherEventArgs> Added;
        public event EventHandler<DirectoryWatcherEventArgs> Removed;
        #endregion

        #region events managers
        protected virtual void FireAdded(string filePath)
        {
            // Without an Added handler there is no wait.
            if (Added != null)
            {
                do
                {
                    // Blocks the calling thread, checking every 500 ms until the file opens for
                    // reading, is missing or is denied. It always sleeps at least once.
                    Thread.Sleep(500);
                }
                while (FileIsNotLoaded(filePath));
                Added(this, new DirectoryWatcherEventArgs {Path = filePath});
            }
        }

        protected virtual void FireRemoved(string filePath)
        {
            if (Removed != null)
            {
                Removed(this, new DirectoryWatcherEventArgs {Path = filePath});
            }
        }

        #endregion

        #region public methods

        protected DirectoryWatcher(IDirectoryInfoProvider provider, ISettings settings)
        {
            PollInterval = settings.DirectoryWatcherPollInterval;
            _Provider = provider;
            // Initialize is virtual and runs inside the base constructor. An override therefore
            // runs before the derived constructor body has set its fields.
            Initialize();
        }
        #endregion

        protected virtual void Initialize()
        {
            _files = CurrentFiles.ToList();
        }

        protected override void OnDisposing()
        {
        }

        #region IDirectoryWatcher Members

        /// <summary>Return the local snapshot of the directory files.</summary>      
        public IEnumerable<string> CurrentFiles
        { get { return _Provider.CurrentFiles; } }

        public string Directory
        { get { return _Provider.Directory; } }

        public DirectoryInfo DirectoryInfo
        { get { return _Provider.DirectoryInfo; } }

        public string Filter
        { get { return _Provider.Filter; } }

        public int PollInterval { get; set; }

        #endregion

        #region private fields and properties

        protected readonly IDirectoryInfoProvider _Provider;

        private ICollection<string> _files;


        #endregion

        #region methods

        /// <summary>
        /// A missing or denied file ends the wait; any other exception counts as not loaded.
        /// </summary>
        private static bool FileIsNotLoaded(string filePath)
        {
            var returnValue = true;

            try
            {
                using (System.IO.File.OpenRead(filePath))
                {
                    returnValue = false;
                }
            }
            catch (FileNotFoundException)
            {
                returnValue = false;
            }
            catch (DirectoryNotFoundException)
            {
                returnValue = false;
            }
            catch (UnauthorizedAccessException)
            {
                returnValue = false;
            }
            catch
            {
                // Swallowed this exception as we are in a loop to wait for the file to be ready
            }
            
            return returnValue;
        }

        #endregion

    }
}
