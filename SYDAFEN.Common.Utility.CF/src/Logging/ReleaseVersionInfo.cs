/*
 * Holds a version string and formats it as a "Version: " line wrapped in CRLFs. When
 * IsNullOrWhiteSpace reports true for the stored value, it returns an empty string.
 */
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.Common.Utility.Logging
{
    public static class ReleaseVersionInfo
    {
        private static string _version;

        public static string NewLine
        {
            get { return "\r\n"; }
        }

        public static string Version
        {
            get
            {
                return ( _version.IsNullOrWhiteSpace() == false ) ? ( NewLine + "Version: " + _version + NewLine ) : "";
            }
            set { _version = value; }
        }
    }
}
