/*
 * Converts site feature assessments between the domain object and the data entity in both
 * directions, with a comment-aware base mapping handling shared fields first. Beyond the flat
 * aspect, slope, water, substrate and position values, each direction also converts the linked
 * plot measurement through the shared Mapper and copies its id separately. Writing to the entity
 * replaces missing gully and slope-failure flags with "N", while reading copies them back
 * unchanged.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Data.Mapping.Interface;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Targeting.Utility;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    class SiteFeatureAssessmentMapping : CommentedMapping
    {
        #region Methods

        #region Public

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // Both directions are registered under their source-to-target type pairs, and the
                // dictionary is rebuilt on each access.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {	new MapKey(typeof (SiteFeatureAssessment), typeof (Entity.SiteFeatureAssessment)), DomainToEntity},
                    {	new MapKey(typeof (Entity.SiteFeatureAssessment), typeof (SiteFeatureAssessment)), EntityToDomain}
                };
                return mappings;
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            var item = (SiteFeatureAssessment) domain;
            var success = (Entity.SiteFeatureAssessment) entity;

            // The base step runs before the specific fields, so any field it also sets is
            // overwritten by the assignments below.
            base.DomainToEntity(item, success);

            success.AspectBearing = item.AspectBearing;
            success.AspectIsLevel = item.AspectIsLevel;
            success.BedrockSubstratePercent = item.BedrockSubstratePercent;
            success.Elevation = item.Elevation;
            success.FloodHazard = item.FloodHazard;
            success.FlowingWaterPercent = item.FlowingWaterPercent;
            // A null flag is stored as "N", so a domain object with HasBetweenPlotGullies null
            // comes back through EntityToDomain as "N". A non-null value such as "Y" passes
            // through as is.
            success.HasBetweenPlotGullies = item.HasBetweenPlotGullies ?? "N";
            success.HasGulliesOnIntegratedPlot = item.HasGulliesOnIntegratedPlot ?? "N";
            success.HasSlopeFailureBetweenPlots = item.HasSlopeFailureBetweenPlots ?? "N";
            success.HasSlopeFailureOnIntegratedPlot = item.HasSlopeFailureOnIntegratedPlot ?? "N";
            success.MeasurementLocation = item.MeasurementLocation;
            success.Microtopography = item.Microtopography;
            success.RockFragmentSubstratePercent = item.RockFragmentSubstratePercent;
            success.SitePositionMeso = item.SitePositionMeso;
            success.SlopePercent = item.SlopePercent;
            success.SoilFeatureIsApplicable = item.SoilFeatureIsApplicable;
            success.StandingWaterPercent = item.StandingWaterPercent;
            success.SurfaceShape = item.SurfaceShape;
            // The nested plot measurement is converted through Mapper into a separate entity
            // object. The id is then copied on its own line, so it takes the domain value whatever
            // that conversion returns.
            success.PlotMeasurement = Mapper.Map<Entity.PlotMeasurement>(item.PlotMeasurement);
            success.PlotMeasurementId = item.PlotMeasurementId;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var success = (Entity.SiteFeatureAssessment) entity;
            var item = (SiteFeatureAssessment) domain;

            // Tracking is off for the base copy and all assignments, including the nested
            // conversion, and turns on only after the id is set.
            item.TrackingOff();

            base.EntityToDomain(success, item);

            item.AspectBearing = success.AspectBearing;
            item.AspectIsLevel = success.AspectIsLevel;
            item.BedrockSubstratePercent = success.BedrockSubstratePercent;
            item.Elevation = success.Elevation;
            item.FloodHazard = success.FloodHazard;
            item.FlowingWaterPercent = success.FlowingWaterPercent;
            item.HasBetweenPlotGullies = success.HasBetweenPlotGullies;
            item.HasGulliesOnIntegratedPlot = success.HasGulliesOnIntegratedPlot;
            item.HasSlopeFailureBetweenPlots = success.HasSlopeFailureBetweenPlots;
            item.HasSlopeFailureOnIntegratedPlot = success.HasSlopeFailureOnIntegratedPlot;
            item.MeasurementLocation = success.MeasurementLocation;
            item.Microtopography = success.Microtopography;
            item.RockFragmentSubstratePercent = success.RockFragmentSubstratePercent;
            item.SitePositionMeso = success.SitePositionMeso;
            item.SlopePercent = success.SlopePercent;
            item.SoilFeatureIsApplicable = success.SoilFeatureIsApplicable;
            item.StandingWaterPercent = success.StandingWaterPercent;
            item.SurfaceShape = success.SurfaceShape;
            item.PlotMeasurement = Mapper.Map<PlotMeasurement>(success.PlotMeasurement);
            item.PlotMeasurementId = success.PlotMeasurementId;

            item.TrackingOn();
        }

        #endregion

        #endregion
    }
}
