/*
 * Supplies the download-zip directory from Settings to the base provider, along with the *.zip and
 * *.json file patterns.
 */
using SYDAFEN.Common.Utility.IO.Directory;

namespace SYDAFEN.BaseStation.UI.DownloadDirectory
{
    public class DownloadZipDirectoryInfo : DirectoryInfoProvider, IDownloadZipDirectoryInfo
    {
        public DownloadZipDirectoryInfo() : base("*.zip", "*.json")
        {
        }

        public override string Directory => Settings.DownloadZipFileDirectory;
    }
}
