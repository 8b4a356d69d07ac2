/*
 * Builds the leading-species table for a VRI site visit from its live, standing, in-plot trees.
 * Each tree becomes a row whose basal area and density come from either the basal area factor or
 * the fixed plot radius. Rows are then grouped by species into sums divided by PlotCount and
 * plot-weighted averages. The grouped rows are sorted and the top five are saved. SpeciesPercents
 * is set to a text summary of each species' share of basal area.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.ViewModel.Tool;

namespace SYDAFEN.Common.Processor.Tool.SampleTreeCalculator
{
    public class VriSampleTreeCalculator : Processor.Tool.SampleTreeCalculator.SampleTreeCalculator
    {
        public VriSampleTreeCalculator(IGlobal global, IDataGlobal dataGlobal, IDomainProcessor dp)
            : base(global, dataGlobal, dp) { }

        /// <summary>
        /// Every species is accepted as a possible sample tree.
        /// </summary>
        protected override bool CanBeSampleTree(LeadingSpeciesVm spp) => true;

        public override IdSelfTrackingCollection<LeadingSpeciesVm> Calculate(SiteVisitSequence siteVisitSequence, string layer)
        {
            // The base result is discarded; _IpcPlotCluster is read after the base call, and this
            // method builds its own collection.
            base.Calculate(siteVisitSequence, layer);

            if (_IpcPlotCluster == null && _Global.GcPlotClusters != null)
                _IpcPlotCluster = _Global.GcPlotClusters.FirstOrDefault();

            // With no plot cluster this stays empty, yet it is still sorted and saved, and
            // SpeciesPercents becomes empty.
            var ties = new IdSelfTrackingCollection<LeadingSpeciesVm>();

            if (_IpcPlotCluster != null)
            {
                var isVariableRadius = _IpcPlotCluster.IsVariableRadius;
                // OnlyShowSiteTrees is cleared while the trees are read and restored straight
                // after.
                var onlyShowSiteTrees = _Global.OnlyShowSiteTrees;
                _Global.OnlyShowSiteTrees = false;

                // Fixed plots drop trees with a known height of 1.3 or less or a known diameter of
                // 4 or less. Trees with a null height or diameter pass, and variable-radius plots
                // skip both limits. For example, diameter 4 is dropped and 4.1 is kept.
                var trees = _Global.SiteVisitTreeDetails(siteVisitSequence)
                    .Where(tree => (isVariableRadius || tree.TotalHeight == null || tree.TotalHeight > 1.3f) && tree.IsInPlot && tree.IsLive && tree.IsStanding
                                   && (isVariableRadius || tree.Diameter == null || tree.Diameter > 4) && tree.AnomalyTreeCanBeLsc())
                    .ToList();

                _Global.OnlyShowSiteTrees = onlyShowSiteTrees;

                // A null diameter becomes 0. Each tree adds its subplot's PlotWeight to exactly
                // one direction stem count, and only when IsOutOfPlotSampleTree is explicitly
                // false; null gives 0.
                var list = trees.Select(@tree => new LeadingSpeciesVm
                {
                    Age = @tree.TotalAge == null ? new float?() : @tree.TotalAge.Value,
                    Species = @tree.Species,
                    Diameter = @tree.Diameter ?? 0,
                    Height = @tree.TotalHeight,
                    CrownClass = @tree.CrownClass,
                    BasalAreaPercent = 0,
                    TreeNumber = @tree.Number.ToString(),
                    IsInPlot = @tree.IsInPlot,
                    IsResidential = @tree.IsResidual,
                    IsLive = @tree.IsLive,
                    IsStanding = @tree.IsStanding,
                    IsCodominant = @tree.IsCodominant,
                    IsDominant = @tree.IsDominant,
                    Distance = @tree.Distance,
                    IsBroken = @tree.IsBrokenTop.IsYes(),
                    Plot = @tree.PlotMeasurementType,
                    TreeMeasurementInstanceId = @tree.Id,
                    IpcStemCount = @tree.IsOutOfPlotSampleTree == false && @tree.PlotMeasurementType == PlotMeasurementType.PlotCenter ? PlotWeight(@tree.PlotMeasurementType) : 0,
                    NorthStemCount = @tree.IsOutOfPlotSampleTree == false && @tree.PlotMeasurementType == PlotMeasurementType.North ? PlotWeight(@tree.PlotMeasurementType) : 0,
                    EastStemCount = @tree.IsOutOfPlotSampleTree == false && @tree.PlotMeasurementType == PlotMeasurementType.East ? PlotWeight(@tree.PlotMeasurementType) : 0,
                    SouthStemCount = @tree.IsOutOfPlotSampleTree == false && @tree.PlotMeasurementType == PlotMeasurementType.South ? PlotWeight(@tree.PlotMeasurementType) : 0,
                    WestStemCount = @tree.IsOutOfPlotSampleTree == false && @tree.PlotMeasurementType == PlotMeasurementType.West ? PlotWeight(@tree.PlotMeasurementType) : 0
                }).ToList();

                var speciesPlotListTmp = list.ToIdSelfTrackingCollection();

                // A variable-radius plot with no basal area factor falls through to the
                // fixed-radius branch. Here each tree's basal area is the factor times its plot
                // weight, and its density is the factor divided by the tree's cross-sectional
                // area.
                if (isVariableRadius && _IpcPlotCluster.BasalAreaFactor != null)
                    foreach (var x in speciesPlotListTmp)
                    {
                        x.BasalArea = _IpcPlotCluster.BasalAreaFactor.Value * PlotWeight(x.Plot);
                        x.Density = x.Diameter.IsNullOrZero()
                            ? 0
                            : Convert.ToSingle(_IpcPlotCluster.BasalAreaFactor.Value /
                                               Calculations.CircleAreaFromDiameter(x.Diameter, 1 / 10000f));
                    }
                else
                {
                    // The radius is turned once into a plot multiplier. A tree with zero or null
                    // diameter adds nothing to basal area or density.
                    var plotRadius = Calculations.FixedPlotMultipleFromRadius(_IpcPlotCluster.PlotRadius);
                    foreach (var x in speciesPlotListTmp)
                    {
                        if (x.Diameter.IsNullOrZero())
                        {
                            x.BasalArea = 0;
                            x.Density = 0;
                        }
                        else
                        {
                            x.BasalArea = (float)(Calculations.CircleAreaFromDiameter((float)x.Diameter, 1 / 10000f) *
                                                  plotRadius * PlotWeight(x.Plot));
                            x.Density = Calculations.FixedRadiusDensity(PlotWeight(x.Plot), plotRadius);
                        }
                    }
                }

                // This total is the denominator for every species' BasalAreaPercent.
                var totalBasalArea = speciesPlotListTmp.Sum(x => x.BasalArea);

                // Age and height are averaged over known values only. Basal area and density are
                // sums divided by PlotCount. Diameter is weighted by plot weight over trees with a
                // positive diameter; for example, 20 at weight 1 and 30 at weight 2 give (20+60)/3
                // = 26.67. A species with zero basal area gets 0 percent, so a zero total is never
                // divided by.
                ties = speciesPlotListTmp
                    .GroupBy(x => x.Species)
                    .Select(g => new LeadingSpeciesVm
                    {
                        Species = g.Key,
                        Age = g.Where(x => x.Age != null).Average(x => x.Age),
                        Height = g.Where(x => x.Height != null).Average(x => x.Height),
                        BasalArea = g.Sum(x => x.BasalArea) / PlotCount,
                        BasalAreaPercent = g.Sum(x => x.BasalArea) > 0 ? g.Sum(x => x.BasalArea) / totalBasalArea * 100 : 0,
                        Density = g.Sum(x => x.Density) / PlotCount,
                        Diameter = g.Sum(d => d.Diameter > 0.0f ? PlotWeight(d.Plot) : 0) > 0
                            ? g.Sum(d => d.Diameter * PlotWeight(d.Plot))
                              / g.Sum(d => d.Diameter > 0.0f ? PlotWeight(d.Plot) : 0)
                            : 0,
                        IpcStemCount = g.Sum(x => x.IpcStemCount),
                        NorthStemCount = g.Sum(x => x.NorthStemCount),
                        EastStemCount = g.Sum(x => x.EastStemCount),
                        SouthStemCount = g.Sum(x => x.SouthStemCount),
                        WestStemCount = g.Sum(x => x.WestStemCount),
                        TreeMeasurementInstanceId = g.Any() ? g.First().TreeMeasurementInstanceId : Guid.Empty
                    })
                    .ToIdSelfTrackingCollection();
            }

            ties = SortTies(ties);

            // This reorder overrides SortTies: the final order is basal area descending, then
            // diameter descending. SaveTopFiveSpecies uses that order.
            ties = ties.OrderByDescending(b => b.BasalArea).ThenByDescending(b => b.Diameter)
                .ToIdSelfTrackingCollection();

            SaveTopFiveSpecies(ties);

            var ret = string.Empty;

            var speciesPercentsUnderOne = 0;

            // Shares are rounded by F0, and species under 1 percent are counted rather than
            // listed. For example, shares of 63.4, 36.2 and 0.4 give "A63 B36 (1 of 3 less than
            // 1%)".
            foreach (var x in ties.OrderByDescending(x => x.BasalAreaPercent))
            {
                if (x.BasalAreaPercent < 1)
                {
                    speciesPercentsUnderOne++;
                    continue;
                }
                ret += string.Concat(x.Species, $"{x.BasalAreaPercent:F0}", " ");
            }

            SpeciesPercents = ret + (speciesPercentsUnderOne < 1 ? string.Empty : string.Format($"({speciesPercentsUnderOne:F0} of {ties.Count:F0} less than 1%)"));

            return ties;
        }
    }
}
