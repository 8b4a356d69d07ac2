/*
 * Gathers site, site visit, plot and tree-detail data from the active repository and the global
 * state objects, and shapes it for views. Tree detail lists are built per plot measurement type:
 * TM always, and the four auxiliary types only when the site purpose has auxiliary plots.
 * Current-visit placeholders are given a plot measurement id, then dependents are added and
 * tracking is reset before plot-cluster adjustments are saved. Other members delete validation
 * results tied to tree views, and purge or prune trees by clearing a self-tracking collection and
 * saving it. Many members read a site visit id through .Value, so a current site visit must be set
 * before calling them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Lookup;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Core
{
    public partial class DomainProcessor : MultiRepositoryProcessor<IDomainRepository>, IDomainProcessor
    {
        #region IDomainProcess_Implementation

        /// <summary>
        /// Loads the tree details for the leading species' tree measurement instances and flags
        /// every one as able to set site type. It then marks the top height tree, adding it when it
        /// is not already in the list, and sorts the result by Number.
        /// </summary>
        public IIdSelfTrackingCollection<TreeDetailVm> CalculatedSampleTreeDetails(IEnumerable<LeadingSpeciesVm> leadingSpp)
        {
            var ids = leadingSpp.Select(ls => ls.TreeMeasurementInstanceId);
            var trees = _ActiveRepository.CalculatedSampleTreeDetails(ids);

            // SiteVisitId.Value throws if no site visit is set on _DataGlobal.
            var topHeightTree = CalculatedTopHeightTreeDetail(_DataGlobal.SiteVisitId.Value);

            // set defaults/nulls
            trees.ForEach(t => t.CanSetSiteTypeForTree = true);

            // When the top height tree is already loaded, the flag goes on that existing instance,
            // so the list never holds two entries with the same Id. Otherwise the flag goes on the
            // separately loaded tree, which is appended below.
            if (topHeightTree != null)
            {
                (trees.FirstOrDefault(t => t.Id == topHeightTree.Id) ?? topHeightTree).CanSetTopHeightTree = true;

                if (!trees.Any(t => t.Id == topHeightTree.Id))
                {
                    trees.Add(topHeightTree);
                }
            }

            // For example, Numbers 5, 2 and 9 come back in the order 2, 5, 9.
            return trees.OrderBy(td => td.Number).ToIdSelfTrackingCollection(false);
        }

        /// <summary>
        /// Only runs on visits whose purpose is not establishment. SpeciesWasChanged is left
        /// untouched when there is no previous visit, no previous detail for the same TreeId, or no
        /// current species.
        /// </summary>
        public void SetSpeciesWasChanged(TreeDetailVm treeDetail, PlotMeasurement plotMeasurement)
        {
            if (!(_DataGlobal.SiteVisitPurpose.IsEstablishment()) && treeDetail != null)
            {
                var PreviousSiteVisitId = _Global.GetSiteVisitId(SiteVisitSequence.Previous);

                if (PreviousSiteVisitId != null)
                {
                    // SingleOrDefault throws if the previous visit holds more than one detail for
                    // this TreeId.
                    var previousTreeDetail = _Global.TreeDetails
                        .SingleOrDefault(td => td.SiteVisitId == PreviousSiteVisitId && td.TreeId == treeDetail.TreeId);

                    if (previousTreeDetail != null && treeDetail.Species != null)
                    {
                        treeDetail.SpeciesWasChanged = (previousTreeDetail.Species != treeDetail.Species);
                    }
                }
            }
        }

        public IEnumerable<CrewMemberLookup> CrewMemberLookup
        {
            get
            {
                var crewMembers = _ActiveRepository.CrewMemberLookup.ToList();
                // The entry with an empty name and Guid.Empty id is always first, ahead of the
                // repository's members.
                crewMembers.Insert(0, new CrewMemberLookup { FullName = string.Empty, Id = Guid.Empty });
                return crewMembers;
            }
        }

        public Site EntireSite
        {
            get
            {
                // Differs from Site only in the second argument passed to _ActiveRepository.Site.
                return _ActiveRepository.Site(false, true, false);
            }
        }

        public Site Site
        {
            get
            {
                return _ActiveRepository.Site(false, false, false);
            }
        }

        #endregion IDomainProcess_Implementation
        /// <summary>
        /// Exact, case-sensitive match against four view names; any other value, including null,
        /// returns false.
        /// </summary>
        public static bool ViewNameIsTreeView(string viewName)
        {
            return (viewName == "Tree Details List") || (viewName == "Tree Details") || (viewName == "Sample Tree") || (viewName == "Tree Notes");
        }

        public void ClearTreeValidations()
        {
            // Materialized first so that DeleteValidation runs over a fixed snapshot rather than a
            // live query on ValidationResults.
            var treeViewResults = _Global.ValidationResults.Where(vr => ViewNameIsTreeView(vr.ViewName)).ToList();

            treeViewResults.ForEach(matched => _validationManager.DeleteValidation(matched));
            // Results are persisted once, after all deletions.
            _Global.SaveValidationResults();
        }

        /// <summary>
        /// Removes every validation result whose InstanceId matches an instance id of the plot's
        /// trees, then clears the plot's tree list and hands the emptied collection to
        /// SaveTreeDetails. PlotId.Value throws if the measurement has no plot.
        /// </summary>
        public void PurgeTreesOnPlot(Guid plotMeasurementId)
        {
            PlotMeasurement pm = PlotMeasurement(plotMeasurementId);
            pm.TreeDetailVms = _Global.PlotTreeDetails(pm.PlotId.Value);
            pm.TreeDetailVms.ForEach(td => _Global.ValidationResults.RemoveAll(v => td.InstanceIds.Any(id => id == v.InstanceId)));
            _Global.SaveValidationResults();
            pm.TreeDetailVms.Clear();
            SaveTreeDetails(pm.TreeDetailVms);
        }

        public void PruneOrphans()
        {
            // loads all trees belonging to the site, than marks as deleted if that tree doesn't have a tree measurement
            var trees = _ActiveRepository.Trees;
            // Distinct tree ids that have at least one measurement, joined back to their tree
            // objects.
            var join = _ActiveRepository.TreeMeasurements.Select(tm => tm.TreeId).Distinct()
                .Join(trees, treeId => treeId, tree => tree.Id, (treeId, tree) => tree);
            // For example, with trees A, B and C where only A and C have measurements, the join
            // yields A and C and only B is cleared and saved.
            var treesToDelete = trees.Except(join).ToIdSelfTrackingCollection(true);
            treesToDelete.Clear();
            this.Save(treesToDelete);
        }

        /// <summary>
        /// The null-conditional means that, with no active repository, the result is null and
        /// SiteVisitId.Value is never evaluated.
        /// </summary>
        public DateTime? LastValidationTime => _ActiveRepository?.LastValidationTime(_Global.SiteVisitId.Value);

        public PlotMeasurement FirstPlotMeasurement(Guid plotId)
        {
            return _ActiveRepository.FirstPlotMeasurement(plotId);
        }

        private IEnumerable<Plot> Plots => _ActiveRepository.Plots;

        /// <summary>
        /// Builds one SiteVm per database path and skips paths that yield null. Duplicates, as
        /// judged by SiteVmComparer, are merged into the first kept entry for that project.
        /// </summary>
        public IEnumerable<SiteVm> ProjectViews
        {
            get
            {
                var projectViews = new List<SiteVm>();
                DatabasePaths.ForEach(path =>
                {
                    var pv = ProjectVmFromPath(path);
                    if (pv != null)
                        projectViews.Add(pv);
                });
                var distinctPvs = projectViews.Distinct(new SiteVmComparer()).ToList();
                // Each entry dropped by Distinct appends the last visit of its SiteVisits to the
                // kept entry with the same ProjectId. For example, if the paths give pv1, pv2 and
                // pv3, and pv3 matches pv1, then pv3's last visit is added to pv1. Single throws
                // if no kept entry, or more than one, has that ProjectId.
                projectViews.Except(distinctPvs).ForEach(pv =>
                {
                    var distinctPv = distinctPvs.Single(dpv => dpv.ProjectId == pv.ProjectId);
                    distinctPv.SiteVisits.Add(pv.SiteVisits.LastVisit());
                });
                return distinctPvs;
            }
        }

        public int SiteIdentifier => _ActiveRepository.SiteIdentifier;

        public IEnumerable<Guid> SiteVisitIds
        {
            get
            {
                // Returns null rather than an empty sequence when there is no repository or it has
                // no site visit ids.
                if (_ActiveRepository != null && _ActiveRepository.SiteVisitIds != null)
                {
                    return _ActiveRepository.SiteVisitIds;
                }
                return null;
            }
        }

        public Site SiteWithSiteVisitForComments(Guid siteVisitId)
        {
            var site = _ActiveRepository.SiteWithSiteVisitForComments(siteVisitId);
            return site;
        }

        public Site SiteWithSiteVisitForComments(SiteVisitSequence siteVisitSequence)
        {
            var siteVisitId = _Global.GetSiteVisitId(siteVisitSequence);
            // Null when the sequence does not resolve to a site visit id.
            var site = siteVisitId.HasValue ? SiteWithSiteVisitForComments(siteVisitId.Value) : null;
            return site;
        }
        public IEnumerable<SiteVisit> SiteVisits
        {
            get
            {
                // Gated on SiteVisitIds, the same check as SiteVisitIds, even though SiteVisits is
                // what is returned.
                if (_ActiveRepository == null || _ActiveRepository.SiteVisitIds == null)
                {
                    return null;
                }
                return (_ActiveRepository.SiteVisits);
            }
        }

        public Site SiteWithSiteVisits
        {
            get
            {
                var site = _ActiveRepository.SiteWithSiteVisits;
                return site;
            }
        }

        public Site SiteWithSiteVisitsAndPlotMeasurements
        {
            get
            {
                var site = _ActiveRepository.SiteWithSiteVisitsAndPlotMeasurements;
                return site;
            }
        }

        /// <summary>
        /// Filters persisted details to one plot measurement type, builds the display list for that
        /// type, and appends it to treeDetails. Tracking is turned off on both collections while
        /// they are filled and edited, and turned back on afterwards.
        /// </summary>
        private void LoadPlotMeasurementTypeTreeDetails(IdSelfTrackingCollection<TreeDetailVm> treeDetails, IIdSelfTrackingCollection<TreeDetailVm> persistedTreeDetails, PlotMeasurementType plotMeasurementType)
        {
            treeDetails.TrackingOff();
            var persistedTreeDetailsInPlotMeasurement = persistedTreeDetails.Where(td => td.PlotMeasurementType == plotMeasurementType);
            var treeDetailsInPlotMeasurementForDisplay = PlotMeasurementTypeTreeDetailVms(persistedTreeDetailsInPlotMeasurement, plotMeasurementType);

            // each tld must have a valid plotMeasurement id, otherwise we couldn't save it.
            if (!(_DataGlobal.SiteVisitPurpose.IsEstablishment()))
            {
                // The plot cluster's id is preferred. If there is no cluster, the current visit's
                // plot measurement of this type is used, and if neither exists the id stays
                // Guid.Empty.
                var plotCluster = _Global.GetPlotCluster(plotMeasurementType.GetPlotCategory(_DataGlobal.SitePurpose));
                var plotMeasurementId = Guid.Empty;

                if (plotCluster != null)
                {
                    plotMeasurementId = plotCluster.Id;
                }
                else
                {
                    var plotMeasurement = PlotMeasurement(plotMeasurementType, SiteVisitSequence.Current, null, false);
                    if (plotMeasurement != null)
                    {
                        plotMeasurementId = plotMeasurement.Id;
                    }
                }

                treeDetailsInPlotMeasurementForDisplay.TrackingOff();
                // Only current-visit placeholders that still have an empty PlotMeasurementId are
                // changed, so ids that are already set are kept.
                treeDetailsInPlotMeasurementForDisplay.Where(td => td.IsPlaceHolder)
                    .Where(td => td.SiteVisitId == _Global.SiteVisitId.Value)
                    .Where(td => td.PlotMeasurementId == Guid.Empty).ForEach(td => {
                        td.PlotMeasurementId = plotMeasurementId;
                    });

                treeDetailsInPlotMeasurementForDisplay.TrackingOn();
            }

            treeDetails.AddRange(treeDetailsInPlotMeasurementForDisplay);
            treeDetails.TrackingOn();
        }

        public IIdSelfTrackingCollection<TreeDetailVm> SampleTrees(Guid siteVisitId)
        {
            var treeDetails = TreeListPager.PersistedSampleTreeDetailVms(siteVisitId);
            return treeDetails;
        }

        public IIdSelfTrackingCollection<TreeDetailVm> TreeDetailVms
        {
            get
            {
                var treeDetails = new IdSelfTrackingCollection<TreeDetailVm>();
                treeDetails.TrackingOff();

                var persistedTreeDetails = TreeListPager.PersistedTreeDetailVms;

                // TM details are always loaded first, so they lead the list ahead of any auxiliary
                // types.
                LoadPlotMeasurementTypeTreeDetails(treeDetails, persistedTreeDetails, PlotMeasurementType.TM);

                if (_DataGlobal.SitePurpose.HasAuxiliaryPlots()) {
                    LoadPlotMeasurementTypeTreeDetails(treeDetails, persistedTreeDetails, PlotMeasurementType.AuxE);
                    LoadPlotMeasurementTypeTreeDetails(treeDetails, persistedTreeDetails, PlotMeasurementType.AuxN);
                    LoadPlotMeasurementTypeTreeDetails(treeDetails, persistedTreeDetails, PlotMeasurementType.AuxS);
                    LoadPlotMeasurementTypeTreeDetails(treeDetails, persistedTreeDetails, PlotMeasurementType.AuxW);
                }

                // Passed by ref, so AddTreeDetailDependents may replace the collection itself.
                AddTreeDetailDependents(ref treeDetails);
                treeDetails.TrackingOn();
                // Tracking is reset after the list is assembled and before
                // AdjustForPlotClusterChanges saves its changes.
                treeDetails.ResetTracking();
                AdjustForPlotClusterChanges(treeDetails);
                return treeDetails;
            }
        }

        private void AdjustForPlotClusterChanges(IdSelfTrackingCollection<TreeDetailVm> treeDetails)
        {
            if (treeDetails.Any())
            {
                // The cluster is looked up from the first detail's PlotId only; PlotId.Value
                // throws if that is null.
                var plot = _Global.GetPlotCluster(treeDetails.First().PlotId.Value);
                if (plot != null)
                {
                    var siteVisitId = _DataGlobal.SiteVisitId;
                    // Current-visit, non-placeholder details are copied into a separate
                    // collection, which is what gets saved after SetIsOutOfPlot runs on each one.
                    var currSvTreeDetails = treeDetails.Where(td => td.SiteVisitId == siteVisitId && !td.IsPlaceHolder)
                        .ToIdSelfTrackingCollection(false);
                    currSvTreeDetails.ForEach(td => td.SetIsOutOfPlot());
                    this.Save(currSvTreeDetails);
                }
            }
        }
    }
}
