/*
 * Converts a site ecosystem description and its child locations between the domain model and the
 * transfer object. Scalar fields are copied one to one. The SiteEcosystemLocations collection is
 * handed to Mapper; its element types are the pair that SiteEcosystemLocationMapping registers.
 * Both converters must be registered under their ordered type pairs in Mappings for a round trip.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SiteEcosystemDescriptionDataTransfer = SYDAFEN.BaseStation.DataTransfer.Object.SiteEcosystemDescription;
using SiteEcosystemLocationDataTransfer = SYDAFEN.BaseStation.DataTransfer.Object.SiteEcosystemLocation;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class SiteEcosystemDescMapping : ObjectMapping
    {
        /// <summary>
        /// Built anew on each read; the two keys differ only in the order of the same two types.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {new MapKey(typeof (SiteEcosystemDescription), typeof (SiteEcosystemDescriptionDataTransfer)), DomainToDataTransfer},
                {new MapKey(typeof (SiteEcosystemDescriptionDataTransfer), typeof (SiteEcosystemDescription)), DataTransferToDomain}
            };

        /// <summary>
        /// The local variables reuse their type names, so below each declaration those names stand
        /// for the cast instances, and the assignments read from and write to those objects.
        /// </summary>
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            SiteEcosystemDescriptionDataTransfer SiteEcosystemDescriptionDataTransfer = (SiteEcosystemDescriptionDataTransfer)dataTransfer;
            SiteEcosystemDescription SiteEcosystemDescription = (SiteEcosystemDescription)domain;
            // The zone changes name between layers, BecZoneCode on the transfer side and BgcZone
            // in the domain, while the phase, subzone and variant fields keep their names.
            SiteEcosystemDescription.BgcZone = SiteEcosystemDescriptionDataTransfer.BecZoneCode;
            SiteEcosystemDescription.BgcPhase = SiteEcosystemDescriptionDataTransfer.BgcPhase;
            SiteEcosystemDescription.BgcSubzone = SiteEcosystemDescriptionDataTransfer.BgcSubzone;
            SiteEcosystemDescription.BgcVariant = SiteEcosystemDescriptionDataTransfer.BgcVariant;
            SiteEcosystemDescription.Comments = SiteEcosystemDescriptionDataTransfer.CommentText;
            SiteEcosystemDescription.PlotMeasurementId = SiteEcosystemDescriptionDataTransfer.SampleMeasurementGuid;
            SiteEcosystemDescription.Id = SiteEcosystemDescriptionDataTransfer.SiteEcosystemDescGuid;
            // Replaces the domain collection reference with whatever Mapper returns for the
            // transfer collection, asking for the IIdSelfTrackingCollection type that the domain
            // property takes.
            SiteEcosystemDescription.SiteEcosystemLocations = Mapper.Map<IIdSelfTrackingCollection<SiteEcosystemLocation>>(SiteEcosystemDescriptionDataTransfer.SiteEcosystemLocations);
            SiteEcosystemDescription.SiteUniformity = SiteEcosystemDescriptionDataTransfer.SiteUniformityCode;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            SiteEcosystemDescription SiteEcosystemDescription = (SiteEcosystemDescription)domain;
            SiteEcosystemDescriptionDataTransfer SiteEcosystemDescriptionDataTransfer = (SiteEcosystemDescriptionDataTransfer)dataTransfer;
            SiteEcosystemDescriptionDataTransfer.BecZoneCode = SiteEcosystemDescription.BgcZone;
            SiteEcosystemDescriptionDataTransfer.BgcPhase = SiteEcosystemDescription.BgcPhase;
            SiteEcosystemDescriptionDataTransfer.BgcSubzone = SiteEcosystemDescription.BgcSubzone;
            SiteEcosystemDescriptionDataTransfer.BgcVariant = SiteEcosystemDescription.BgcVariant;
            SiteEcosystemDescriptionDataTransfer.CommentText = SiteEcosystemDescription.Comments;
            SiteEcosystemDescriptionDataTransfer.SampleMeasurementGuid = SiteEcosystemDescription.PlotMeasurementId;
            SiteEcosystemDescriptionDataTransfer.SiteEcosystemDescGuid = SiteEcosystemDescription.Id;
            // The reverse direction asks Mapper for a plain ICollection of location transfer
            // objects built from the same child list.
            SiteEcosystemDescriptionDataTransfer.SiteEcosystemLocations = Mapper.Map<ICollection<SiteEcosystemLocationDataTransfer>>(SiteEcosystemDescription.SiteEcosystemLocations);
            SiteEcosystemDescriptionDataTransfer.SiteUniformityCode = SiteEcosystemDescription.SiteUniformity;
        }
    }
}
