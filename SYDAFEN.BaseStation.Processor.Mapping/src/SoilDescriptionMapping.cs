using System.Collections.Generic;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using DT = SYDAFEN.BaseStation.DataTransfer.Object;
using DomainData = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    /// <summary>
    /// Two-way conversion for a single soil description; organic status is worked out from which
    /// fields are present.
    /// </summary>
    public class SoilDescriptionMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get { return new Dictionary<MapKey, Converter>(new MapKeyComparer()) { { new MapKey(typeof(DomainData.SoilDescription), typeof(DT.SoilDescription)), DomainToDataTransfer }, { new MapKey(typeof(DT.SoilDescription), typeof(DomainData.SoilDescription)), DataTransferToDomain } }; }
        }

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var d = (DT.SoilDescription)dataTransfer;
            var m = (DomainData.SoilDescription)domain;

            m.CoarseFragmentsGravelPercent = d.CoarseFragmentsGravelPct;
            m.CoarseFragmentsPercent = d.CoarseFragmentsPercent;
            m.CoarseFragmentsCobblePercent = d.CoarseFragmentsCobblePct;
            m.CoarseFragmentsStonePercent = d.CoarseFragmentsStonePct;
            m.Depth = d.DepthDistanceFromZero.DoubleDecimal();
            m.Horizon = d.Horizon;
            m.HorizonDescription = d.HorizonDescription;
            m.Id = d.SoilDescriptionGuid;
            m.SoilColor = d.SoilColourCode;
            m.SoilTexture = d.SoilTextureCode;
            m.SoilFeatureAssessmentId = d.SoilFeatureAssessmentGuid;

            // A description counts as organic only when all coarse fragment percentages and the
            // texture code are null; a single value makes it mineral.
            m.IsOrganic = d.CoarseFragmentsGravelPct == null &&
                          d.CoarseFragmentsPercent == null &&
                          d.CoarseFragmentsCobblePct == null &&
                          d.CoarseFragmentsStonePct == null &&
                          d.SoilTextureCode == null;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var d = (DomainData.SoilDescription)domain;
            var m = (DT.SoilDescription)dataTransfer;

            m.CoarseFragmentsGravelPct = d.CoarseFragmentsGravelPercent;
            m.CoarseFragmentsPercent = d.CoarseFragmentsPercent;
            m.CoarseFragmentsCobblePct = d.CoarseFragmentsCobblePercent;
            m.CoarseFragmentsStonePct = d.CoarseFragmentsStonePercent;
            // A null depth is sent as zero and narrowed to float, so some precision can be lost.
            m.DepthDistanceFromZero = (float) d.Depth.DoubleDecimalOrZero();
            m.Horizon = d.Horizon;
            m.HorizonDescription = d.HorizonDescription;
            m.SoilColourCode = d.SoilColor;
            m.SoilDescriptionGuid = d.Id;
            // An empty texture is sent as null, so on the way back it still counts toward the
            // organic check.
            m.SoilTextureCode = d.SoilTexture.EmptyAsNull();
            m.SoilFeatureAssessmentGuid = d.SoilFeatureAssessmentId;
        }
    }
}
