/*
 * Ranks species and selects a top-height tree for a site visit, with one subclass per site purpose
 * picked by GetCalculatorForSampleType. Calculate gathers the visit's non-empty tree plot
 * clusters. It records a weight and a segment label for each measurement type present and counts
 * plots, then finds the top-height tree. SortTies and InnerSortTies order species by ascending
 * basal area, breaking ties by tree number, and SaveTopFiveSpecies fills the five species slots
 * from such a list. CanBeValidSampleTree then checks individual trees against those slots. The
 * counters and both dictionaries are rebuilt on every Calculate, and PlotWeight by type works only
 * after it.
 */
namespace SYDAFEN.Common.Processor.Tool.SampleTreeCalculator
{
    using Domain;
    using Domain.Core;
    using Domain.Enum;
    using Domain.ViewModel.TreeDetail;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Utility;
    using Utility.Extensions;
    using Utility.Numerics;
    using Utility.Tracking;
    using ViewModel.Model.Site;

    public abstract class SampleTreeCalculator
    {
        protected readonly Core.IDomainProcessor _DomainProcessor;
        protected readonly Data.IGlobal _Global;
        protected readonly IDataGlobal _DataGlobal;
        /// <summary>
        /// Holds the first plot of the TD cluster, or of the GC cluster when no TD cluster has
        /// plots; Calculate leaves it unchanged when neither exists.
        /// </summary>
        protected PlotClusterVm _IpcPlotCluster;
        
        /// <summary>
        /// These are the five ranked species slots, set only by SaveTopFiveSpecies. LeadingSpp and
        /// SecondSpp also feed ValidOtherSpecies and CanBeValidSampleTree.
        /// </summary>
        public LeadingSpeciesVm LeadingSpp;
        public LeadingSpeciesVm SecondSpp;
        public LeadingSpeciesVm OtherSpp1;
        public LeadingSpeciesVm OtherSpp2;
        public LeadingSpeciesVm OtherSpp3;

        /// <summary>
        /// Weight per measurement type, rebuilt on each Calculate. The TM entry comes from the TD
        /// or GC plot, and each auxiliary entry from its single plot.
        /// </summary>
        private Dictionary<PlotMeasurementType, int> PlotWeights { get; set; }

        /// <summary>
        /// Segment label per measurement type, written by CountPlot: the title-cased segment for a
        /// plot that collected trees, else NOC. The GC path adds no entry.
        /// </summary>
        public Dictionary<PlotMeasurementType, string> PlotSegments { get; private set; }
        

        public string AllOtherSpecies { get; protected set; }

        public string ValidOtherSpecies
        {
            // Every name ends with a space so CanBeValidSampleTree can match whole words:
            // AllOtherSpecies "FD HW ", leading PL and second SW give "FD HW PL SW ".
            get { return $"{AllOtherSpecies}{LeadingSpp?.Species ?? string.Empty} {SecondSpp?.Species ?? string.Empty} "; }
        }

        protected SampleTreeCalculator(Data.IGlobal global, IDataGlobal dataGlobal, Core.IDomainProcessor dp)
        {
            _Global = global;
            _DataGlobal = dataGlobal;
            _DomainProcessor = dp;
        }

        /// <summary>
        /// After Calculate, PlotCount is at least 1; MeasurePlotCount can still be 0 on the GC path
        /// when no plot is marked M.
        /// </summary>
        protected int PlotCount { get; set; }
        protected int MeasurePlotCount { get; set; }

        public string SpeciesPercents { get; set; }
        public LeadingSpeciesVm TopHeightTree { get; protected set; }

        private void CountPlot(PlotClusterVm plot)
        {
            // Only a variable-radius plot that collected trees adds to both counters, yet every
            // plot gets a segment entry. Dictionary.Add throws if one measurement type is counted
            // twice in a run.
            var plotIsMeasured = plot.MeasurementStatus.PlotCollectedTrees();
            if (plot.IsVariableRadius && plotIsMeasured)
            {
                PlotCount++;
                MeasurePlotCount++;
            }

            PlotSegments.Add(plot.MeasurementType, plotIsMeasured ? plot.PlotSegment.ToTitleCase() : "NOC");
        }

