/*
 * Fills the VRI header view model from its query model for a site visit that already exists. The
 * BGC zone, site and visit fields are copied one by one with change tracking switched off during
 * the copy.
 */
namespace SYDAFEN.Common.Data.Mapping.Query.Site
{
    using System;
    using System.Collections.Generic;

    using Collections;
    using CRUD.Read.Model.Site;
    using SYDAFEN.Common.Domain.Enum;
    using ORM.Entity;
    using Utility.Extensions;
    using ViewModel.Model.Site;
    using Utility.Map;
    using Utility.Logging;
    using Model = ViewModel.Model;

    internal class VriHeaderVmMapping :
        ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {new MapKey(typeof(VriHeaderQm), typeof(VriHeaderVm)), QueryToViewModel}
                };

                return mappings;
            }
        }

        /// <summary>
        /// Every assignment sits between TrackingOff and TrackingOn, so the loaded values are set
        /// with tracking off and tracking is back on once the copy finishes.
        /// </summary>
        public void QueryToViewModel(object queryModel, object viewModel)
        {
            var query = (VriHeaderQm)queryModel;
            var vm = (VriHeaderVm)viewModel;

            vm.TrackingOff();

            // Marked as not new because the values come from a record read through the query.
            vm.IsNew = false;
            vm.BgcPhase = query.BgcPhase;
            vm.BgcSubzone = query.BgcSubzone;
            vm.BgcVariant = query.BgcVariant;
            vm.BgcZone = query.BgcZone;
            vm.Comments = query.Comments;
            vm.HasTypicalTrees = query.HasTypicalTrees;
            vm.Status = query.Status;
            vm.IsStemMapped = query.IsStemMapped;
            vm.IsTypicalEcology = query.IsTypicalEcology;
            vm.MeasurementStatus = query.MeasurementStatus;
            vm.NotesToCrew = query.NotesToCrew;
            vm.SiCalcLocationCode = query.SiCalcLocationCode;
            vm.SiteAccessCodes = query.SiteAccessCodes;
            vm.SiteAccessIssueCodes = query.SiteAccessIssueCodes;
            vm.SiteId = query.SiteId;
            // The enum cast does not check the number, so a value with no matching SitePurpose
            // member still yields a SitePurpose holding that number.
            vm.SitePurpose = (SitePurpose)query.SitePurpose;
            vm.SiteVisitId = query.SiteVisitId;
            vm.StandDisturbance = query.StandDisturbance;
            vm.StartDate = query.StartDate.ToNullableDate();
            vm.IsStemMapRequired = query.IsStemMapRequired;
            vm.EndDate = query.EndDate.ToNullableDate();
            vm.TrackingOn();
        }
    }
}
