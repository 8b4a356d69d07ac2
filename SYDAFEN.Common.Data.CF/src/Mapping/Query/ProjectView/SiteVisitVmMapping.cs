/*
 * Copies the site-visit fields of a project query row into a site-visit view model. It registers
 * that copy as the converter for the ProjectQm-to-SiteVisitVm type pair, so the mapping framework
 * can find it by source and destination type.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Domain.Site.ProjectPackage;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Data.Mapping.Query.ProjectView
{
    internal class SiteVisitVmMapping : ObjectMapping
    {
        /// <summary>
        /// The expression body builds a new dictionary on every read. The dictionary uses
        /// MapKeyComparer, so key matching follows that comparer.
        /// </summary>
        public override System.Collections.Generic.IDictionary<MapKey, Utility.Map.Converter> Mappings =>
            new System.Collections.Generic.Dictionary<MapKey, Utility.Map.Converter>(new MapKeyComparer())
            {
                {
                    new MapKey(typeof (ProjectQm),typeof(SiteVisitVm)), 
                    QueryToViewModel
                }
            };

        /// <summary>
        /// Both arguments arrive as object, so a wrong runtime type makes the casts throw
        /// InvalidCastException. Several names differ between source and target: SiteVisitId goes
        /// to Id, SiteVisitNumber to Number and SiteVisitPurpose to Purpose.
        /// </summary>
        public void QueryToViewModel(object queryModel, object viewModel)
        {
            var qm = (ProjectQm)queryModel;
            var vm = (SiteVisitVm)viewModel;
            ((BaseData)vm).Id = qm.SiteVisitId;
            vm.Number=qm.SiteVisitNumber;
            vm.MeasurementStatus=qm.MeasurementStatus;
            vm.PolygonNumber=qm.PolygonNumber;
            vm.PspSitePurpose=qm.PspSitePurpose;
            vm.Purpose=qm.SiteVisitPurpose;
            vm.SiteId=qm.SiteId;
            vm.SiteIdentifier=qm.SiteIdentifier;
            vm.SitePurpose=qm.SitePurpose;
            vm.Status=qm.Status;
            vm.ProjectId = qm.ProjectId;
        }
    }
}
