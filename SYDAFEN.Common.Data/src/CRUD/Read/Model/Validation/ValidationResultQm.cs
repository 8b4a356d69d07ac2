/*
 * Maps one validation result row for a site visit. Id and comments come first from the base
 * mapping, then twelve columns in a fixed order, and 14 is returned. SiteVisitId, ErrorType,
 * Message and ValidationId are cast directly and need non-null values, and ErrorType must arrive
 * boxed as a byte.
 */
using System;

using SYDAFEN.Common.Data.CRUD.Read.Model.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Validation
{
    internal class ValidationResultQm : CommentedQueryModel
    {
        public string AcceptanceReason { get; set; }

        public DateTime? AcceptedTime { get; set; }

        public string ControlNames { get; set; }

        public byte ErrorType { get; set; }

        public string ExcludeValidationIds { get; set; }

        public Guid InstanceId { get; set; }

        public string Message { get; set; }

        public string Properties { get; set; }

        public float? QualityAssuranceScore { get; set; }

        public Guid SiteVisitId { get; set; }

        public string ValidationId { get; set; }

        public string ViewName { get; set; }

        public override int Map(object[] results)
        {
            var index = base.Map(results);

            SiteVisitId = (Guid) results[index++];
            AcceptanceReason = (string) results[index++].DbNullable();
            AcceptedTime = (DateTime?) results[index++].DbNullable();
            ControlNames = (string) results[index++].DbNullable();
            ErrorType = (byte) results[index++];
            ExcludeValidationIds = (string) results[index++].DbNullable();
            // A DBNull instance id becomes Guid.Empty rather than failing, because InstanceId is
            // not nullable.
            InstanceId = ((Guid?) results[index++].DbNullable()) ?? Guid.Empty;
            // Unlike most text columns here, the message is required: a DBNull here fails the cast
            // to string.
            Message = (string) results[index++];
            Properties = (string) results[index++].DbNullable();
            QualityAssuranceScore = (float?) results[index++].DbNullable();
            ValidationId = (string) results[index++];
            ViewName = (string) results[index++].DbNullable();

            return index;
        }
    }
}
