/*
 * Records one site feature assessment for a plot measurement. It covers aspect, elevation, slope,
 * water and substrate percentages, four one-character gully and slope-failure flags, and several
 * ten-character coded descriptions. The class derives from CommentedEntity, so its proxies also
 * handle Comments, which this Map does not read. Map reads the plot measurement id and then the
 * other columns by name after the base columns. The private static proxies get or set any of these
 * by name, including the PlotMeasurement navigation.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Utility.Constants;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
    [EntityAttribute]
    internal class SiteFeatureAssessment : CommentedEntity
    {
        /// <summary>
        /// AspectBearing and AspectIsLevel are both nullable and are kept as separate columns.
        /// Nothing in this class ties one value to the other.
        /// </summary>
        [FieldAttribute]
        public int? AspectBearing { get; set; }

        [FieldAttribute]
        public bool? AspectIsLevel { get; set; }

        [FieldAttribute]
        public int? BedrockSubstratePercent { get; set; }

        [FieldAttribute]
        public int? Elevation { get; set; }

        [FieldAttribute(Length = 10)]
        public string FloodHazard { get; set; }

        [FieldAttribute]
        public int? FlowingWaterPercent { get; set; }

        /// <summary>
        /// Length 1 and AllowsNulls = false set the column shape for all four Has* flags, which are
        /// strings rather than bools.
        /// </summary>
        [FieldAttribute(Length = 1, AllowsNulls = false)]
        public string HasBetweenPlotGullies { get; set; }

        [FieldAttribute(Length = 1, AllowsNulls = false)]
        public string HasGulliesOnIntegratedPlot { get; set; }

        [FieldAttribute(Length = 1, AllowsNulls = false)]
        public string HasSlopeFailureBetweenPlots { get; set; }

        [FieldAttribute(Length = 1, AllowsNulls = false)]
        public string HasSlopeFailureOnIntegratedPlot { get; set; }

        [FieldAttribute(Length = 10)]
        public string MeasurementLocation { get; set; }

        [FieldAttribute(Length = 10)]
        public string Microtopography { get; set; }

        /// <summary>
        /// This navigation is set only by assignment, such as ORM_SetProxy under the name
        /// PlotMeasurement; Map fills only PlotMeasurementId.
        /// </summary>
        [ReferenceAttribute]
        public PlotMeasurement PlotMeasurement { get; set; }

        /// <summary>
        /// System.Guid is written out in full because this file has no using System. This key links
        /// the assessment to its plot measurement.
        /// </summary>
        [FieldAttribute(Ordinal = 1)]
        public System.Guid PlotMeasurementId { get; set; }

        [FieldAttribute]
        public int? RockFragmentSubstratePercent { get; set; }

        [FieldAttribute(Length = 10)]
        public string SitePositionMeso { get; set; }

        /// <summary>
        /// Like the other percentage fields, this is a nullable int with no range check in this
        /// class. Values outside 0 to 100 pass through Map and ORM_SetProxy unchanged.
        /// </summary>
        [FieldAttribute]
        public int? SlopePercent { get; set; }

        /// <summary>
        /// Unlike the aspect and percentage fields, this one is not nullable. Both Map and
        /// ORM_SetProxy unbox straight to bool, so neither accepts null or DBNull.
        /// </summary>
        [FieldAttribute]
        public bool SoilFeatureIsApplicable { get; set; }

        [FieldAttribute]
        public int? StandingWaterPercent { get; set; }

        [FieldAttribute(Length = 10)]
        public string SurfaceShape { get; set; }

        public override int Map(object[] results)
        {
            // base.Map returns the next free slot, and the nineteen reads below take slots from
            // there in sequence. With a start of 4 they use slots 4 to 22, and 23 is returned.
            var index = base.Map(results);
            // The key is read first, matching Ordinal = 1. It is unboxed without DbNullable, so a
            // DBNull here throws on the cast.
            this.PlotMeasurementId = (System.Guid)results[index++];
            this.AspectBearing = (int?)results[index++].DbNullable();
            this.AspectIsLevel = (bool?)results[index++].DbNullable();
            this.BedrockSubstratePercent = (int?)results[index++].DbNullable();
            this.Elevation = (int?)results[index++].DbNullable();
            this.FloodHazard = (string)results[index++].DbNullable();
            this.FlowingWaterPercent = (int?)results[index++].DbNullable();
            // These four reads skip DbNullable, in line with AllowsNulls = false on the flags, so
            // a DBNull in any of these slots throws on the string cast.
            this.HasBetweenPlotGullies = (string)results[index++];
            this.HasGulliesOnIntegratedPlot = (string)results[index++];
            this.HasSlopeFailureBetweenPlots = (string)results[index++];
            this.HasSlopeFailureOnIntegratedPlot = (string)results[index++];
            this.MeasurementLocation = (string)results[index++].DbNullable();
            this.Microtopography = (string)results[index++].DbNullable();
            this.RockFragmentSubstratePercent = (int?)results[index++].DbNullable();
            this.SitePositionMeso = (string)results[index++].DbNullable();
            this.SlopePercent = (int?)results[index++].DbNullable();
            // This value is unboxed directly to bool, so the slot must hold a boxed bool. A boxed
            // int or DBNull throws InvalidCastException.
            this.SoilFeatureIsApplicable = (bool)results[index++];
            // The remaining reads go through DbNullable again, so null percentages and codes
            // arrive as null.
            this.StandingWaterPercent = (int?)results[index++].DbNullable();
            this.SurfaceShape = (string)results[index++].DbNullable();
            return index;
        }

        private static object ORM_GetProxy(object obj, string name)
        {
            object value = null;

            // With a null obj, every name yields null and ProxyData is never called. Otherwise the
            // switch picks one property and boxes it.
            if (obj != null)
            {
                var entity = (SiteFeatureAssessment)obj;

                switch (name)
                {
                    case "Id":
                        value = entity.Id;
                        break;
                    // Comments belongs to the CommentedEntity base and is handled here together
                    // with this class's own fields.
                    case "Comments":
                        value = entity.Comments;
                        break;
                    case "AspectBearing":
                        value = entity.AspectBearing;
                        break;
                    case "AspectIsLevel":
                        value = entity.AspectIsLevel;
                        break;
                    case "BedrockSubstratePercent":
                        value = entity.BedrockSubstratePercent;
                        break;
                    case "Elevation":
                        value = entity.Elevation;
                        break;
                    case "FloodHazard":
                        value = entity.FloodHazard;
                        break;
                    case "FlowingWaterPercent":
                        value = entity.FlowingWaterPercent;
                        break;
                    case "HasBetweenPlotGullies":
                        value = entity.HasBetweenPlotGullies;
                        break;
                    case "HasGulliesOnIntegratedPlot":
                        value = entity.HasGulliesOnIntegratedPlot;
                        break;
                    case "HasSlopeFailureBetweenPlots":
                        value = entity.HasSlopeFailureBetweenPlots;
                        break;
                    case "HasSlopeFailureOnIntegratedPlot":
                        value = entity.HasSlopeFailureOnIntegratedPlot;
                        break;
                    case "MeasurementLocation":
                        value = entity.MeasurementLocation;
                        break;
                    case "Microtopography":
                        value = entity.Microtopography;
                        break;
                    case "RockFragmentSubstratePercent":
                        value = entity.RockFragmentSubstratePercent;
                        break;
                    case "SitePositionMeso":
                        value = entity.SitePositionMeso;
                        break;
                    case "SlopePercent":
                        value = entity.SlopePercent;
                        break;
                    case "SoilFeatureIsApplicable":
                        value = entity.SoilFeatureIsApplicable;
                        break;
                    case "StandingWaterPercent":
                        value = entity.StandingWaterPercent;
                        break;
                    case "SurfaceShape":
                        value = entity.SurfaceShape;
                        break;
                    case "PlotMeasurement":
                        value = entity.PlotMeasurement;
                        break;
                    case "PlotMeasurementId":
                        value = entity.PlotMeasurementId;
                        break;
                    // Names not listed, including misspellings, go to
                    // ProxyData.GetProxyOutOfRange; if that call returns, value is still null.
                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }

            return value;
        }

        private static SiteFeatureAssessment ORM_SetProxy(object obj, System.Collections.Generic.IEnumerable<NameValue> nameValues)
        {
            // When obj is null, a new SiteFeatureAssessment is built and filled, so callers can
            // use this method both to create and to update. An obj of another type fails the cast.
            var entity = (obj != null) ? (SiteFeatureAssessment)obj : new SiteFeatureAssessment();

            // Pairs are applied in order, so a name repeated in nameValues ends with its last
            // value. Properties with no matching pair keep their current values.
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        // Id, PlotMeasurementId and SoilFeatureIsApplicable unbox to non-nullable
                        // types, so a null value for those names throws. The int?, bool? and
                        // string cases accept null.
                        entity.Id = (System.Guid)nameValue.Value;
                        break;
                    case "Comments":
                        entity.Comments = (string)nameValue.Value;
                        break;
                    case "AspectBearing":
                        entity.AspectBearing = (int?)nameValue.Value;
                        break;
                    case "AspectIsLevel":
                        entity.AspectIsLevel = (bool?)nameValue.Value;
                        break;
                    case "BedrockSubstratePercent":
                        entity.BedrockSubstratePercent = (int?)nameValue.Value;
                        break;
                    case "Elevation":
                        entity.Elevation = (int?)nameValue.Value;
                        break;
                    case "FloodHazard":
                        entity.FloodHazard = (string)nameValue.Value;
                        break;
                    case "FlowingWaterPercent":
                        entity.FlowingWaterPercent = (int?)nameValue.Value;
                        break;
                    case "HasBetweenPlotGullies":
                        entity.HasBetweenPlotGullies = (string)nameValue.Value;
                        break;
                    case "HasGulliesOnIntegratedPlot":
                        entity.HasGulliesOnIntegratedPlot = (string)nameValue.Value;
                        break;
                    case "HasSlopeFailureBetweenPlots":
                        entity.HasSlopeFailureBetweenPlots = (string)nameValue.Value;
                        break;
                    case "HasSlopeFailureOnIntegratedPlot":
                        entity.HasSlopeFailureOnIntegratedPlot = (string)nameValue.Value;
                        break;
                    case "MeasurementLocation":
                        entity.MeasurementLocation = (string)nameValue.Value;
                        break;
                    case "Microtopography":
                        entity.Microtopography = (string)nameValue.Value;
                        break;
                    case "RockFragmentSubstratePercent":
                        entity.RockFragmentSubstratePercent = (int?)nameValue.Value;
                        break;
                    case "SitePositionMeso":
                        entity.SitePositionMeso = (string)nameValue.Value;
                        break;
                    case "SlopePercent":
                        entity.SlopePercent = (int?)nameValue.Value;
                        break;
                    case "SoilFeatureIsApplicable":
                        entity.SoilFeatureIsApplicable = (bool)nameValue.Value;
                        break;
                    case "StandingWaterPercent":
                        entity.StandingWaterPercent = (int?)nameValue.Value;
                        break;
                    case "SurfaceShape":
                        entity.SurfaceShape = (string)nameValue.Value;
                        break;
                    case "PlotMeasurement":
                        entity.PlotMeasurement = (PlotMeasurement)nameValue.Value;
                        break;
                    case "PlotMeasurementId":
                        entity.PlotMeasurementId = (System.Guid)nameValue.Value;
                        break;
                    // Unknown names go to ProxyData.SetProxyOutOfRange, along with the entity
                    // being filled.
                    default:
                        ProxyData.SetProxyOutOfRange(nameValue, entity);
                        break;
                }
            });

            return entity;
        }
    }
}
