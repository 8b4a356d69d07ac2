/*
 * Path helpers that add a trailing separator, build a file name with a new extension, and copy a
 * file only when the destination is missing or differs in byte length.
 */
using System;
using System.IO;
using System.Linq;

namespace SYDAFEN.Common.Utility.IO.Files
{
    public static class PathExtension
    {
        public static string AddPathEndSeparator(string path)
        {
            // Trailing whitespace is trimmed first, so "C:\data " becomes "C:\data\" on Windows.
            // An empty or all-whitespace path makes Last throw.
            return path.TrimEnd() + (PathEndsWithDirectorySeparator(path.TrimEnd()) ? string.Empty : Path.DirectorySeparatorChar.ToString());
        }

        public static bool CopyIfDifferentSizes(this string sourcePath, string destPath)
        {
            // Files of equal length are not copied even if their contents differ. The result tells
            // whether a copy happened.
            var copied = File.Exists(sourcePath) && sourcePath.IsDifferentSizeFrom(destPath);
            if (copied)
            {
                File.Copy(sourcePath, destPath, true);
            }
            return copied;
        }

        // Creates full filename based upon arguments
        public static string CreateFilename(string path, string filename, string tag)
        {
            var noExtensionFilename = Path.GetFileNameWithoutExtension(filename);
            // For path "out", filename "report.txt" and tag "pdf" this gives "out\report.pdf". Any
            // directory part of filename is dropped.
            return Path.ChangeExtension(Path.Combine(path, noExtensionFilename), tag);
        }

        public static bool IsDifferentSizeFrom(this string sourcePath, string destPath)
        {
            var size = !File.Exists(destPath);
            if (!size)
            {
                var source = new FileInfo(sourcePath);
                var dest = new FileInfo(destPath);
                size = source.Length != dest.Length;
            }
            return size;
        }

        public static bool PathEndsWithDirectorySeparator(string path)
        {
            var last = path.Last();
            return last == Path.DirectorySeparatorChar || last == Path.AltDirectorySeparatorChar;
        }
    }
}
