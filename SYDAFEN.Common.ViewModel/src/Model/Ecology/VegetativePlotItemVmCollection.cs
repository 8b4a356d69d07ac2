/*
 * Binds VegetativePlotItemVm children of a PlotMeasurement to the measurement's
 * "VegetativePlotItems" collection. Removing a view model here removes the domain item at the same
 * index.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Core;

namespace SYDAFEN.Common.ViewModel.Model.Ecology
{
    public class VegetativePlotItemVmCollection :
        ViewModelChildCollection<PlotMeasurement, VegetativePlotItem, IIdSelfTrackingCollection<VegetativePlotItem>,
            VegetativePlotItemVm>
    {
        /// <summary>
        /// With this constructor there is no parent link, so removals are not mirrored.
        /// </summary>
        public VegetativePlotItemVmCollection()
        {
        }

        public VegetativePlotItemVmCollection(PlotMeasurement parent,
            IEnumerable<VegetativePlotItemVm> vegetativePlotItemVms)
            : base(parent, vegetativePlotItemVms, "VegetativePlotItems")
        {
        }
    }
}
