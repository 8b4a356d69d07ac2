/*
 * Converts the non-vegetated cover rows of a calibration call between domain and transfer form,
 * writing into a target the caller supplies. CalibrationCallMapping passes these collections to
 * Mapper with element types matching this pair.
 */
using Dto = SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using System;
using System.Collections.Generic;
using Domain = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer {
    public class NonVegetatedCoverMapping : ObjectMapping {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer()) {

        {
            new MapKey(typeof(Domain.NonVegetatedCover), typeof(Dto.NonVegetatedCover)),
            new Converter(DomainToDataTransfer)
        }, {
            new MapKey(typeof(Dto.NonVegetatedCover), typeof(Domain.NonVegetatedCover)),
            new Converter(DataTransferToDomain)
        }

    };

        public void DataTransferToDomain(Object dataTransfer, Object domain) {
            var source = (Dto.NonVegetatedCover)dataTransfer;
            var target = (Domain.NonVegetatedCover)domain;

            // CalibrationCallGuid links each cover to its parent calibration call in both
            // directions.
            target.Id = source.NonVegetatedCoverGuid;
            target.CalibrationCallId = source.CalibrationCallGuid;
            target.Category = source.NonVegetatedCategoryCode;
            target.CoverPercent = source.NonVegetatedCoverPercent;
        }
        public void DomainToDataTransfer(Object domain, Object dataTransfer) {
            var source = (Domain.NonVegetatedCover)domain;
            var target = (Dto.NonVegetatedCover)dataTransfer;

            target.NonVegetatedCoverGuid = source.Id;
            target.CalibrationCallGuid = source.CalibrationCallId;
            // Category is copied without EmptyAsNull, unlike the code fields in
            // CalibrationCallMapping.
            target.NonVegetatedCategoryCode = source.Category;
            // A null cover percent is exported as 0, so a domain row with no percent comes back
            // with 0 on the next import.
            target.NonVegetatedCoverPercent = source.CoverPercent ?? 0;
        }
    }
}
