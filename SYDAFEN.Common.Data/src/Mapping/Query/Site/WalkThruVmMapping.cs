/*
 * Copies a walk-through query row, with its azimuth, IPC-to-boundary distance and site visit id,
 * into a WalkThruVm. It does this through the single QueryToViewModel entry in Mappings, keyed by
 * the WalkThruQm to WalkThruVm type pair.
 */
using System.Collections.Generic;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.Site
{
	internal class WalkThruVmMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
					{ new MapKey(typeof(WalkThruQm), typeof(WalkThruVm)), QueryToViewModel }
                };
            }
        }

        public void QueryToViewModel(object queryModel, object viewModel)
        {
            var queryModelObject = (WalkThruQm)queryModel;
            var viewModelObject = (WalkThruVm)viewModel;

            // The IsNew reset and the four copies sit between TrackingOff and TrackingOn; a null
            // query model throws after TrackingOff, leaving TrackingOn uncalled.
            viewModelObject.TrackingOff();
            viewModelObject.IsNew = false;
            viewModelObject.Id = queryModelObject.Id;
            viewModelObject.Azimuth = queryModelObject.Azimuth;
			viewModelObject.IpcToBoundaryDistance = queryModelObject.IpcToBoundaryDistance;
			viewModelObject.SiteVisitId = queryModelObject.SiteVisitId;
			viewModelObject.TrackingOn();
        }
    }
}
