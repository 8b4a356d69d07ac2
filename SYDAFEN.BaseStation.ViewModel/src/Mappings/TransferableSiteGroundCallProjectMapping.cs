/*
 * Registers a one-way conversion from a ground-call project to a transferable site, copying the
 * project name and marking the site's purpose category as ground call.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using System.Collections.Generic;

namespace SYDAFEN.BaseStation.ViewModel.Mappings
{
    public class TransferableSiteGroundCallProjectMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer()){
            {new MapKey(typeof(GroundCallProject),typeof(Domain.Model.TransferableSite)), ViewModelToDomain}
        };

        public void ViewModelToDomain(object viewModel, object domain)
        {
            var project = (GroundCallProject)viewModel;
            // Both casts throw if the arguments are other types; only these two site properties
            // are written, the rest stay unchanged.
            var result = (Domain.Model.TransferableSite)domain;

            result.Project = project.ProjectName;
            result.SitePurposeCategory = "GROUNDCALL";
        }
    }
}
