/*
 * Turns a TreeLossIndicatorQm into a TreeLossIndicator domain object through the one
 * QueryModelToDomain entry in Mappings, keyed by that type pair. The method casts its object
 * arguments and clears IsNew. Between TrackingOff and TrackingOn it copies the indicator's
 * location range, code, form, scar and stem fields unchanged.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.TreeDetail
{
    internal class TreeLossIndicatorQmMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(TreeLossIndicatorQm), typeof(TreeLossIndicator)), QueryModelToDomain }
                };
            }
        }

        /// <summary>
        /// A null query model passes the cast but throws at the first property read, after
        /// TrackingOff, so TrackingOn is skipped.
        /// </summary>
        public void QueryModelToDomain(object queryModel, object domain)
        {
            var queryModelObject = (TreeLossIndicatorQm)queryModel;
            var domainObject = (TreeLossIndicator)domain;

            domainObject.TrackingOff();
            domainObject.IsNew = false;
            domainObject.Id = queryModelObject.Id;
            domainObject.TreeMeasurementId = queryModelObject.TreeMeasurementId;
            // LocationFrom and LocationTo are copied as given; nothing here checks that From is at
            // or below To.
            domainObject.LocationFrom = queryModelObject.LocationFrom;
            domainObject.LocationTo = queryModelObject.LocationTo;
            domainObject.Code = queryModelObject.Code;
            domainObject.Form = queryModelObject.Form;
            domainObject.FormSeverityImpact = queryModelObject.FormSeverityImpact;
            domainObject.IndicatorWidth = queryModelObject.IndicatorWidth;
            domainObject.Scar = queryModelObject.Scar;
            domainObject.StemsBelowDbh = queryModelObject.StemsBelowDbh;
            domainObject.StemScar = queryModelObject.StemScar;
            domainObject.StemScarSeverity = queryModelObject.StemScarSeverity;
            domainObject.TreeLossIndicatorLocation = queryModelObject.TreeLossIndicatorLocation;

            domainObject.TrackingOn();
        }
    }
}
