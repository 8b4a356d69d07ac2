namespace SYDAFEN.Common.Utility.IO.Directory
{
    /// <summary>
    /// Watches the databases folder and publishes repository changes.
    /// </summary>
    public interface IDatabaseDirectoryWatcher : IDirectoryWatcher
    {
    }
}
