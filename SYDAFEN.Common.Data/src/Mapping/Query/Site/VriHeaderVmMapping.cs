/*
 * Fills a VriHeaderVm from a VriHeaderQm while tracking is suspended. The view model is marked not
 * new, then BGC codes, comments, flags, statuses, access codes, site ids and dates are copied.
 * SitePurpose is cast to the domain enum, and tracking is switched back on. Mappings keys
 * QueryToViewModel by the query and view model types.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Data.Mapping.Query.Site
{
    internal class VriHeaderVmMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
        {
            { new MapKey(typeof(VriHeaderQm), typeof(VriHeaderVm)), QueryToViewModel}
        };

        public void QueryToViewModel(object queryModel, object viewModel)
        {
            var qm = (VriHeaderQm) queryModel;
            var vm = (VriHeaderVm) viewModel;
            vm.TrackingOff();
            vm.IsNew = false;

            vm.BgcPhase = qm.BgcPhase;
            vm.BgcSubzone = qm.BgcSubzone;
            vm.BgcVariant = qm.BgcVariant;
            vm.BgcZone = qm.BgcZone;
            vm.Comments = qm.Comments;
            vm.HasTypicalTrees = qm.HasTypicalTrees;
            vm.Status = qm.Status;
            vm.IsStemMapped = qm.IsStemMapped;
            vm.IsTypicalEcology = qm.IsTypicalEcology;
            vm.MeasurementStatus = qm.MeasurementStatus;
            vm.NotesToCrew = qm.NotesToCrew;
            vm.SiCalcLocationCode = qm.SiCalcLocationCode;
            vm.SiteAccessCodes = qm.SiteAccessCodes;
            vm.SiteAccessIssueCodes = qm.SiteAccessIssueCodes;
            vm.SiteId = qm.SiteId;
            // The explicit cast to SitePurpose carries the underlying number across without
            // checking that it names a defined member.
            vm.SitePurpose = (SYDAFEN.Common.Domain.Enum.SitePurpose) qm.SitePurpose;
            vm.SiteVisitId = qm.SiteVisitId;
            vm.StandDisturbance = qm.StandDisturbance;
            // Both StartDate and EndDate pass through ToNullableDate instead of being copied
            // directly.
            vm.StartDate = qm.StartDate.ToNullableDate();
            vm.IsStemMapRequired = qm.IsStemMapRequired;
            vm.EndDate = qm.EndDate.ToNullableDate();

            vm.TrackingOn();
        }
    }
}
