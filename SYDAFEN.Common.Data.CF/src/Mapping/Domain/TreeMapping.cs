/*
 * Copies tree data both ways between the domain Tree and the persisted Tree entity, and defines
 * that entity with its positional row reader and name-based property accessors. TreeMapping
 * registers one converter per direction in a fresh dictionary keyed by source and target type.
 * Each converter runs the shared EntityMapping step before the tree fields and sends the related
 * Plot through Mapper, so it becomes the matching type on the other side. The entity follows the
 * same Map and proxy pattern as the other entities, with its own column order.
 */
namespace SYDAFEN.Common.Data.Mapping.Domain
{
    using System.Collections.Generic;
    using System.Data.SqlServerCe;

    using Core;
    using Utility.Map;
    using Domain = SYDAFEN.Common.Domain.Data;
    using Entity = Data.Entity;

    internal class TreeMapping :
        EntityMapping
    {
        /// <summary>
        /// A new dictionary is built on every read, so changes a caller makes to the returned one
        /// are not kept. MapKeyComparer decides which key matches a requested pair of source and
        /// target types.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {new MapKey(typeof(Domain.Tree), typeof(Entity.Tree)), DomainToEntity},
                    {new MapKey(typeof(Entity.Tree), typeof(Domain.Tree)), EntityToDomain}
                };

                return mappings;
            }
        }

        /// <summary>
        /// Takes a Domain.Tree and an existing Entity.Tree and overwrites the entity's fields;
        /// wrong argument types throw InvalidCastException. TreeMeasurements is not copied, so the
        /// entity keeps whatever collection it already has.
        /// </summary>
        public void DomainToEntity(object domain, object entity)
        {
            var d = (Domain.Tree)domain;
            var e = (Entity.Tree)entity;

            base.DomainToEntity(d, e);
            e.WasAged = d.WasAged;
            e.IsNetVolumeAdjustmentFactorTree = d.IsNetVolumeAdjustmentFactorTree;
            e.Number = d.Number;
            e.Plot = Mapper.Map<Entity.Plot>(d.Plot, false);
            e.PlotId = d.PlotId;
            e.IsPlanted = d.IsPlanted;
        }

        /// <summary>
        /// Every assignment, including the base step, runs between TrackingOff and TrackingOn on
        /// the domain object. The copies are therefore made with tracking off, and tracking is on
        /// again when the method returns normally. TreeMeasurements is not copied in this direction
        /// either.
        /// </summary>
        public void EntityToDomain(object entity, object domain)
        {
            var e = (Entity.Tree)entity;
            var d = (Domain.Tree)domain;

            d.TrackingOff();
            base.EntityToDomain(e, d);
            d.WasAged = e.WasAged;
            d.IsNetVolumeAdjustmentFactorTree = e.IsNetVolumeAdjustmentFactorTree;
            d.Number = e.Number;
            d.Plot = Mapper.Map<Domain.Plot>(e.Plot, false);
            d.PlotId = e.PlotId;
            d.IsPlanted = e.IsPlanted;
            d.TrackingOn();
        }
    }
}

namespace SYDAFEN.Common.Data.Entity
{
	using System;
    using System.Collections.Generic;
    using System.Data.SqlServerCe;

    using CRUD.Read.Model.Core;
    using ORM.Attribute;
    using Utility.Extensions;

    using Entity = SYDAFEN.Common.Data.Entity;
    using Object = Utility.Extensions.ObjectExtensions;