        public virtual IdSelfTrackingCollection<LeadingSpeciesVm> Calculate(SiteVisitSequence siteVisitSequence = SiteVisitSequence.Current, string layer = null)
        {
            // Both dictionaries are replaced before use because later steps fill them with Add,
            // which would throw on keys left from an earlier run.
            PlotCount = MeasurePlotCount = 0;
            PlotSegments = new Dictionary<PlotMeasurementType, string>(5);
            PlotWeights = new Dictionary<PlotMeasurementType, int>();

            // Clusters with no plots are dropped, so each Any test below guarantees a plot exists
            // for the First or Single that follows.
            var plotClusters =
                _Global.GetTreePlotClusters(siteVisitSequence)
                    .Where(clusters => clusters.Value.Any()); //We should have plots before doing these calculations
            // The TD cluster wins over GC; only one of them ever sets
            // _IpcPlotCluster and the TM weight.
            if (plotClusters.Any(plots => plots.Key == PlotCategory.TD))
            {
                _IpcPlotCluster = plotClusters.First(kvp => kvp.Key == PlotCategory.TD).Value.First();
                PlotWeights.Add(PlotMeasurementType.TM, PlotWeight(_IpcPlotCluster.PlotSegment));
                CountPlot(_IpcPlotCluster);
            }
            else if (plotClusters.Any(pc => pc.Key == PlotCategory.GC))
            {
                _IpcPlotCluster = plotClusters.First(kvp => kvp.Key == PlotCategory.GC).Value.First();
                // A GC cluster is stored under the TM weight key, so
                // PlotWeight(PlotMeasurementType.TM) works for either source.
                PlotWeights.Add(PlotMeasurementType.TM, PlotWeight(_IpcPlotCluster.PlotSegment));
                // GC counts every plot in the cluster, and as measured only those whose
                // GroundCallMeasure is exactly M; unlike TD it adds no PlotSegments entry.
                PlotCount =
                    plotClusters.First(kvp => kvp.Key == PlotCategory.GC).Value.Count;
                MeasurePlotCount =
                    plotClusters.First(kvp => kvp.Key == PlotCategory.GC)
                        .Value.Where(gcp => gcp.GroundCallMeasure == "M")
                        .Count();
            }

            // Each auxiliary direction is optional, but when present its cluster must hold exactly
            // one plot, or Single throws.
            if (_DataGlobal.SitePurpose.HasAuxiliaryPlots())
            {
                if (plotClusters.Any(pc => pc.Key == PlotCategory.AuxE))
                {
                    PlotWeights.Add(PlotMeasurementType.AuxE,
                        PlotWeight(plotClusters
                            .Single(kvp => kvp.Key == PlotCategory.AuxE)
                            .Value
                            .Single()
                            .PlotSegment));
                    CountPlot(plotClusters
                        .Single(kvp => kvp.Key == PlotCategory.AuxE)
                        .Value
                        .Single());
                }
                if (plotClusters.Any(pc => pc.Key == PlotCategory.AuxN))
                {
                    PlotWeights.Add(PlotMeasurementType.AuxN,
                        PlotWeight(plotClusters
                            .Single(kvp => kvp.Key == PlotCategory.AuxN)
                            .Value
                            .Single()
                            .PlotSegment));
                    CountPlot(plotClusters
                        .Single(kvp => kvp.Key == PlotCategory.AuxN)
                        .Value
                        .Single());
                }
                if (plotClusters.Any(pc => pc.Key == PlotCategory.AuxS))
                {
                    PlotWeights.Add(PlotMeasurementType.AuxS,
                        PlotWeight(plotClusters
                            .Single(kvp => kvp.Key == PlotCategory.AuxS)
                            .Value
                            .Single()
                            .PlotSegment));
                    CountPlot(plotClusters
                        .Single(kvp => kvp.Key == PlotCategory.AuxS)
                        .Value
                        .Single());
                }
                if (plotClusters.Any(pc => pc.Key == PlotCategory.AuxW))
                {
                    PlotWeights.Add(PlotMeasurementType.AuxW,
                        PlotWeight(plotClusters
                            .Single(kvp => kvp.Key == PlotCategory.AuxW)
                            .Value
                            .Single()
                            .PlotSegment));
                    CountPlot(plotClusters
                        .Single(kvp => kvp.Key == PlotCategory.AuxW)
                        .Value
                        .Single());
                }
            }

            // With nothing counted, both counters become 1, so PlotCount is never left at zero.
            if (PlotCount == 0)
            {
                PlotCount = MeasurePlotCount = 1;
            }

            CalculateTopHeightTree(siteVisitSequence);

            // The base version returns no collection; its results are the counters, PlotSegments,
            // PlotWeights and TopHeightTree it leaves set.
            return null;
        }

