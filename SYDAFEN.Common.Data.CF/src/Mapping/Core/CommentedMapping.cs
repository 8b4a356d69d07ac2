/*
 * Adds a Comments copy on top of the identity copy inherited from EntityMapping. There is one
 * overload for each pairing of a plain or self-tracking domain object with a commented entity, in
 * each direction. Each overload first calls the base overload for its argument types and then
 * assigns Comments, so a subclass gets both steps from one call.
 */
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.BaseClass;
namespace SYDAFEN.Common.Data.Mapping.Core
{
    // CommentedMapping extends EntityMapping by also copying the comments
    // between commented domain objects and commented entities.
    abstract class CommentedMapping : EntityMapping
    {
        protected void DomainToEntity(Commented source, CommentedEntity target)
        {
            base.DomainToEntity(source, target);

            target.Comments = source.Comments;
        }

        protected void DomainToEntity(CommentedIdSelfTracking source, CommentedEntity target)
        {
            base.DomainToEntity(source, target);

            target.Comments = source.Comments;
        }

        protected void EntityToDomain(CommentedEntity source, Commented target)
        {
            base.EntityToDomain(source, target);

            target.Comments = source.Comments;
        }

        protected void EntityToDomain(CommentedEntity source, CommentedIdSelfTracking target)
        {
            // The base overload for an IdSelfTracking target also sets IsNew to false, and that
            // happens before Comments is assigned.
            base.EntityToDomain(source, target);

            target.Comments = source.Comments;
        }
    }
}