	/// <summary>
	/// Stores one tree of a plot. The constructor gives each new instance an empty TreeMeasurements
	/// list, including the one ORM_SetProxy creates when obj is null. A TreeMeasurements pair in
	/// the name and value list can still replace that list, even with null.
	/// </summary>
	[EntityAttribute]
	internal class Tree :
        ORM.Entity.EntityData
    {
        public Tree()
        {
            this.TreeMeasurements = new List<TreeMeasurement>();
        }

        [FieldAttribute]
        public bool? IsNetVolumeAdjustmentFactorTree { get; set; }
		
		[FieldAttribute( Ordinal = 2)]
        public int? Number { get; set; }

		[ReferenceAttribute]
        public Plot Plot { get; set; }

		[FieldAttribute( Ordinal = 1)]
        public Guid PlotId { get; set; }

		[ReferenceAttribute]
        public ICollection<TreeMeasurement> TreeMeasurements { get; set; }

		[FieldAttribute]
        public bool? WasAged { get; set; }
		
		[FieldAttribute(Length = 1)]
        public string IsPlanted { get; set; }

        /// <summary>
        /// Reads five columns after the base ones, in the order PlotId, Number,
        /// IsNetVolumeAdjustmentFactorTree, WasAged, IsPlanted, and returns the base index plus 5.
        /// PlotId is unboxed without DbNullable, so that column must hold a Guid.
        /// </summary>
        public override int Map(object[] results)
        {
            var i = base.Map(results);
            this.PlotId = (System.Guid)results[i++];
            this.Number = (int?)results[i++].DbNullable();
            this.IsNetVolumeAdjustmentFactorTree = (bool?)results[i++].DbNullable();
            this.WasAged = (bool?)results[i++].DbNullable();
            this.IsPlanted = (string)results[i++].DbNullable();
            return i;
        }
	
		/// <summary>
		/// Returns the named property as object, handing back the Plot reference and the
		/// TreeMeasurements collection itself. Returns null when obj is null, or when the name is
		/// unknown and the out-of-range handler returns.
		/// </summary>
		static private object ORM_GetProxy(object obj, string name)
        {
            object result = null;

            if (obj != null)
            {
                Tree entity = (Tree) obj;

                switch (name)
                {
                    case "Id":
                        result = entity.Id;
                        break;
                    case "IsNetVolumeAdjustmentFactorTree":
                        result = entity.IsNetVolumeAdjustmentFactorTree;
                        break;
                    case "Number":
                        result = entity.Number;
                        break;
                    case "Plot":
                        result = entity.Plot;
                        break;
                    case "PlotId":
                        result = entity.PlotId;
                        break;
                    case "TreeMeasurements":
                        result = entity.TreeMeasurements;
                        break;
                    case "WasAged":
                        result = entity.WasAged;
                        break;
                    case "IsPlanted":
                        result = entity.IsPlanted;
                        break;
                    default:
                        Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }

			return result;     
        }

        /// <summary>
        /// Writes each pair in order onto obj, or onto a new Tree when obj is null, and returns
        /// that entity. A repeated name keeps its last value, and a null value for Id or PlotId
        /// throws NullReferenceException when unboxed to Guid.
        /// </summary>
        static private Entity.Tree ORM_SetProxy(object obj, IEnumerable<Utility.BaseClass.NameValue> nameValues)
        {
            Tree entity = ((obj == null)?new Tree():(Tree) obj);

            nameValues.ForEach(nameValue =>
                {
                    switch (nameValue.Name)
                    {
                        case "Id":
                            entity.Id = (Guid) nameValue.Value;
                            break;
                        case "IsNetVolumeAdjustmentFactorTree":
                            entity.IsNetVolumeAdjustmentFactorTree = (bool?) nameValue.Value;
                            break;
                        case "Number":
                            entity.Number = (int?) nameValue.Value;
                            break;
                        case "Plot":
                            entity.Plot = (Plot) nameValue.Value;
                            break;
                        case "PlotId":
                            entity.PlotId = (Guid) nameValue.Value;
                            break;
                        case "TreeMeasurements":
                            entity.TreeMeasurements = (ICollection<TreeMeasurement>) nameValue.Value;
                            break;
                        case "WasAged":
                            entity.WasAged = (bool?) nameValue.Value;
                            break;
                        case "IsPlanted":
                            entity.IsPlanted = (string) nameValue.Value;
                            break;
                        default:
                            Utility.BaseClass.ProxyData.SetProxyOutOfRange(nameValue, entity);
                            break;
                    }
                });

			return entity;     
        }
	}
}
