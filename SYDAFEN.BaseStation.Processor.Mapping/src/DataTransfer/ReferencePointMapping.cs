/*
 * Converts reference points both ways between the domain ReferencePoint and the data-transfer
 * ReferencePoint. It registers one converter per direction, keyed by a MapKey of (source type,
 * target type). Each converter casts its untyped arguments and copies the azimuth and distance
 * fields, passing both distances through DoubleDecimal. It hands the nested ReferenceFeature to
 * Mapper and carries the identity between IdSelfTracking.Id and ReferencePointGuid.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    using DataTransfer = SYDAFEN.BaseStation.DataTransfer;

    public class ReferencePointMapping : ObjectMapping
    {
        /// <summary>
        /// A new dictionary is built on every read, because the property is expression-bodied; keys
        /// are matched through MapKeyComparer.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings =>
            new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {{new MapKey(typeof(ReferencePoint), typeof(DataTransfer.Object.ReferencePoint)), DomainToDataTransfer}, 
                    {new MapKey(typeof(DataTransfer.Object.ReferencePoint), typeof(ReferencePoint)), DataTransferToDomain}};

        /// <summary>
        /// Fills an existing domain object in place and returns nothing; an argument of the wrong
        /// runtime type throws InvalidCastException at the casts.
        /// </summary>
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var source = (DataTransfer.Object.ReferencePoint)dataTransfer;
            var target = (ReferencePoint)domain;
            target.FeatureToReferencePinAzimuth = source.FeatureToRefPinAzimuth;
            target.FeatureToReferencePinDistance = source.FeatureToRefPinDistance.DoubleDecimal();
            target.PinToReferencePointAzimuthOffset = source.OffsetPinToRefPtAzimuth;
            target.PinToReferencePointDistanceOffset = source.OffsetPinToRefPtDistance.DoubleDecimal();
            // The nested feature goes through whichever converter Mapper holds for that type pair.
            target.ReferenceFeature = Mapper.Map<ReferenceFeature>(source.ReferenceFeature, false);
            ((IdSelfTracking)target).Id = source.ReferencePointGuid;
            target.SiteNavigationId = source.SiteNavigationGuid;
        }

        /// <summary>
        /// Mirrors DataTransferToDomain field for field, writing into the supplied data-transfer
        /// object.
        /// </summary>
        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var source = (ReferencePoint)domain;
            var target = (DataTransfer.Object.ReferencePoint)dataTransfer;
            target.FeatureToRefPinAzimuth = source.FeatureToReferencePinAzimuth;
            target.FeatureToRefPinDistance = source.FeatureToReferencePinDistance.DoubleDecimal();
            target.OffsetPinToRefPtAzimuth = source.PinToReferencePointAzimuthOffset;
            target.OffsetPinToRefPtDistance = source.PinToReferencePointDistanceOffset.DoubleDecimal();
            target.ReferenceFeature = Mapper.Map<DataTransfer.Object.ReferenceFeature>(source.ReferenceFeature, false);
            target.ReferencePointGuid = ((IdSelfTracking)source).Id;
            target.SiteNavigationGuid = source.SiteNavigationId;
        }
    }
}
