/*
 * Supplies the JSON staging directory from Settings to the base provider, with the single *.json
 * file pattern.
 */
using SYDAFEN.Common.Utility.IO.Directory;

namespace SYDAFEN.BaseStation.UI.DownloadDirectory
{
    public class JsonStagingDirectoryInfo : DirectoryInfoProvider, IJsonStagingDirectoryInfo
    {
        public JsonStagingDirectoryInfo() : base("*.json")
        {
        }

        public override string Directory => Settings.JsonStagingDirectory;
    }
}
