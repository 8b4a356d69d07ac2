/*
 * Builds the tree-detail view-model list for the current site visit from persisted rows held by
 * the tree list pager, one plot measurement type at a time. On visits other than establishment,
 * placeholder rows with no plot measurement get the current cluster's or primary measurement's id.
 * Tracking stays off while rows are assembled and dependents added, then is turned on and reset,
 * and only afterwards are out-of-plot flags recomputed and saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Enum.Extension;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Utility.Constant;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Core
{
    public partial class DomainProcessor : MultiRepositoryProcessor<IDomainRepository>, IDomainProcessor,
        ITreeListJumpProcessor
    {
        /// <summary>
        /// Appends the persisted rows of one plot measurement type to treeDetails, suspending
        /// tracking on the target collection until they have been added.
        /// </summary>
        private void LoadPlotMeasurementTypeTreeDetails(IdSelfTrackingCollection<TreeDetailVm> treeDetails,
            IIdSelfTrackingCollection<TreeDetailVm> persistedTreeDetails, PlotMeasurementType plotMeasurementType)
        {
            treeDetails.TrackingOff();
            var ptDetails = persistedTreeDetails.Where(td => td.PlotMeasurementType == plotMeasurementType);
            var plotTreeDetails = PlotMeasurementTypeTreeDetailVms(ptDetails, plotMeasurementType);

            if (_DataGlobal.SiteVisitPurpose.IsEstablishment() == false)
            {
                var currentPlot = _Global.GetPlotCluster(
                    plotMeasurementType.GetPlotCategory(_DataGlobal.SitePurpose));

                // If neither a plot cluster nor a primary measurement is found, the id stays
                // Guid.Empty, so the matching placeholders keep an empty measurement id.
                var plotMeasurementId = Guid.Empty;
                if (currentPlot != null)
                    plotMeasurementId = currentPlot.Id;

                else
                {
                    // Falls back to the plot measurement of the primary site visit sequence when
                    // no cluster exists for the plot category.
                    var pm = PlotMeasurement(plotMeasurementType, SiteVisitSequence.Primary, null, false);

                    if (pm != null) plotMeasurementId = pm.Id;
                }

                plotTreeDetails.TrackingOff();
                // Only placeholders belonging to the current site visit that still lack a
                // measurement id are changed; rows that already have an id are left as they are.
                plotTreeDetails.Where(td => td.IsPlaceHolder &&
                                            td.SiteVisitId == _Global.SiteVisitId.Value &&
                                            td.PlotMeasurementId == Guid.Empty)
                    .ForEach(td => td.PlotMeasurementId = plotMeasurementId);
                plotTreeDetails.TrackingOn();
            }

            treeDetails.AddRange(plotTreeDetails);
            treeDetails.TrackingOn();
        }

        public IIdSelfTrackingCollection<TreeDetailVm> SampleTrees => TreeListPager.SampleTrees;

        public IIdSelfTrackingCollection<TreeDetailVm> TreeDetailVms
        {
            get
            {
                var treeDetails = new IdSelfTrackingCollection<TreeDetailVm>();
                treeDetails.TrackingOff();

                var persistedTreeDetails = TreeListPager.PersistedTreeDetailVms;
                LoadPlotMeasurementTypeTreeDetails(treeDetails, persistedTreeDetails,
                    PlotMeasurementType.PlotKindOfInterest);
                // Auxiliary plot types are loaded only for site purposes that have auxiliary
                // plots, and they are appended after the kind-of-interest plot.
                if (_DataGlobal.SitePurpose.HasAuxiliaryPlots())
                {
                    LoadPlotMeasurementTypeTreeDetails(treeDetails, persistedTreeDetails,
                        PlotMeasurementType.Plot1KindOfInterest);
                    LoadPlotMeasurementTypeTreeDetails(treeDetails, persistedTreeDetails, PlotMeasurementType.Plot1);
                    LoadPlotMeasurementTypeTreeDetails(treeDetails, persistedTreeDetails, PlotMeasurementType.Plot2);
                    LoadPlotMeasurementTypeTreeDetails(treeDetails, persistedTreeDetails, PlotMeasurementType.Plot3);
                }

                AddTreeDetailDependents(ref treeDetails);

                treeDetails.TrackingOn();
                // Resetting after tracking is switched back on makes the freshly assembled
                // collection start with no recorded changes.
                treeDetails.ResetTracking();

                AdjustForPlotClusterChanges(treeDetails);

                return treeDetails;
            }
        }

        private void AdjustForPlotClusterChanges(IdSelfTrackingCollection<TreeDetailVm> treeDetails)
        {
            if (treeDetails.Any())
            {
                // The cluster check uses only the first row's plot, and its result decides whether
                // every row is adjusted.
                if (_Global.GetPlotCluster(treeDetails.First().PlotId.Value) != null)
                {
                    var siteVisitId = _DataGlobal.SiteVisitId;
                    // Placeholders and rows from other site visits are excluded, so only real
                    // trees from this visit get their out-of-plot flag recomputed and saved.
                    var adjustTreeDetails = treeDetails
                        .Where(td => td.SiteVisitId == siteVisitId && !td.IsPlaceHolder)
                        .ToIdSelfTrackingCollection();
                    adjustTreeDetails.ForEach(td => td.SetIsOutOfPlot());
                    Save(adjustTreeDetails);
                }
            }
        }
    }
}
