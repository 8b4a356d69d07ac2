/*
 * Builds a reflected description of an entity type that the ORM reads and writes through. The
 * constructor walks the class hierarchy from the topmost base down to the entity type. At each
 * level it collects the public properties that carry the field attribute and the reference
 * attribute. It then links each single reference to its key field, reads the class-level unique
 * keys, and binds the optional static proxy methods. GetValue and SetValue then use those proxies
 * or fall back to reflection, and GetItems builds on GetValue. Each EntityField and
 * EntityReference records one property; ForeignKeyField is the only member set after construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.ORM.SQLStoreBase
{
    /// <summary>
    /// An entity type as its attributes describe it: the fields in column order and the references.
    /// Values are read and set through the entity's ORM_GetProxy and ORM_SetProxy where it declares them,
    /// else through its properties.
    /// </summary>
    public class EntityInfo
    {
        /// <summary>
        /// Null when the entity type declares no ORM_GetProxy; GetValue then looks up the property
        /// by reflection on every call.
        /// </summary>
        private readonly GetProxyDelegate _getProxy;
        private readonly SetProxyDelegate _setProxy;

        public EntityInfo(Type entityType)
        {
            EntityType = entityType;
            EntityName = entityType.Name;

            var fields = new List<EntityField>();
            var references = new List<EntityReference>();
            var levels = new List<Type>();
            // Each base type is inserted at the front, so the root base comes first and object is
            // left out: for C : B : A this gives [A, B, C], which puts base-class fields ahead of
            // derived ones.
            for (var type = entityType; type != null && type != typeof(object); type = type.BaseType)
            {
                levels.Insert(0, type);
            }
            foreach (var level in levels)
            {
                // DeclaredOnly makes each property appear only at the level that declares it.
                // Sorting by MetadataToken gives a fixed order, because GetProperties guarantees
                // none.
                var properties = level.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .OrderBy(property => property.MetadataToken)
                    .ToList();
                // Properties without a FieldAttribute are dropped here. Inherited attribute
                // declarations count because inherit is true.
                var declared = properties
                    .Select(property => new EntityField(property, (FieldAttribute)property.GetCustomAttributes(typeof(FieldAttribute), true).FirstOrDefault()))
                    .Where(field => field.Attribute != null)
                    .ToList();
                // Within one level, fields with a non-negative Ordinal come first, sorted by it;
                // the rest follow in token order. For example, ordinals 2, -1, 0 give 0, 2, -1.
                // OrderBy is stable, so equal ordinals keep their token order.
                fields.AddRange(declared.Where(field => field.Attribute.Ordinal >= 0).OrderBy(field => field.Attribute.Ordinal));
                fields.AddRange(declared.Where(field => field.Attribute.Ordinal < 0));
                // Only the first ReferenceAttribute on a property is used.
                references.AddRange(properties
                    .Where(property => property.GetCustomAttributes(typeof(ReferenceAttribute), true).Any())
                    .Select(property => new EntityReference(property, (ReferenceAttribute)property.GetCustomAttributes(typeof(ReferenceAttribute), true).First())));
            }
            Fields = fields;
            References = references;
            // This runs after all levels are gathered, so a key field declared on a base class
            // still matches. Collection references and those without a matching field keep a null
            // ForeignKeyField.
            references.Where(reference => !reference.IsCollection && fields.Any(field => field.Name == reference.Name + DataExtensions.IdName))
                .ToList()
                .ForEach(reference => reference.ForeignKeyField = reference.Name + DataExtensions.IdName);

            // Each UniqueAttribute on the type, including inherited ones, becomes one key.
            UniqueKeys = entityType.GetCustomAttributes(typeof(UniqueAttribute), true)
                .Cast<UniqueAttribute>()
                .Select(unique => unique.FieldNames)
                .ToList();

            // Without FlattenHierarchy, only a static method declared on the entity type itself is
            // found. CreateDelegate throws if its signature does not fit the delegate type.
            var getProxy = entityType.GetMethod("ORM_GetProxy", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (getProxy != null)
            {
                _getProxy = (GetProxyDelegate)Delegate.CreateDelegate(typeof(GetProxyDelegate), getProxy);
            }
            var setProxy = entityType.GetMethod("ORM_SetProxy", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (setProxy != null)
            {
                _setProxy = (SetProxyDelegate)Delegate.CreateDelegate(typeof(SetProxyDelegate), setProxy);
            }
        }

        public Type EntityType { get; private set; }

        public string EntityName { get; private set; }

        /// <summary>
        /// In column order: Id, the fields of each base class, then this class's.
        /// </summary>
        public IList<EntityField> Fields { get; private set; }

        public IList<EntityReference> References { get; private set; }

        /// <summary>
        /// The field names of each unique key.
        /// </summary>
        public IList<string[]> UniqueKeys { get; private set; }

        /// <summary>
        /// Without a proxy, name must be a public instance property of EntityType, or GetProperty
        /// returns null and the call fails.
        /// </summary>
        public object GetValue(object item, string name)
        {
            return _getProxy != null ? _getProxy(item, name) : EntityType.GetProperty(name).GetValue(item, null);
        }

        public void SetValue(object item, string name, object value)
        {
            if (_setProxy != null)
            {
                // Even a single value is passed to the proxy as a one-element array of NameValue.
                _setProxy(item, new[] { new NameValue(name, value) });
            }
            else
            {
                EntityType.GetProperty(name).SetValue(item, value, null);
            }
        }

        /// <summary>
        /// The items of a collection reference; none when it is null.
        /// </summary>
        public IEnumerable<object> GetItems(object item, EntityReference reference)
        {
            // The property's value must be enumerable, since it is cast to IEnumerable.
            return ((IEnumerable)GetValue(item, reference.Name) ?? new object[0]).Cast<object>();
        }
    }

    /// <summary>
    /// Holds the property's name, its declared type and its FieldAttribute.
    /// </summary>
    public class EntityField
    {
        public EntityField(PropertyInfo property, FieldAttribute attribute)
        {
            Name = property.Name;
            FieldType = property.PropertyType;
            Attribute = attribute;
        }

        public string Name { get; private set; }

        public Type FieldType { get; private set; }

        public FieldAttribute Attribute { get; private set; }
    }

    public class EntityReference
    {
        public EntityReference(PropertyInfo property, ReferenceAttribute attribute)
        {
            Name = property.Name;
            // Any generic property type counts as a collection, and its single type argument is
            // the item type; Single throws for a generic type with more than one argument.
            var collection = property.PropertyType.IsGenericType && property.PropertyType != typeof(string)
                ? property.PropertyType.GetGenericArguments().Single()
                : null;
            IsCollection = collection != null;
            ReferencedType = collection ?? property.PropertyType;
            CascadeDelete = attribute.CascadeDelete;
        }

        public string Name { get; private set; }

        public bool IsCollection { get; private set; }

        /// <summary>
        /// The parent's type, or the type of the collection's items.
        /// </summary>
        public Type ReferencedType { get; private set; }

        public bool CascadeDelete { get; private set; }

        /// <summary>
        /// The field holding a single parent's key, Name + "Id"; null for a collection, or when the
        /// entity has no such field.
        /// </summary>
        public string ForeignKeyField { get; internal set; }
    }
}
