/*
 * Flattens a PlotClusterQm and its nested PlotMeasurement and Plot into a PlotClusterVm. With
 * tracking off, the view model is marked not new. It then takes measurement and plot fields from
 * the nested objects, variable-radius and stem-map settings, and site, location and requirement
 * fields from the row itself. Finally tracking is switched back on. Mappings keys QueryToViewModel
 * by the query and view model types.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Data.Mapping.Query.Site
{
    internal class PlotClusterVmMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
        {
            { new MapKey(typeof(PlotClusterQm), typeof(PlotClusterVm)), QueryToViewModel}

        };

        public void QueryToViewModel(object queryModel, object viewModel)
        {
            var qm = (PlotClusterQm) queryModel;
            var vm = (PlotClusterVm) viewModel;
            // Tracking stays off for the whole copy and is switched on only at the end, so an
            // exception in any assignment leaves it off.
            vm.TrackingOff();
            vm.IsNew = false;

            vm.Category = qm.Category;
            // qm.PlotMeasurement and its Plot must be non-null. A missing measurement throws
            // NullReferenceException here, and a missing Plot throws it two lines below.
            vm.Id = qm.PlotMeasurement.Id;
            vm.PlotId = qm.PlotMeasurement.PlotId;
            // This SiteId is overwritten three lines later by qm.SiteId, so the value taken from
            // the plot is not what remains.
            vm.SiteId = qm.PlotMeasurement.Plot.SiteId;
            vm.Number = qm.PlotMeasurement.Plot.Number;
            // The SiteVisitId set here from the row is replaced later by
            // PlotMeasurement.SiteVisitId, so the measurement's value is the one kept.
            vm.SiteVisitId = qm.SiteVisitId;
            vm.SiteId = qm.SiteId;
            vm.Comments = qm.PlotMeasurement.Comments;
            vm.MeasurementStatus = qm.MeasurementStatus;
            vm.PlotComments = qm.PlotMeasurement.Plot.Comments;
            vm.SiteVisitId = qm.PlotMeasurement.SiteVisitId;
            vm.SitePurpose = qm.SitePurpose;

            vm.IsVariableRadius = qm.PlotMeasurement.IsVariableRadius;
            vm.PartialPlotReason = qm.PlotMeasurement.PartialPlotReason;
            vm.BasalAreaFactor = qm.PlotMeasurement.BasalAreaFactor;
            vm.PlotRadiusFactor = qm.PlotMeasurement.PlotRadiusFactor;
            vm.PlotRadius = qm.PlotMeasurement.PlotRadius;
            vm.IsCmiIpcWalkthrough = qm.PlotMeasurement.IsCmiIpcWalkthrough;
            vm.PlotSegment = qm.PlotMeasurement.PlotSegment;
            vm.AzimuthBoundarySplit = qm.PlotMeasurement.AzimuthBoundarySplit;
            vm.StemMapBearingToPlotCenter = qm.PlotMeasurement.StemMapBearingToPlotCenter;
            vm.StemMapOffsetDistance = qm.PlotMeasurement.StemMapOffsetDistance;

            // The remaining fields come from the row itself rather than the nested objects. Note
            // that AuxiliaryPlotSpacing lands in AuxPlotSpacing.
            vm.CanUseAuxiliaryPlotDeadOrFallen = qm.CanUseAuxiliaryPlotDeadOrFallen;
            vm.AuxPlotSpacing = qm.AuxiliaryPlotSpacing;
            vm.ProjectBusinessProgram = qm.ProjectBusinessProgram;
            vm.MeasurementDate = qm.MeasurementDate.ToNullableDate();
            vm.PlotNumber = qm.PlotNumber;
            vm.PlotShape = qm.PlotShape;
            vm.PlotArea = qm.PlotArea;
            vm.PlotWidth = qm.PlotWidth;
            vm.PlotLength = qm.PlotLength;
            vm.SmallTreeSubPlotRadius = qm.SmallTreeSubPlotRadius;
            vm.CallGradesAreRequired = qm.CallGradesAreRequired;
            vm.SiteVisitPurpose = qm.SiteVisitPurpose;
            vm.StemMapIsRequired = qm.StemMapIsRequired;
            vm.StumpsAreRequired = qm.StumpsAreRequired;
            vm.SiteVisitNumber = qm.SiteVisitNumber;
            vm.MeasurementType = qm.MeasurementType;
            vm.LocationId = qm.LocationId;
            vm.Elevation = qm.Elevation;
            vm.UtmEasting = qm.UtmEasting;
            vm.UtmNorthing = qm.UtmNorthing;
            vm.UtmZone = qm.UtmZone;
            vm.TieLineBearing = qm.TieLineBearing;
            vm.TieLineDistance = qm.TieLineDistance;
            vm.PlotSlope = qm.PlotSlope;
            vm.PlotAspect = qm.PlotAspect;
            vm.GroundCallMeasure = qm.GroundCallMeasure;

            vm.TrackingOn();
        }
    }
}
