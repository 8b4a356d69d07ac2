/*
 * Turns a list of ProjectQm rows into SiteVm objects, one per row, using the single-row mappings
 * and giving each site the visits built from that same row.
 */
namespace SYDAFEN.Common.Data.Mapping.Query.ProjectView {
    using System.Collections.Generic;
    using CRUD.Read.Model.Site;
    using Utility.Extensions;
    using Utility.Map;
    using ViewModel.Model.Site;

    internal class ProjectVmMapping : ObjectMapping {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer()) {
            {
                new MapKey(typeof(ICollection<ProjectQm>), typeof(ICollection<SiteVm>)), QueryToViewModel }
        };

        public void QueryToViewModel(object queryModel, object viewModel) {
            var source = (ICollection<ProjectQm>)queryModel;
            var target = (ICollection<SiteVm>)viewModel;
            // Clearing first means the target ends up holding only the sites built here.
            target.Clear();
            source.ForEach(qm => {
                var vm = Mapper.Map<SiteVm>(qm);
                // Rows whose mapping yields null are skipped, so three rows with one null result
                // give two sites.
                if (vm != null) {
                    // Every site gets visits mapped from its own row only.
                    vm.SiteVisits = Mapper.Map<ICollection<SiteVisitVm>>(new List<ProjectQm> { qm });
                    target.Add(vm);
                }
            });
        }
    }

}
