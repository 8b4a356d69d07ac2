/*
 * Fills a TreeLossIndicator domain object directly from a TreeLossIndicatorQm query model, without
 * going through the entity mapping, and only this one direction is registered. The converter
 * suspends tracking and marks the target as not new. It copies Id, TreeMeasurementId and the
 * indicator's descriptive values, then turns tracking back on. No related object is converted, so
 * the link to the measurement is carried only as TreeMeasurementId.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.DetachedCriteria;
using SYDAFEN.Common.Domain.Repository;
using SYDAFEN.Common.ViewModel.CommandModel.Workflow;
using SYDAFEN.Common.ViewModel.Model.TreeDetail;
using SYDAFEN.Common.Data.CRUD.Read.Model.SpeciesDiameter;
using SYDAFEN.Common.Data.CRUD.Read.Model;

namespace SYDAFEN.Common.Data.Mapping.Query.TreeDetail
{
    // A mapping definition to map between a Domain object and a QueryModel.
    class TreeLossIndicatorQmMapping : ObjectMapping
    {
        // Dictionary of mapping types this mapping supports.
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // Each get builds a dictionary with one entry, and the reverse pair has no
                // converter here.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                               	{
                                    { new MapKey(typeof(TreeLossIndicatorQm), typeof(TreeLossIndicator)), QueryModelToDomain }
                                    
                                };

                return mappings;
            }
        }

        // Since Query is read-only (QueryModel -> Domain), we only need a single method for the conversion.
        public void QueryModelToDomain(object queryModel, object domain)
        {
            // Arguments of the wrong types make these casts throw InvalidCastException.
            TreeLossIndicatorQm model = (TreeLossIndicatorQm)queryModel;
            TreeLossIndicator target = (TreeLossIndicator)domain;

            target.TrackingOff();
            // IsNew and Id are set directly here because this mapping does not pass through the
            // EntityMapping base step that sets them for entity conversions.
            target.IsNew = false;
            target.Id = model.Id;
            target.TreeMeasurementId = model.TreeMeasurementId;
            target.LocationFrom = model.LocationFrom;
            target.LocationTo = model.LocationTo;
            target.Code = model.Code;
            target.Form = model.Form;
            target.FormSeverityImpact = model.FormSeverityImpact;
            target.IndicatorWidth = model.IndicatorWidth;
            target.Scar = model.Scar;
            target.StemsBelowDbh = model.StemsBelowDbh;
            target.StemScar = model.StemScar;
            target.StemScarSeverity = model.StemScarSeverity;
            target.TreeLossIndicatorLocation = model.TreeLossIndicatorLocation;

            target.TrackingOn();
        }

    }
}
