/*
 * Describes a watched directory: its path, its DirectoryInfo, the file filter and the files
 * currently known.
 */
using System.Collections.Generic;
using System.IO;

namespace SYDAFEN.Common.Utility.IO.Directory
{
    public interface IDirectoryInfoProvider
    {
        IEnumerable<string> CurrentFiles { get; }
        string Directory { get; }
        DirectoryInfo DirectoryInfo { get; }
        string Filter { get; }
    }
}
