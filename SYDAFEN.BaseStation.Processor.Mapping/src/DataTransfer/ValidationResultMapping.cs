/*
 * Converts validation results between the domain ValidationResult and its data-transfer form in
 * both directions, registered with the mapper through Mappings. Each converter casts its untyped
 * arguments and copies fields one to one, renaming them and passing the accepted time and the
 * result type through paired conversion helpers.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Extension;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using System;
using System.Collections.Generic;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    using DataTransfer = SYDAFEN.BaseStation.DataTransfer;

    public class ValidationResultMapping : ObjectMapping
    {
        /// <summary>
        /// A fresh dictionary is built on each read; the source/target type pair selects which of
        /// the two methods below runs.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(ValidationResult), typeof(DataTransfer.Object.ValidationResult)), DomainToDataTransfer },
                    { new MapKey(typeof(DataTransfer.Object.ValidationResult), typeof(ValidationResult)), DataTransferToDomain },
                };
            }
        }

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            DataTransfer.Object.ValidationResult dt = (DataTransfer.Object.ValidationResult)dataTransfer;
            ValidationResult d = (ValidationResult)domain;

            d.AcceptanceReason = dt.AcceptanceReason;
            // Export uses ToNullableUniversalTime for the same field, so the two directions are
            // changed together.
            d.AcceptedTime = dt.AcceptedDateTime.ToNullableLocalTime();
            // Blank comments arrive as null here but leave as string.Empty in
            // DomainToDataTransfer, so a null comment becomes "" on the wire and null again when
            // read back.
            d.Comments = dt.Comments.IsNullOrWhiteSpace() ? null : dt.Comments;
            d.InstanceId = dt.ErrorItemId;
            d.SiteVisitId = dt.SampleSiteVisitGuid;
            d.Message = dt.ValidationMessage;
            d.Id = dt.ValidationResultGuid;
            d.ControlNames = dt.ControlNames;
            d.ValidationId = dt.BvrId;
            d.Properties = dt.ValidatedFields;
            // The result type travels as a code: FromCode here and ToCode on export.
            d.ErrorType = dt.ValidationResultTypeCode.FromCode();
            d.QualityAssuranceScore = dt.QualityAssuranceScore;
            d.ViewName = dt.ViewName;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            ValidationResult d = (ValidationResult)domain;
            DataTransfer.Object.ValidationResult dt = (DataTransfer.Object.ValidationResult)dataTransfer;

            dt.AcceptanceReason = d.AcceptanceReason;
            dt.AcceptedDateTime = d.AcceptedTime.ToNullableUniversalTime();
            dt.Comments = d.Comments.IsNullOrWhiteSpace() ? string.Empty : d.Comments;
            dt.ErrorItemId = d.InstanceId;
            dt.SampleSiteVisitGuid = d.SiteVisitId;
            dt.ValidationMessage = d.Message;
            dt.ValidationResultGuid = d.Id;
            dt.BvrId = d.ValidationId;
            dt.ControlNames = d.ControlNames;
            dt.QualityAssuranceScore = d.QualityAssuranceScore;
            dt.ValidatedFields = d.Properties;
            dt.ValidationResultTypeCode = d.ErrorType.ToCode();
            dt.ViewName = d.ViewName;
        }
    }
}
