/*
 * Adds a Comments column marked non-null to EntityData and maps it straight after the base
 * columns.
 */
namespace SYDAFEN.Common.Data.Entity.Core
{
    using SYDAFEN.Common.ORM.Entity;
    using SYDAFEN.Common.ORM.Attribute;

    internal class RequiredCommentedEntity : EntityData
    {
        [FieldAttribute(Ordinal = 0, AllowsNulls = false)]
        public string Comments { get; set; }

        public override int Map(object[] results)
        {
            var i = base.Map(results);

            // The value is cast directly without DbNullable, so a DBNull value here makes the cast
            // throw.
            Comments = (string)results[i++];

            return i;
        }
    }
}
