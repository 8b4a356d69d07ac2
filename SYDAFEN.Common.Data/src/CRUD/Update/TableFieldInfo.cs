/*
 * Models a table's fields for building UPDATE statements. Each FieldInfo pairs a property name
 * with a value and renders its own SET assignment, and TableFieldInfo gathers these from tracking
 * fields or SQL parameters. Fields holds a lazy Select, so Parameters and UpdateSetString
 * enumerate the source again on every read.
 */
namespace SYDAFEN.Common.Data.CRUD.Update
{
	using System.Collections.Generic;
    using System.Linq;
   	using System.Data.SqlServerCe;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility;
    using SYDAFEN.Common.Utility.Map;
    using SYDAFEN.Common.ORM.Extension;
  
    public class FieldInfo : TrackingField
    {
		public FieldInfo()
		{
		}
        
        /// <summary>
        /// Copies mode, property and value from an existing tracking field.
        /// </summary>
        public FieldInfo(TrackingField trackingField)
		{
            SqlOperationMode = trackingField.SqlOperationMode;
			Property = trackingField.Property;
			Value = trackingField.Value;
		}

        public string UpdateSetString
        {
            get
            {
                // Column and placeholder share one name; for example, Property Height gives Height
                // = @Height.
                return string.Format("{0} = @{0}", Property);
            }
        }
	}
    
    public class TableFieldInfo
    {
        public TableFieldInfo(string tableName, SqlOperationMode sqlOperationMode, IEnumerable<TrackingField> trackingFields)
        {
            this.TableName = tableName;
            this.SqlOperationMode = sqlOperationMode;
            // The mode is stored on the table object only; each projected FieldInfo keeps just
            // Property and Value.
            this.Fields = 
                    trackingFields
                        .Select(fieldInfo =>
                                    new FieldInfo
		                            {
                                        Property = fieldInfo.Property,                                        
			                            Value = fieldInfo.Value,
		                            }
                                );
        }
		
        public TableFieldInfo(string tableName, IEnumerable<TrackingField> trackingFields)
        {
            this.TableName = tableName;
            this.Fields =
					trackingFields
						.Select(fieldInfo => 
                                    new FieldInfo
		                            {
			                            Property = fieldInfo.Property,
			                            Value = fieldInfo.Value,
		                            }
                                );
        }

        public TableFieldInfo(string tableName, IEnumerable<SqlCeParameter> parameters)
        {
            this.TableName = tableName;
            // Property is taken from SourceColumn, not ParameterName, so the @ names rendered
            // later follow SourceColumn.
            this.Fields =
                    parameters
                        .Select(parameter => 
                                    new FieldInfo 
                                    {
                                        Property = parameter.SourceColumn, 
                                        Value = parameter.Value
                                    }
                                );
        }

        public IEnumerable<FieldInfo> Fields { get; set; }

        public IEnumerable<SqlCeParameter> Parameters
        {
            get
            {
                // A fresh parameter is built from each field's value and property through the
                // Parameter extension on every read.
                return Fields.Select(uf => uf.Value.Parameter(uf.Property));
            }
        }

        public SqlOperationMode SqlOperationMode { get; set; }

        public string TableName { get;set; }

        public string UpdateSetString
        {
            get
            {
                // The field named DataExtensions.IdName is left out of SET. For example, fields
                // Id, Name and Age give Name = @Name, Age = @Age.
                return string.Join(", ", Fields.Where(f => f.Property != DataExtensions.IdName).Select(t => t.UpdateSetString).ToArray());
            }
        }
	}
}
