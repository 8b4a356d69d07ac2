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
    /// <summary>
    /// Two-way conversion for a soil feature assessment; organic and mineral soil descriptions are
    /// kept in two domain lists but share one list when exchanged.
    /// </summary>
    public class SoilFeatureAssessmentMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get { return new Dictionary<MapKey, Converter>(new MapKeyComparer()) { { new MapKey(typeof(DomainData.SoilFeatureAssessment), typeof(DT.SoilFeatureAssessment)), DomainToDataTransfer }, { new MapKey(typeof(DT.SoilFeatureAssessment), typeof(DomainData.SoilFeatureAssessment)), DataTransferToDomain } }; }
        }

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var d = (DT.SoilFeatureAssessment)dataTransfer;
            var m = (DomainData.SoilFeatureAssessment)domain;

            m.Comments = d.CommentText;
            // DoubleDecimal converts depth values between the numeric types used on each side; it
            // is applied the same way in both directions.
            m.BedrockDepth = d.DepthBedrock.DoubleDecimal();
            m.CarbonatesDepth = d.DepthCarbonates.DoubleDecimal();
            m.FrozenLayerDepth = d.DepthFrozenLayer.DoubleDecimal();
            m.MottlesDepth = d.DepthMottles.DoubleDecimal();
            m.DepthIsNotApplicable = d.DepthNotApplicableInd;
            m.PitDepth = d.DepthPit.DoubleDecimal();
            m.RootRestPanDepth = d.DepthRootRestPan.DoubleDecimal();
            m.WaterTableDepth = d.DepthWaterTable.DoubleDecimal();
            m.HumusForm = d.HumusFormCode;
            m.MeasurementLocation = d.MeasrmntLocationCode;
            m.PredominantSurficialMaterial = d.PredomSurficialMaterialCode;
            m.SecondarySurficialMaterial = d.ScndrySurficialMaterialCode;
            m.SoilClassification = d.SoilClassification;
            m.SoilColor = d.SoilColourCode;
            m.SoilDrainage = d.SoilDrainageCode;
            m.Id = d.SoilFeatureAssessmentGuid;
            // Incoming descriptions with a coarse fragments percent go to the mineral list, and
            // those without one go to the organic list; every description lands in exactly one of
            // them.
            m.SoilDescriptions = Mapper.Map<IIdSelfTrackingCollection<DomainData.SoilDescription>>(d.SoilDescriptions.Where(sd => sd.CoarseFragmentsPercent != null).ToList());
            m.SoilMoisture = d.SoilMoistureCode;
            m.OrganicSoilDescriptions = Mapper.Map<IIdSelfTrackingCollection<DomainData.SoilDescription>>(d.SoilDescriptions.Where(sd => sd.CoarseFragmentsPercent == null).ToList());
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var d = (DomainData.SoilFeatureAssessment)domain;
            var m = (DT.SoilFeatureAssessment)dataTransfer;

            m.CommentText = d.Comments;
            m.DepthBedrock = d.BedrockDepth.DoubleDecimal();
            m.DepthCarbonates = d.CarbonatesDepth.DoubleDecimal();
            m.DepthFrozenLayer = d.FrozenLayerDepth.DoubleDecimal();
            m.DepthMottles = d.MottlesDepth.DoubleDecimal();
            m.DepthNotApplicableInd = d.DepthIsNotApplicable;
            m.DepthPit = d.PitDepth.DoubleDecimal();
            m.DepthRootRestPan = d.RootRestPanDepth.DoubleDecimal();
            m.DepthWaterTable = d.WaterTableDepth.DoubleDecimal();
            m.HumusFormCode = d.HumusForm;
            m.MeasrmntLocationCode = d.MeasurementLocation;
            m.PredomSurficialMaterialCode = d.PredominantSurficialMaterial;
            m.ScndrySurficialMaterialCode = d.SecondarySurficialMaterial;
            m.SoilClassification = d.SoilClassification;
            m.SoilColourCode = d.SoilColor;
            m.SoilDrainageCode = d.SoilDrainage;
            m.SoilFeatureAssessmentGuid = d.Id;
            // Organic descriptions are placed before mineral ones, so the horizon numbers set
            // below follow that order.
            m.SoilDescriptions = Mapper.Map<ICollection<DT.SoilDescription>>(d.OrganicSoilDescriptions.Concat(d.SoilDescriptions).ToList());
            m.SoilMoistureCode = d.SoilMoisture;
            // Horizons are renumbered 1, 2, 3 … over the combined list, replacing any values set
            // by the description mapping; with two organic and one mineral description, the
            // mineral one becomes horizon 3.
            var horizon = 1;
            m.SoilDescriptions.ForEach(sd => sd.Horizon = horizon++);
        }
    }
}
