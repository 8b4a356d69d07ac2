using SYDAFEN.Common.Utility.IO.Directory;

namespace SYDAFEN.BaseStation.UI.DownloadDirectory
{
    /// <summary>
    /// Watches the download zip folder (zip and json files) and publishes whether it has files.
    /// </summary>
    public interface IDownloadZipDirectoryWatcher : IHasFilesDirectoryWatcher
    {
    }
}
