using System;

namespace SYDAFEN.Common.Utility.Map
{

    /// <summary>
    /// Several tables can be attached to one class; each contributes its own order and modes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class TableAttribute : Attribute
    {
        /// <summary>
        /// Order is stored as int?, but every constructor supplies a value, so Order is null only
        /// if set later through the property.
        /// </summary>
        public TableAttribute(string tableName, int order, SqlOperationMode deleteMode, SqlOperationMode insertMode)
        {
            TableName = tableName;
            Order = order;
            DeleteMode = deleteMode;
            InsertMode = insertMode;
        }

        /// <summary>
        /// Insert mode defaults to Try when only the delete mode is given.
        /// </summary>
        public TableAttribute(string tableName, int order, SqlOperationMode deleteMode) : this(tableName, order,
            deleteMode, SqlOperationMode.Try)
        {
        }

        /// <summary>
        /// Without an explicit order, int.MinValue is used.
        /// </summary>
        public TableAttribute(string tableName, SqlOperationMode deleteMode, SqlOperationMode insertMode) : this(
            tableName, int.MinValue, deleteMode, insertMode)
        {
        }

        /// <summary>
        /// Defaults to order int.MinValue, with both modes set to Try.
        /// </summary>
        public TableAttribute(string tableName) : this(tableName, int.MinValue)
        {
        }

        /// <summary>
        /// Both modes default to Try here, unlike the Required fallback used when a table has
        /// no attribute at all.
        /// </summary>
        public TableAttribute(string tableName, int order) : this(tableName, order, SqlOperationMode.Try,
            SqlOperationMode.Try)
        {
        }

        /// <summary>
        /// Gets or sets delete mode for current table
        /// </summary>
        public SqlOperationMode DeleteMode { get; set; }

        /// <summary>
        /// Gets or sets insert mode for current table
        /// </summary>
        public SqlOperationMode InsertMode { get; set; }

        /// <summary>
        /// Gets or sets delete order
        /// </summary>
        /// <remarks>
        /// Null is disregarded as valid order and will be sorted
        /// after immediately after reversed assigned
        /// </remarks>
        public int? Order { get; set; }

        /// <summary>
        /// Table name
        /// </summary>
        public string TableName { get; set; }
    }
}
