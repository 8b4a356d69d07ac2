using System;

namespace SYDAFEN.Common.ORM.Argument
{
    /// <summary>
    /// Raised before an entity's row is deleted; Item is the entity with its references filled.
    /// </summary>
    public class EntityDeleteArgs : EventArgs
    {
        public EntityDeleteArgs(string entityName, object item)
        {
            EntityName = entityName;
            Item = item;
        }

        public string EntityName { get; private set; }

        public object Item { get; private set; }
    }
}
