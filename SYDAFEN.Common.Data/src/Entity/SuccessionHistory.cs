/*
 * Holds the succession record of a PlotMeasurement, linked by PlotMeasurementId, with stand
 * structure, succession stage and wetland class codes. It owns three child collections of
 * NaturalDisturbance, PlotTreeTreatment and TreeCoverOrigin rows, each of which points back
 * through its SuccessionHistoryId. The constructor starts the three collections empty, and Map
 * fills only the scalar columns after those of the base mapping. The static proxy methods get or
 * set every property by name, including the collections and the inherited Id and Comments.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Entity
{
	[Entity]
    internal class SuccessionHistory : CommentedEntity
    {
        /// <summary>
        /// Empty lists keep the three collections non-null on a new instance, including one built
        /// by ORM_SetProxy, until a name/value pair replaces them.
        /// </summary>
        public SuccessionHistory()
        {
            PlotTreeTreatments = new List<PlotTreeTreatment>();
            TreeCoverOrigins = new List<TreeCoverOrigin>();
            NaturalDisturbances = new List<NaturalDisturbance>();
        }

        #region Properties
        [Reference]
        public ICollection<NaturalDisturbance> NaturalDisturbances { get; set; }

        [Reference]
        public PlotMeasurement PlotMeasurement { get; set; }

        [Field(Ordinal = 1)]
        public Guid PlotMeasurementId { get; set; }

        [Reference]
        public ICollection<PlotTreeTreatment> PlotTreeTreatments { get; set; }

        [Field(Length = 4)]
        public string StandStructure { get; set; }

        [Field(Length = 2)]
        public string SuccessionStage { get; set; }

        [Reference]
        public ICollection<TreeCoverOrigin> TreeCoverOrigins { get; set; }

        [Field(Length = 2)]
        public string WetlandClass { get; set; }
        #endregion

        #region Mapper
        /// <summary>
        /// Reads four columns after base.Map and returns the next index; the child collections and
        /// the PlotMeasurement reference are not read here. If base.Map returns 3, WetlandClass
        /// comes from results[6] and 7 is returned.
        /// </summary>
        public override int Map(object[] results)
        {
            var i = base.Map(results);
            // The result is unboxed to a non-nullable Guid, so this column has to hold a Guid
            // value for the read to succeed.
            PlotMeasurementId = (Guid)results[i++].DbNullable();
            StandStructure = (string)results[i++].DbNullable();
            SuccessionStage = (string)results[i++].DbNullable();
            WetlandClass = (string)results[i++].DbNullable();
            return i;
        }
        #endregion

        #region ProxyData
        /// <summary>
        /// Collections are returned as the same references the entity holds, so a caller that adds
        /// to one changes the entity.
        /// </summary>
        static object ORM_GetProxy(object obj, string name)
        {
            object value = null;
            if (obj != null)
            {
                var thisObj = (SuccessionHistory)obj;
                switch (name)
                {
                    case nameof(Id): value = thisObj.Id; break;
                    case nameof(Comments): value = thisObj.Comments; break;
                    case nameof(PlotMeasurement): value = thisObj.PlotMeasurement; break;
                    case nameof(PlotMeasurementId): value = thisObj.PlotMeasurementId; break;
                    case nameof(NaturalDisturbances): value = thisObj.NaturalDisturbances; break;
                    case nameof(PlotTreeTreatments): value = thisObj.PlotTreeTreatments; break;
                    case nameof(StandStructure): value = thisObj.StandStructure; break;
                    case nameof(SuccessionStage): value = thisObj.SuccessionStage; break;
                    case nameof(TreeCoverOrigins): value = thisObj.TreeCoverOrigins; break;
                    case nameof(WetlandClass): value = thisObj.WetlandClass; break;
                    default: ProxyData.GetProxyOutOfRange(name, thisObj); break;
                }
            }
            return value;
        }

        static SuccessionHistory ORM_SetProxy(
            object obj,
            IEnumerable<NameValue> nameValues)
        {
            // A given obj is updated in place; with null, a new instance with empty collections is
            // created first.
            var entity = obj != null ?
                    (SuccessionHistory)obj :
                    new SuccessionHistory();
            nameValues.ForEach(
                nameValue =>
                {
                    switch (nameValue.Name)
                    {
                        case nameof(Id): entity.Id = (Guid)nameValue.Value; break;
                        case nameof(Comments): entity.Comments = (string)nameValue.Value; break;
                        // Each collection value replaces the whole collection. The cast accepts
                        // any ICollection of the matching element type, and a null value is stored
                        // as null.
                        case nameof(NaturalDisturbances): entity.NaturalDisturbances = (ICollection<NaturalDisturbance>)nameValue.Value; break;
                        case nameof(PlotTreeTreatments): entity.PlotTreeTreatments = (ICollection<PlotTreeTreatment>)nameValue.Value; break;
                        case nameof(PlotMeasurement): entity.PlotMeasurement = (PlotMeasurement)nameValue.Value; break;
                        case nameof(PlotMeasurementId): entity.PlotMeasurementId = (Guid)nameValue.Value; break;
                        case nameof(StandStructure): entity.StandStructure = (string)nameValue.Value; break;
                        case nameof(SuccessionStage): entity.SuccessionStage = (string)nameValue.Value; break;
                        case nameof(TreeCoverOrigins): entity.TreeCoverOrigins = (ICollection<TreeCoverOrigin>)nameValue.Value; break;
                        case nameof(WetlandClass): entity.WetlandClass = (string)nameValue.Value; break;
                        default: ProxyData.SetProxyOutOfRange(nameValue, entity); break;
                    }
                });
            return entity;
        }
        #endregion
    }
}
