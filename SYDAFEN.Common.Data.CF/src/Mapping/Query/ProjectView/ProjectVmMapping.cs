/*
 * Turns a collection of project query rows into a collection of site view models, one per row,
 * each carrying the visit data built from that same row.
 */
namespace SYDAFEN.Common.Data.Mapping.Query.ProjectView
{
    using System;
    using System.Collections.Generic;

    using Collections;
    using CRUD.Read.Model.Site;
    using ORM.Entity;
    using Utility.Extensions;
    using ViewModel.Model.Site;
    using Model = ViewModel.Model;
    using Utility.Map;
    using Utility.Logging;

    internal class ProjectVmMapping :
        ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {new MapKey(typeof(ICollection<ProjectQm>), typeof(ICollection<SiteVm>)), QueryToViewModel}
                };

                return mappings;
            }
        }

        /// <summary>
        /// Empties the target first, so earlier items are dropped. Rows whose SiteVm mapping
        /// returns null are skipped. Rows are not grouped: three rows for one site give three
        /// SiteVm entries with one visit each.
        /// </summary>
        public void QueryToViewModel(object queryModel, object viewModel)
        {
           var query = (ICollection<ProjectQm>)queryModel;
           var vm = (ICollection<SiteVm>)viewModel;

           vm.Clear();

           query.ForEach(qm =>
           {
               var siteVm = Mapper.Map<SiteVm>(qm);
               if (siteVm == null)
               {
                   return;
               }
               // Maps only qm, so every site receives the visit built from its own row.
               siteVm.SiteVisits = Mapper.Map<ICollection<SiteVisitVm>>(new List<ProjectQm> { qm });

               vm.Add(siteVm);
           });
        }
    }
}
