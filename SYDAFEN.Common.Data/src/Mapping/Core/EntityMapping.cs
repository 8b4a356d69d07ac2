namespace SYDAFEN.Common.Data.Mapping.Core {
    using SYDAFEN.Common.ORM.Entity;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.Map;
    using SYDAFEN.Common.Utility.Tracking;

    /// <summary>
    /// A base Entity mapping that holds mappings from an entity to domain.
    ///  All Entity Mappings should derive from this and call base.EntityToDomain and base.DomainToEntity
    /// </summary>
    internal abstract class EntityMapping : ObjectMapping {
        /// <summary>
        /// Shared identity copies that every entity mapping calls first, so the domain Id survives
        /// the round trip.
        /// </summary>
        protected void DomainToEntity(BaseData domain, EntityData entity) {
            //take all of the base mappings. Important because otherwise we lose Domain Id.
            entity.Id = domain.Id;
        }

        protected void DomainToEntity(IdSelfTracking domain, EntityData entity) {
            //take all of the base mappings. Important because otherwise we lose Domain Id.
            entity.Id = domain.Id;
        }

        protected void EntityToDomain(EntityData entity, BaseData domain) {
            //take all of the id mappings. Important because otherwise we lose Domain Id.
            domain.Id = entity.Id;
        }

        /// <summary>
        /// An object loaded from storage already exists there, so it is marked not new.
        /// </summary>
        protected void EntityToDomain(EntityData entity, IdSelfTracking domain) {
            //take all of the base mappings. Important because otherwise we lose Domain Id.
            domain.Id = entity.Id;
            domain.IsNew = false;
        }
    }

}
