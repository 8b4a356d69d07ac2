/*
 * Watcher for the ground-call import directory with no behavior of its own: it passes the base its
 * directory provider, the settings and the has-files change event, all injected.
 */
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.IO.Directory;
using SYDAFEN.Common.Utility.IO.Directory.Events;

namespace SYDAFEN.BaseStation.UI.DownloadDirectory
{
    public class GroundCallImportDirectoryWatcher : HasFilesDirectoryWatcher, IGroundCallImportDirectoryWatcher
    {
        public GroundCallImportDirectoryWatcher(
            IGroundCallImportDirectoryInfo provider, 
            ISettings settings,
            IDirectoryHasFilesChangeEvent directoryHasFilesChangeEvent) : base(provider, 
            settings,
            directoryHasFilesChangeEvent)
        {
        }
    }
}
