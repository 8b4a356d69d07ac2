/*
 * Carries one validation result read positionally from a query row, after the columns
 * CommentedQueryModel.Map consumes; the order of the reads in Map, not the order of the property
 * declarations, must match the query's column order.
 */
using System;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.ORM.Entity;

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
            // SiteVisitId, ErrorType, Message and ValidationId are cast without DbNullable, so
            // DBNull.Value there throws, and a null SiteVisitId or ErrorType throws on unboxing.
            SiteVisitId = (Guid)results[index++];
            AcceptanceReason = ((string)results[index++].DbNullable())
;            AcceptedTime = ((DateTime?)results[index++].DbNullable())
;            ControlNames = ((string)results[index++].DbNullable())
;            ErrorType = (byte)results[index++];
            ExcludeValidationIds = ((string)results[index++].DbNullable())
;            InstanceId = ((Guid?) results[index++].DbNullable()) ?? Guid.Empty
;            Message = (string)results[index++];
            Properties = ((string)results[index++].DbNullable())
;            QualityAssuranceScore = ((float?)results[index++].DbNullable())
;            ValidationId = (string)results[index++];
            ViewName = (string)results[index++].DbNullable();
            return index;
        }
    }
}
