namespace SYDAFEN.Common.Utility.IO.Directory
{
    /// <summary>
    /// The configured databases folder and filter.
    /// </summary>
    public interface IDatabaseDirectoryInfo : IDirectoryInfoProvider
    {
    }
}
