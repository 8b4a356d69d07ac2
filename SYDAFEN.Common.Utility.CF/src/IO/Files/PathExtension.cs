/*
 * Path helpers: add a trailing separator, swap a file's extension into another folder, and copy
 * only when the destination is missing or its length differs.
 */
using System.Linq;
using System.IO;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Utility.IO.Files
{
    public static class PathExtension
    {
        public static string AddPathEndSeparator(string path)
        {
            var trimmed = path.TrimEnd();

            return trimmed + (!PathEndsWithDirectorySeparator(trimmed)
                       ? Path.DirectorySeparatorChar.ToString()
                       : string.Empty);
        }
        public static bool CopyIfDifferentSizes(this string sourcePath, string destPath)
        {
            // Checked first so the size test, which reads the source length, is skipped when the
            // source is missing.
            var copied = File.Exists(sourcePath) && sourcePath.IsDifferentSizeFrom(destPath);

            if (copied)
            {
                File.Copy(sourcePath, destPath, true);
            }

            return copied;
        }

        public static string CreateFilename(string path, string filename, string tag)
        {
            var fileNameOnly = Path.GetFileNameWithoutExtension(filename);

            var combineFilename = Path.Combine(path, fileNameOnly);

            // Example: path "out", filename "report.txt", tag "csv" gives out/report, then
            // out/report.csv with the platform separator.
            var formattedFilename = Path.ChangeExtension(combineFilename, tag);

            return formattedFilename;
        }

        public static bool IsDifferentSizeFrom(this string sourcePath, string destPath)
        {
            var fileNotExists = !File.Exists(destPath);

            if (!fileNotExists)
            {
                var sourceFileInfo = new FileInfo(sourcePath);
                var destFileInfo = new FileInfo(destPath);
                // Ends true when the destination is missing or the two lengths differ.
                fileNotExists = sourceFileInfo.Length != destFileInfo.Length;
            }

            return fileNotExists;
        }
        public static bool PathEndsWithDirectorySeparator(string path)
        {
            // Enumerable.Last throws on an empty string, such as a whitespace-only path trimmed by
            // AddPathEndSeparator.
            var last = path.Last();

            return last == Path.DirectorySeparatorChar ||
                last == Path.AltDirectorySeparatorChar;
        }
    }
}
