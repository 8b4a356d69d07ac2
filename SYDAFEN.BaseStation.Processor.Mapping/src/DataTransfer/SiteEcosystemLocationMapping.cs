/*
 * Copies site ecosystem location records between the domain model and the transfer object in both
 * directions. These are the element types of the SiteEcosystemLocations collection that
 * SiteEcosystemDescMapping passes to Mapper. Each record carries the Guid of its description, so
 * the child stays tied to its parent on both sides.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SiteEcosystemLocationDataTransfer = SYDAFEN.BaseStation.DataTransfer.Object.SiteEcosystemLocation;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class SiteEcosystemLocationMapping : ObjectMapping
    {
        /// <summary>
        /// A new dictionary on every read, with one entry per direction under its ordered (source
        /// type, target type) key.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {new MapKey(typeof (SiteEcosystemLocation), typeof (SiteEcosystemLocationDataTransfer)), DomainToDataTransfer},
                {new MapKey(typeof (SiteEcosystemLocationDataTransfer), typeof (SiteEcosystemLocation)), DataTransferToDomain}
            };

        /// <summary>
        /// Fills an existing domain object. Transfer names ending in Code or Guid lose those
        /// endings, for example SoilMoistureRegimeCode becomes SoilMoistureRegime.
        /// </summary>
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            SiteEcosystemLocationDataTransfer SiteEcosystemLocationDataTransfer = (SiteEcosystemLocationDataTransfer)dataTransfer;
            SiteEcosystemLocation SiteEcosystemLocation = (SiteEcosystemLocation)domain;
            SiteEcosystemLocation.BecSiteSeries = SiteEcosystemLocationDataTransfer.BecSiteSeries;
            SiteEcosystemLocation.LandCoverClassificationId = SiteEcosystemLocationDataTransfer.LandCoverClsfctnGuid;
            SiteEcosystemLocation.SiteDescriptionLocation = SiteEcosystemLocationDataTransfer.SiteDescriptionLocationCode;
            // SiteEcosystemDescGuid is the same key that SiteEcosystemDescMapping writes from
            // SiteEcosystemDescription.Id, which links each location to its description across the
            // two layers.
            SiteEcosystemLocation.SiteEcosystemDescriptionId = SiteEcosystemLocationDataTransfer.SiteEcosystemDescGuid;
            SiteEcosystemLocation.Id = SiteEcosystemLocationDataTransfer.SiteEcosystemLocationGuid;
            SiteEcosystemLocation.SiteSeriesPercentage = SiteEcosystemLocationDataTransfer.SiteSeriesPercentage;
            SiteEcosystemLocation.SoilMoistureRegime = SiteEcosystemLocationDataTransfer.SoilMoistureRegimeCode;
            SiteEcosystemLocation.SoilNutrientRegime = SiteEcosystemLocationDataTransfer.SoilNutrientRegimeCode;
            SiteEcosystemLocation.SiteSeriesPercentage = SiteEcosystemLocationDataTransfer.SiteSeriesPercentage;
        }

        /// <summary>
        /// Reverses DataTransferToDomain over the same fields, so when a field is added both
        /// methods must be changed together.
        /// </summary>
        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            SiteEcosystemLocation SiteEcosystemLocation = (SiteEcosystemLocation)domain;
            SiteEcosystemLocationDataTransfer SiteEcosystemLocationDataTransfer = (SiteEcosystemLocationDataTransfer)dataTransfer;
            SiteEcosystemLocationDataTransfer.BecSiteSeries = SiteEcosystemLocation.BecSiteSeries;
            // LandCoverClassificationId goes out under the shortened LandCoverClsfctnGuid name.
            SiteEcosystemLocationDataTransfer.LandCoverClsfctnGuid = SiteEcosystemLocation.LandCoverClassificationId;
            SiteEcosystemLocationDataTransfer.SiteDescriptionLocationCode = SiteEcosystemLocation.SiteDescriptionLocation;
            SiteEcosystemLocationDataTransfer.SiteEcosystemDescGuid = SiteEcosystemLocation.SiteEcosystemDescriptionId;
            SiteEcosystemLocationDataTransfer.SiteEcosystemLocationGuid = SiteEcosystemLocation.Id;
            SiteEcosystemLocationDataTransfer.SiteSeriesPercentage = SiteEcosystemLocation.SiteSeriesPercentage;
            SiteEcosystemLocationDataTransfer.SoilMoistureRegimeCode = SiteEcosystemLocation.SoilMoistureRegime;
            SiteEcosystemLocationDataTransfer.SoilNutrientRegimeCode = SiteEcosystemLocation.SoilNutrientRegime;
            SiteEcosystemLocationDataTransfer.SiteSeriesPercentage = SiteEcosystemLocation.SiteSeriesPercentage;
        }
    }
}
