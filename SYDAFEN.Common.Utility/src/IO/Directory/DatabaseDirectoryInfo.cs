using SYDAFEN.Common.Utility.Configuration;

namespace SYDAFEN.Common.Utility.IO.Directory
{
    /// <summary>
    /// Watches the configured databases folder using the configured filter.
    /// </summary>
    public class DatabaseDirectoryInfo : DirectoryInfoProvider, IDatabaseDirectoryInfo
    {
        /// <summary>
        /// Constructor requires properly loaded configuration
        /// </summary>
        public DatabaseDirectoryInfo() : base(DirectoryInfoProvider.Settings.DatabasesFilter)
        {

        }

        /// <summary>
        /// Directory where tree repository exists.
        /// </summary>
        public override string Directory
        {
            // This is read each time, but DirectoryInfo caches the first value.
            get { return DirectoryInfoProvider.Settings.DatabasesDirectory; }
        }
    }
}
