/*
 * Turns the field list inherited from EntityInfo into SQL Server Compact statements for one table:
 * create, insert, update, select, delete and foreign keys. Column lists and parameters follow the
 * same Fields order and use "@" plus the field name. This lets the statements and Parameters(item)
 * line up by name. ColumnType maps each field's CLR type to a column type and rejects anything it
 * does not know.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.ORM.SQLStoreBase
{
    /// <summary>
    /// An entity with the SQL CE statements for its table. Enums are stored as int, float as real.
    /// </summary>
    public class SqlEntityInfo : EntityInfo
    {
        public SqlEntityInfo(Type entityType)
            : base(entityType)
        {
        }

        public string CreateTableSql()
        {
            // The Id column is always NOT NULL PRIMARY KEY whatever its attribute says. For a
            // string field Name with Length 50 that allows nulls, the column is "[Name]
            // nvarchar(50) NULL".
            var columns = Fields.Select(field =>
                field.Name == DataExtensions.IdName
                    ? $"[{field.Name}] {ColumnType(field)} NOT NULL PRIMARY KEY"
                    : $"[{field.Name}] {ColumnType(field)} {(field.Attribute.AllowsNulls ? "NULL" : "NOT NULL")}").ToList();
            // A key {"A","B"} on entity Plot becomes CONSTRAINT [UQ_Plot_A_B] UNIQUE ([A], [B]).
            columns.AddRange(UniqueKeys.Select(key =>
                $"CONSTRAINT [UQ_{EntityName}_{string.Join("_", key)}] UNIQUE ({string.Join(", ", key.Select(name => $"[{name}]"))})"));
            return $"CREATE TABLE [{EntityName}] ({string.Join(", ", columns)})";
        }

        public string InsertSql()
        {
            return $"INSERT INTO [{EntityName}] ({string.Join(", ", Fields.Select(field => $"[{field.Name}]"))}) VALUES ({string.Join(", ", Fields.Select(field => "@" + field.Name))})";
        }

        public string UpdateSql()
        {
            // Id is left out of SET. The caller must bind a parameter named IdParameterName as
            // well as the field parameters.
            return $"UPDATE [{EntityName}] SET {string.Join(", ", Fields.Where(field => field.Name != DataExtensions.IdName).Select(field => $"[{field.Name}] = @{field.Name}"))} WHERE [{DataExtensions.IdName}] = {DataExtensions.IdParameterName}";
        }

        public string SelectSql(string whereField)
        {
            // A null whereField selects every row; otherwise a parameter "@" + whereField must be
            // bound.
            return whereField == null ? $"SELECT * FROM [{EntityName}]" : $"SELECT * FROM [{EntityName}] WHERE [{whereField}] = @{whereField}";
        }

        public string DeleteSql()
        {
            return $"DELETE FROM [{EntityName}] WHERE [{DataExtensions.IdName}] = {DataExtensions.IdParameterName}";
        }

        /// <summary>
        /// One foreign key for a single parent with a key field: ON DELETE CASCADE unless the reference
        /// says otherwise.
        /// </summary>
        public string AddForeignKeySql(EntityReference reference, string parentName)
        {
            // Needs a reference whose ForeignKeyField is set. CascadeDelete adds ON DELETE
            // CASCADE.
            return $"ALTER TABLE [{EntityName}] ADD CONSTRAINT [{ForeignKeyName(reference)}] FOREIGN KEY ([{reference.ForeignKeyField}]) REFERENCES [{parentName}] ([{DataExtensions.IdName}]){(reference.CascadeDelete ? " ON DELETE CASCADE" : string.Empty)}";
        }

        public string ForeignKeyName(EntityReference reference)
        {
            // For entity Tree and reference Plot this gives FK_Tree_Plot.
            return $"FK_{EntityName}_{reference.Name}";
        }

        public IEnumerable<SqlCeParameter> Parameters(object item)
        {
            // ToList reads every value now, so later changes to item do not affect the parameters.
            return Fields.Select(field => GetValue(item, field.Name).Parameter(field.Name)).ToList();
        }

        private static string ColumnType(EntityField field)
        {
            // Nullable types are unwrapped and enums use their underlying type. So int? maps to
            // int, and an enum based on byte maps to tinyint.
            var type = Nullable.GetUnderlyingType(field.FieldType) ?? field.FieldType;
            if (type.IsEnum)
            {
                type = Enum.GetUnderlyingType(type);
            }

            if (type == typeof(string))
            {
                // A Length of 0 or less gives ntext.
                return field.Attribute.Length > 0 ? $"nvarchar({field.Attribute.Length})" : "ntext";
            }
            if (type == typeof(Guid))
            {
                return "uniqueidentifier";
            }
            if (type == typeof(int))
            {
                return "int";
            }
            if (type == typeof(float))
            {
                return "real";
            }
            if (type == typeof(bool))
            {
                return "bit";
            }
            if (type == typeof(byte))
            {
                return "tinyint";
            }
            if (type == typeof(DateTime))
            {
                return "datetime";
            }
            // Types such as long, double or decimal reach here and make CreateTableSql throw.
            throw new NotSupportedException($"The field {field.Name} of type {field.FieldType} has no column type.");
        }
    }
}
