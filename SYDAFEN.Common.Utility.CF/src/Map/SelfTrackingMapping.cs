				using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Utility.Map
{
	/// <summary>
	/// Works out, per table, which tracked entity fields to insert, update or delete. Table
	/// mappings come from TypeMapping; order and modes come from the entity's TableAttribute list.
	/// </summary>
	public class SelfTrackingMapping
	{
		/// <summary>
		/// The attribute provider
		/// </summary>
		static IClassAttributesProvider _attributesProvider;
		
	    /// <summary>
	    /// Resolved on first use and cached in a static field, so every instance shares the same
	    /// provider.
	    /// </summary>
	    private static IClassAttributesProvider AttributeProvider
		{
			get
			{
				return _attributesProvider ?? (_attributesProvider = Injector.Resolve<IClassAttributesProvider>());
			}
		}

		public SelfTrackingMapping()
		{
			TableMappings = new Dictionary<TableMappingKey, TableMapping>(new TableMappingKeyComparer());
		}

		/// <summary>
		/// Set as a side effect of GetInsertInfo or GetDeleteInfo, and read back through GetOrder.
		/// Only the most recent call's order is visible.
		/// </summary>
		private IDictionary<string, int?> Order { get; set; }

		public IDictionary<string, SqlOperationMode> SqlOperationModes { get; set; }

		public IDictionary<TableMappingKey, TableMapping> TableMappings { get; set; }

		/// <summary>
		/// The column name is the attribute's Property when it is given. Otherwise it falls back to
		/// the property's own name.
		/// </summary>
		private static string FieldName(EntityMapAttribute attr, string propName)
		{
			var attrName = (attr == null) ? propName : attr.Property ?? propName;
			return attrName;
		}

		/// <summary>
		/// A table gets a delete entry only when its id property exists on the runtime type and
		/// holds a non-null value. Tables without a mode entry default to Required.
		/// </summary>
		public IDictionary<TableMappingKey, TrackingField> GetDeleteInfo(ISelfTracking selfTracking)
		{
			var entityType = selfTracking.GetType();
			var deleted = new Dictionary<TableMappingKey, TrackingField>(new TableMappingKeyComparer());
			// The delete order is the insert order reversed, so dependent tables are removed
			// before the tables they were inserted after.
			Order = GetDeleteOrder(entityType);
			SqlOperationModes = GetDeleteModes(entityType);
			TableMappings.ForEach(mapping =>
				{
					var tableMapping = mapping.Value;
					var idKey = tableMapping.IdMapping.Key;
					if (!string.IsNullOrEmpty(idKey))
					{
						var propInfo = entityType.GetProperty(idKey);
						if (propInfo != null)
						{
							var idValue = selfTracking.GetValue(propInfo);
							if (idValue != null)
							{
								deleted.Add(mapping.Key, new TrackingField
								    {
								     	SqlOperationMode = SqlOperationModes.ContainsKey(mapping.Key.Name) ? SqlOperationModes[mapping.Key.Name] : SqlOperationMode.Required,
								     	Property = BaseClass.DataExtensions.IdName,
								     	Value = idValue
								    });
							}
						}
					}
				});

			return deleted;
		}

		/// <summary>
		/// Sql db delete operation mode for a table name
		/// </summary>
		/// <param name="tableName">Target sql table</param>
		/// <returns>Delete mode <see cref="SqlOperationMode"/></returns>
		public SqlOperationMode GetDeleteModes(string tableName)
		{
			// If no modes have been loaded yet, or the table is unknown, the result is Required.
			if (SqlOperationModes != null && SqlOperationModes.ContainsKey(tableName))
				return SqlOperationModes[tableName];
			return SqlOperationMode.Required;
		}

		public static Dictionary<string, SqlOperationMode> GetDeleteModes(Type type)
		{
			var dict = new Dictionary<string, SqlOperationMode>();
			// Dictionary.Add throws if two TableAttributes on the type name the same table.
			AttributeProvider[type].OfType<TableAttribute>()
				.ForEach(attr =>
				         	{
				         		dict.Add(attr.TableName, attr.DeleteMode);
				         	});

			return dict;
		}

		/// <summary>
		/// Builds the deletion delete order from insert order
		/// </summary>
		/// <param name="type">Entity type.</param>
		/// <returns>Sql table delete order</returns>
		private IDictionary<string, int?> GetDeleteOrder(Type type)
		{
			var insertOrder = GetInsertOrder(type);
			// Only tables with an explicit order take part in the reversal. Unordered tables keep
			// null.
			var sortedOrders = insertOrder.Where(order => order.Value.HasValue).OrderBy(kvp => kvp.Value.Value).ToArray();

			// Since we will go through the dictionary and updated the insert value between insert order 1 and 'total number of insert orders - 1, 
			// will end up with duplicate keys. So instead add the non insert order items to a seperate
			// list, update the insert orders, add the seperated non insert values at the end and return the updated dictionary
			var deleteOrder = insertOrder.Where(order => !order.Value.HasValue).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

			if (sortedOrders.Any())
			{
				// The keys keep their ascending position but receive the values in reverse. For
				// example, A=1, B=2, C=5 becomes A=5, B=2, C=1.
				var reversedOrder = sortedOrders.Select(kvp => kvp.Value).Reverse().ToArray();
				for (var i = 0; i < sortedOrders.Count(); i++)
				{
					deleteOrder.Add(sortedOrders[i].Key, reversedOrder[i]);
				}
			}

			return deleteOrder;
		}

		/// <summary>
		/// Tracked entities properties mapped to a given table
		/// </summary>
		/// <param name="selfTracking">Tracked class</param>
		/// <returns>Property to value mapping</returns>
		public IDictionary<TableMappingKey, IEnumerable<TrackingField>> GetInsertInfo(ISelfTracking selfTracking)
		{
			var type = selfTracking.GetType();
			var inserts = new Dictionary<TableMappingKey, IEnumerable<TrackingField>>(new TableMappingKeyComparer());
			// Order comes from TrackingType, but the modes below come from the runtime GetType().
			// The two can differ.
			Order = GetInsertOrder(selfTracking.TrackingType);
			
			var properties = Injector.Resolve<IPropertiesProvider>()[selfTracking.TrackingType]
				.Where(prop => prop.Attributes.Any(attr => attr is EntityMapAttribute)).ToArray();
			if (properties.Any())
			{
				SqlOperationModes = GetInsertModes(type);
				// Values are read once per attributed property and keyed by property name. The
				// table loop below looks them up by PropertyMappings keys.
				var propValues = new Dictionary<string, object>();
				properties.ForEach(tp =>
				                   	{
				                   		var propName = tp.Property.Name;
				                   		var propValue = selfTracking.GetValue(propName);
				                   		propValues.Add(propName, propValue);
				                   	});

				TableMappings.ForEach(mapping =>
					{
						var tableMapping = mapping.Value;
						var idKey = tableMapping.IdMapping.Key;
						// The id is excluded here and appended separately, so it appears at most
						// once and is always named IdName.
						var propMaps = tableMapping.PropertyMappings.Where(fm => fm.Key != idKey).Select(fm =>
						                                                                                 	{
						                                                                                 		var fieldModel =
						                                                                                 			new TrackingField
						                                                                                 				{
						                                                                                 				 	SqlOperationMode = SqlOperationModes.ContainsKey(mapping.Key.Name) ? SqlOperationModes[mapping.Key.Name] : SqlOperationMode.Required,
						                                                                                 				 	Property = fm.Value,
						                                                                                 				 	Value = propValues[fm.Key]
						                                                                                 				};

						                                                                                 		return fieldModel;
						                                                                                 	}).ToList();

						// Add the id field
						if (!string.IsNullOrEmpty(idKey) && propValues[idKey] != null)
						{
							var id = new TrackingField
							         	{
							         		SqlOperationMode = SqlOperationModes.ContainsKey(mapping.Key.Name) ? SqlOperationModes[mapping.Key.Name] : SqlOperationMode.Required,
							         		Property = BaseClass.DataExtensions.IdName,
							         		Value = propValues[idKey]
							         	};
							propMaps.Add(id);
						}

						// We don't want to process tables that don't need any inserts, ex when the table is created for joining 
						// common table while the id for the table is unknown. IE. A Many-to-N scenario, need to join N-to-Many
						if (propMaps.Any() && !string.IsNullOrEmpty(idKey) && propValues[idKey] != null)
						{
							inserts.Add(mapping.Key, propMaps);
						}
					});
			}

			return inserts;
		}

		/// <summary>
		/// Type DB insert operation modes mapping
		/// </summary>
		/// <param name="type">Tracked type</param>
		/// <returns>A mapping between table name and insert mode</returns>
		public static Dictionary<string, SqlOperationMode> GetInsertModes(Type type)
		{
			var dict = new Dictionary<string, SqlOperationMode>();
			AttributeProvider[type].OfType<TableAttribute>()
				.ForEach(attr =>
				         	{
				         		dict.Add(attr.TableName, attr.InsertMode);
				         	});

			return dict;
		}

		private static IDictionary<string, int?> GetInsertOrder(Type type)
		{
			var dict = new Dictionary<string, int?>();
			// Each table maps to its TableAttribute.Order, which may be null when no order is set.
			AttributeProvider[type].OfType<TableAttribute>()
				.ForEach(attr =>
				         	{
				         		dict.Add(attr.TableName, attr.Order);
				         	});

			return dict;
		}

		/// <summary>
		/// Table insert order if exists.
		/// </summary>
		/// <param name="tableName">Table name.</param>
		/// <returns>Table Insert Order or null</returns>
		public int? GetOrder(string tableName)
		{
			// Returns null when no order has been computed yet or the table has none.
			return ((Order != null) && Order.ContainsKey(tableName)) ? Order[tableName] : null;
		}

		/// <summary>
		/// Same as insert info except getting the updated info
		/// </summary>
		/// <param name="selfTracking">Tracked class</param>
		/// <returns>Property to updated value mapping</returns>
		public IDictionary<TableMappingKey, IEnumerable<TrackingField>> GetUpdateInfo(ISelfTracking selfTracking)
		{
			var updates = new Dictionary<TableMappingKey, IEnumerable<TrackingField>>(new TableMappingKeyComparer());

			// A null entity or null UpdatedFields gives an empty result rather than an error.
			if (selfTracking != null && selfTracking.UpdatedFields != null)
			{
				var type = selfTracking.GetType();
				var updatedProperties = selfTracking.UpdatedFields;

				TableMappings.ForEach(mapping =>
				                      	{
											var tableMapping = mapping.Value;
											// This is an inner join on property name, so only
											// updated properties that map to this table produce
											// fields. These fields carry no SqlOperationMode.
											var fieldModels = tableMapping.PropertyMappings.Join(updatedProperties,
																		mapped => mapped.Key,
																		updated => updated.Key,
																		(mapped, updated) => new TrackingField { Property = mapped.Value, Value = updated.Value }).ToList();

					                      	// Tables with no updated fields get no entry. Tables
					                      	// with updated fields but no resolvable id value get
					                      	// an entry without an id field.
					                      	if (fieldModels.Any())
					                      	{
						                      	// Should not be null on update, possible for really complext mappings
						                      	// but just making sure, since the id is required for update semantics.
						                      	var idKey = tableMapping.IdMapping.Key;
					                      		if (!string.IsNullOrEmpty(idKey))
					                      		{
					                      			var propInfo = type.GetProperty(idKey);
					                      			if (propInfo != null)
					                      			{
					                      				var idValue = selfTracking.GetValue(propInfo);
					                      				if (idValue != null)
					                      				{
					                      					fieldModels.Add(new TrackingField
					                      					                	{
					                      					                		Property = BaseClass.DataExtensions.IdName,
					                      					                		Value = idValue
					                      					                	});
					                      				}
					                      			}
					                      		}
					                      		updates.Add(mapping.Key, fieldModels);
					                      	}
				                      	});
			}

			return updates;
		}

		/// <summary>
		/// For an IEnumerable, the first generic argument is used and actualType becomes that
		/// element type. Null is returned when the type is not self-tracking or its
		/// EntityMapAttribute has Map set to false.
		/// </summary>
		public static SelfTrackingMapping TypeMapping(Type type, out Type actualType)
		{
			actualType = type;
			SelfTrackingMapping selfTrackingMapping = null;
			if (type.IsIEnumerable())
			{
				var underlyingType = type.GetGenericArguments()[0];
				if (underlyingType.HasInterface(SelfTracking.SelfTrackingType))
				{
					selfTrackingMapping = TypeMapping(underlyingType, out actualType);
				}
			}
			else if (type.HasInterface(SelfTracking.SelfTrackingType))
			{
				// SingleOrDefault throws if more than one EntityMapAttribute is present on the
				// type.
				var entityMapAttr = (EntityMapAttribute) AttributeProvider[type].SingleOrDefault(attr => attr is EntityMapAttribute);
				if ((entityMapAttr == null) || entityMapAttr.Map)
				{
					selfTrackingMapping = new SelfTrackingMapping();
					var properties = Injector.Resolve<IPropertiesProvider>()[type]
						.Where(prop => prop.Attributes.OfType<EntityMapAttribute>().Any(attr => attr.Map));

					if (properties.Any())
					{
						// The default table name is taken from the first of these that is set: the
						// attribute's Property, then its Entity, then the type's name.
						var entity = (entityMapAttr == null) ? type.Name : (!string.IsNullOrEmpty(entityMapAttr.Property) ? entityMapAttr.Property : entityMapAttr.Entity ?? type.Name);
						properties.ForEach(prop =>
						{
							var attrs = prop.Attributes.OfType<EntityMapAttribute>().Where(attr => attr.Map);
							if (!attrs.Any())
								UpdateTableMapping(entity, selfTrackingMapping.TableMappings, prop.Property, null);
							else
							{
								// One property can map to several tables, one for each
								// EntityMapAttribute with Map set.
								attrs.ForEach(attr =>
								              	{
								              		UpdateTableMapping(attr.Entity ?? entity, selfTrackingMapping.TableMappings, prop.Property, attr);
								              	});
							}
						});
					}
				}
			}

			return selfTrackingMapping;
		}

		/// <summary>
		/// Sets the table mapping's id and property name and column mapping
		/// </summary>
		/// <param name="entity">Name of the entity.</param>
		/// <param name="mappings">The mapping dictionary.</param>
		/// <param name="prop">The property.</param>
		/// <param name="attr">The attr.</param>
		private static void UpdateTableMapping(string entity, IDictionary<TableMappingKey, TableMapping> mappings, PropertyInfo prop, EntityMapAttribute attr)
		{
			var tableMappingKey = new TableMappingKey
				{
					Identifier = attr.Identifier,
					Name = entity
				};
			// The key compares by Identifier and Name through TableMappingKeyComparer, so
			// properties sharing both fill the same TableMapping.
			if (!mappings.ContainsKey(tableMappingKey))
				mappings.Add(tableMappingKey, new TableMapping());

			// If the property maps to a database attribute that it's supposed to, then set the id name
			if (((attr != null) && (attr.Property != null) && (attr.Property == BaseClass.DataExtensions.IdName))
			    || ((prop.Name == BaseClass.DataExtensions.IdName) && attr.Property == null))
			{
				mappings[tableMappingKey].IdMapping = new KeyValuePair<string, string>(prop.Name, FieldName(attr, prop.Name));
				return;
			}

			// Dictionary.Add throws if the same property is mapped twice into one table.
			mappings[tableMappingKey].PropertyMappings.Add(prop.Name, FieldName(attr, prop.Name));
		}
	}
}
