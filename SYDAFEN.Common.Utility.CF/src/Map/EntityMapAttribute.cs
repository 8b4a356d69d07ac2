/*
 * Marks a property or class, possibly several times, with the entity, property and identifier it
 * maps to, and with a Map flag that is true unless it is set to false.
 */
using System;

namespace SYDAFEN.Common.Utility.Map
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = true)]
    public class EntityMapAttribute : Attribute
    {
        public EntityMapAttribute()
        {
            Map = true;
        }

        public EntityMapAttribute(string entity)
            : this()
        {
            Entity = entity;
        }

        /// <summary>
        /// This constructor doesn't chain to this(), so Map takes exactly the given value, and
        /// Entity, Property and Identifier stay null.
        /// </summary>
        public EntityMapAttribute(bool map)
        {
            Map = map;
        }

        public EntityMapAttribute(string entity, string property)
            : this()
        {
            Entity = entity;
            Property = property;
        }

        public EntityMapAttribute(string entity, string property, string identifier)
            : this()
        {
            Entity = entity;
            Property = property;
            Identifier = identifier;
        }

        public string Entity { get; set; }
        public string Identifier { get; set; }
        public bool Map { get; set; }

        public string Property { get; set; }

        /// <summary>
        /// A public static field holding typeof(EntityMapAttribute), so attribute lookups can reuse
        /// it instead of writing typeof.
        /// </summary>
        public static Type _Type = typeof (EntityMapAttribute);
    }
}
