using System;

namespace SYDAFEN.Common.ORM.Attribute
{
    /// <summary>
    /// Marks a property as a column of its entity's table. A table's columns stand in the order the
    /// entity's Map reads them: the columns of a base class first, and within each class the fields with
    /// an Ordinal, ascending, then the fields without one in declaration order.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class FieldAttribute : System.Attribute
    {
        public FieldAttribute()
        {
            Ordinal = -1;
            AllowsNulls = true;
        }

        /// <summary>
        /// The column's place among the fields of its class; -1 (the default) is no place.
        /// </summary>
        public int Ordinal { get; set; }

        /// <summary>
        /// The width of a string column in characters; a string field without one is ntext.
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// False makes the column NOT NULL.
        /// </summary>
        public bool AllowsNulls { get; set; }
    }
}
