/*
 * Turns a LogAssessmentQm into a LogAssessment domain object via the single QueryModelToDomain
 * entry in Mappings. The method writes into a supplied target between TrackingOff and TrackingOn,
 * renaming one key and converting the length.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.TreeDetail
{
    internal class LogAssessmentQmDomainMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(LogAssessmentQm), typeof(LogAssessment)), QueryModelToDomain }
                };
            }
        }

        public void QueryModelToDomain(object queryModel, object domain)
        {
            var queryModelObject = (LogAssessmentQm)queryModel;
            var domainObject = (LogAssessment)domain;

            domainObject.TrackingOff();
            domainObject.IsNew = false;
            domainObject.Id = queryModelObject.Id;
            // The query model's VriTreeMeasurementId feeds the domain's TreeMeasurementId; the
            // names differ, so a search for one name will not find the other.
            domainObject.TreeMeasurementId = queryModelObject.VriTreeMeasurementId;
            domainObject.LogNumber = queryModelObject.LogNumber;
            domainObject.IsLastLog = queryModelObject.IsLastLog;
            domainObject.Grade = queryModelObject.Grade;
            domainObject.PercentSound = queryModelObject.PercentSound;
            // A null length stays null. Otherwise Convert.ToInt32 rounds a fractional value to the
            // nearest integer with ties to even, so 12.5 becomes 12 and 13.5 becomes 14, and a
            // value beyond the Int32 range throws OverflowException.
            domainObject.Length = queryModelObject.Length == null ? null : (int?)System.Convert.ToInt32(queryModelObject.Length.Value);

            domainObject.TrackingOn();
        }
    }
}
