/*
 * Converts a soil feature assessment between its domain object and its entity, covering depths,
 * surficial materials, classification, drainage, moisture and the attached soil descriptions. The
 * domain side keeps soil descriptions in two lists, OrganicSoilDescriptions and SoilDescriptions,
 * while the entity keeps a single SoilDescriptions collection. Saving merges the two lists, and
 * loading splits the entity collection on each item's IsOrganic flag. Nested objects go through
 * Mapper.Map, and the load direction writes everything between TrackingOff and TrackingOn.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class SoilFeatureAssessmentMapping : CommentedMapping
    {
        #region IEntityMapping Members

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {
                        new MapKey(typeof(SoilFeatureAssessment), typeof(Entity.SoilFeatureAssessment)),
                        DomainToEntity
                    },
                    {
                        new MapKey(typeof(Entity.SoilFeatureAssessment), typeof(SoilFeatureAssessment)),
                        EntityToDomain
                    }
                };
            }
        }

        #endregion

        #region Mapping Methods

        public void DomainToEntity(object domain, object entity)
        {
            var source = (SoilFeatureAssessment)domain;
            var target = (Entity.SoilFeatureAssessment)entity;

            // With these static types the call binds to the base mapping overload that handles the
            // shared and commented fields.
            base.DomainToEntity(source, target);

            target.BedrockDepth = source.BedrockDepth;
            target.CarbonatesDepth = source.CarbonatesDepth;
            target.DepthIsNotApplicable = source.DepthIsNotApplicable;
            target.FrozenLayerDepth = source.FrozenLayerDepth;
            target.HumusForm = source.HumusForm;
            target.MeasurementLocation = source.MeasurementLocation;
            target.MottlesDepth = source.MottlesDepth;
            target.PitDepth = source.PitDepth;
            target.PlotMeasurement = Mapper.Map<Entity.PlotMeasurement>(source.PlotMeasurement);
            target.PlotMeasurementId = source.PlotMeasurementId;
            target.PredominantSurficialMaterial = source.PredominantSurficialMaterial;
            target.RootRestPanDepth = source.RootRestPanDepth;
            target.SecondarySurficialMaterial = source.SecondarySurficialMaterial;
            target.SoilClassification = source.SoilClassification;
            target.SoilColor = source.SoilColor;
            // Organic descriptions come first, then the rest. ToList materialises the sequence
            // before mapping. For example, organic [A] and other [B, C] become the entity list [A,
            // B, C]. Concat rejects a null list, so both domain lists must be non-null.
            target.SoilDescriptions = Mapper.Map<ICollection<Entity.SoilDescription>>(source.OrganicSoilDescriptions
                                                                                             .Concat(source
                                                                                                         .SoilDescriptions)
                                                                                             .ToList());
            target.SoilDrainage = source.SoilDrainage;
            target.SoilMoisture = source.SoilMoisture;
            target.WaterTableDepth = source.WaterTableDepth;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var source = (Entity.SoilFeatureAssessment)entity;
            var target = (SoilFeatureAssessment)domain;

            // Tracking stays off for the base copy and for every assignment below, until
            // TrackingOn at the end.
            target.TrackingOff();

            base.EntityToDomain(source, target);

            target.BedrockDepth = source.BedrockDepth;
            target.CarbonatesDepth = source.CarbonatesDepth;
            target.DepthIsNotApplicable = source.DepthIsNotApplicable;
            target.FrozenLayerDepth = source.FrozenLayerDepth;
            target.HumusForm = source.HumusForm;
            target.MeasurementLocation = source.MeasurementLocation;
            target.MottlesDepth = source.MottlesDepth;
            // The split uses the entity's IsOrganic flag, not the list an item came from. For
            // example, entity items A (organic), B (not organic) and C (organic) give
            // OrganicSoilDescriptions [A, C].
            target.OrganicSoilDescriptions =
                Mapper.Map<IIdSelfTrackingCollection<SoilDescription>>(source.SoilDescriptions
                                                                             .Where(sd => sd.IsOrganic)
                                                                             .ToList());
            target.PitDepth = source.PitDepth;
            target.PlotMeasurement = Mapper.Map<PlotMeasurement>(source.PlotMeasurement);
            target.PlotMeasurementId = source.PlotMeasurementId;
            target.PredominantSurficialMaterial = source.PredominantSurficialMaterial;
            target.RootRestPanDepth = source.RootRestPanDepth;
            target.SecondarySurficialMaterial = source.SecondarySurficialMaterial;
            target.SoilClassification = source.SoilClassification;
            target.SoilColor = source.SoilColor;
            // This is the complement of the organic filter above, so each entity item lands in
            // exactly one list. In the same example, SoilDescriptions gets [B].
            target.SoilDescriptions = Mapper.Map<IIdSelfTrackingCollection<SoilDescription>>(source.SoilDescriptions
                                                                                                   .Where(sd =>
                                                                                                          !sd.IsOrganic)
                                                                                                   .ToList());
            target.SoilDrainage = source.SoilDrainage;
            target.SoilMoisture = source.SoilMoisture;
            target.WaterTableDepth = source.WaterTableDepth;

            target.TrackingOn();
        }

        #endregion

    }
}
