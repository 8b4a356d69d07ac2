/*
 * Fills a WalkThruVm view model from a WalkThruQm query model, and only this one direction is
 * registered. The single converter casts both arguments, suspends tracking and marks the view
 * model as not new. It then copies Id, Azimuth, IpcToBoundaryDistance and SiteVisitId before
 * turning tracking back on.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.DetachedCriteria;
using SYDAFEN.Common.Domain.Repository;
using SYDAFEN.Common.ViewModel.CommandModel.Workflow;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Data.CRUD.Read.Model.SpeciesDiameter;
using SYDAFEN.Common.Data.CRUD.Read.Model;

namespace SYDAFEN.Common.Data.Mapping.Query.Site
{
    // A mapping definition to map between a ViewModel and a QueryModel.
    class WalkThruVmMapping : ObjectMapping
    {
        // Dictionary of mapping types this mapping supports.
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // Each get builds a new dictionary with one entry, so a lookup for the reverse
                // pair finds no converter here.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                               	{
                                    { new MapKey(typeof(WalkThruQm), typeof(WalkThruVm)), QueryToViewModel }
                                    
                                };

                return mappings;
            }
        }

        // Since Query is read-only (QueryModel -> ViewModel), we only need a single method for the conversion.
        public void QueryToViewModel(object queryModel, object viewModel)
        {
            // These casts throw InvalidCastException if the arguments are not of these types.
            WalkThruQm model = (WalkThruQm)queryModel;
            WalkThruVm target = (WalkThruVm)viewModel;

            target.TrackingOff();
            // The view model is marked not new while tracking is off, just like the field writes
            // that follow.
            target.IsNew = false;
            target.Id = model.Id;
            target.Azimuth = model.Azimuth;
            target.IpcToBoundaryDistance = model.IpcToBoundaryDistance;
            target.SiteVisitId = model.SiteVisitId;

            target.TrackingOn();
        }

    }
}
