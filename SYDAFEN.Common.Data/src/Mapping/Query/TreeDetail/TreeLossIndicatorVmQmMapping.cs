/*
 * Fills a TreeLossIndicatorVm from a TreeLossIndicatorVmQm with the single QueryModelToViewModel
 * entry in Mappings. It carries a narrower field set than the tree loss indicator domain mapping:
 * ids, location range, code, Frequency and location, with no form or scar details.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Query.TreeDetail
{
    internal class TreeLossIndicatorVmQmMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(TreeLossIndicatorVmQm), typeof(TreeLossIndicatorVm)), QueryModelToViewModel }
                };
            }
        }

        public void QueryModelToViewModel(object queryModel, object viewModel)
        {
            var queryModelObject = (TreeLossIndicatorVmQm)queryModel;
            var viewModelObject = (TreeLossIndicatorVm)viewModel;

            viewModelObject.TrackingOff();
            viewModelObject.IsNew = false;
            viewModelObject.Id = queryModelObject.Id;
            viewModelObject.TreeMeasurementId = queryModelObject.TreeMeasurementId;
            viewModelObject.LocationFrom = queryModelObject.LocationFrom;
            viewModelObject.LocationTo = queryModelObject.LocationTo;
            viewModelObject.Code = queryModelObject.Code;
            // Frequency appears only on this view model path; the domain mapping for tree loss
            // indicators does not copy one.
            viewModelObject.Frequency = queryModelObject.Frequency;
            viewModelObject.TreeLossIndicatorLocation = queryModelObject.TreeLossIndicatorLocation;

            viewModelObject.TrackingOn();
        }
    }
}
