/*
 * Applies a VRI header view model to a SiteVisit entity. Visit fields are assigned directly, crew
 * responsibilities are mapped into a new collection, and the site-level fields go into the visit's
 * existing Site through the VriHeaderVm-to-Site mapping.
 */
namespace SYDAFEN.Common.Data.Mapping.View.Site {
    using System.Collections.Generic;
    using Entity;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Map;
    using ViewModel.Model.Site;

    internal class VriHeaderVmSiteVisitEntityMapping : ObjectMapping {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer()) {
            {
                new MapKey(typeof(VriHeaderVm), typeof(SiteVisit)),
                ViewModelToEntity
            }
        };

        public void ViewModelToEntity(object viewModel, object entity) {
            var source = (VriHeaderVm)viewModel;
            var target = (SiteVisit)entity;
            target.Comments = source.Comments;
            target.NotesToCrew = source.NotesToCrew;
            target.HasTypicalTrees = source.HasTypicalTrees;
            target.IsStemMapped = source.IsStemMapped;
            target.IsTypicalEcology = source.IsTypicalEcology;
            target.StandDisturbance = source.StandDisturbance;
            target.StartDate = source.StartDate;
            // The mapped collection replaces the visit's previous list instead of merging into it.
            target.CrewMemberResponsibilities = Mapper.Map<ICollection<CrewMemberResponsibility>>(source.CrewMemberResponsibilities);

            // This overload writes into target.Site rather than creating a new Site.
            Mapper.Map<VriHeaderVm, Entity.Site>(source, target.Site);
        }
    }

}
