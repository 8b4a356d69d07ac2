/*
 * Copies Id between domain objects and entities in both directions, with overloads for plain
 * BaseData and for IdSelfTracking domain types. Derived mappings call these first and then copy
 * their own fields.
 */
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.ORM.Entity;
namespace SYDAFEN.Common.Data.Mapping.Core
{
    // EntityMapping provides the shared handling that copies the identity
    // between domain objects and entities.
    abstract class EntityMapping : ObjectMapping
    {
        protected void DomainToEntity(BaseData source, EntityData target)
        {
            target.Id = source.Id;
        }

        protected void DomainToEntity(IdSelfTracking source, EntityData target)
        {
            target.Id = source.Id;
        }

        protected void EntityToDomain(EntityData source, BaseData target)
        {
            target.Id = source.Id;
        }

        protected void EntityToDomain(EntityData source, IdSelfTracking target)
        {
            target.Id = source.Id;
            // Only the overload that fills an IdSelfTracking object from an entity touches IsNew,
            // marking the object as not new.
            target.IsNew = false;
        }
    }
}
