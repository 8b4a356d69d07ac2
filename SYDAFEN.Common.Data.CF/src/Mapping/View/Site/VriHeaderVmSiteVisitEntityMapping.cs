/*
 * Registers one converter that writes a VRI header view model onto a site visit entity. Scalar
 * header fields are copied, crew responsibilities are replaced by a mapped collection, and the
 * site fields go to the visit's existing Site through a second mapping.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Data.Mapping.View.Site
{
    // ReSharper disable once UnusedMember.Global
    internal class VriHeaderVmSiteVisitEntityMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // Only the view model to entity direction is registered.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer());
                mappings.Add(new MapKey(typeof(VriHeaderVm), typeof(SiteVisit)), ViewModelToEntity);
                return mappings;
            }
        }

        // ReSharper disable MaximumMethodLength
        public void ViewModelToEntity(object viewModel, object entity)
        {
            var localViewModel = (VriHeaderVm)viewModel;

            var localEntity = (SiteVisit)entity;

            localEntity.Comments = localViewModel.Comments;
            localEntity.NotesToCrew = localViewModel.NotesToCrew;
            localEntity.HasTypicalTrees = localViewModel.HasTypicalTrees;
            localEntity.IsStemMapped = localViewModel.IsStemMapped;
            localEntity.IsTypicalEcology = localViewModel.IsTypicalEcology;
            localEntity.StandDisturbance = localViewModel.StandDisturbance;
            localEntity.StartDate = localViewModel.StartDate;

            // Assigned from Mapper's result, so the entity holds whatever collection Mapper
            // returns.
            localEntity.CrewMemberResponsibilities = Mapper.Map<ICollection<CrewMemberResponsibility>>(localViewModel.CrewMemberResponsibilities);

            // The return value is discarded, so the site values reach the entity only through
            // changes Mapper makes to the localEntity.Site object.
            Mapper.Map<VriHeaderVm, Entity.Site>(localViewModel, localEntity.Site);
        }
        // ReSharper restore MaximumMethodLength
    }
}
