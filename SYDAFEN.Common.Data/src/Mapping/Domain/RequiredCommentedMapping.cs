/*
 * Gives mappings of commented records base-copy helpers that also move the Comments field between
 * domain and entity. Each overload casts its arguments to the general base types, so the call
 * binds to an inherited overload instead of back to itself, and then copies Comments.
 */
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal abstract class RequiredCommentedMapping : EntityMapping
    {
        protected void DomainToEntity(Commented source, RequiredCommentedEntity target)
        {
            DomainToEntity(source as BaseData, target as EntityData);

            target.Comments = source.Comments;
        }

        protected void DomainToEntity(CommentedIdSelfTracking source, RequiredCommentedEntity target)
        {
            DomainToEntity(source as IdSelfTracking, target as EntityData);

            target.Comments = source.Comments;
        }

        protected void EntityToDomain(RequiredCommentedEntity source, Commented target)
        {
            // The load direction keeps the same order: base fields first, then Comments.
            EntityToDomain(source as EntityData, target as BaseData);

            target.Comments = source.Comments;
        }

        protected void EntityToDomain(RequiredCommentedEntity source, CommentedIdSelfTracking target)
        {
            EntityToDomain(source as EntityData, target as IdSelfTracking);

            target.Comments = source.Comments;
        }
    }
}
