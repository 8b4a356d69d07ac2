using SYDAFEN.Common.Utility.IO.Directory;

namespace SYDAFEN.BaseStation.UI.DownloadDirectory
{
    /// <summary>
    /// The configured download zip folder (zip and json files) and its filter.
    /// </summary>
    public interface IDownloadZipDirectoryInfo : IDirectoryInfoProvider
    {
    }
}
