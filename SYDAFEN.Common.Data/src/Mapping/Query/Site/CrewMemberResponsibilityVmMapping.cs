/*
 * Builds a CrewMemberResponsibilityVm from a CrewMemberResponsibilityQm while tracking is
 * suspended. The view model is marked not new, and ids, responsibility and names are copied.
 * IsUnregisteredCrew is derived before tracking resumes.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Data.Mapping.Query.Site
{
    internal class CrewMemberResponsibilityVmMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
        {
            { new MapKey(typeof(CrewMemberResponsibilityQm), typeof(CrewMemberResponsibilityVm)), QueryToViewModel}
        };

        public void QueryToViewModel(object queryModel, object viewModel)
        {
            var qm = (CrewMemberResponsibilityQm) queryModel;
            var vm = (CrewMemberResponsibilityVm) viewModel;

            vm.TrackingOff();
            vm.IsNew = false;

            vm.Id = qm.Id;
            vm.CrewMemberId = qm.CrewMemberId;
            vm.Responsibility = qm.Responsibility;
            vm.FirstName = qm.FirstName;
            vm.LastName = qm.LastName;
            vm.SiteVisitId = qm.SiteVisitId;
            // Derived from the CrewMemberId just copied, so this line must stay after that
            // assignment. A null id gives true; an id such as 42 gives false.
            vm.IsUnregisteredCrew = !vm.CrewMemberId.HasValue;

            vm.TrackingOn();
        }
    }
}
