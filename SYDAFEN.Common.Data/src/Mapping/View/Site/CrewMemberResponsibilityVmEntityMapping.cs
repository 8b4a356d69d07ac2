/*
 * Maps a crew member responsibility view model onto its entity. It copies the id, responsibility
 * and site visit, then either a typed-in name or a registered crew member id.
 */
namespace SYDAFEN.Common.Data.Mapping.View.Site {
    using System.Collections.Generic;
    using Entity;
    using SYDAFEN.Common.Utility.Map;
    using ViewModel.Model.Site;

    internal class CrewMemberResponsibilityVmEntityMapping : ObjectMapping {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer()) {
            {
                new MapKey(typeof(CrewMemberResponsibilityVm), typeof(CrewMemberResponsibility)),
                ViewModelToEntity
            }
        };

        public void ViewModelToEntity(object viewModel, object entity) {
            var source = (CrewMemberResponsibilityVm)viewModel;
            var target = (CrewMemberResponsibility)entity;
            target.Id = source.Id;
            target.Responsibility = source.Responsibility;
            target.SiteVisitId = source.SiteVisitId;

            // Only one branch runs. Unregistered crew keep their first and last name, registered
            // crew keep their CrewMemberId, and the other branch's fields keep whatever the entity
            // already held.
            if (source.IsUnregisteredCrew) {
                target.FirstName = source.FirstName;
                target.LastName = source.LastName;
            } else {
                target.CrewMemberId = source.CrewMemberId;
            }
        }
    }

}
