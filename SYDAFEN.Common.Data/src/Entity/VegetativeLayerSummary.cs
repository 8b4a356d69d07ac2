/*
 * Holds the layer totals for a plot measurement: an estimated percent, an optional measured
 * percent, the forest cover layer and the Comments from CommentedEntity. Map reads
 * PlotMeasurementId right after Comments, then the remaining fields alphabetically. ORM_GetProxy
 * and ORM_SetProxy read and write properties by name, and any unknown name is routed to ProxyData.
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
    internal class VegetativeLayerSummary : CommentedEntity
    {
        [FieldAttribute]
        public float EstimatedTotalPercent { get; set; }

        [FieldAttribute(Length = 10)]
        public string ForestCoverLayer { get; set; }

        [FieldAttribute]
        public float? MeasuredTotalPercent { get; set; }

        [ReferenceAttribute]
        public PlotMeasurement PlotMeasurement { get; set; }

        /// <summary>
        /// Ordinal 1 places this id after Comments at 0, which matches the order Map reads.
        /// </summary>
        [FieldAttribute(Ordinal = 1)]
        public Guid PlotMeasurementId { get; set; }

        public override int Map(object[] results)
        {
            var i = base.Map(results);

            // The first two columns skip DbNullable, so a database null in either makes the
            // unboxing throw. ForestCoverLayer and MeasuredTotalPercent go through DbNullable.
            this.PlotMeasurementId = (Guid)results[i++];
            // The value must be a boxed float exactly; a boxed double throws InvalidCastException.
            this.EstimatedTotalPercent = (float)results[i++];
            this.ForestCoverLayer = (string)results[i++].DbNullable();
            this.MeasuredTotalPercent = (float?)results[i++].DbNullable();

            return i;
        }

        /// <summary>
        /// Returns the named property boxed, or null when obj is null; a non-null obj must be a
        /// VegetativeLayerSummary.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;

            if (obj != null)
            {
                var entity = (VegetativeLayerSummary)obj;

                switch (name)
                {
                    case "Id":
                        result = entity.Id;
                        break;
                    case "Comments":
                        result = entity.Comments;
                        break;
                    case "EstimatedTotalPercent":
                        result = entity.EstimatedTotalPercent;
                        break;
                    case "ForestCoverLayer":
                        result = entity.ForestCoverLayer;
                        break;
                    case "MeasuredTotalPercent":
                        result = entity.MeasuredTotalPercent;
                        break;
                    case "PlotMeasurement":
                        // Map never sets this reference, so it holds only what was assigned by
                        // name or by other code.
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
        /// Fills the given summary in place, or a new one when obj is null, and returns it.
        /// </summary>
        private static VegetativeLayerSummary ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            var entity = obj == null ? new VegetativeLayerSummary() : (VegetativeLayerSummary)obj;

            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        entity.Id = (Guid)nameValue.Value;
                        break;
                    case "Comments":
                        entity.Comments = (string)nameValue.Value;
                        break;
                    case "EstimatedTotalPercent":
                        // Unboxing null to float throws NullReferenceException, and a boxed double
                        // throws InvalidCastException.
                        entity.EstimatedTotalPercent = (float)nameValue.Value;
                        break;
                    case "ForestCoverLayer":
                        entity.ForestCoverLayer = (String)nameValue.Value;
                        break;
                    case "MeasuredTotalPercent":
                        // Unboxing to float? accepts null, so a null value clears the measured
                        // percent.
                        entity.MeasuredTotalPercent = (float?)nameValue.Value;
                        break;
                    case "PlotMeasurement":
                        // The reference and PlotMeasurementId are set independently; changing one
                        // does not update the other.
                        entity.PlotMeasurement = (PlotMeasurement)nameValue.Value;
                        break;
                    case "PlotMeasurementId":
                        entity.PlotMeasurementId = (Guid)nameValue.Value;
                        break;
                    default:
                        // Any other name is passed with the entity to SetProxyOutOfRange.
                        ProxyData.SetProxyOutOfRange(nameValue, entity);
                        break;
                }
            });

            return entity;
        }
    }
}
