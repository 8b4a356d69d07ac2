using System;

namespace SYDAFEN.Common.Utility.Map
{
    /// <summary>
    /// Model. Attribute used to tag an entity with the fields order and a
    /// specification for using simple CRUD operations.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class TableAttribute : Attribute
    {
        /// <summary>
        /// AllowMultiple lets one class map to several tables.
        /// </summary>
        public TableAttribute(string tableName, int order, SqlOperationMode deleteMode, SqlOperationMode insertMode)
        {
            TableName = tableName;
            Order = order;
            DeleteMode = deleteMode;
            InsertMode = insertMode;
        }



        /// <summary>
        /// Insert mode defaults to Try.
        /// </summary>
        public TableAttribute(string tableName, int order, SqlOperationMode deleteMode)
            : this(tableName, order, deleteMode, SqlOperationMode.Try)
        { }


        /// <summary>
        /// Constructors without an order use int.MinValue, which sorts before any given order.
        /// </summary>
        public TableAttribute(string tableName, SqlOperationMode deleteMode, SqlOperationMode insertMode)
            : this(tableName, int.MinValue, deleteMode, insertMode)
        { }


        public TableAttribute(string tableName)
            : this(tableName, int.MinValue)
        { }


        public TableAttribute(string tableName, int order)
            : this(tableName, order, SqlOperationMode.Try, SqlOperationMode.Try)
        { }


        public SqlOperationMode DeleteMode { get; set; }

        public SqlOperationMode InsertMode { get; set; }

        /// <summary>
        /// Constructors always set Order. Only the setter can make it null.
        /// </summary>
        public int? Order { get; set; }

        public string TableName { get; set; }
    }
}
