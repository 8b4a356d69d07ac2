/*
 * Converts a ValidationResultQm read from the database into a ValidationResult domain object,
 * registered under that type pair. The copy runs between TrackingOff and TrackingOn on the target,
 * marks it as not new and carries Id over.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Validation;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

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
                    {new MapKey(typeof (ValidationResultQm), typeof(ValidationResult)), new Converter(QueryModelToDomain)}
                };
            }
        }

        public void QueryModelToDomain(object queryModel, object domain)
        {
            var qm = (ValidationResultQm)queryModel;
            var data = (ValidationResult)domain;
            // Every assignment sits between TrackingOff and TrackingOn, so each runs in whatever
            // tracking state TrackingOff sets; one moved after TrackingOn would not.
            data.TrackingOff();
            data.IsNew = false;
            data.Id = qm.Id;          
            // ControlNames, ExcludeValidationIds and Properties pass through Divorce rather than
            // being copied as strings.
            data.ControlNames = qm.ControlNames.Divorce();
            data.Comments = qm.Comments;
            data.SiteVisitId = qm.SiteVisitId;                        
            data.AcceptanceReason = qm.AcceptanceReason;
            data.AcceptedTime = qm.AcceptedTime;            
            // The stored byte is cast to ErrorType with no range check, so a byte matching no
            // named member still becomes an ErrorType value.
            data.ErrorType = (ErrorType)qm.ErrorType;
            data.ExcludeValidationIds = qm.ExcludeValidationIds.Divorce();
            data.InstanceId = qm.InstanceId;
            data.Message = qm.Message;
            data.Properties = qm.Properties.Divorce();
            data.QualityAssuranceScore = qm.QualityAssuranceScore;
            data.SiteVisitId = qm.SiteVisitId;
            data.ValidationId = qm.ValidationId;
            data.ViewName = qm.ViewName;
            data.TrackingOn();
        }
    }
}
