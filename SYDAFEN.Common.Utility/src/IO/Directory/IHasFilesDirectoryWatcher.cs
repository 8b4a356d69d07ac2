namespace SYDAFEN.Common.Utility.IO.Directory
{
    /// <summary>
    /// Watches a folder and publishes whether it still has files.
    /// </summary>
    public interface IHasFilesDirectoryWatcher : IDirectoryWatcher
    {
    }
}
