/*
 * Holds one species line of a plot measurement, with its sequence number and a collection of layer
 * coverages. The constructor starts that collection empty, so an instance created by ORM_SetProxy
 * has a list until a VegetativeLayerCoverages pair replaces it. Map reads three columns after
 * Comments. The proxy methods get and set properties by name, with unknown names routed to
 * ProxyData.
 */
namespace SYDAFEN.Common.Data.Entity
{
    using System;
    using System.Collections.Generic;
    using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
    using SYDAFEN.Common.Data.Entity.Core;
    using SYDAFEN.Common.ORM.Attribute;
    using SYDAFEN.Common.Utility;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.Extensions;

    [EntityAttribute]
    internal class VegetativePlotItem : CommentedEntity
    {
        public VegetativePlotItem()
        {
            // Starting with an empty List lets callers add coverages without a null check.
            this.VegetativeLayerCoverages = new List<VegetativeLayerCoverage>();
        }

        [ReferenceAttribute]
        public PlotMeasurement PlotMeasurement { get; set; }

        [FieldAttribute(Ordinal = 1)]
        public Guid PlotMeasurementId { get; set; }

        /// <summary>
        /// Ordinals 1 to 3 give PlotMeasurementId, SequenceNumber and Species after Comments, the
        /// same order Map reads them.
        /// </summary>
        [FieldAttribute(Ordinal = 2)]
        public int SequenceNumber { get; set; }

        [FieldAttribute(Ordinal = 3, Length = 10)]
        public string Species { get; set; }

        [ReferenceAttribute]
        public ICollection<VegetativeLayerCoverage> VegetativeLayerCoverages { get; set; }

        public override int Map(object[] results)
        {
            var i = base.Map(results);

            // PlotMeasurementId and SequenceNumber skip DbNullable, so a database null in either
            // throws.
            this.PlotMeasurementId = (Guid)results[i++];
            // Unboxing needs an exact boxed int; a boxed short or long column value throws
            // InvalidCastException.
            this.SequenceNumber = (int)results[i++];
            this.Species = (string)results[i++].DbNullable();

            return i;
        }

        /// <summary>
        /// Returns the named property boxed, or null when obj is null; a non-null obj must be a
        /// VegetativePlotItem.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;

            if (obj != null)
            {
                var entity = (VegetativePlotItem)obj;

                switch (name)
                {
                    case "Id":
                        result = entity.Id;
                        break;
                    case "Comments":
                        result = entity.Comments;
                        break;
                    case "SequenceNumber":
                        result = entity.SequenceNumber;
                        break;
                    case "Species":
                        result = entity.Species;
                        break;
                    case "VegetativeLayerCoverages":
                        // The live collection is returned, not a copy, so changes the caller makes
                        // show on the entity.
                        result = entity.VegetativeLayerCoverages;
                        break;
                    case "PlotMeasurement":
                        result = entity.PlotMeasurement;
                        break;
                    case "PlotMeasurementId":
                        result = entity.PlotMeasurementId;
                        break;
                    // For unknown names, result is left null, so null is returned if
                    // GetProxyOutOfRange returns.
                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Fills the given item in place, or a new one with an empty coverage list when obj is
        /// null, and returns it.
        /// </summary>
        private static VegetativePlotItem ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            var entity = obj == null ? new VegetativePlotItem() : (VegetativePlotItem)obj;

            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        entity.Id = (Guid)nameValue.Value;
                        break;
                    case "Comments":
                        entity.Comments = (String)nameValue.Value;
                        break;
                    case "SequenceNumber":
                        // A null or non-int value throws here, since unboxing needs a boxed int.
                        entity.SequenceNumber = (int)nameValue.Value;
                        break;
                    case "Species":
                        entity.Species = (String)nameValue.Value;
                        break;
                    case "VegetativeLayerCoverages":
                        // Replaces the whole collection with the one given; a null value leaves
                        // the property null, despite the constructor.
                        entity.VegetativeLayerCoverages = (ICollection<VegetativeLayerCoverage>)nameValue.Value;
                        break;
                    case "PlotMeasurement":
                        // Setting the reference does not change PlotMeasurementId; each is set
                        // only by its own name.
                        entity.PlotMeasurement = (PlotMeasurement)nameValue.Value;
                        break;
                    case "PlotMeasurementId":
                        entity.PlotMeasurementId = (Guid)nameValue.Value;
                        break;
                    default:
                        ProxyData.SetProxyOutOfRange(nameValue, entity);
                        break;
                }
            });

            return entity;
        }
    }
}
