/*
 * Fills a tree loss indicator view model from its query model; only that direction is registered.
 * The copy runs with the view model's tracking suspended and marks the result as not new.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Data.CRUD.Read.Model.TreeDetail;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;

namespace SYDAFEN.Common.Data.Mapping.Query.TreeDetail
{
  /// <summary>
  /// Specifies how to map a tree loss indicator query model to a view model.
  /// </summary>
  class TreeLossIndicatorVmQmMapping : ObjectMapping
  {
    #region Properties

    public override IDictionary<MapKey, Converter> Mappings
    {
      get
      {
        var map = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                    {
                      {new MapKey(typeof (TreeLossIndicatorVmQm), typeof (TreeLossIndicatorVm)),QueryModelToViewModel}
                    };

        return map;
      }
    }

    #endregion
	#region Conversion Methods

    /// <summary>
    /// Only seven values are copied: Id, TreeMeasurementId, both locations, Code, Frequency and
    /// TreeLossIndicatorLocation. Any other view-model properties keep whatever they already held.
    /// </summary>
    public void QueryModelToViewModel(object queryModel, object viewModel)
    {
      var queryModelObject = (TreeLossIndicatorVmQm)queryModel;
      var viewModelObject = (TreeLossIndicatorVm)viewModel;
      viewModelObject.TrackingOff();
      // Set inside the untracked block, so the object reads as existing rather than newly created,
      // which fits its being built from query results.
      viewModelObject.IsNew = false;
      viewModelObject.Id = queryModelObject.Id;
      viewModelObject.TreeMeasurementId = queryModelObject.TreeMeasurementId;
      viewModelObject.LocationFrom = queryModelObject.LocationFrom;
      viewModelObject.LocationTo = queryModelObject.LocationTo;
      viewModelObject.Code = queryModelObject.Code;
      viewModelObject.Frequency = queryModelObject.Frequency;
      viewModelObject.TreeLossIndicatorLocation = queryModelObject.TreeLossIndicatorLocation;
      viewModelObject.TrackingOn();
    }
	
    #endregion
	}
}
