/*
 * Turns a small tree tally row read by a query into its view model. Only this one direction is
 * registered, and the copy runs with tracking switched off.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.NonEntity.Site;
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Data.Mapping.Query.Site
{
    internal class SmallTreeTallyVmsMapping : ObjectMapping
    {
        #region Properties

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // The dictionary holds a single key, from SmallTreeTallyQm to SmallTreeTallyVm; no
                // converter back to the query model is offered here.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                                   {
                                       {
                                           new MapKey(typeof(SmallTreeTallyQm), typeof(SmallTreeTallyVm)), QueryToViewModel
                                           }
                                   };

                return mappings;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>   
        /// Maps the small tree tally query model into a small tree tally view model. 
        /// </summary>
        public void QueryToViewModel(object queryModel, object viewModel)
        {
            var queryModelItem = (SmallTreeTallyQm)queryModel;
            var child = (SmallTreeTallyVm)viewModel;
            child.TrackingOff();
            // IsNew is cleared for an item built from a query result, and the id and tally fields
            // follow, all before TrackingOn.
            child.IsNew = false;
            child.Id = queryModelItem.Id;
            child.Class = queryModelItem.Class;
            child.GridId = queryModelItem.GridId;
            child.PlotId = queryModelItem.PlotId;
            child.PlotMeasurementId = queryModelItem.PlotMeasurementId;
            child.TreeSpecies = queryModelItem.TreeSpecies;
            child.TreeCount = queryModelItem.TreeCount;
            // Tracking resumes only after every field is set.
            child.TrackingOn();
        }

        #endregion Methods
    }
}
