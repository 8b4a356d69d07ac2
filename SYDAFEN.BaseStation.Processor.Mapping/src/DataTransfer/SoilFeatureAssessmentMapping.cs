/*
 * Converts soil feature assessments, with their depth readings, site codes and soil descriptions,
 * between transfer and domain objects. The transfer side holds one list of descriptions and the
 * domain side holds two. Inbound, the list is split with SoilDescriptionMapping.IsOrganic.
 * Outbound, the two lists are joined with organic descriptions first, and the Horizon of each
 * transfer description is then renumbered from 1. Depth readings pass through DoubleDecimal in
 * both directions.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;
using DT = SYDAFEN.BaseStation.DataTransfer.Object;
using DomainData = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class SoilFeatureAssessmentMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get { return new Dictionary<MapKey, Converter>(new MapKeyComparer()) { { new MapKey(typeof(DomainData.SoilFeatureAssessment), typeof(DT.SoilFeatureAssessment)), DomainToDataTransfer }, { new MapKey(typeof(DT.SoilFeatureAssessment), typeof(DomainData.SoilFeatureAssessment)), DataTransferToDomain } }; }
        }

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var source = (DT.SoilFeatureAssessment)dataTransfer;
            var target = (DomainData.SoilFeatureAssessment)domain;

            target.Comments = source.CommentText;
            // Each depth goes through DoubleDecimal rather than being copied plainly, unlike the
            // code and text fields around it.
            target.BedrockDepth = source.DepthBedrock.DoubleDecimal();
            target.CarbonatesDepth = source.DepthCarbonates.DoubleDecimal();
            target.FrozenLayerDepth = source.DepthFrozenLayer.DoubleDecimal();
            target.MottlesDepth = source.DepthMottles.DoubleDecimal();
            target.DepthIsNotApplicable = source.DepthNotApplicableInd;
            target.PitDepth = source.DepthPit.DoubleDecimal();
            target.RootRestPanDepth = source.DepthRootRestPan.DoubleDecimal();
            target.WaterTableDepth = source.DepthWaterTable.DoubleDecimal();
            target.HumusForm = source.HumusFormCode;
            target.MeasurementLocation = source.MeasrmntLocationCode;
            target.PredominantSurficialMaterial = source.PredomSurficialMaterialCode;
            target.SecondarySurficialMaterial = source.ScndrySurficialMaterialCode;
            target.SoilClassification = source.SoilClassification;
            target.SoilColor = source.SoilColourCode;
            target.SoilDrainage = source.SoilDrainageCode;
            target.Id = source.SoilFeatureAssessmentGuid;
            // Incoming descriptions go to the organic list when they are organic and to the mineral
            // list otherwise; every description lands in exactly one of them.
            target.SoilDescriptions = Mapper.Map<IIdSelfTrackingCollection<DomainData.SoilDescription>>(source.SoilDescriptions.Where(sd => !SoilDescriptionMapping.IsOrganic(sd)).ToList());
            target.SoilMoisture = source.SoilMoistureCode;
            // As with the mineral list, source.SoilDescriptions is enumerated again here and
            // IsOrganic runs on every element in each pass; a null list throws
            // ArgumentNullException from Where. Both filtered results are materialized with ToList
            // before mapping, and each replaces the target's existing list.
            target.OrganicSoilDescriptions = Mapper.Map<IIdSelfTrackingCollection<DomainData.SoilDescription>>(source.SoilDescriptions.Where(SoilDescriptionMapping.IsOrganic).ToList());
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var source = (DomainData.SoilFeatureAssessment)domain;
            var target = (DT.SoilFeatureAssessment)dataTransfer;

            target.CommentText = source.Comments;
            target.DepthBedrock = source.BedrockDepth.DoubleDecimal();
            target.DepthCarbonates = source.CarbonatesDepth.DoubleDecimal();
            target.DepthFrozenLayer = source.FrozenLayerDepth.DoubleDecimal();
            target.DepthMottles = source.MottlesDepth.DoubleDecimal();
            target.DepthNotApplicableInd = source.DepthIsNotApplicable;
            target.DepthPit = source.PitDepth.DoubleDecimal();
            target.DepthRootRestPan = source.RootRestPanDepth.DoubleDecimal();
            target.DepthWaterTable = source.WaterTableDepth.DoubleDecimal();
            target.HumusFormCode = source.HumusForm;
            target.MeasrmntLocationCode = source.MeasurementLocation;
            target.PredomSurficialMaterialCode = source.PredominantSurficialMaterial;
            target.ScndrySurficialMaterialCode = source.SecondarySurficialMaterial;
            target.SoilClassification = source.SoilClassification;
            target.SoilColourCode = source.SoilColor;
            target.SoilDrainageCode = source.SoilDrainage;
            target.SoilFeatureAssessmentGuid = source.Id;
            // Organic descriptions come first, then mineral ones; Concat throws
            // ArgumentNullException if either domain list is null. The joined list is copied with
            // ToList before Mapper converts it into the transfer collection.
            target.SoilDescriptions = Mapper.Map<ICollection<DT.SoilDescription>>(source.OrganicSoilDescriptions.Concat(source.SoilDescriptions).ToList());
            target.SoilMoistureCode = source.SoilMoisture;
            // Horizon numbers are assigned after mapping, so they overwrite the Horizon each
            // description carried over from SoilDescriptionMapping. With 2 organic and 3 mineral
            // descriptions, the organic ones get 1 and 2 and the mineral ones get 3, 4 and 5,
            // provided the collection Mapper returns keeps the joined order.
            var horizon = 1;
            target.SoilDescriptions.ForEach(sd => sd.Horizon = horizon++);
        }
    }
}
