/*
 * Adds a non-nullable Comments column to an entity, read from the first result slot after the
 * columns the base entity maps.
 */
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;

namespace SYDAFEN.Common.Data.Entity.Core
{
    class RequiredCommentedEntity : EntityData
    {
        [Field(Ordinal = 0, AllowsNulls = false)]
        public string Comments { get; set; }

        public override int Map(object[] results)
        {
            int count = base.Map(results);

            Comments = (string)results[count++];

            return count;
        }
    }
}
