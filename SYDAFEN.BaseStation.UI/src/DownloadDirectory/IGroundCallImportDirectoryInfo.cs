using SYDAFEN.Common.Utility.IO.Directory;

namespace SYDAFEN.BaseStation.UI.DownloadDirectory
{
    /// <summary>
    /// The configured ground call import folder and its filter.
    /// </summary>
    public interface IGroundCallImportDirectoryInfo : IDirectoryInfoProvider
    {
    }
}
