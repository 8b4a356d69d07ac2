/*
 * Gathers a table name, an operation mode and field name/value pairs, taken from tracking fields
 * or existing parameters, and turns them into SQL parameters or an UPDATE SET fragment.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.CRUD.Update
{
    public class TableFieldInfo
    {
        public TableFieldInfo(string tableName, SqlOperationMode sqlOperationMode, IEnumerable<TrackingField> trackingFields)
        {
            TableName = tableName;
            SqlOperationMode = sqlOperationMode;
            Fields = trackingFields.Select(fieldInfo => new FieldInfo { Property = fieldInfo.Property, Value = fieldInfo.Value });
        }

        /// <summary>
        /// This constructor leaves SqlOperationMode at its default value.
        /// </summary>
        public TableFieldInfo(string tableName, IEnumerable<TrackingField> trackingFields)
        {
            TableName = tableName;
            // Fields is a deferred LINQ projection, so the source is re-read and new FieldInfo
            // objects are made on every enumeration; later changes to the source collection show
            // through.
            Fields = trackingFields.Select(fieldInfo => new FieldInfo { Property = fieldInfo.Property, Value = fieldInfo.Value });
        }

        public TableFieldInfo(string tableName, IEnumerable<SqlCeParameter> parameters)
        {
            TableName = tableName;
            Fields = parameters.Select(parameter => new FieldInfo { Property = parameter.SourceColumn, Value = parameter.Value });
        }


        public IEnumerable<FieldInfo> Fields { get; set; }

        public IEnumerable<SqlCeParameter> Parameters
        {
            get
            {
                // Also deferred: each enumeration calls Parameter again and yields fresh parameter
                // objects.
                var parameters = Fields
                    .Select(uf => uf.Value.Parameter(uf.Property));

                return parameters;
            }
        }

        public SqlOperationMode SqlOperationMode { get; set; }

        public string TableName { get; set; }

        public string UpdateSetString
        {
            get
            {
                //Select all fields not id, then get the update string into an array, join the array items with a comma and space
                var updateString = string.Join(", ", Fields.Where(f => f.Property != DataExtensions.IdName).Select(t => t.UpdateSetString).ToArray());

                return updateString;
            }
        }
    }
}
