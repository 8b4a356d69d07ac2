/*
 * Converts a crew member responsibility view model into its entity, in this direction only.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Data.Mapping.View.Site
{
    internal class CrewMemberResponsibilityVmEntityMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                var convertions = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                    {
                        {new MapKey(typeof (CrewMemberResponsibilityVm), typeof (CrewMemberResponsibility)),
                            ViewModelToEntity}
                    };
                return convertions;
            }
        }

        public void ViewModelToEntity(object viewModel, object entity)
        {
            var vm = (CrewMemberResponsibilityVm) viewModel;
            var crewMemberResponsibility = (CrewMemberResponsibility) entity;

            // Id, responsibility and site visit key are always copied; the crew identity then
            // depends on the flag below.
            crewMemberResponsibility.Id = vm.Id;
            crewMemberResponsibility.Responsibility = vm.Responsibility;
            crewMemberResponsibility.SiteVisitId = vm.SiteVisitId;
            
            // An unregistered crew member is stored by first and last name, and CrewMemberId is
            // left untouched; a registered one gets only CrewMemberId, and the name fields keep
            // whatever values the entity already had.
            if (vm.IsUnregisteredCrew) {
                crewMemberResponsibility.FirstName = vm.FirstName;
                crewMemberResponsibility.LastName = vm.LastName;
            } else {
                crewMemberResponsibility.CrewMemberId = vm.CrewMemberId;
            }
        }
    }
}
