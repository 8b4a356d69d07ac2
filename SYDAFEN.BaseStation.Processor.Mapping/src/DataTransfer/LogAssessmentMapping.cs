/*
 * Converts log assessments between domain and transfer objects, with one converter per direction
 * keyed by the ordered type pair. Both methods fill a target the caller has already created, and
 * neither returns a value.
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
    public class LogAssessmentMapping : ObjectMapping {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer()) {

        {
            new MapKey(typeof(Domain.LogAssessment), typeof(Dto.LogAssessment)),
            new Converter(DomainToDataTransfer)
        }, {
            new MapKey(typeof(Dto.LogAssessment), typeof(Domain.LogAssessment)),
            new Converter(DataTransferToDomain)
        }

    };

        /// <summary>
        /// LastLogInd becomes IsLastLog, and VriTreeMeasurementGuid links the log to its tree
        /// measurement through TreeMeasurementId.
        /// </summary>
        public void DataTransferToDomain(Object dataTransfer, Object domain) {
            var source = (Dto.LogAssessment)dataTransfer;
            var target = (Domain.LogAssessment)domain;

            target.IsLastLog = source.LastLogInd;
            target.Id = source.LogAssessmentGuid;
            target.Grade = source.LogGradeCode;
            // Import stores the length in JsonLength, while export reads Length, so the two
            // directions touch different domain members.
            target.JsonLength = source.LogLength;
            target.LogNumber = source.LogNumber;
            target.PercentSound = source.PercentSound;
            target.TreeMeasurementId = source.VriTreeMeasurementGuid;
        }
        public void DomainToDataTransfer(Object domain, Object dataTransfer) {
            var source = (Domain.LogAssessment)domain;
            var target = (Dto.LogAssessment)dataTransfer;

            target.LastLogInd = source.IsLastLog;
            target.LogAssessmentGuid = source.Id;
            // Grade goes through EmptyAsNull on export only; import copies LogGradeCode as
            // received.
            target.LogGradeCode = source.Grade.EmptyAsNull();
            // Both branches of the conditional yield source.Length, so a null length stays null.
            target.LogLength = source.Length != null ? source.Length : null;
            target.LogNumber = source.LogNumber;
            target.PercentSound = source.PercentSound;
            target.VriTreeMeasurementGuid = source.TreeMeasurementId;
        }
    }
}
