/*
 * Gives domain mappings four helpers that first run the EntityMapping copy for the shared base
 * data and then copy Comments in the same direction. The static types of the arguments pick the
 * overload.
 */
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal abstract class RequiredCommentedMapping : EntityMapping
    {
        protected void DomainToEntity(Commented source, RequiredCommentedEntity target)
        {
            // The cast selects the EntityMapping overload for BaseData, so this call reaches the
            // base copy rather than one of the overloads declared here.
            base.DomainToEntity((BaseData)source, target);
            target.Comments = source.Comments;
        }

        protected void DomainToEntity(CommentedIdSelfTracking source, RequiredCommentedEntity target)
        {
            base.DomainToEntity((IdSelfTracking)source, target);
            target.Comments = source.Comments;
        }

        protected void EntityToDomain(RequiredCommentedEntity source, Commented target)
        {
            base.EntityToDomain(source, (BaseData)target);
            target.Comments = source.Comments;
        }

        protected void EntityToDomain(RequiredCommentedEntity source, CommentedIdSelfTracking target)
        {
            base.EntityToDomain(source, (IdSelfTracking)target);
            target.Comments = source.Comments;
        }
    }
}
