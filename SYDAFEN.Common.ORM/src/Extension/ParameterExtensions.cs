using System;
using System.Data.SqlServerCe;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.ORM.Extension
{
    public static class ParameterExtensions
    {
        /// <summary>
        /// A parameter named @name for the column name; a null value is DBNull.
        /// </summary>
        public static SqlCeParameter Parameter(this object value, string name)
        {
            return new SqlCeParameter
            {
                ParameterName = "@" + name,
                SourceColumn = name,
                Value = value ?? DBNull.Value
            };
        }

        /// <summary>
        /// The parameter for the Id column, @Id.
        /// </summary>
        public static SqlCeParameter IdParameter(this object value)
        {
            return value.Parameter(DataExtensions.IdName);
        }
    }
}
