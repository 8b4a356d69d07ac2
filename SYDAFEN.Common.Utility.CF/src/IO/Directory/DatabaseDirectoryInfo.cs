/*
 * Directory provider whose location and file filter both come from the shared settings for
 * databases.
 */
namespace SYDAFEN.Common.Utility.IO.Directory
{
    public class DatabaseDirectoryInfo : DirectoryInfoProvider, IDatabaseDirectoryInfo
    {
        public DatabaseDirectoryInfo()
            : base(Settings.DatabasesFilter)
        {
        }


        public override string Directory
        {
            get { return Settings.DatabasesDirectory; }
        }
    }
}
