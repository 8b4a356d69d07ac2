/*
 * Copies a small tree tally query row into a SmallTreeTallyVm. The Mappings entry keys
 * QueryToViewModel by the SmallTreeTallyQm to SmallTreeTallyVm type pair, and that method writes
 * into a target the caller supplies.
 */
using System.Collections.Generic;

using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Site
{
    internal class SmallTreeTallyVmsMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(SmallTreeTallyQm), typeof(SmallTreeTallyVm)), QueryToViewModel }
                };
            }
        }

        /// <summary>
        /// Casts first, so a wrong argument type fails before TrackingOff. The seven copied fields
        /// pass through unchanged between TrackingOff and TrackingOn.
        /// </summary>
        public void QueryToViewModel(object queryModel, object viewModel)
        {
            var queryModelObject = (SmallTreeTallyQm)queryModel;
            var viewModelObject = (SmallTreeTallyVm)viewModel;

            viewModelObject.TrackingOff();
            viewModelObject.IsNew = false;
            viewModelObject.Id = queryModelObject.Id;
            viewModelObject.Class = queryModelObject.Class;
            viewModelObject.GridId = queryModelObject.GridId;
            viewModelObject.PlotId = queryModelObject.PlotId;
            viewModelObject.PlotMeasurementId = queryModelObject.PlotMeasurementId;
            viewModelObject.TreeSpecies = queryModelObject.TreeSpecies;
            viewModelObject.TreeCount = queryModelObject.TreeCount;

            viewModelObject.TrackingOn();
        }
    }
}
