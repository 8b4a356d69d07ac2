/*
 * Maps one ProjectQm row onto a SiteVm by copying only the project id and name, leaving the site's
 * other fields as the target already held them.
 */
namespace SYDAFEN.Common.Data.Mapping.Query.ProjectView {
    using System.Collections.Generic;
    using CRUD.Read.Model.Site;
    using SYDAFEN.Common.Utility.Map;
    using ViewModel.Model.Site;

    internal class ProjectMapping : ObjectMapping {
        /// <summary>
        /// The dictionary is rebuilt on every read, and MapKeyComparer decides when two type-pair
        /// keys are equal.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer()) {
            {
                new MapKey(typeof(ProjectQm), typeof(SiteVm)), QueryToViewModel }
        };

        public void QueryToViewModel(object queryModel, object viewModel) {
            var source = (ProjectQm)queryModel;
            var target = (SiteVm)viewModel;

            target.ProjectId = source.ProjectId;
            target.ProjectName = source.ProjectName;
        }
    }

}
