/*
 * Watcher for the JSON staging directory, adding nothing to its base beyond the injected provider,
 * settings and has-files change event it passes on.
 */
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.IO.Directory;
using SYDAFEN.Common.Utility.IO.Directory.Events;

namespace SYDAFEN.BaseStation.UI.DownloadDirectory;

public class JsonStagingDirectoryWatcher : HasFilesDirectoryWatcher, IJsonStagingDirectoryWatcher
{
    public JsonStagingDirectoryWatcher(
        IJsonStagingDirectoryInfo provider, 
        ISettings settings,
        IDirectoryHasFilesChangeEvent directoryHasFilesChangeEvent) : base(provider, 
        settings,
        directoryHasFilesChangeEvent)
    {
    }
}
