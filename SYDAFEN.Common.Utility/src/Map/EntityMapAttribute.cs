/*
 * Attribute, allowed several times on a class or property, naming a target entity, an optional
 * property and identifier, and whether mapping applies.
 */
using System;

namespace SYDAFEN.Common.Utility.Map
{
    /// <summary>
    /// Entity table attribute map
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true)]
    public class EntityMapAttribute : Attribute
    {
        public static Type _Type = typeof(EntityMapAttribute);

        /// <summary>
        /// Chains to the parameterless constructor, so Map starts as true.
        /// </summary>
        public EntityMapAttribute(string entity, string property) : this()
        {
            Entity = entity;
            Property = property;
        }

        public EntityMapAttribute(string entity, string property, string identifier) : this()
        {
            Entity = entity;
            Property = property;
            Identifier = identifier;
        }

        public EntityMapAttribute()
        {
            Map = true;
        }

        public EntityMapAttribute(string entity) : this()
        {
            Entity = entity;
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so Map takes exactly the given value;
        /// false turns mapping off.
        /// </summary>
        public EntityMapAttribute(bool map)
        {
            Map = map;
        }

        public string Entity { get; set; }

        public string Identifier { get; set; }

        public bool Map { get; set; }

        public string Property { get; set; }
    }
}
