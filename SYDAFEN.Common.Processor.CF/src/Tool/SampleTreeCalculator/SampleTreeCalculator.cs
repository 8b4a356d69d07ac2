/*
 * Works out which species and trees of a site visit can serve as sample trees. Calculate resets
 * the per-run state, reads the visit's tree plot clusters, records a weight and a segment label
 * for each plot measurement type, counts collected plots and looks up the top-height tree.
 * SortTies and InnerSortTies order species by basal area, breaking ties by tree number.
 * SaveTopFiveSpecies keeps up to five of the ordered species, and those kept species decide what
 * CanBeValidSampleTree accepts. PlotWeight(pt) works only after Calculate has filled the weights.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Tool.SampleTreeCalculator
{
    public abstract class SampleTreeCalculator
    {
        #region Constructor

        protected readonly IDataGlobal _DataGlobal;
        protected readonly IGlobal _Global;
        protected readonly IDomainProcessor _DomainProcessor;
        /// <summary>
        /// Set by Calculate only when an IPC cluster exists; otherwise it keeps the value from an
        /// earlier call.
        /// </summary>
        protected PlotClusterVm _IpcPlotCluster;
        public LeadingSpeciesVm LeadingSpp;
        public LeadingSpeciesVm SecondSpp;
        public LeadingSpeciesVm OtherSpp1;
        public LeadingSpeciesVm OtherSpp2;
        public LeadingSpeciesVm OtherSpp3;

        /// <summary>
        /// Keyed by measurement type, valued 1, 2 or 4 from the plot shape; rebuilt on every
        /// Calculate.
        /// </summary>
        private Dictionary<PlotMeasurementType, int> PlotWeights { get; set; }

        public Dictionary<PlotMeasurementType, String> PlotSegments { get; private set; }

        /// <summary>
        /// Space-separated species codes of the third to fifth ranked species that passed
        /// CanBeSampleTree, as built by SaveTopFiveSpecies.
        /// </summary>
        public String AllOtherSpecies { get; protected set; }

        /// <summary>
        /// Each species is followed by a space so CanBeValidSampleTree can test, with a space put
        /// in front, Contains(" " + species + " "). That stops a short code matching inside a longer one.
        /// </summary>
        public String ValidOtherSpecies { get { return String.Format("{0} {1} {2} ", AllOtherSpecies, LeadingSpp != null ? LeadingSpp.Species : string.Empty, SecondSpp != null ? SecondSpp.Species : string.Empty); } }

        protected SampleTreeCalculator(IGlobal global, IDataGlobal dataGlobal, IDomainProcessor dp)
        {
            _Global = global;
            _DataGlobal = dataGlobal;
            _DomainProcessor = dp;
        }

        #endregion

        #region Members

        protected int PlotCount { get; set; }

        protected int MeasurePlotCount { get; set; }

        public string SpeciesPercents { get; set; }

        public LeadingSpeciesVm TopHeightTree { get; protected set; }


        /// <summary>
        /// Count the number of plot
        /// </summary>
        /// <param name="plot"></param>
        private void CountPlot(PlotClusterVm plot)
        {
            var isCollected = plot.MeasurementStatus.PlotCollectedTrees();
            if (plot.IsVariableRadius == true)
            {
                if (isCollected)
                {
                    PlotCount++;
                    MeasurePlotCount++;
                }
            }

            // Plots that collected no trees are labelled "NOC" instead of their title-cased
            // segment.
            this.PlotSegments.Add(plot.MeasurementType, isCollected ? plot.PlotSegment.ToTitleCase() : "NOC");
        }

        #endregion

        #region Functions

       
        /// <summary>
        /// The base version returns null; its result is the state it leaves behind: the plot
        /// counts, PlotSegments, PlotWeights and TopHeightTree.
        /// </summary>
        public virtual IdSelfTrackingCollection<LeadingSpeciesVm> Calculate(SiteVisitSequence siteVisitSequence, string layer)
        {
            PlotCount = MeasurePlotCount = 0;
            this.PlotSegments = new Dictionary<PlotMeasurementType, String>(5);

            this.PlotWeights = new Dictionary<PlotMeasurementType, int>();
            // Clusters with no plots are dropped, so an empty category counts as absent in every
            // check below.
            var plotClusters = _Global.GetTreePlotClusters(siteVisitSequence).Where(clusters => clusters.Value.Any());

            // An IpcVr cluster wins over IpcFr; only one of the two is used.
            if (plotClusters.Any(pc => pc.Key == PlotCategory.IpcVr))
            {
                _IpcPlotCluster = plotClusters.First(kvp => kvp.Key == PlotCategory.IpcVr).Value.First();
                this.PlotWeights.Add(PlotMeasurementType.IpcVrNode, SampleTreeCalculator.PlotWeight(_IpcPlotCluster.PlotSegment));
                this.CountPlot(_IpcPlotCluster);
            } 
            else if (plotClusters.Any(pc => pc.Key == PlotCategory.IpcFr))
            {
                _IpcPlotCluster = plotClusters.First(kvp => kvp.Key == PlotCategory.IpcFr).Value.First();
                // The fixed-radius IPC weight is stored under the IpcVrNode key too, so
                // PlotWeight(IpcVrNode) serves both cases.
                this.PlotWeights.Add(PlotMeasurementType.IpcVrNode, SampleTreeCalculator.PlotWeight(_IpcPlotCluster.PlotSegment));
                // Here every plot in the category counts, and measured plots are those whose
                // ground-call flag is "M". No PlotSegments entry is added on this path.
                this.PlotCount = plotClusters.First(kvp => kvp.Key == PlotCategory.IpcFr).Value.Count;
                this.MeasurePlotCount = plotClusters.First(kvp => kvp.Key == PlotCategory.IpcFr).Value.Count(gcp => gcp.GroundCallMeasure == "M");
            } 

            if (_DataGlobal.SitePurpose.HasAuxiliaryPlots())
            {
                if (plotClusters.Any(pc => pc.Key == PlotCategory.VriFr25))
                {
                    // Single() throws if a category holds more than one cluster or plot.
                    this.PlotWeights.Add(PlotMeasurementType.VriFr25, SampleTreeCalculator.PlotWeight(plotClusters.Single(kvp => kvp.Key == PlotCategory.VriFr25).Value.Single().PlotSegment));
                    this.CountPlot(plotClusters.Single(kvp => kvp.Key == PlotCategory.VriFr25).Value.Single());
                }

                if (plotClusters.Any(pc => pc.Key == PlotCategory.VriFr50))
                {
                    this.PlotWeights.Add(PlotMeasurementType.VriFr50, SampleTreeCalculator.PlotWeight(plotClusters.Single(kvp => kvp.Key == PlotCategory.VriFr50).Value.Single().PlotSegment));
                    this.CountPlot(plotClusters.Single(kvp => kvp.Key == PlotCategory.VriFr50).Value.Single());
                }
                
                if (plotClusters.Any(pc => pc.Key == PlotCategory.AllSpeciesFr))
                {
                    this.PlotWeights.Add(PlotMeasurementType.AllSpeciesFr, SampleTreeCalculator.PlotWeight(plotClusters.Single(kvp => kvp.Key == PlotCategory.AllSpeciesFr).Value.Single().PlotSegment));
                    this.CountPlot(plotClusters.Single(kvp => kvp.Key == PlotCategory.AllSpeciesFr).Value.Single());
                }
                
                if (plotClusters.Any(pc => pc.Key == PlotCategory.RegenFr))
                {
                    this.PlotWeights.Add(PlotMeasurementType.RegenFr, SampleTreeCalculator.PlotWeight(plotClusters.Single(kvp => kvp.Key == PlotCategory.RegenFr).Value.Single().PlotSegment));
                    this.CountPlot(plotClusters.Single(kvp => kvp.Key == PlotCategory.RegenFr).Value.Single());
                }
            }

            // To handle the situation where there is no trees in a PSP, all plot segments will return state = NOC
            if (PlotCount == 0)
            {
                // Setting both counts to 1 means anything later divided by these counts never
                // divides by zero.
                PlotCount = MeasurePlotCount = 1;
            } 
            CalculateTopHeightTree(siteVisitSequence);

            return null;
        }

        private bool CalculateTopHeightTree(SiteVisitSequence siteVisitSequence)
        {
            // .Value throws if the visit has no id.
            var topH = _DomainProcessor.CalculatedTopHeightTreeDetail(_Global.GetSiteVisitId(siteVisitSequence).Value);
            var ret = topH != null;
            // The tree is copied into a LeadingSpeciesVm with leading code "T"; a missing sector
            // becomes 0.
            TopHeightTree = ret
                ? new LeadingSpeciesVm
                    {
                        CrownClass = topH.CrownClass,
                        Diameter = topH.Diameter,
                        LeadingCode = "T",
                        QuadrantLabel = topH.Quadrant,
                        Sector = topH.SiteSectorNumber ?? 0,
                        Species = topH.Species,
                        TreeNumber = topH.Number.ToString(),
                        TreeMeasurementInstanceId = topH.TreeMeasurementId.Value
                    }
                : null;

            // Calculate ignores this result; callers read TopHeightTree, which is null when no
            // tree was found.
            return ret;
        }

        /// <summary>
        /// A tree qualifies only if it is on the IPC variable-radius node, over 4.0 in diameter and
        /// 1.3 in height, within 5.64 in distance, live, standing, and its crown class is a
        /// substring of "DC", so a lone D or C passes.
        /// </summary>
        public static bool CanBeTopHeight(TreeDetailVm tvm)
        {
            return !tvm.Species.IsNullOrEmpty() &&
                   tvm.PlotMeasurementType == PlotMeasurementType.IpcVrNode &&
                   tvm.Diameter != null && tvm.Diameter > 4.0 &&
                   tvm.TotalHeight != null && tvm.TotalHeight > 1.3 &&
                   !tvm.Species.IsNullOrEmpty() &&
                   tvm.AnomalyTreeCanTopHeight() &&
                   tvm.Distance != null &&
                   tvm.Distance <= 5.64f &&
                   tvm.IsLive && tvm.IsStanding &&
                   tvm.CrownClass != null && "DC".Contains(tvm.CrownClass);
        }
        
        /// <summary>
        /// Trees flagged leading or second must match that exact stored species. Any other tree
        /// must be flagged as other and appear in ValidOtherSpecies. Example: with others "PL ",
        /// leading FD and second SX, the list becomes " PL  FD SX ", which contains " FD " but not
        /// " F ".
        /// </summary>
        public virtual bool CanBeValidSampleTree(TreeDetailVm tvm)
        {
            if (tvm.Species.IsNullOrEmpty()) return false;
            if (tvm.IsLeadingSpeciesTree.IsTrue())
            {
                return LeadingSpp != null && tvm.Species == LeadingSpp.Species;
            }
            if (tvm.IsSecondSpeciesTree.IsTrue())
            {
                return SecondSpp != null && tvm.Species == SecondSpp.Species;
            }
            
            return tvm.IsOtherTree.IsTrue() && (" " + ValidOtherSpecies).Contains(" " + tvm.Species + " "); 
        }

        protected int CrownClassOrder(LeadingSpeciesVm tree)
        {
            // Gives dominant 2, codominant 1 and every other crown class 0, as a sort key.
            return tree.IsDominant ? 2 : (tree.IsCodominant ? 1 : 0);
        }

        #endregion

        #region Static Functions

        /// <summary>
        /// The first purpose that matches wins, so the order of checks matters; any purpose not
        /// matched falls back to the CMI calculator.
        /// </summary>
        public static SampleTreeCalculator GetCalculatorForSampleType(IDataGlobal dataGlobal)
        {
            if (dataGlobal.SitePurpose.IsPsp()) return Injector.Resolve<PagedPspSampleTreeCalculator>();
            if (dataGlobal.SitePurpose.IsVri()) return Injector.Resolve<VriSampleTreeCalculator>();
            if (dataGlobal.SitePurpose.IsGroundCall()) return Injector.Resolve<GroundCallSampleTreeCalculator>();
            if (dataGlobal.SitePurpose == SitePurpose.CheckCruiseFullMeasureAudit) return Injector.Resolve<PagedCmiSampleTreeCalculator>();
            return Injector.Resolve<CmiSampleTreeCalculator>();
        }

        /// <summary>
        /// Species are taken in ascending basal area. Species whose basal area ties with the
        /// current smallest are reordered by the number of the first tree of each species. Example:
        /// PL 1.2 (first tree 7), FD 1.2 (first tree 3), SX 3.0 gives FD, PL, SX.
        /// </summary>
        protected virtual IdSelfTrackingCollection<LeadingSpeciesVm> InnerSortTies(IEnumerable<LeadingSpeciesVm> leadingSpecies, IEnumerable<TreeDetailVm> treeDetails)
        {
            var orderedLeadingSpecies = new IdSelfTrackingCollection<LeadingSpeciesVm>();
            var items = leadingSpecies.OrderBy(t => t.BasalArea).ToList();
            while (items.Any())
            {
                var val = items.First();
                // Because the list is sorted, values equal to the first sit at its front, which is
                // why Skip below removes just this group.
                var equals = items.Where(ls => val.BasalArea.FloatingPointEqual(ls.BasalArea));

                if (equals.Count() > 1)
                {
                    var firstTrees = new List<TreeDetailVm>();
                    // First throws if a tied species has no tree in treeDetails; callers pass
                    // trees ordered by number, so this picks the lowest-numbered tree.
                    equals.Select(ls => ls.Species).Distinct().ForEach(sp => firstTrees.Add(treeDetails.First(td => td.Species == sp)));

                    // The join keeps the tree-number order and maps each tree back to its
                    // leading-species entry.
                    equals = firstTrees.OrderBy(td => td.Number).Join(equals, td => td.Species, equal => equal.Species, (td, equal) => equal);
                }

                orderedLeadingSpecies.AddRange(equals);
                items = items.Skip(equals.Count()).ToList();
            }

            return orderedLeadingSpecies;
        }

        protected virtual int PlotWeight(PlotMeasurementType pt)
        {
            return this.PlotWeights[pt];
        }

        /// <summary>
        /// Shape names are matched case-insensitively: "HALF" gives 2, "QUARTER" gives 4, and null
        /// or any other shape gives 1.
        /// </summary>
        static private int PlotWeight(string shape)
        {
            var value = 1;
            if (shape != null)
                switch (shape.ToUpper())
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
            return spp.IsCmiSampleTreeSpecies;
        }
        
        /// <summary>
        /// Clears all five slots first, so fewer than five entries leave the rest null. The leading
        /// species is kept unconditionally, while places two to five must pass CanBeSampleTree. A
        /// failing place stays empty and later species are not moved up into it.
        /// </summary>
        protected void SaveTopFiveSpecies(IList<LeadingSpeciesVm> orderedList)
        {
            var count = orderedList.Count;
            this.AllOtherSpecies = string.Empty;
            this.LeadingSpp = this.SecondSpp = this.OtherSpp1 = this.OtherSpp2 = this.OtherSpp3 = null;

            if (count >= 1)
                this.LeadingSpp = new LeadingSpeciesVm { Species = orderedList[0].Species, TreeNumber = orderedList[0].TreeNumber };
           
            if (count >= 2)
            {
                var ssp = new LeadingSpeciesVm { Species = orderedList[1].Species, TreeNumber = orderedList[1].TreeNumber };
                if (this.CanBeSampleTree(orderedList[1]))
                    this.SecondSpp = ssp;
            }

            if (count >= 3 && this.CanBeSampleTree(orderedList[2]))
            {
                var os1 = new LeadingSpeciesVm { Species = orderedList[2].Species, TreeNumber = orderedList[2].TreeNumber };
                this.OtherSpp1 = os1;
                this.AllOtherSpecies += orderedList[2].Species + " ";
            }

            if (count >= 4 && this.CanBeSampleTree(orderedList[3]))
            {
                var os2 = new LeadingSpeciesVm { Species = orderedList[3].Species, TreeNumber = orderedList[3].TreeNumber };
                this.OtherSpp2 = os2;
                this.AllOtherSpecies += orderedList[3].Species + " ";
            }

            if (count >= 5 && this.CanBeSampleTree(orderedList[4]))
            {
                this.OtherSpp3 = new LeadingSpeciesVm { Species = orderedList[4].Species, TreeNumber = orderedList[4].TreeNumber };
                // No trailing space is added here, because ValidOtherSpecies inserts one after
                // AllOtherSpecies.
                this.AllOtherSpecies += orderedList[4].Species;
            }
        }

        protected virtual IdSelfTrackingCollection<LeadingSpeciesVm> SortTies(IEnumerable<LeadingSpeciesVm> leadingSpecies, bool bySector)
        {
            var orderedLeadingSpecies = new IdSelfTrackingCollection<LeadingSpeciesVm>();
            var treeDetails = _Global.TreeDetails;

            if (bySector)
            {
                // With bySector, each sector is tie-sorted on its own against only that sector's
                // trees, and the groups are appended one after another.
                var trees = leadingSpecies.ToLookup(ls => ls.Sector);
                trees.ForEach(
                        ls => orderedLeadingSpecies.AddRange(InnerSortTies(ls, treeDetails.Where(td => td.SiteSectorNumber == ls.Key).OrderBy(td => td.Number)))
                    );
            }
            else
            {
                orderedLeadingSpecies = InnerSortTies(leadingSpecies, treeDetails.OrderBy(td => td.Number));
            }

            return orderedLeadingSpecies;
        }

        #endregion
    }
}
