/*
 * Ties VegetativePlotItemVm rows to a PlotMeasurement by passing the "VegetativePlotItems"
 * property name to the base, which mirrors removals into that collection.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;
using System.Collections.Generic;
using SYDAFEN.Common.ViewModel.Model.Core;

namespace SYDAFEN.Common.ViewModel.Model.Ecology
{
    public  class VegetativePlotItemVmCollection : ViewModelChildCollection<PlotMeasurement, VegetativePlotItem, IIdSelfTrackingCollection<VegetativePlotItem>, VegetativePlotItemVm>
    {
        /// <summary>
        /// A collection built this way links to no parent collection.
        /// </summary>
        public VegetativePlotItemVmCollection()
        {
        }

        public VegetativePlotItemVmCollection(PlotMeasurement parent, IEnumerable<VegetativePlotItemVm> vegetativePlotItemVms)
            : base(parent, vegetativePlotItemVms, "VegetativePlotItems")
        {
        }
    }
}
