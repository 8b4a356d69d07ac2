/*
 * Fills a log assessment domain object from its query model. The copy runs with tracking off, and
 * IsNew is cleared because the values come from a query result. Plain fields are copied across,
 * and the measurement id is read from the query model's VriTreeMeasurementId. Length is converted
 * to a nullable integer.
 */
using System;
using System.Collections.Generic;

using SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.TreeDetail
{
    internal class LogAssessmentQmDomainMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer());

                mappings.Add(new MapKey(typeof(LogAssessmentQm), typeof(LogAssessment)), QueryModelToDomain);

                return mappings;
            }
        }

        public void QueryModelToDomain(object queryModel, object domain)
        {
            var qm = (LogAssessmentQm)queryModel;

            var dm = (LogAssessment)domain;

            dm.TrackingOff();
            // Cleared so the object counts as existing rather than new.
            dm.IsNew = false;

            dm.Id = qm.Id;

            dm.TreeMeasurementId = qm.VriTreeMeasurementId;

            dm.LogNumber = qm.LogNumber;

            dm.IsLastLog = qm.IsLastLog;

            dm.Grade = qm.Grade;

            dm.PercentSound = qm.PercentSound;

            // A null length stays null. If Length holds a fractional value, Convert.ToInt32 rounds
            // to the nearest integer, with ties to even (12.5 → 12, 13.5 → 14), instead of
            // truncating.
            dm.Length = qm.Length.HasValue ? Convert.ToInt32(qm.Length.Value) : (int?)null;

            dm.TrackingOn();
        }
    }
}
