using SYDAFEN.Common.Utility.IO.Directory;

namespace SYDAFEN.Common.Utility.Configuration
{
    /// <summary>
    /// The folder of the running executable, where App.config lives.
    /// </summary>
    public interface IExecutableDirectoryInfo : IDirectoryInfoProvider
    {
    }
}
