/*
 * Builds the plot cluster view model from its query model, in one direction only. Some fields come
 * from the query's own columns and some from its nested plot measurement and that measurement's
 * plot. Every field is assigned with tracking off, the view is marked as not new, and tracking is
 * switched back on after the last assignment.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.ViewModel.Model.Site;

using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Query.Site {
  internal class PlotClusterVmMapping : ObjectMapping {

    public override IDictionary<MapKey, Converter> Mappings {
      get {
        var mappings = new Dictionary<MapKey, Converter>( new MapKeyComparer() );

        mappings.Add( new MapKey( typeof( PlotClusterQm ), typeof( PlotClusterVm ) ), QueryToViewModel );

        return mappings;
      }
    }


    public void QueryToViewModel( object queryModel, object viewModel ) {
      PlotClusterQm query = (PlotClusterQm)queryModel;
      PlotClusterVm view = (PlotClusterVm)viewModel;

      view.TrackingOff();

      // IsNew is always false here, because every view this method fills is loaded from a query
      // model.
      view.IsNew = false;
      view.Category = query.Category;
      // query.PlotMeasurement and its Plot are read without a null check, so a query row missing
      // either one throws NullReferenceException.
      view.Id = query.PlotMeasurement.Id;
      view.PlotId = query.PlotMeasurement.PlotId;
      view.SiteId = query.PlotMeasurement.Plot.SiteId;
      view.Number = query.PlotMeasurement.Plot.Number;
      view.SiteVisitId = query.SiteVisitId;
      // SiteId was already set from the plot two lines above. This later assignment replaces it,
      // so the view keeps query.SiteId, and reordering these lines changes which source wins.
      view.SiteId = query.SiteId;
      view.Comments = query.PlotMeasurement.Comments;
      view.MeasurementStatus = query.MeasurementStatus;
      view.PlotComments = query.PlotMeasurement.Plot.Comments;
      // SiteVisitId was first set from query.SiteVisitId and is replaced here by the plot
      // measurement's value, which is the one the view keeps.
      view.SiteVisitId = query.PlotMeasurement.SiteVisitId;
      view.SitePurpose = query.SitePurpose;
      view.IsVariableRadius = query.PlotMeasurement.IsVariableRadius;
      view.PartialPlotReason = query.PlotMeasurement.PartialPlotReason;
      view.BasalAreaFactor = query.PlotMeasurement.BasalAreaFactor;
      view.PlotRadiusFactor = query.PlotMeasurement.PlotRadiusFactor;
      view.PlotRadius = query.PlotMeasurement.PlotRadius;
      view.IsCmiIpcWalkthrough = query.PlotMeasurement.IsCmiIpcWalkthrough;
      view.PlotSegment = query.PlotMeasurement.PlotSegment;
      view.AzimuthBoundarySplit = query.PlotMeasurement.AzimuthBoundarySplit;
      view.StemMapBearingToPlotCenter = query.PlotMeasurement.StemMapBearingToPlotCenter;
      view.StemMapOffsetDistance = query.PlotMeasurement.StemMapOffsetDistance;
      view.CanUseAuxiliaryPlotDeadOrFallen = query.CanUseAuxiliaryPlotDeadOrFallen;
      view.AuxPlotSpacing = query.AuxiliaryPlotSpacing;
      view.ProjectBusinessProgram = query.ProjectBusinessProgram;
      view.MeasurementDate = query.MeasurementDate.ToNullableDate();
      view.PlotNumber = query.PlotNumber;
      view.PlotShape = query.PlotShape;
      view.PlotArea = query.PlotArea;
      view.PlotWidth = query.PlotWidth;
      view.PlotLength = query.PlotLength;
      view.SmallTreeSubPlotRadius = query.SmallTreeSubPlotRadius;
      view.CallGradesAreRequired = query.CallGradesAreRequired;
      view.SiteVisitPurpose = query.SiteVisitPurpose;
      view.StemMapIsRequired = query.StemMapIsRequired;
      view.StumpsAreRequired = query.StumpsAreRequired;
      view.SiteVisitNumber = query.SiteVisitNumber;
      view.MeasurementType = query.MeasurementType;
      view.LocationId = query.LocationId;
      view.Elevation = query.Elevation;
      view.UtmEasting = query.UtmEasting;
      view.UtmNorthing = query.UtmNorthing;
      view.UtmZone = query.UtmZone;
      view.TieLineBearing = query.TieLineBearing;
      view.TieLineDistance = query.TieLineDistance;
      view.PlotSlope = query.PlotSlope;
      view.PlotAspect = query.PlotAspect;
      view.GroundCallMeasure = query.GroundCallMeasure;

      // Tracking is switched back on only when the method completes normally; an exception above
      // leaves it off.
      view.TrackingOn();
    }
  }
}
