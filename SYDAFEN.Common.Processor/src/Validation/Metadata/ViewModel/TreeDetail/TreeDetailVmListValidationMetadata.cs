/*
 * Registers the validations for the tracked TreeDetailVm list. Each is built from a rule code, an
 * error type, the affected tree-detail controls, a site-visit filter, section labels and an
 * injected rule. Two entries use the ListValidation factory and the rest use InstanceValidation.
 * The VRI region holds Outlier checks on sample, leading and second species trees, all limited to
 * VriIncludeQa visits.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.TreeDetail
{
    public class TreeDetailVmListValidationMetadata : ListValidationMetadata
    {
        public TreeDetailVmListValidationMetadata() : base(typeof(Utility.Tracking.IdSelfTrackingCollection<TreeDetailVm>))
        {
            // Each ControlMetadata passed below comes from this view metadata instance.
            var treeDetailsMet = new TreeDetailsViewMetadata();
            var logAssessmentMet = new LogAssessmentViewMetadata();

            // The anomaly cleanup entry is built with ListValidation, not InstanceValidation. Its
            // filter is AllIncludeQa, so it is registered for every visit type that filter covers.
            Add(ListValidation.Correctable(@"BR_ANOMALY_CLEANUP", ErrorType.Invalid, new[] { treeDetailsMet.MeasurementAnomaly }, SiteVisitFilter.AllIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<AnomalyCodeTreeValidationCleanup>()));

            // BR100.1 binds the result of VriAuxEnhancedSpeciesValid to damage agent, species,
            // stance and out-of-plot controls, for VriIncludeQa visits only.
            Add(InstanceValidation.Correctable(@"BR100.1", ErrorType.Invalid, 
                new ControlMetadata[] { treeDetailsMet.DamageAgent0, treeDetailsMet.Species, treeDetailsMet.TreeExtantStance, treeDetailsMet.IsOutOfPlot }, 
                SiteVisitFilter.VriIncludeQa, "Tree Details List", "Tree Details", Injector.Resolve<VriAuxEnhancedSpeciesValid>()));

            // BR100 flags azimuth, slope distance and slope together. It is the only entry here
            // filtered by CmiNfiVriPspIncludeQa.
            Add(ListValidation.Correctable(@"BR100", ErrorType.Invalid, 
                new ControlMetadata[] { treeDetailsMet.Azimuth, treeDetailsMet.SlopeDistance, treeDetailsMet.Slope }, SiteVisitFilter.CmiNfiVriPspIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<DistanceFromPlotCenterNotDefaultForTreeWithSharedAzimuth>()));

            #region VRI Rules

            // BR100.3 uses HaveSampleTreeTypeT. Its message attaches to slope distance, stance,
            // crown class and the top-height-tree flag.
            Add(InstanceValidation.Correctable(@"BR100.3", ErrorType.Outlier, new ControlMetadata[] { treeDetailsMet.SlopeDistance, treeDetailsMet.TreeExtantStance, treeDetailsMet.CrownClass, treeDetailsMet.IsTopHeightTree },
                SiteVisitFilter.VriIncludeQa, "Tree Details List", "Tree Details", Injector.Resolve<HaveSampleTreeTypeT>()));

            // BR100.5 and BR100.6 share the same species, stance, plot, crown class, diameter and
            // leading-species controls. BR100.6 also adds the second-species flag, and each
            // injects its own rule.
            Add(InstanceValidation.Correctable(@"BR100.5", ErrorType.Outlier, new ControlMetadata[] { treeDetailsMet.Species, treeDetailsMet.TreeExtantStance, treeDetailsMet.IsOutOfPlot, 
                treeDetailsMet.CrownClass, treeDetailsMet.Diameter, treeDetailsMet.IsLeadingSpeciesTree }, SiteVisitFilter.VriIncludeQa, "Tree Details List", "Tree Details",
                Injector.Resolve<VriCorrectLeadingTreeInAux>()));

            Add(InstanceValidation.Correctable(@"BR100.6", ErrorType.Outlier, new ControlMetadata[] { treeDetailsMet.Species, treeDetailsMet.TreeExtantStance, treeDetailsMet.IsOutOfPlot, 
                treeDetailsMet.CrownClass, treeDetailsMet.Diameter, treeDetailsMet.IsLeadingSpeciesTree, treeDetailsMet.IsSecondSpeciesTree }, SiteVisitFilter.VriIncludeQa, 
                "Tree Details List", "Tree Details", Injector.Resolve<VriMissingLeadingTreeInIpc>()));

            #endregion VRI Rules
        }
    }
}
