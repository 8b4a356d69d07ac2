using System.Linq.Expressions;

namespace SYDAFEN.Common.Utility.BaseClass
{
    /// <summary>
    /// Shared names for the key field and for the id parameter of stored procedures.
    /// </summary>
    public static class DataExtensions
    {
        private const string _ID_NAME = "Id";
        /// <summary>
        /// This is the id name with an "@" prefix.
        /// </summary>
        private const string _ID_PARAMTER_NAME = "@Id";

        /// <summary>
        /// The name of the field that is the key field for most tables
        /// </summary>
        public static string IdName
        {
            get { return _ID_NAME; }
        }

        /// <summary>
        /// This is the name of the id parameter for most stored procedures
        /// </summary>
        public static string IdParameterName
        {
            get { return _ID_PARAMTER_NAME; }
        }
    }
}
