/*
 * Watcher for the download-zip directory with no behavior of its own: it passes the base its
 * directory provider, the settings and the has-files change event, all injected.
 */
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.IO.Directory;
using SYDAFEN.Common.Utility.IO.Directory.Events;

namespace SYDAFEN.BaseStation.UI.DownloadDirectory
{
    public class DownloadZipDirectoryWatcher : HasFilesDirectoryWatcher, IDownloadZipDirectoryWatcher
    {
        public DownloadZipDirectoryWatcher(
            IDownloadZipDirectoryInfo provider, 
            ISettings settings, 
            IDirectoryHasFilesChangeEvent directoryHasFilesChangeEvent) : base(provider, 
            settings,
            directoryHasFilesChangeEvent)
        {
        }
    }
}
