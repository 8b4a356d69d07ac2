using SYDAFEN.Common.Utility.IO.Directory;

namespace SYDAFEN.BaseStation.UI.DownloadDirectory
{
    /// <summary>
    /// Watches the ground call import folder and publishes whether it has files.
    /// </summary>
    public interface IGroundCallImportDirectoryWatcher : IHasFilesDirectoryWatcher
    {
    }
}
