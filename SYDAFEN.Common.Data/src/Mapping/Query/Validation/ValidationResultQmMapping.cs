/*
 * Turns a ValidationResultQm row into a ValidationResult domain object through the single
 * QueryModelToDomain entry in Mappings. Between TrackingOff and TrackingOn the method copies the
 * fields, passes three of them through Divorce from the string utilities, and casts the error type
 * to the domain enum.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Data.CRUD.Read.Model.Validation;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Validation
{
    internal class ValidationResultQmMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(ValidationResultQm), typeof(ValidationResult)), QueryModelToDomain }
                };
            }
        }

        public void QueryModelToDomain(object queryModel, object domain)
        {
            var queryModelObject = (ValidationResultQm)queryModel;
            var domainObject = (ValidationResult)domain;

            domainObject.TrackingOff();
            domainObject.IsNew = false;
            domainObject.Id = queryModelObject.Id;
            // ControlNames, ExcludeValidationIds and Properties are each passed through Divorce
            // rather than copied directly; its result becomes the domain value.
            domainObject.ControlNames = queryModelObject.ControlNames.Divorce();
            domainObject.Comments = queryModelObject.Comments;
            domainObject.SiteVisitId = queryModelObject.SiteVisitId;
            domainObject.AcceptanceReason = queryModelObject.AcceptanceReason;
            // AcceptanceReason and AcceptedTime are copied independently; nothing here requires
            // them to be set together.
            domainObject.AcceptedTime = queryModelObject.AcceptedTime;
            // The enum cast does not check membership, so an unmatched number is stored as it is.
            domainObject.ErrorType = (SYDAFEN.Common.Domain.Enum.ErrorType)queryModelObject.ErrorType;
            domainObject.ExcludeValidationIds = queryModelObject.ExcludeValidationIds.Divorce();
            domainObject.InstanceId = queryModelObject.InstanceId;
            domainObject.Message = queryModelObject.Message;
            domainObject.Properties = queryModelObject.Properties.Divorce();
            domainObject.QualityAssuranceScore = queryModelObject.QualityAssuranceScore;
            domainObject.SiteVisitId = queryModelObject.SiteVisitId;
            domainObject.ValidationId = queryModelObject.ValidationId;
            domainObject.ViewName = queryModelObject.ViewName;

            domainObject.TrackingOn();
        }
    }
}
