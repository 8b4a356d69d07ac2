/*
 * Registers six correctable rules on the tracked collection of tree detail view models, two
 * through ListValidation and four through InstanceValidation. Each entry gives a rule id, a
 * severity, the tree detail controls it concerns, a site visit filter, the list and view labels,
 * and a rule object resolved from the injector.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.TreeDetail {
  public class TreeDetailVmListValidationMetadata : ListValidationMetadata {
    public TreeDetailVmListValidationMetadata()
      : base(
        typeof(IdSelfTrackingCollection<TreeDetailVm>) ) {
      // Supplies the ControlMetadata entries, and the same instance is shared by all six rules.
      var treeDetailsVm = new TreeDetailsViewMetadata();
      var logAssessmentVm = new LogAssessmentViewMetadata();
      // A warning that applies to all site visits including QA, tied only to the measurement
      // anomaly control.
      Add(
        ListValidation.Correctable( "BR_ANOMALY_CLEANUP", ErrorType.Warning, new List<ControlMetadata> {
          treeDetailsVm.MeasurementAnomaly
        }, SiteVisitFilter.AllIncludeQa, "Tree Details List", "Tree Details",
          Injector.Resolve<AnomalyCodeTreeValidationCleanup>() ) );
      // A warning under VriIncludeQa; the remaining three BR100.x instance rules use the same
      // filter but are errors.
      Add(
        InstanceValidation.Correctable( "BR100.1", ErrorType.Warning,
          new List<ControlMetadata> {
            treeDetailsVm.DamageAgent0, treeDetailsVm.Species, treeDetailsVm.TreeExtantStance, treeDetailsVm.IsOutOfPlot
          }, SiteVisitFilter.VriIncludeQa, "Tree Details List", "Tree Details",
          Injector.Resolve<VriAuxEnhancedSpeciesValid>() ) );
      // The only rule using the CmiNfiVriPspIncludeQa filter; it covers the azimuth, slope
      // distance and slope controls.
      Add(
        ListValidation.Correctable( "BR100", ErrorType.Warning,
          new List<ControlMetadata> { treeDetailsVm.Azimuth, treeDetailsVm.SlopeDistance, treeDetailsVm.Slope },
          SiteVisitFilter.CmiNfiVriPspIncludeQa, "Tree Details List", "Tree Details",
          Injector.Resolve<DistanceFromPlotCenterNotDefaultForTreeWithSharedAzimuth>() ) );
      Add(
        InstanceValidation.Correctable( "BR100.3", ErrorType.Error,
          new List<ControlMetadata> {
            treeDetailsVm.SlopeDistance, treeDetailsVm.TreeExtantStance, treeDetailsVm.CrownClass, treeDetailsVm.IsTopHeightTree
          }, SiteVisitFilter.VriIncludeQa, "Tree Details List", "Tree Details",
          Injector.Resolve<HaveSampleTreeTypeT>() ) );
      Add(
        InstanceValidation.Correctable( "BR100.5", ErrorType.Error,
          new List<ControlMetadata> {
            treeDetailsVm.Species, treeDetailsVm.TreeExtantStance, treeDetailsVm.IsOutOfPlot, treeDetailsVm.CrownClass,
            treeDetailsVm.Diameter, treeDetailsVm.IsLeadingSpeciesTree
          }, SiteVisitFilter.VriIncludeQa, "Tree Details List", "Tree Details",
          Injector.Resolve<VriCorrectLeadingTreeInAux>() ) );
      // Lists the same controls as BR100.5 plus IsSecondSpeciesTree.
      Add(
        InstanceValidation.Correctable( "BR100.6", ErrorType.Error,
          new List<ControlMetadata> {
            treeDetailsVm.Species, treeDetailsVm.TreeExtantStance, treeDetailsVm.IsOutOfPlot, treeDetailsVm.CrownClass,
            treeDetailsVm.Diameter, treeDetailsVm.IsLeadingSpeciesTree, treeDetailsVm.IsSecondSpeciesTree
          }, SiteVisitFilter.VriIncludeQa, "Tree Details List", "Tree Details",
          Injector.Resolve<VriMissingLeadingTreeInIpc>() ) );
    }
  }
}
