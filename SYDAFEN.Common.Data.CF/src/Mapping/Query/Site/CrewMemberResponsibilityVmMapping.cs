/*
 * Builds a crew member responsibility view model from a query row, marking it as an existing
 * record and deriving whether the crew member is unregistered.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Targeting.Utility;

namespace SYDAFEN.Common.Data.Mapping.Query.Site
{
    class CrewMemberResponsibilityVmMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {
						new MapKey(typeof (CrewMemberResponsibilityQm), typeof (CrewMemberResponsibilityVm)), 
						QueryToViewModel
                    }
                };

                return mappings;
            }
        }

        #region Public

        public void QueryToViewModel(object queryModel, object viewModel)
        {
            var model = (CrewMemberResponsibilityQm)queryModel;
            var crewMemberResponsibilityVm = (CrewMemberResponsibilityVm)viewModel;

            // Tracking is off while the view model is filled, including IsNew and the derived
            // flag, and is turned back on at the end.
            crewMemberResponsibilityVm.TrackingOff();
            crewMemberResponsibilityVm.IsNew = false;

            crewMemberResponsibilityVm.Id = model.Id;
            crewMemberResponsibilityVm.CrewMemberId = model.CrewMemberId;
            crewMemberResponsibilityVm.Responsibility = model.Responsibility;
            crewMemberResponsibilityVm.FirstName = model.FirstName;
            crewMemberResponsibilityVm.LastName = model.LastName;
            crewMemberResponsibilityVm.SiteVisitId = model.SiteVisitId;
            // The flag is computed from the view model after CrewMemberId has been copied, so it
            // must stay below that line. For example, a row with a null crew member id yields
            // IsUnregisteredCrew true, and any id yields false.
            crewMemberResponsibilityVm.IsUnregisteredCrew = !crewMemberResponsibilityVm.CrewMemberId.HasValue;

            crewMemberResponsibilityVm.TrackingOn();
        }
        #endregion
    }
}
