/*
 * Builds a ranked leading-species table for one site visit from ground-call plot trees. It first
 * derives per-tree basal area and density from the current plot cluster, using variable-radius or
 * fixed-radius rules. It then groups the trees by species, spreads the totals over the plot
 * counts, and orders species by basal area and then diameter. Age and height are averaged
 * separately from a crown-class filtered list. Ties are reordered through SortTies, which reaches
 * InnerSortTies, and the result goes to SaveTopFiveSpecies before it is returned.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Linq;
using SYDAFEN.Common.Domain.Constant;

namespace SYDAFEN.Common.Processor.Tool.SampleTreeCalculator
{
    public class GroundCallSampleTreeCalculator:SampleTreeCalculator
    {
        public GroundCallSampleTreeCalculator(IGlobal global, IDataGlobal dataGlobal, IDomainProcessor dp) : base(global, dataGlobal, dp)
        {
        }

        public override IdSelfTrackingCollection<LeadingSpeciesVm> Calculate(SiteVisitSequence siteVisitSequence,
            string layer)
        {
            // The base result is not used here; only the call's effect on shared state matters.
            base.Calculate(siteVisitSequence, layer);
            // A null layer and "T" both mean every layer is included.
            var allLayers = layer == null || layer == "T";
            var plots = _Global.GcPlotClusters;
            // With no cluster set yet, the first ground-call cluster is used and kept in the field
            // for later calls.
            if (_IpcPlotCluster == null && plots != null)
            {
                _IpcPlotCluster = _Global.GcPlotClusters.FirstOrDefault();
            }
            var leadingSpecies = new IdSelfTrackingCollection<LeadingSpeciesVm>();
            if (_IpcPlotCluster != null)
            {
                var vr = _IpcPlotCluster.IsVariableRadius;
                var onlyShowSiteTreeFlag = _Global.OnlyShowSiteTrees;
                // The flag is forced off while the tree details are read, then restored below, so
                // the caller's setting survives the query.
                _Global.OnlyShowSiteTrees = false;
                // The inner join drops any tree whose PlotMeasurementId matches no ground-call
                // plot, and tags each kept tree with its plot's number and measure code.
                var allTreeList = _Global.SiteVisitTreeDetails(siteVisitSequence)
                    .Join(plots, tl => tl.PlotMeasurementId, plot => plot.Id,
                        (tl, plot) => new { TreeVm = tl, PlotNumber = plot.Number, PlotType = plot.GroundCallMeasure }).ToList();

                // For layer "D" every crown class is kept; otherwise only dominant, codominant and
                // high-intermediate trees feed the age and height averages.
                var ageHeightTreeList = allTreeList.Where(tl => ((allLayers || tl.TreeVm.Layer == layer) && (layer == "D" || tl.TreeVm.IsDominant || tl.TreeVm.IsCodominant || tl.TreeVm.IsHighIntermediate))).ToList();
                // Basal area and density use only in-plot trees and site trees, of every crown
                // class in the layer; age and height keep the list above.
                var treeList = allTreeList.Where(tree => (allLayers || tree.TreeVm.Layer == layer) && (tree.TreeVm.IsInPlot || tree.TreeVm.IsSiteTree))
                    .ToList();

                _Global.OnlyShowSiteTrees = onlyShowSiteTreeFlag;

                // Each row stands for one tree, and BasalAreaPercent stays 0 until species are
                // grouped.
                leadingSpecies = treeList.Select(tree => new LeadingSpeciesVm
                {
                    Age = tree.TreeVm.TotalAge,
                    Species = tree.TreeVm.Species,
                    Diameter = tree.TreeVm.Diameter ?? 0,
                    Height = tree.TreeVm.TotalHeight,
                    CrownClass = tree.TreeVm.CrownClass,
                    GroundCallPlotType = tree.PlotType,
                    BasalAreaPercent = 0,
                    TreeNumber = tree.TreeVm.Number.ToString(),
                    IsInPlot = tree.TreeVm.IsInPlot,
                    IsCodominant = tree.TreeVm.IsCodominant,
                    IsDominant = tree.TreeVm.IsDominant,
                    Distance = tree.TreeVm.Distance,
                    Plot = tree.TreeVm.PlotMeasurementType,
                    TreeMeasurementInstanceId = tree.TreeVm.Id
                }).ToIdSelfTrackingCollection();

                // In a variable-radius plot each in-plot tree adds one basal area factor times its
                // weight (1 here), so with a factor of 2, three in-plot trees of a species give 6
                // before division by the plot count.
                if (vr && _IpcPlotCluster.BasalAreaFactor != null)
                {
                    foreach (var ls in leadingSpecies)
                    {
                        if (ls.IsInPlot)
                        {
                            ls.BasalArea = _IpcPlotCluster.BasalAreaFactor.Value * PlotWeight(ls.Plot);
                            ls.Density = ls.GroundCallPlotType == "M" && !ls.Diameter.IsNullOrZero()
                                ? Convert.ToSingle(
                                    _IpcPlotCluster.BasalAreaFactor.Value /
                                    Calculations.CircleAreaFromDiameter(ls.Diameter))
                                : 0;
                        }
                        else
                        {
                            // Trees outside the plot add no basal area, and their null density is
                            // skipped when densities are summed.
                            ls.BasalArea = 0;
                            ls.Density = null;
                        }
                    }
                }
                else
                {
                    // The plot multiple depends only on the cluster radius, so it is computed once
                    // for all trees.
                    var radius = Calculations.FixedPlotMultipleFromRadius(_IpcPlotCluster.PlotRadius);
                    foreach (var ls in leadingSpecies)
                    {
                        // This check comes before the in-plot check, so a tree with no diameter
                        // gets density 0 rather than null even when it is outside the plot.
                        if (ls.Diameter.IsNullOrZero())
                        {
                            ls.BasalArea = 0;
                            ls.Density = 0;
                        }
                        else if (ls.IsInPlot)
                        {
                            ls.BasalArea =
                                Convert.ToSingle((Calculations.CircleAreaFromDiameter((float)ls.Diameter) * radius) *
                                                 PlotWeight(ls.Plot));
                            ls.Density = ls.GroundCallPlotType == "M"
                                ? Calculations.FixedRadiusDensity(PlotWeight(ls.Plot), radius)
                                : 0;
                        }
                        else
                        {
                            ls.BasalArea = 0;
                            ls.Density = null;
                        }
                    }
                }
                // The grand total is taken before grouping so each species' percent shares one
                // denominator.
                var totalBasalArea = leadingSpecies.Sum(x => x.BasalArea);

                // Variable-radius and fixed-radius plots alike spread basal area over all plots
                // and density over measure plots only.
                var BaPlotCount = PlotCount;
                var DensityPlotCount = MeasurePlotCount;

                // Within a group, zero diameters add nothing to the numerator and are not counted
                // in the divisor, so diameters 10, 20 and 0 average to 15. The first tree's id
                // becomes the species row id.
                leadingSpecies = leadingSpecies.GroupBy(x => x.Species)
                    .Select(g => new LeadingSpeciesVm
                    {
                        Species = g.Key,
                        BasalArea = g.Sum(x => x.BasalArea) / BaPlotCount,
                        BasalAreaPercent = (g.Sum(x => x.BasalArea) > 0) ? (g.Sum(x => x.BasalArea) / totalBasalArea) * 100 : 0,
                        Density = DensityPlotCount > 0 ? g.Sum(x => x.Density) / DensityPlotCount : 0,
                        Diameter = g.Sum(d => d.Diameter > 0 ? PlotWeight(d.Plot) : 0) > 0 ? g.Sum(d => d.Diameter * PlotWeight(d.Plot)) / g.Sum(d => d.Diameter > 0 ? PlotWeight(d.Plot) : 0) : 0,
                        TreeMeasurementInstanceId =
                            g.Any() ? g.First().TreeMeasurementInstanceId : Guid.Empty
                    })
                    .OrderByDescending(b => b.BasalArea)
                    .ThenByDescending(b => b.Diameter)
                    .ToIdSelfTrackingCollection();

                // Species with no non-null age or height among the filtered trees keep the unset
                // value from the new row.
                leadingSpecies.ForEach(ba =>
                    {
                        var ageTreeList = ageHeightTreeList.Where(aht => aht.TreeVm.Species == ba.Species && aht.TreeVm.TotalAge != null);
                        if (ageTreeList.Any())
                            ba.Age = (float?)ageTreeList.Average(x => x.TreeVm.TotalAge.Value);

                        var heightTreeList = ageHeightTreeList.Where(aht => aht.TreeVm.Species == ba.Species && aht.TreeVm.TotalHeight != null);
                        if (heightTreeList.Any())
                            ba.Height = (float?)heightTreeList.Average(x => x.TreeVm.TotalHeight.Value);
                    });
            }
            // This still runs when no cluster was found, on the empty collection.
            leadingSpecies = SortTies(leadingSpecies);
            SaveTopFiveSpecies(leadingSpecies);
            return leadingSpecies;
        }

        /// <summary>
        /// Every plot type weighs 1, so the weighted sums above are plain sums and counts.
        /// </summary>
        protected override int PlotWeight(PlotMeasurementType pt)
        {
            return 1;
        }
        #region Valid Status 

        /// <summary>
        /// No tree can ever be a valid sample tree for this calculator.
        /// </summary>
        public override bool CanBeValidSampleTree(Domain.ViewModel.TreeDetail.TreeDetailVm tvm)
        {
            return false;
        }
        #endregion Valid Status

        /// <summary>
        /// Expects species sorted by descending basal area, so equal values sit together at the
        /// front of the remaining list, which the Skip below relies on. Each tied group is ordered
        /// by the first matching tree detail of each species, with the smaller diameter first, then
        /// the smaller total height. For example, if A and B both have basal area 3 and their first
        /// trees measure 25 and 18, B comes before A.
        /// </summary>
        protected override IdSelfTrackingCollection<LeadingSpeciesVm> InnerSortTies(
            System.Collections.Generic.IEnumerable<LeadingSpeciesVm> leadingSpecies,
            System.Collections.Generic.IEnumerable<Domain.ViewModel.TreeDetail.TreeDetailVm> treeDetails)
        {
            var sortedSpecies = new IdSelfTrackingCollection<LeadingSpeciesVm>();
            var speciesLeft = leadingSpecies.ToList();
            while (speciesLeft.Any())
            {
                var first = speciesLeft.First();
                var equal = speciesLeft.Where(ls => (first.BasalArea).FloatingPointEqual( ls.BasalArea));
                if (equal.Count() > 1)
                {
                    var firstTrees = new System.Collections.Generic.List<Domain.ViewModel.TreeDetail.TreeDetailVm>();
                    // First throws if a tied species has no entry in treeDetails, so every species
                    // must appear there.
                    equal.Select(ls => ls.Species).ForEach(sp => firstTrees.Add(treeDetails.First(td => td.Species == sp)));
    
                    // Join keeps the order of the outer sequence, so the sorted tree order becomes
                    // the order of the tied species.
                    equal = firstTrees.OrderBy(td => td.Diameter).ThenBy(td => td.TotalHeight).Join(equal, td => td.Species, equal => equal.Species, (td, equal) => equal);
                }
                sortedSpecies.AddRange(equal);
                speciesLeft = speciesLeft.Skip(equal.Count()).ToList();
            }
            return sortedSpecies;
        }

    }


}
