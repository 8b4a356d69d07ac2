/*
 * Holds a process-wide version string and formats it as a suffix for log messages.
 */
using System;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Utility.Logging
{
    public static class ReleaseVersionInfo
    {
        private static string _version;

        public static string NewLine { get { return Environment.NewLine; } }
        public static string Version
        {
            get
            {
                // When IsNullOrWhiteSpace holds, the result is empty. Otherwise "2" becomes a
                // newline, then "Version: 2", then another newline.
                return
                    _version.IsNullOrWhiteSpace()
                        ? ""
                        : NewLine + "Version: " + _version + NewLine;
            }
            set { _version = value; }
        }
    }
}
