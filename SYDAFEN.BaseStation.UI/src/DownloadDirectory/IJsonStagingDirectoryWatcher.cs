using SYDAFEN.Common.Utility.IO.Directory;

namespace SYDAFEN.BaseStation.UI.DownloadDirectory
{
    /// <summary>
    /// Watches the json staging folder and publishes whether it has files.
    /// </summary>
    public interface IJsonStagingDirectoryWatcher : IHasFilesDirectoryWatcher
    {
    }
}
