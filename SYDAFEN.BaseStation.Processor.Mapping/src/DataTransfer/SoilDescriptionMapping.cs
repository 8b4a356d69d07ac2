/*
 * Converts soil description records between transfer and domain objects and decides whether a
 * description counts as organic. Inbound, the depth goes through DoubleDecimal, and IsOrganic is
 * computed from the incoming fields and stored on the domain object. Outbound, the domain
 * IsOrganic flag is not written, the depth is cast to float, and the texture code passes through
 * EmptyAsNull. SoilFeatureAssessmentMapping calls IsOrganic to split descriptions into organic and
 * mineral lists.
 */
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
    public class SoilDescriptionMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get { return new Dictionary<MapKey, Converter>(new MapKeyComparer()) { { new MapKey(typeof(DomainData.SoilDescription), typeof(DT.SoilDescription)), DomainToDataTransfer }, { new MapKey(typeof(DT.SoilDescription), typeof(DomainData.SoilDescription)), DataTransferToDomain } }; }
        }

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var source = (DT.SoilDescription)dataTransfer;
            var target = (DomainData.SoilDescription)domain;

            target.CoarseFragmentsGravelPercent = source.CoarseFragmentsGravelPct;
            target.CoarseFragmentsPercent = source.CoarseFragmentsPercent;
            target.CoarseFragmentsCobblePercent = source.CoarseFragmentsCobblePct;
            target.CoarseFragmentsStonePercent = source.CoarseFragmentsStonePct;
            target.Depth = source.DepthDistanceFromZero.DoubleDecimal();
            target.Horizon = source.Horizon;
            target.HorizonDescription = source.HorizonDescription;
            target.Id = source.SoilDescriptionGuid;
            target.SoilColor = source.SoilColourCode;
            target.SoilTexture = source.SoilTextureCode;
            target.SoilFeatureAssessmentId = source.SoilFeatureAssessmentGuid;

            // The flag is computed from the source rather than copied, so it reflects the four
            // coarse-fragment values and the texture code just received.
            target.IsOrganic = IsOrganic(source);
        }

        /// <summary>
        /// Returns true only when all four coarse-fragment values and the texture code are null.
        /// For example, a description with only horizon and colour set is organic, while one with a
        /// gravel percent of 10 is mineral. Any non-null value, including 0, makes the description
        /// mineral.
        /// </summary>
        public static bool IsOrganic(DT.SoilDescription source)
        {
            return source.CoarseFragmentsGravelPct == null &&
                   source.CoarseFragmentsPercent == null &&
                   source.CoarseFragmentsCobblePct == null &&
                   source.CoarseFragmentsStonePct == null &&
                   source.SoilTextureCode == null;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var source = (DomainData.SoilDescription)domain;
            var target = (DT.SoilDescription)dataTransfer;

            target.CoarseFragmentsGravelPct = source.CoarseFragmentsGravelPercent;
            target.CoarseFragmentsPercent = source.CoarseFragmentsPercent;
            target.CoarseFragmentsCobblePct = source.CoarseFragmentsCobblePercent;
            target.CoarseFragmentsStonePct = source.CoarseFragmentsStonePercent;
            target.DepthDistanceFromZero = (float) source.Depth.DoubleDecimalOrZero();
            target.Horizon = source.Horizon;
            target.HorizonDescription = source.HorizonDescription;
            target.SoilColourCode = source.SoilColor;
            target.SoilDescriptionGuid = source.Id;
            // IsOrganic tests SoilTextureCode for null, so what EmptyAsNull returns here decides
            // how this record is classified when it is mapped back in.
            target.SoilTextureCode = source.SoilTexture.EmptyAsNull();
            target.SoilFeatureAssessmentGuid = source.SoilFeatureAssessmentId;
        }
    }
}
