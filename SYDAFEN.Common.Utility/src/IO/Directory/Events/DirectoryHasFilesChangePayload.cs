/*
 * Message naming a directory and whether it holds files; both values are set only by the
 * constructor.
 */
namespace SYDAFEN.Common.Utility.IO.Directory.Events
{
    public class DirectoryHasFilesChangePayload
    {
        public DirectoryHasFilesChangePayload(string directoryPath, bool hasFiles)
        {
            DirectoryPath = directoryPath;
            HasFiles = hasFiles;
        }
        public string DirectoryPath { get; private set; }
        public bool HasFiles { get; private set; }
    }
}
