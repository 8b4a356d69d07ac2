/*
 * Copies the visit fields of one flat ProjectQm row onto a SiteVisitVm, so a single row yields
 * both a site and its visit.
 */
namespace SYDAFEN.Common.Data.Mapping.Query.ProjectView {
    using System.Collections.Generic;
    using CRUD.Read.Model.Site;
    using SYDAFEN.Common.Utility.Map;
    using ViewModel.Model.Site;

    internal class SiteVisitVmMapping : ObjectMapping {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer()) {
            { new MapKey(typeof(ProjectQm), typeof(SiteVisitVm)), QueryToViewModel }
        };

        public void QueryToViewModel(object queryModel, object viewModel) {
            var source = (ProjectQm)queryModel;
            var target = (SiteVisitVm)viewModel;
            // Three fields are renamed on the way: SiteVisitId becomes Id, SiteVisitNumber becomes
            // Number and SiteVisitPurpose becomes Purpose, while SitePurpose keeps its name.
            target.Id = source.SiteVisitId;
            target.Number = source.SiteVisitNumber;
            target.MeasurementStatus = source.MeasurementStatus;
            target.PolygonNumber = source.PolygonNumber;
            target.PspSitePurpose = source.PspSitePurpose;
            target.Purpose = source.SiteVisitPurpose;
            target.SiteId = source.SiteId;
            target.SiteIdentifier = source.SiteIdentifier;
            target.SitePurpose = source.SitePurpose;
            target.Status = source.Status;
            // The visit also carries ProjectId, as the site does in ProjectMapping.
            target.ProjectId = source.ProjectId;
        }
    }

}
