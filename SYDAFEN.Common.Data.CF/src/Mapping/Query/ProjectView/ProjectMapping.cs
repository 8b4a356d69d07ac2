using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.DetachedCriteria;
using SYDAFEN.Common.Domain.Repository;
using SYDAFEN.Common.ViewModel.CommandModel.Workflow;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Data.CRUD.Read.Model.SpeciesDiameter;
using SYDAFEN.Common.Data.CRUD.Read.Model;

namespace SYDAFEN.Common.Data.Mapping.Query.ProjectView
{
    // A mapping definition to map between a ViewModel and a QueryModel.
    class ProjectMapping : ObjectMapping
    {
        // Dictionary of mapping types this mapping supports.
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A project query model fills a site view model; only the project fields are
                // written.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                               	{
                                    { new MapKey(typeof(ProjectQm), typeof(SiteVm)), QueryToViewModel }
                                    
                                };

                return mappings;
            }
        }

        // Since Query is read-only (QueryModel -> ViewModel), we only need a single method for the conversion.
        public void QueryToViewModel(object queryModel, object viewModel)
        {
            // A wrong source or target type throws InvalidCastException.
            ProjectQm qm = (ProjectQm)queryModel;
            SiteVm vm = (SiteVm)viewModel;

            // Unlike the other query mappings, tracking is not turned off here and IsNew is not
            // touched, so these assignments go through the view model's normal setters.
            vm.ProjectId = (qm.ProjectId);
            vm.ProjectName = (qm.ProjectName);


        }

    }
}
