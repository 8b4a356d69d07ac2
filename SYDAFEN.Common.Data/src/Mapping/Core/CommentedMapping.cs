namespace SYDAFEN.Common.Data.Mapping.Core {
    using SYDAFEN.Common.Data.Entity.Core;
    using SYDAFEN.Common.ORM.Entity;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.Tracking;

    /// <summary>
    /// A base Entity mapping that holds mappings from an entity to domain.
    ///  All Entity Mappings should derive from this and call base.EntityToDomain and base.DomainToEntity
    /// </summary>
    internal abstract class CommentedMapping : EntityMapping {
        /// <summary>
        /// Extends the identity copy with the comment text; the base call must stay so the Id is
        /// carried over.
        /// </summary>
        protected void DomainToEntity(Commented source, CommentedEntity target) {
            //take all of the base mappings. Important because otherwise we lose Domain Id.
            base.DomainToEntity(source, target);
            target.Comments = source.Comments;
        }

        protected void DomainToEntity(CommentedIdSelfTracking source, CommentedEntity target) {
            //take all of the base mappings. Important because otherwise we lose Domain Id.
            base.DomainToEntity(source, target);
            target.Comments = source.Comments;
        }

        protected void EntityToDomain(CommentedEntity source, Commented target) {
            //take all of the id mappings. Important because otherwise we lose Domain Id.
            base.EntityToDomain(source, target);
            target.Comments = source.Comments;
        }

        /// <summary>
        /// The cast picks the self-tracking overload, so IsNew is cleared as well as the Id copied.
        /// </summary>
        protected void EntityToDomain(CommentedEntity source, CommentedIdSelfTracking target) {
            //take all of the base mappings. Important because otherwise we lose Domain Id.
            base.EntityToDomain(source, (IdSelfTracking)target);
            target.Comments = source.Comments;
        }
    }

}
