/*
 * Supplies the ground-call import directory from Settings to the base provider, with the single
 * *.json file pattern.
 */
using SYDAFEN.Common.Utility.IO.Directory;

namespace SYDAFEN.BaseStation.UI.DownloadDirectory
{
    public class GroundCallImportDirectoryInfo : DirectoryInfoProvider, IGroundCallImportDirectoryInfo
    {
        public GroundCallImportDirectoryInfo() : base("*.json")
        {
        }

        public override string Directory => Settings.GroundCallImportDirectory;
    }
}
