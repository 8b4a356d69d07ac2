/*
 * Copies a reference feature between the domain and data transfer ReferenceFeature types,
 * including its reference point, tie point, tag number, tree diameter and tree species. Inbound,
 * values are copied as they are, except that the diameter passes through DoubleDecimal. Outbound,
 * the diameter gets the same treatment, an unset type code falls back to "T", and the species code
 * passes through EmptyAsNull.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Extensions;
using Object = SYDAFEN.BaseStation.DataTransfer.Object;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class ReferenceFeatureMapping : ObjectMapping
    {
        /// <summary>
        /// The mappings between the object and the domain.
        /// </summary>
        /// <value>
        /// The mappings.
        /// </value>
        public override IDictionary<MapKey, Converter> Mappings =>

            new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                { new MapKey(typeof(Common.Domain.Data.ReferenceFeature), typeof(Object.ReferenceFeature)), DomainToDataTransfer},
                { new MapKey(typeof(Object.ReferenceFeature), typeof(Common.Domain.Data.ReferenceFeature)), DataTransferToDomain}
            };

        /// <summary>
        /// DataTransfers to domain.
        /// </summary>
        /// <param name="dataTransfer">The data transfer.</param>
        /// <param name="domain">The domain.</param>
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            Object.ReferenceFeature referenceFeature = (Object.ReferenceFeature)dataTransfer;

            Common.Domain.Data.ReferenceFeature rf = (Common.Domain.Data.ReferenceFeature)domain;

            rf.ReferencePointId = referenceFeature.ReferencePointGuid;
            rf.Type = referenceFeature.ReferenceFeatureTypeCode;
            rf.ReferencePointId = referenceFeature.ReferencePointGuid;
            rf.ReferenceTagNumber = referenceFeature.ReferenceTagNumber;
            // DoubleDecimal is applied to the diameter in both directions, so the same conversion
            // runs whichever side the value starts on.
            rf.ReferenceTreeDiameter = referenceFeature.ReferenceTreeDiameter.DoubleDecimal();
            rf.Id = referenceFeature.ReferenceFeatureGuid;
            rf.TiePointId = referenceFeature.TiePointGuid;
            rf.TreeSpecies = referenceFeature.TreeSpeciesCode;
        }

        /// <summary>
        /// Domains to data transfer.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <param name="dataTransfer">The data transfer.</param>
        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            Common.Domain.Data.ReferenceFeature rf = (Common.Domain.Data.ReferenceFeature)domain;
            Object.ReferenceFeature referenceFeature = (Object.ReferenceFeature)dataTransfer;

            referenceFeature.ReferencePointGuid = rf.ReferencePointId;
            // Whenever IsNullOrWhiteSpace reports true for Type, "T" is sent instead; otherwise
            // Type goes through as it is. Inbound, there is no matching default, so the transfer
            // code is copied as received, even if it is blank.
            referenceFeature.ReferenceFeatureTypeCode =  rf.Type.IsNullOrWhiteSpace() ? "T" : rf.Type;
            referenceFeature.ReferencePointGuid = rf.ReferencePointId;
            referenceFeature.ReferenceTagNumber = rf.ReferenceTagNumber;
            referenceFeature.ReferenceTreeDiameter = rf.ReferenceTreeDiameter.DoubleDecimal();
            referenceFeature.ReferenceFeatureGuid = rf.Id;
            referenceFeature.TiePointGuid = rf.TiePointId;
            // EmptyAsNull applies only outbound; inbound, TreeSpeciesCode is copied unchanged.
            referenceFeature.TreeSpeciesCode = rf.TreeSpecies.EmptyAsNull();
        }
    }
}
