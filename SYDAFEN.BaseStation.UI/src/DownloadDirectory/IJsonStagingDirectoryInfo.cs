using SYDAFEN.Common.Utility.IO.Directory;

namespace SYDAFEN.BaseStation.UI.DownloadDirectory
{
    /// <summary>
    /// The configured json staging folder and its filter.
    /// </summary>
    public interface IJsonStagingDirectoryInfo : IDirectoryInfoProvider
    {
    }
}
