/*
 * Adds a Comments column to EntityData, read through DbNullable from the column right after the
 * base class's columns.
 */
namespace SYDAFEN.Common.Data.Entity.Core
{
    using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
    using SYDAFEN.Common.ORM.Entity;
    using SYDAFEN.Common.ORM.Attribute;

    internal class CommentedEntity : EntityData
    {
        [FieldAttribute(Ordinal = 0)]
        public string Comments { get; set; }

        public override int Map(object[] results)
        {
            var i = base.Map(results);

            Comments = (string)results[i++].DbNullable();

            // Returning the advanced index lets a subclass's Map continue at the next column.
            return i;
        }
    }
}