        private bool CalculateTopHeightTree(SiteVisitSequence siteVisitSequence)
        {
            var showSiteTreesOption = _Global.OnlyShowSiteTrees;
            // The filter is switched off so every tree of the visit is searched, and the saved
            // value is put back once the search is done.
            _Global.OnlyShowSiteTrees =
                false; // we need this value to restore the state after finding the top height tree
            // The query is lazy, so Any and Aggregate below run it while the flag is still off;
            // restoring the flag before them would search with the caller's setting.
            var candidateTopHeightTrees =
                _Global.SiteVisitTreeDetails(siteVisitSequence)
                    .Where(t => CanBeTopHeight(t));

            // Keeps the largest diameter. Strict > hands a tie to the later tree: diameters 10,
            // 12, 12 pick the third.
            TreeDetailVm topHeightTreeDetail = candidateTopHeightTrees.Any()
                ? candidateTopHeightTrees
                    .Aggregate((t1, t2) => t1.Diameter.Value > t2.Diameter.Value ? t1 : t2)
                : null;

            _Global.OnlyShowSiteTrees = showSiteTreesOption;

            bool topHeightTreeExists = topHeightTreeDetail != null;

            if (topHeightTreeExists)
            {
                // Only these fields are copied, marked with leading code T; a missing sector
                // becomes 0.
                TopHeightTree = new LeadingSpeciesVm
                {
                    CrownClass = topHeightTreeDetail.CrownClass,
                    Diameter = topHeightTreeDetail.Diameter,
                    LeadingCode = "T",
                    QuadrantLabel = topHeightTreeDetail.Quadrant,
                    Sector = topHeightTreeDetail.SiteSectorNumber ?? 0,
                    Species = topHeightTreeDetail.Species,
                    TreeNumber = topHeightTreeDetail.Number.ToString(),
                    TreeMeasurementInstanceId = topHeightTreeDetail.TreeMeasurementId.Value
                };
            }
            else
            {
                TopHeightTree = null;
            }

            return topHeightTreeExists;

        }

        /// <summary>
        /// A top height candidate is a live, standing, dominant or codominant TM tree
        /// over 4 in diameter and 1.3 in height, within 5.64 in distance.
        /// </summary>
        public static bool CanBeTopHeight(TreeDetailVm tvm)
        {
            // Diameter and height bounds are strict while distance is inclusive: a diameter of
            // exactly 4 fails, a distance of exactly 5.64 passes. The crown class test is a
            // substring check against DC.
            return !tvm.Species.IsNullOrEmpty() && tvm.PlotMeasurementType == PlotMeasurementType.TM
                   && tvm.Diameter.HasValue && tvm.Diameter > 4f &&
                   tvm.TotalHeight.HasValue && tvm.TotalHeight > 1.3 &&
                   !tvm.Species.IsNullOrEmpty() &&
                   tvm.AnomalyTreeCanTopHeight() &&
                   tvm.Distance.HasValue && tvm.Distance <= 5.64f && tvm.IsLive && tvm.IsStanding &&
                   tvm.CrownClass != null && "DC".Contains(tvm.CrownClass);
        }

