/*
 * Exposes the constant property name Id and its @-prefixed parameter form through read-only
 * properties, so callers share one spelling.
 */
namespace SYDAFEN.Common.Utility.BaseClass
{
    public static class DataExtensions
    {
        private const string _ID_NAME = "Id";
        private const string _ID_PARAMTER_NAME = "@Id";

        public static string IdName
        {
            get { return _ID_NAME; }
        }

        public static string IdParameterName
        {
            get { return _ID_PARAMTER_NAME; }
        }
    }
}
