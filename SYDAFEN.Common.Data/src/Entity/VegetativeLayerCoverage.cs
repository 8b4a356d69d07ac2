/*
 * Holds one layer's cover for a vegetative plot item: a percentage, an optional average height and
 * the forest cover layer. The owning item appears both as an id column and as a reference. Map
 * reads VegetativePlotItemId right after the base columns, then the other columns alphabetically.
 * The two private proxy methods get and set properties by name, with unknown names sent to
 * ProxyData.
 */
namespace SYDAFEN.Common.Data.Entity
{
    using System;
    using System.Collections.Generic;
    using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
    using SYDAFEN.Common.ORM.Entity;
    using SYDAFEN.Common.ORM.Attribute;
    using SYDAFEN.Common.Utility;
    using SYDAFEN.Common.Utility.BaseClass;
    using SYDAFEN.Common.Utility.Extensions;

    [EntityAttribute]
    internal class VegetativeLayerCoverage : EntityData
    {
        [FieldAttribute]
        public float? AverageHeight { get; set; }

        [FieldAttribute(Length = 10)]
        public string ForestCoverLayer { get; set; }

        [FieldAttribute]
        public float Percentage { get; set; }

        /// <summary>
        /// Map does not fill this reference; it is set by name through ORM_SetProxy or by other
        /// callers.
        /// </summary>
        [ReferenceAttribute]
        public VegetativePlotItem VegetativePlotItem { get; set; }

        [FieldAttribute(Ordinal = 2)]
        public Guid VegetativePlotItemId { get; set; }

        public override int Map(object[] results)
        {
            var i = base.Map(results);

            // This order must match the row layout; the id comes first because of its ordinal.
            this.VegetativePlotItemId = (Guid)results[i++];
            this.AverageHeight = (float?)results[i++].DbNullable();
            this.ForestCoverLayer = (string)results[i++].DbNullable();
            // Percentage skips DbNullable and must come back as a boxed float; a null or a boxed
            // double throws.
            this.Percentage = (float)results[i++];

            return i;
        }

        /// <summary>
        /// Returns the named property boxed, or null when obj is null or the name is unknown and
        /// GetProxyOutOfRange returns.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;

            if (obj != null)
            {
                var entity = (VegetativeLayerCoverage)obj;

                switch (name)
                {
                    case "Id":
                        result = entity.Id;
                        break;
                    case "AverageHeight":
                        result = entity.AverageHeight;
                        break;
                    case "ForestCoverLayer":
                        result = entity.ForestCoverLayer;
                        break;
                    case "Percentage":
                        result = entity.Percentage;
                        break;
                    case "VegetativePlotItem":
                        // Returns the referenced object as held; it is not loaded here.
                        result = entity.VegetativePlotItem;
                        break;
                    case "VegetativePlotItemId":
                        result = entity.VegetativePlotItemId;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the given entity, or creates one when obj is null, then applies each name–value
        /// pair and returns it.
        /// </summary>
        private static VegetativeLayerCoverage ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            var entity = obj == null ? new VegetativeLayerCoverage() : (VegetativeLayerCoverage)obj;

            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        entity.Id = (Guid)nameValue.Value;
                        break;
                    case "AverageHeight":
                        // Unboxing to float? accepts null, so a null value clears AverageHeight.
                        entity.AverageHeight = (float?)nameValue.Value;
                        break;
                    case "ForestCoverLayer":
                        entity.ForestCoverLayer = (String)nameValue.Value;
                        break;
                    case "Percentage":
                        entity.Percentage = (float)nameValue.Value;
                        break;
                    case "VegetativePlotItem":
                        // Setting the reference leaves VegetativePlotItemId unchanged; the two are
                        // set independently by their own names.
                        entity.VegetativePlotItem = (VegetativePlotItem)nameValue.Value;
                        break;
                    case "VegetativePlotItemId":
                        entity.VegetativePlotItemId = (Guid)nameValue.Value;
                        break;
                    default:
                        // Any other name is handed to SetProxyOutOfRange with the entity.
                        ProxyData.SetProxyOutOfRange(nameValue, entity);
                        break;
                }
            });

            return entity;
        }
    }
}