        public virtual bool CanBeValidSampleTree(TreeDetailVm tvm)
        {
            if (tvm.Species.IsNullOrEmpty())
            {
                return false;
            }

            // The leading flag is tested before the second flag, so a tree flagged both is judged
            // only against LeadingSpp.
            if (tvm.IsLeadingSpeciesTree.IsTrue())
            {
                return LeadingSpp != null && tvm.Species == LeadingSpp.Species;
            }

            if (tvm.IsSecondSpeciesTree.IsTrue())
            {
                return SecondSpp != null && tvm.Species == SecondSpp.Species;
            }

            // Padding both sides with spaces matches whole names only: in "FD HW PL SW ", SW finds
            // " SW " but S does not. Because ValidOtherSpecies holds the leading and second
            // species too, an other tree of either passes.
            return tvm.IsOtherTree.IsTrue() && (" " + ValidOtherSpecies).Contains(" " + tvm.Species + " ");
        }

        protected int CrownClassOrder(LeadingSpeciesVm tree)
        {
            // Dominant is tested first, so a tree flagged both dominant and codominant ranks 2.
            if (tree.IsDominant)
            {
                return 2;
            }
            else if (tree.IsCodominant)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        public static SampleTreeCalculator GetCalculatorForSampleType(IDataGlobal dataGlobal)
        {
            // Purposes are tested in the order PSP, VRI, ground call; anything else gets the CMI
            // calculator, each resolved from the injector.
            if (dataGlobal.SitePurpose.IsPsp())
            {
                return Utility.DependencyInjection.Injector.Resolve<PspSampleTreeCalculator>();
            }

            if (dataGlobal.SitePurpose.IsVri())
            {
                return Utility.DependencyInjection.Injector.Resolve<VriSampleTreeCalculator>();
            }

            if (dataGlobal.SitePurpose.IsGroundCall())
            {
                return Utility.DependencyInjection.Injector.Resolve<GroundCallSampleTreeCalculator>();
            }

            return Utility.DependencyInjection.Injector.Resolve<CmiSampleTreeCalculator>();
        }



        protected virtual IdSelfTrackingCollection<LeadingSpeciesVm> InnerSortTies(
            IEnumerable<LeadingSpeciesVm> leadingSpecies, IEnumerable<TreeDetailVm> treeDetails)
        {
            var orderedLeadingSpecies = new IdSelfTrackingCollection<LeadingSpeciesVm>();
            // Sorted by ascending basal area; each loop pass removes the block of ties at the
            // front of the remaining list.
            var lsPattern = leadingSpecies.OrderBy(t => t.BasalArea).ToList();
            while (lsPattern.Any())
            {
                var first = lsPattern.First();
                // After the sort, values FloatingPointEqual to the smallest one sit at the front
                // of lsPattern, so the Skip below drops exactly this block.
                var equalCanadianTreeTies =
                    lsPattern.Where(ls => first.BasalArea.FloatingPointEqual(ls.BasalArea));
                if (equalCanadianTreeTies.Count() > 1)
                {
                    var firstTrees = new List<TreeDetailVm>();
                    // Each tied species is represented by its first tree in treeDetails, which
                    // SortTies passes ordered by Number. First throws if a tied species has no
                    // tree there.
                    equalCanadianTreeTies.Select(ls => ls.Species).Distinct().ForEach(sp =>
                    {
                        firstTrees.Add(
                            treeDetails.First(td => td.Species == sp));
                    });
                    // Ties are reordered by that tree's number: SW and PL both at 2.5 with first
                    // trees 7 and 3 come out PL, then SW. Join keeps every tied entry, so the
                    // block's count is unchanged.
                    equalCanadianTreeTies =
                        firstTrees.OrderBy(td => td.Number).Join(equalCanadianTreeTies, td => td.Species, equal => equal.Species,
                            (td, equal) => equal);
                }
                orderedLeadingSpecies.AddRange(equalCanadianTreeTies);
                lsPattern = lsPattern.Skip(equalCanadianTreeTies.Count()).ToList();
            }

            return orderedLeadingSpecies;
        }

        protected virtual int PlotWeight(PlotMeasurementType pt)
        {
            // The indexer throws KeyNotFoundException for a type Calculate did not register in the
            // current run.
            return PlotWeights[pt];
        }

        private static int PlotWeight(string shape)
        {
            var value = 1;
            // The weight is the reciprocal of the plot fraction, HALF giving 2 and QUARTER 4. Case
            // is ignored, and null or any other text gives 1.
            switch (shape?.ToUpper())
            {
                case "HALF":
                    value = 2;
                    break;
                case "QUARTER":
                    value = 4;
                    break;
            }

            return value;
        }

        protected virtual bool CanBeSampleTree(LeadingSpeciesVm spp)
        {
            // Base rule deciding whether ranks two to five may fill a slot; subclasses can
            // override it.
            return spp.IsCmiSampleTreeSpecies;
        }

        protected void SaveTopFiveSpecies(IList<LeadingSpeciesVm> orderedList)
        {
            var length = orderedList.Count;
            AllOtherSpecies = string.Empty;
            // All slots and AllOtherSpecies are cleared so a shorter list keeps no species from an
            // earlier call.
            LeadingSpp = SecondSpp = OtherSpp1 = OtherSpp2 = OtherSpp3 = null;

            if (length >= 1)
            {
                // The leading slot is filled from the first entry without any CanBeSampleTree
                // check.
                LeadingSpp = new LeadingSpeciesVm() { Species = orderedList[0].Species, TreeNumber = orderedList[0].TreeNumber };
            }

            if (length >= 2)
            {
                var secondSpp = new LeadingSpeciesVm() { Species = orderedList[1].Species, TreeNumber = orderedList[1].TreeNumber };
                if (CanBeSampleTree(orderedList[1]))
                {
                    SecondSpp = secondSpp;
                }
            }

            // Ranks three to five are each checked alone, so a rejected one leaves its slot null
            // and does not shift the next. For PL, SW, FD, HW with SW rejected: SecondSpp null,
            // OtherSpp1 FD, OtherSpp2 HW, AllOtherSpecies "FD HW ".
            if (length >= 3 && CanBeSampleTree(orderedList[2]))
            {
                var third = new LeadingSpeciesVm() { Species = orderedList[2].Species, TreeNumber = orderedList[2].TreeNumber };
                OtherSpp1 = third;
                AllOtherSpecies += orderedList[2].Species + " ";
            }

            if (length >= 4 && CanBeSampleTree(orderedList[3]))
            {
                var fourth = new LeadingSpeciesVm() { Species = orderedList[3].Species, TreeNumber = orderedList[3].TreeNumber };
                OtherSpp2 = fourth;
                AllOtherSpecies += orderedList[3].Species + " ";
            }

            if (length >= 5 && CanBeSampleTree(orderedList[4]))
            {
                OtherSpp3 = new LeadingSpeciesVm() { Species = orderedList[4].Species, TreeNumber = orderedList[4].TreeNumber };
                // The fifth species gets a trailing space like the others, so it stays apart from
                // the leading species that ValidOtherSpecies appends next.
                AllOtherSpecies += orderedList[4].Species + " ";
            }
        }

        protected virtual IdSelfTrackingCollection<LeadingSpeciesVm> SortTies(
            IEnumerable<LeadingSpeciesVm> leadingSpecies, bool bySector = false)
        {
            var orderedLeadingSpecies = new IdSelfTrackingCollection<LeadingSpeciesVm>();
            // Tie breaking reads _Global.TreeDetails, not the visit-specific tree list used for
            // the top-height search.
            var treeDetails = _Global.TreeDetails;

            if (bySector)
            {
                // Each sector is tie-sorted using only trees whose SiteSectorNumber equals it, and
                // the sector results are appended one after another.
                leadingSpecies.ToLookup(ls => ls.Sector).ForEach(
                    ls =>
                    {
                        orderedLeadingSpecies.AddRange(InnerSortTies(ls,
                            treeDetails.Where(td => td.SiteSectorNumber == ls.Key)
                                .OrderBy(td => td.Number)));
                    });
            }
            else
            {
                orderedLeadingSpecies = InnerSortTies(leadingSpecies, treeDetails.OrderBy(td => td.Number));
            }

            return orderedLeadingSpecies;
        }
    }
}
