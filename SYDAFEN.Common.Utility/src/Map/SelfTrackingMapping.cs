using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SYDAFEN.Common.Utility.Map
{
    /// <summary>
    /// Builds per-table insert, update and delete field lists for a self-tracking type. Order and
    /// SqlOperationModes are overwritten by each GetInsertInfo or GetDeleteInfo call, so one
    /// instance holds the state of the last call only.
    /// </summary>
    public class SelfTrackingMapping
    {
        /// <summary>
        /// Class attribute info instance
        /// </summary>
        private static IClassAttributesProvider _attributesProvider;

        /// <summary>
        /// Default constructor
        /// </summary>
        public SelfTrackingMapping()
        {
            // Keys are compared with TableMappingKeyComparer, so two TableMappingKey instances
            // with equal content address the same table entry.
            TableMappings = new Dictionary<TableMappingKey, TableMapping>(new TableMappingKeyComparer());
        }

        /// <summary>
        /// Class attribute info instance
        /// </summary>
        private static IClassAttributesProvider AttributeProvider => _attributesProvider ??
                                                                     (_attributesProvider = Injector
                                                                         .Resolve<IClassAttributesProvider>());

        /// <summary>
        /// Delete operation order
        /// </summary>
        private IDictionary<string, int?> Order { get; set; }

        /// <summary>
        /// Gets or sets modes
        /// </summary>
        /// <remarks>
        /// Key is table name who indicate mode
        /// </remarks>
        public IDictionary<string, SqlOperationMode> SqlOperationModes { get; set; }

        /// <summary>
        /// Gets or sets mapping definitions
        /// </summary>
        /// <remarks>
        /// Property definition table mapping
        /// </remarks>
        public IDictionary<TableMappingKey, TableMapping> TableMappings { get; set; }

        /// <summary>
        /// Get table field name
        /// </summary>
        /// <param name="attr">Target attribute</param>
        /// <param name="propName">Property name</param>
        /// <returns></returns>
        private static string FieldName(EntityMapAttribute attr, string propName)
        {
            // Return key of property map definition or property name
            return attr == null ? propName : attr.Property ?? propName;
        }

        /// <summary>
        /// Get delete operation info definition
        /// </summary>
        /// <param name="selfTracking">Current delete tracking object</param>
        /// <returns></returns>
        /// <remarks>
        /// Delete operation doesn't need updated fields only identifications fields are required
        /// </remarks>
        public IDictionary<TableMappingKey, TrackingField> GetDeleteInfo(ISelfTracking selfTracking)
        {
            // Get target type
            var type = selfTracking.GetType();

            // Setup delete dictionary
            var deleted = new Dictionary<TableMappingKey, TrackingField>(new TableMappingKeyComparer());

            // Setup delete order
            Order = GetDeleteOrder(type);

            // Setup operation mode
            SqlOperationModes = GetDeleteModes(type);

            // Iterate all table mappings
            TableMappings.ForEach(mapping =>
            {

                // Get key property name
                var keyProp = mapping.Value.IdMapping.Key;

                // Check key property definitions if no one exits it means no sql operation definition
                // but only nested entity in current object class
                if (!string.IsNullOrEmpty(keyProp))
                {

                    // Get and check key property 
                    var property = type.GetProperty(keyProp);
                    // Tables whose key property does not exist on the runtime type, or whose key
                    // value is null, are left out of the delete set entirely.
                    if (property != null)
                    {
                        // Get and check value 
                        var value = Reflector.GetValue(selfTracking, property);
                        if (value != null)
                        {
                            // Add identification field value to delete values
                            deleted.Add(mapping.Key,
                                new TrackingField
                                {
                                    SqlOperationMode = SqlOperationModes.ContainsKey(mapping.Key.Name)
                                        ? SqlOperationModes[mapping.Key.Name]
                                        : SqlOperationMode.Required,
                                    Property = DataExtensions.IdName,
                                    Value = value
                                });
                        }
                    }
                }
            });
            // Tables absent from the result get no delete statement; a table with no key mapping
            // only groups nested entity properties.
            return deleted;
        }

        /// <summary>
        /// Get ClassAttribute delete mode
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public SqlOperationMode GetDeleteModes(string tableName)
        {
            // Falls back to Required when no modes were loaded yet or the table has no
            // TableAttribute.
            return SqlOperationModes != null && SqlOperationModes.ContainsKey(tableName)
                ? SqlOperationModes[tableName]
                : SqlOperationMode.Required;
        }

        /// <summary>
        /// Get table mapping delete modes
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Dictionary<string, SqlOperationMode> GetDeleteModes(Type type)
        {
            // TableAttribute allows multiple uses, so two attributes with the same table name on
            // one type make Add throw.
            var dict = new Dictionary<string, SqlOperationMode>();
            AttributeProvider[type].OfType<TableAttribute>().ForEach(attr =>
            {
                dict.Add(attr.TableName, attr.DeleteMode);
            });
            return dict;
        }

        /// <summary>
        /// Get deletion order
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        /// <remarks>
        /// We retrieve value by reverse that means in the definition we are able
        /// to use as default the minimal values so we may have better non-sort style 
        /// </remarks>
        private IDictionary<string, int?> GetDeleteOrder(Type type)
        {

            // Get insert order
            var order = GetInsertOrder(type);

            // Get order array with value
            var hOrders =
                order.Where(order1 => order1.Value != null).OrderBy(kvp => kvp.Value.Value).ToArray();

            // Setup order dictionary by table name and operation order
            var nOrders = order.Where(order1 => order1.Value == null).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

            // Check any empty order for table
            if (hOrders.Any())
            {
                // Convert array to reverse array to retrieve    
                var hOrderValues = hOrders.Select(kvp => kvp.Value).Reverse().ToArray();

                // Setup new order values for delete statement
                // using reversed assignation 
                for (var i = 0; i < hOrderValues.Count(); i++)
                {
                    // Sorted orders are paired with their reversed values, so the table that
                    // inserts first deletes last. Example: orders A=1, B=2, C=5 become A=5, B=2,
                    // C=1. Null orders keep null.
                    nOrders.Add(hOrders[i].Key, hOrderValues[i]);
                }
            }

            // Null-order entries are added first, but dictionary enumeration order should not be
            // relied on; callers read values through GetOrder.
            return nOrders;
        }

        /// <summary>
        /// Parse self tracking type to obtain modified property list
        /// </summary>
        /// <param name="selfTracking">Self tracking instance</param>
        /// <returns></returns>
        public IDictionary<TableMappingKey, IEnumerable<TrackingField>> GetInsertInfo(ISelfTracking selfTracking)
        {

            // Get type
            var type = selfTracking.GetType();

            // Get insert
            var inserts = new Dictionary<TableMappingKey, IEnumerable<TrackingField>>(new TableMappingKeyComparer());

            // Setup insert order
            Order = GetInsertOrder(selfTracking.TrackingType);

            // Only properties carrying an EntityMapAttribute are read, and they are read from
            // TrackingType rather than the runtime type.
            var availableProps = Injector.Resolve<IPropertiesProvider>()[selfTracking.TrackingType]
                .Where(prop => prop.Attributes.Any(attr => attr is EntityMapAttribute)).ToArray();

            // With no mapped properties, SqlOperationModes is not reset and keeps the value from
            // any earlier call.
            if (availableProps.Any())
            {

                // Get insert mode
                SqlOperationModes = GetInsertModes(type);

                // Property values
                var propValues = new Dictionary<string, object>();

                // Each property value is read once here; the indexers below throw if a table
                // mapping names a property not collected here.
                availableProps.ForEach(tp =>
                {

                    // Get property name
                    var name = tp.Property.Name;

                    // Get return value
                    var value = Reflector.GetValue(selfTracking, name);

                    propValues.Add(name, value);
                });

                // Iterate property mapping
                TableMappings.ForEach(mapping =>
                {

                    // Get table mapping
                    var tableMapping = mapping.Value;

                    // Get primary key property
                    var idKey = tableMapping.IdMapping.Key;

                    // Setup field list
                    var fields = tableMapping.PropertyMappings
                        .Where(fm => fm.Key != idKey).Select(fm =>
                            new TrackingField
                            {
                                SqlOperationMode = SqlOperationModes.ContainsKey(mapping.Key.Name)
                                    ? SqlOperationModes[mapping.Key.Name]
                                    : SqlOperationMode.Required,
                                Property = fm.Value,
                                Value = propValues[fm.Key]
                            }).ToList();

                    // Check id key 
                    if (!string.IsNullOrEmpty(idKey) && propValues[idKey] != null)
                    {
                        // Add identification key to update
                        var keyField = new TrackingField
                        {
                            SqlOperationMode = SqlOperationModes.ContainsKey(mapping.Key.Name)
                                ? SqlOperationModes[mapping.Key.Name]
                                : SqlOperationMode.Required,
                            Property = DataExtensions.IdName,
                            Value = propValues[idKey]
                        };
                        // The key is appended last, after the non-key fields.
                        fields.Add(keyField);
                    }

                    // Add to collection
                    if (fields.Any() && !string.IsNullOrEmpty(idKey) && propValues[idKey] != null)
                    {
                        // A table is inserted only when it has a key mapping with a non-null
                        // value; tables without an id are skipped even if they have fields.
                        inserts.Add(mapping.Key, fields);
                    }
                });
            }
            // Empty when the type has no mapped properties.
            return inserts;
        }

        /// <summary>
        /// Same rule as GetDeleteModes(Type), but reads InsertMode; duplicate table names throw on
        /// Add.
        /// </summary>
        public static Dictionary<string, SqlOperationMode> GetInsertModes(Type type)
        {
            var dict = new Dictionary<string, SqlOperationMode>();
            AttributeProvider[type].OfType<TableAttribute>().ForEach(attr =>
            {
                dict.Add(attr.TableName, attr.InsertMode);
            });
            return dict;
        }

        /// <summary>
        /// Get insert entity order definitions
        /// </summary>
        /// <param name="type">Target type</param>
        /// <returns></returns>
        private static IDictionary<string, int?> GetInsertOrder(Type type)
        {

            // Setup order dictionary & load attribute info
            var dict = new Dictionary<string, int?>();
            // The int.MinValue default from the short TableAttribute constructors is a real order
            // value here, so such tables sort first on insert and last on delete.
            AttributeProvider[type].OfType<TableAttribute>().ForEach(attr =>
            {

                // Add to collection
                dict.Add(attr.TableName, attr.Order);
            });
            return dict;
        }

        /// <summary>
        /// Get table mapping delete order
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public int? GetOrder(string tableName)
        {
            // Null when no order was loaded or the table has no TableAttribute.
            return Order == null || !Order.ContainsKey(tableName) ? null : Order[tableName];
        }

        /// <summary>
        /// Parse self tracking type to obtain modified property list
        /// </summary>
        /// <param name="selfTracking">Self tracking instance</param>
        /// <returns></returns>
        public IDictionary<TableMappingKey, IEnumerable<TrackingField>> GetUpdateInfo(ISelfTracking selfTracking)
        {

            // Get returned object
            var updates = new Dictionary<TableMappingKey, IEnumerable<TrackingField>>(new TableMappingKeyComparer());

            // Check self tracking object
            if (selfTracking != null && selfTracking.UpdatedFields != null)
            {

                // Get self tracking type
                var type = selfTracking.GetType();

                // Get updated fields
                var updatedProperties = selfTracking.UpdatedFields;

                // Check table mapping definitions to find update statements
                TableMappings.ForEach(mapping =>
                {

                    // Get table mapping validation
                    var mappingDef = mapping.Value;

                    // Check if joined query mapping is equal to updated field
                    var fields = mappingDef.PropertyMappings.Join(updatedProperties, mapped => mapped.Key,
                        updated => updated.Key,
                        (mapped, updated) => new TrackingField {Property = mapped.Value, Value = updated.Value}).ToList();

                    // Check if current self tracking has updated fields
                    if (fields.Any())
                    {

                        // Get key statement
                        var idKey = mappingDef.IdMapping.Key;
                        // Without a key mapping, or when the key is null, the update fields are
                        // still returned without an id field.
                        if (!string.IsNullOrEmpty(idKey))
                        {
                            // Get and check key property 
                            var property = type.GetProperty(idKey);
                            if (property != null)
                            {

                                // Get and check value 
                                var value = Reflector.GetValue(selfTracking, property);
                                if (value != null)
                                {
                                    // Add identification field value to update values
                                    fields.Add(new TrackingField
                                    {
                                        Property = DataExtensions.IdName,
                                        Value = value
                                    });
                                }
                            }
                        }

                        // Add fields to update
                        updates.Add(mapping.Key, fields);
                    }
                });
            }
            // Empty when the input is null or has no UpdatedFields; only fields present in both
            // the mapping and UpdatedFields are included.
            return updates;
        }

        /// <summary>
        /// Get actual type and mapping definitions for a self tracking type
        /// </summary>
        /// <param name="type">Source type</param>
        /// <param name="actualType">If IEnumerable{T} is found it will get generic argument because we need to 
        /// use actual type for update definition</param>
        /// <returns></returns>
        public static SelfTrackingMapping TypeMapping(Type type, out Type actualType)
        {

            // By default actual type
            actualType = type;

            // Stays null for non-self-tracking types, for collections of them whose item type is
            // not self-tracking, and for classes marked with Map false.
            SelfTrackingMapping mapping = null;

            // Get table definitions
            // Check if IEnumerable<T> .i.e non-single item statement
            if (type.IsIEnumerable())
            {

                // Get first generic argument
                var genericType = type.GetGenericArguments()[0];

                // Check if any self tracking is at parameter level
                if (genericType.HasInterface(SelfTracking.SelfTrackingType))
                {

                    // Get inner self tracking mapping defs
                    mapping = TypeMapping(genericType, out actualType);
                }
            }

            // Check if is self tracking type
            else if (type.HasInterface(SelfTracking.SelfTrackingType))
            {

                // Get entity attribute statement
                var entity =
                    (EntityMapAttribute) AttributeProvider[type].SingleOrDefault(attr => attr is EntityMapAttribute);

                // Check if entity was found and if it's available to map .i.e not null and if has no mapping definitions
                // Neither property level mappings and not disable mapping .i.e map property
                if (entity == null || entity.Map)
                {

                    // Setup object
                    mapping = new SelfTrackingMapping();

                    // Get self tracking object properties
                    var properties = Injector.Resolve<IPropertiesProvider>()[type]
                        .Where(prop => prop.Attributes.OfType<EntityMapAttribute>().Any(attr => attr.Map));

                    // Check properties info
                    if (properties.Any())
                    {

                        // Parse self tracking properties to obtain database table
                        var mappings = mapping.TableMappings;

                        // Get actual table name
                        var name = entity == null
                            ? type.Name
                            : !string.IsNullOrEmpty(entity.Property)
                                ? entity.Property
                                : entity.Entity ?? type.Name;

                        // Name precedence for the default table: the class attribute Property,
                        // then Entity, then the type name.
                        properties.ForEach(prop =>
                        {

                            // Get attributes
                            var entityAttributes = prop.Attributes.OfType<EntityMapAttribute>()
                                .Where(attr => attr.Map);

                            // If not attribute was declared use all properties in current object type
                            if (!entityAttributes.Any())
                            {

                                // Update table mapping
                                UpdateTableMapping(name, mappings, prop.Property, null);
                            }
                            else
                            {
                                // Iterate current mapping 
                                entityAttributes.ForEach(attr =>
                                {

                                    // Update table mapping using custom definition
                                    UpdateTableMapping(attr.Entity ?? name, mappings, prop.Property, attr);
                                });
                            }
                        });
                    }
                }
            }

            return mapping;
        }

        /// <summary>
        /// Update or add table mapping definitions
        /// </summary>
        /// <param name="entity">Current entity</param>
        /// <param name="mappings">Table mapping info</param>
        /// <param name="prop">Current table propert</param>
        /// <param name="attr">Entity attribute info</param>
        private static void UpdateTableMapping(string entity, IDictionary<TableMappingKey, TableMapping> mappings,
            PropertyInfo prop, EntityMapAttribute attr)
        {

            // Setup key definition
            var key = new TableMappingKey {Identifier = attr.Identifier, Name = entity};

            // Check mapping definition
            if (!mappings.ContainsKey(key))
            {
                // A TableMapping is created on first sight of a key, so the properties of one
                // table accumulate across calls.
                mappings.Add(key, new TableMapping());
            }

            // Determine which type of mapping it's, seek for property level id mapping
            if (attr != null && attr.Property != null && attr.Property == DataExtensions.IdName ||
                prop.Name == DataExtensions.IdName && attr.Property == null)
            {
                // A property becomes the id when its attribute maps it to the id column, or when
                // it is itself named like the id and has no column override.
                mappings[key].IdMapping = new KeyValuePair<string, string>(prop.Name, FieldName(attr, prop.Name));
            }
            else
            {
                // Adding the same property name twice for one key throws.
                mappings[key].PropertyMappings.Add(prop.Name, FieldName(attr, prop.Name));
            }
        }
    }
}
