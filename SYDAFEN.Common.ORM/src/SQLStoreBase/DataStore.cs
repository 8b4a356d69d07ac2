using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.ORM.Argument;

namespace SYDAFEN.Common.ORM.SQLStoreBase
{
    /// <summary>
    /// What every store keeps: the entity types it knows, by name, and the event raised before an
    /// entity is deleted.
    /// </summary>
    public abstract class DataStore<TEntityInfo> : IDisposable
        where TEntityInfo : EntityInfo
    {
        private readonly Dictionary<string, TEntityInfo> _entities = new Dictionary<string, TEntityInfo>();

        public event EventHandler<EntityDeleteArgs> BeforeDelete;

        /// <summary>
        /// A copy, so entities may be added while it is walked.
        /// </summary>
        public IEnumerable<TEntityInfo> Entities => _entities.Values.ToArray();

        protected void AddEntity(TEntityInfo entity)
        {
            _entities[entity.EntityName] = entity;
        }

        protected TEntityInfo FindEntity(string entityName)
        {
            TEntityInfo entity;
            return _entities.TryGetValue(entityName, out entity) ? entity : null;
        }

        protected void OnBeforeDelete(string entityName, object item)
        {
            BeforeDelete?.Invoke(this, new EntityDeleteArgs(entityName, item));
        }

        public abstract void Dispose();
    }
}
