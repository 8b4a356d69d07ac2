/*
 * Builds the leading-species summary for a ground call site visit. It joins the visit's tree
 * details to the ground call plots and filters them by layer. For each tree it derives basal area
 * and density, using the cluster's basal area factor on variable radius plots or a fixed-plot
 * multiple from the radius otherwise. Per-species totals are divided by plot counts, and age and
 * height are averaged from upper crown classes. The result then goes through tie sorting and the
 * top-five save. The shared OnlyShowSiteTrees flag on _Global is cleared while tree details are
 * read and restored afterwards.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Tool.SampleTreeCalculator
{
    /// <summary>
    /// Ground call variant: every plot type has weight 1, no tree can be a sample tree, and tied
    /// species are ordered by their trees.
    /// </summary>
    public class GroundCallSampleTreeCalculator : SampleTreeCalculator
    {

        public GroundCallSampleTreeCalculator(Data.IGlobal global, Domain.Core.IDataGlobal dataGlobal, Core.IDomainProcessor dp)
            : base(global, dataGlobal, dp)
        {
        }

        public override IdSelfTrackingCollection<LeadingSpeciesVm> Calculate(SiteVisitSequence siteVisitSequence, string layer)
        {
            // A null layer or "T" means every layer is included, so the per-layer filters below
            // let all trees through.
            var allLayers = layer == null || layer == "T";
            // The returned collection is discarded; only the call's effects on shared state are
            // relied on.
            base.Calculate(siteVisitSequence, layer);
            var addPlotCluster = _Global.GcPlotClusters;

            //just need the plot level data
            if ((_IpcPlotCluster == null) && (addPlotCluster != null))
            {
                // The first ground call plot cluster supplies the radius and basal area factor
                // used for all trees.
                _IpcPlotCluster = _Global.GcPlotClusters.FirstOrDefault();
            }

            //Can be null in ipc since all plots considered cluster
            var leadingSpecies = new IdSelfTrackingCollection<LeadingSpeciesVm>();
            // Without a cluster the empty collection still goes through SortTies and
            // SaveTopFiveSpecies.
            if (_IpcPlotCluster != null)
            {
                var vr = _IpcPlotCluster.IsVariableRadius;
                var onlySite = _Global.OnlyShowSiteTrees;
                // Cleared so SiteVisitTreeDetails returns every tree rather than only site trees;
                // the caller's value is put back once the lists are built.
                _Global.OnlyShowSiteTrees = false;
                var treeDetails = _Global.SiteVisitTreeDetails(siteVisitSequence);

                // An inner join, so trees whose PlotMeasurementId matches no plot are dropped;
                // each tree keeps its plot's GroundCallMeasure as PlotType.
                var treelistall = treeDetails.Join(addPlotCluster, tl => tl.PlotMeasurementId, plot => plot.Id,
                                                              (tl, plot) => new { TreeVm = tl, plot.Number, PlotType = plot.GroundCallMeasure }).ToList();

                // Age and height come from dominant, codominant and high intermediate trees,
                // except for layer "D", where every crown class counts; this list ignores
                // IsInPlot.
                var ageHeightTreeList = treelistall.Where(tree => (allLayers || tree.TreeVm.Layer == layer) && (layer == "D" || tree.TreeVm.IsDominant || tree.TreeVm.IsCodominant || tree.TreeVm.IsHighIntermediate)).ToList();
                // Basal area and density count every crown class of the layer.
                var treelist = treelistall.Where(tree => (allLayers || tree.TreeVm.Layer == layer) && (tree.TreeVm.IsInPlot || tree.TreeVm.IsSiteTree)).ToList();

                _Global.OnlyShowSiteTrees = onlySite;

                // One entry per tree; a null diameter becomes 0, so later checks test for zero.
                var liveSpecies = treelist.Select(tree => new LeadingSpeciesVm
                                                              {
                                                                  Age = (float?) tree.TreeVm.TotalAge,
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
                                                              }).ToIdSelfTrackingCollection(false);

                // Variable radius: each in-plot tree stands for the basal area factor itself, and
                // on measure ("M") plots for BAF divided by its own cross-section, e.g. BAF 2 over
                // an area of 0.0314 gives about 63.7.
                if (vr && _IpcPlotCluster.BasalAreaFactor != null)
                {
                    foreach (var ls in liveSpecies)
                    {
                        if (ls.IsInPlot)
                        {
                            ls.BasalArea = (float)_IpcPlotCluster.BasalAreaFactor * PlotWeight(ls.Plot);
                            // The zero-diameter check keeps the division away from a zero area;
                            // trees on non-measure plots get density 0.
                            ls.Density = ls.GroundCallPlotType == "M" && !ls.Diameter.IsNullOrZero() ? Convert.ToSingle((float)_IpcPlotCluster.BasalAreaFactor / Calculations.CircleAreaFromDiameter(ls.Diameter, 0.0001F)) : 0;
                        }
                        else
                        {
                            ls.BasalArea = 0;
                            // A null density is skipped by the nullable Sum in the grouping,
                            // unlike 0, which is counted.
                            ls.Density = null;
                        }
                    }
                }
                else
                {

                    // Fixed plots: one multiple from the cluster radius scales every tree's
                    // cross-section up to a per-area value.
                    var dplotc = Calculations.FixedPlotMultipleFromRadius(_IpcPlotCluster.PlotRadius);
                    foreach (var ls in liveSpecies)
                    {
                        // Zero-diameter trees add nothing to basal area or density, even when in
                        // plot.
                        if (ls.Diameter.IsNullOrZero())
                        {
                            ls.BasalArea = 0;
                            ls.Density = 0;
                        }
                        else if (ls.IsInPlot)
                        {
                            ls.BasalArea = Convert.ToSingle(Calculations.CircleAreaFromDiameter((float)ls.Diameter, 0.0001F) * dplotc * PlotWeight(ls.Plot));
                            ls.Density = ls.GroundCallPlotType == "M" ? Calculations.FixedRadiusDensity(PlotWeight(ls.Plot), dplotc) : 0;
                        }
                        else
                        {
                            ls.BasalArea = 0;
                            ls.Density = null;
                        }
                    }
                }

                // Total across all species; each species' share of it becomes BasalAreaPercent.
                var totalBasalArea = liveSpecies.Sum(x => x.BasalArea);
                // Basal area and density are divided by different plot counts. In both variable
                // radius and fixed plots every plot gives basal area, but only measure plots give
                // density.
                var BaPlotCount = PlotCount;
                var DensityPlotCount = MeasurePlotCount;

                // Per species, summed values are divided by plot counts. Diameter is a
                // PlotWeight-weighted mean over trees with positive diameter, e.g. 10, 20 and 0
                // give 15. Species are ordered by basal area, then diameter, both descending.
                leadingSpecies = liveSpecies
                                .GroupBy(x => x.Species)
                                .Select(g => new LeadingSpeciesVm()
                                                 {
                                                     Species = g.Key,
                                                     BasalArea = g.Sum(x => x.BasalArea) / BaPlotCount,
                                                     BasalAreaPercent = g.Sum(x => x.BasalArea) > 0 ? (g.Sum(x => x.BasalArea) / totalBasalArea) * 100 : 0,
                                                     Density = DensityPlotCount > 0 ? g.Sum(x => x.Density) / DensityPlotCount : 0,
                                                     Diameter = g.Sum(d => ((d.Diameter > 0) && (d.Diameter != null)) ? PlotWeight(d.Plot) : 0) > 0 ? g.Sum(d => d.Diameter * PlotWeight(d.Plot)) / g.Sum(d => ((d.Diameter > 0) && (d.Diameter != null)) ? PlotWeight(d.Plot) : 0) : 0,
                                                     TreeMeasurementInstanceId = (g.Any() ? g.First().TreeMeasurementInstanceId : Guid.Empty)
                                                 })
                                .OrderByDescending(b => b.BasalArea)
                                .ThenByDescending(b => b.Diameter)
                                .ToIdSelfTrackingCollection(false);
                // Age and height are left null for a species with no qualifying tree; the per-tree
                // values above are not carried into the groups.
                leadingSpecies.ForEach(ba =>
                                             {
                                                 var ageTreeList = ageHeightTreeList.Where(aht => aht.TreeVm.Species == ba.Species && aht.TreeVm.TotalAge.HasValue);
                                                 if (ageTreeList.Any())
                                                 {
                                                     ba.Age = (float?)ageTreeList.Average(x => x.TreeVm.TotalAge);
                                                 }
                                                 var heightTreeList = ageHeightTreeList.Where(aht => aht.TreeVm.Species == ba.Species && aht.TreeVm.TotalHeight.HasValue);
                                                 if (heightTreeList.Any())
                                                 {
                                                     ba.Height = (float?)heightTreeList.Average(x => x.TreeVm.TotalHeight);
                                                 }
                                             });
            }

            leadingSpecies = SortTies(leadingSpecies, false);

            SaveTopFiveSpecies(leadingSpecies);

            return leadingSpecies;
        }

        /// <summary>
        /// A weight of 1 for every plot type makes the weighted sums and means above plain sums and
        /// means.
        /// </summary>
        protected override int PlotWeight(PlotMeasurementType pt)
        {
            return 1;
        }

        public override bool CanBeValidSampleTree(TreeDetailVm tvm)
        {
            // Ground call data never yields valid sample trees, whatever the tree.
            return false; // No Sample Trees on GC
        }

        /// <summary>
        /// Input must already be ordered by descending basal area so that tied species sit together
        /// at the front of the remaining list. With basal areas 5, 5 and 3, the two 5s are ordered
        /// by their trees and the 3 follows alone.
        /// </summary>
        protected override IdSelfTrackingCollection<LeadingSpeciesVm> InnerSortTies(IEnumerable<LeadingSpeciesVm> leadingSpecies, IEnumerable<TreeDetailVm> treeDetails)
        {
            var sortedLs = new IdSelfTrackingCollection<LeadingSpeciesVm>();
            var lsToSort = leadingSpecies.ToList();
            while (lsToSort.Any())
            {
                var first = lsToSort.First();
                // Lazy query over the remaining list; it is evaluated again by Count and AddRange.
                var equalLs = lsToSort.Where(ls => first.BasalArea.FloatingPointEqual(ls.BasalArea));
                if (equalLs.Count() > 1)
                {
                    var firstTrees = new List<TreeDetailVm>();
                    // Uses each tied species' first tree in treeDetails, so every tied species
                    // needs at least one tree there or First throws.
                    equalLs.Select(ls => ls.Species).ForEach(sp => firstTrees.Add(treeDetails.First(td => td.Species == sp)));
                    // Ties go smallest diameter first, then smallest total height.
                    equalLs = firstTrees.OrderBy(td => td.Diameter).ThenBy(td => td.TotalHeight).Join(equalLs, td => td.Species, equal => equal.Species, (td, equal) => equal);
                }
                sortedLs.AddRange(equalLs);
                // Skips as many entries as were added, which removes exactly the tied run because
                // of the ordering precondition.
                lsToSort = lsToSort.Skip(equalLs.Count()).ToList();
            }
            return sortedLs;
        }
    }
}
