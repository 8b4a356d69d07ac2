/*
 * Builds a per-species leading-species table for one site visit and layer. It first runs the base
 * calculation and picks a plot cluster. It filters the visit's trees, maps each one to a
 * LeadingSpeciesVm with a weighted stem count in the column for its plot, and gives it a basal
 * area and density by variable-radius or fixed-radius rules. Trees are then merged per species,
 * averaged over PlotCount and sorted by basal area and diameter. The top five are saved and the
 * SpeciesPercents summary is set. The shared flag _Global.OnlyShowSiteTrees is switched off only
 * while the trees are read.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;

namespace SYDAFEN.Common.Processor.Tool.SampleTreeCalculator
{
    public class VriSampleTreeCalculator : SampleTreeCalculator
    {
        public VriSampleTreeCalculator(IGlobal global, IDataGlobal dataGlobal, IDomainProcessor dp)
            : base(global, dataGlobal, dp)
        {
        }
        protected override bool CanBeSampleTree(LeadingSpeciesVm spp)
        {
            // Every species passes, so this override excludes no leading species.
            return true;
        }
        public override IdSelfTrackingCollection<LeadingSpeciesVm> Calculate(SiteVisitSequence siteVisitSequence, string layer)
        {
            // Only the base call's side effects are used here; its returned collection is dropped.
            base.Calculate(siteVisitSequence, layer);

            // If no cluster is set, the first global cluster is used; if there is none, the result
            // stays empty and only the sorting and summary steps run.
            if (_IpcPlotCluster == null)
            {
                if (_Global.GcPlotClusters != null)
                {
                    _IpcPlotCluster = _Global.GcPlotClusters.FirstOrDefault();
                }
            }
            var treeDetails = new IdSelfTrackingCollection<LeadingSpeciesVm>();
            if (_IpcPlotCluster != null)
            {
                var varRad = _IpcPlotCluster.IsVariableRadius;
                //we're looking for all samples
                var onlysite = _Global.OnlyShowSiteTrees;
                // The flag is cleared so the tree lookup returns all samples and not only site
                // trees; it is restored right after.
                _Global.OnlyShowSiteTrees = false;

                // For fixed-radius plots, trees with a known height of 1.3 or less, or a known
                // diameter of 4 or less, are dropped, and unknown values pass; variable-radius
                // plots skip both checks. ToList runs the query while the flag is still off.
                var baseDetails = _Global.SiteVisitTreeDetails(siteVisitSequence)
                    .Where(tree =>
                    (varRad || tree.TotalHeight == null || tree.TotalHeight > 1.3f)
                      && tree.IsInPlot && tree.IsLive && tree.IsStanding
                      && (varRad || tree.Diameter == null || tree.Diameter > 4)
                      && tree.AnomalyTreeCanBeLsc()).ToList();
                _Global.OnlyShowSiteTrees = onlysite;
                // A null diameter becomes 0. Each in-plot tree's PlotWeight goes into exactly one
                // of the five stem-count columns, chosen by its plot type (TM, AuxN, AuxE, AuxS,
                // AuxW); out-of-plot sample trees get 0 in all five.
                treeDetails = baseDetails.Select(tree => new LeadingSpeciesVm
                {
                    Age = tree.TotalAge == null ? (float?)null : tree.TotalAge.Value,
                    Species = tree.Species,
                    Diameter = tree.Diameter == null ? 0 : (float)tree.Diameter,
                    Height = tree.TotalHeight,
                    CrownClass = tree.CrownClass,
                    BasalAreaPercent = 0,
                    TreeNumber = tree.Number.ToString(),
                    IsInPlot = tree.IsInPlot,
                    IsResidential = tree.IsResidual,
                    IsLive = tree.IsLive,
                    IsStanding = tree.IsStanding,
                    IsCodominant = tree.IsCodominant,
                    IsDominant = tree.IsDominant,
                    Distance = tree.Distance,
                    IsBroken = tree.IsBrokenTop.IsYes(),
                    Plot = tree.PlotMeasurementType,
                    TreeMeasurementInstanceId = tree.Id,
                    IpcStemCount = !tree.IsOutOfPlotSampleTree &&
                                   tree.PlotMeasurementType == PlotMeasurementType.TM
                        ? PlotWeight(tree.PlotMeasurementType)
                        : 0,
                    NorthStemCount = !tree.IsOutOfPlotSampleTree &&
                                     tree.PlotMeasurementType == PlotMeasurementType.AuxN
                        ? PlotWeight(tree.PlotMeasurementType)
                        : 0,
                    EastStemCount = !tree.IsOutOfPlotSampleTree &&
                                    tree.PlotMeasurementType == PlotMeasurementType.AuxE
                        ? PlotWeight(tree.PlotMeasurementType)
                        : 0,
                    SouthStemCount = !tree.IsOutOfPlotSampleTree &&
                                     tree.PlotMeasurementType == PlotMeasurementType.AuxS
                        ? PlotWeight(tree.PlotMeasurementType)
                        : 0,
                    WestStemCount = !tree.IsOutOfPlotSampleTree &&
                                    tree.PlotMeasurementType == PlotMeasurementType.AuxW
                        ? PlotWeight(tree.PlotMeasurementType)
                        : 0
                }).ToIdSelfTrackingCollection();

                // With a factor of 2 and a weight of 1, a tree gets basal area 2. Its density is
                // the factor divided by the tree's area from its diameter, scaled by 0.0001.
                if (varRad && _IpcPlotCluster.BasalAreaFactor != null)
                {
                    foreach (var treeDetail in treeDetails)
                    {
                        treeDetail.BasalArea = _IpcPlotCluster.BasalAreaFactor.Value * PlotWeight(treeDetail.Plot);
                        treeDetail.Density = treeDetail.Diameter.IsNullOrZero() ? 0 : Convert.ToSingle(_IpcPlotCluster.BasalAreaFactor.Value / Calculations.CircleAreaFromDiameter(treeDetail.Diameter, 0.0001f));
                    }
                }
                else
                {
                    // This branch is also taken for variable-radius clusters that have no basal
                    // area factor.
                    var multiplier = Calculations.FixedPlotMultipleFromRadius(_IpcPlotCluster.PlotRadius);

                    foreach (var treeDetail in treeDetails)
                    {
                        // Zero-diameter trees add nothing to basal area or density.
                        if (treeDetail.Diameter.IsNullOrZero())
                        {
                            treeDetail.BasalArea = 0;
                            treeDetail.Density = 0;
                        }
                        else
                        {
                            treeDetail.BasalArea = Convert.ToSingle(Calculations.CircleAreaFromDiameter(treeDetail.Diameter.Value, 0.0001f) * multiplier * PlotWeight(treeDetail.Plot));
                            treeDetail.Density = Calculations.FixedRadiusDensity(PlotWeight(treeDetail.Plot), multiplier);
                        }
                    }
                }

                // This total is the base for each species' percentage. A group's percent is
                // computed only when its own sum is above zero, which makes this total above zero
                // as well.
                var totalBasalArea = treeDetails.Sum(x => x.BasalArea);
                // Age and height are averaged over known values only, so they are null for a
                // species with none. Diameter is a PlotWeight-weighted mean over trees with a
                // positive diameter: 10 at weight 1 and 20 at weight 2 gives 50/3, about 16.7. The
                // id comes from the group's first tree.
                treeDetails = treeDetails
                    .GroupBy(x => x.Species)
                    .Select(g => new LeadingSpeciesVm
                    {
                        Species = g.Key,
                        Age = g.Where(x => x.Age.HasValue).Average(x => x.Age),
                        Height = g.Where(x => x.Height.HasValue).Average(x => x.Height),
                        BasalArea = g.Sum(x => x.BasalArea) / PlotCount,
                        BasalAreaPercent = g.Sum(x => x.BasalArea) > 0 ? g.Sum(x => x.BasalArea) / totalBasalArea * 100 : 0,
                        Density = g.Sum(x => x.Density) / PlotCount,
                        Diameter = g.Sum(d => d.Diameter > 0 ? PlotWeight(d.Plot) : 0) > 0 ?
                            g.Sum(
                                d =>
                                    d.Diameter.HasValue ? d.Diameter.Value * PlotWeight(d.Plot) : (float?) null) /
                            g.Sum(d => d.Diameter > 0 ? PlotWeight(d.Plot) : 0) : 0,
                        IpcStemCount = g.Sum(x => x.IpcStemCount),
                        NorthStemCount = g.Sum(x => x.NorthStemCount),
                        EastStemCount = g.Sum(x => x.EastStemCount),
                        SouthStemCount = g.Sum(x => x.SouthStemCount),
                        WestStemCount = g.Sum(x => x.WestStemCount),
                        TreeMeasurementInstanceId = g.Any() ? g.First().TreeMeasurementInstanceId : Guid.Empty
                    }).ToIdSelfTrackingCollection();
            }

            treeDetails = SortTies(treeDetails);//sortTies

            // Basal area descending, with ties broken by larger mean diameter.
            treeDetails = treeDetails.OrderByDescending(x => x.BasalArea).ThenByDescending(b => b.Diameter).ToIdSelfTrackingCollection();

            // This receives the list already sorted, so the first five entries are the leaders.
            SaveTopFiveSpecies(treeDetails);

            var speciesPercents = string.Empty;
            {
                int count = 0;
                // Species at 1% or more are appended as the species followed by the rounded
                // percent and a space. Those under 1% are only counted: 60.4, 39.2 and 0.4 give
                // "SpA60 SpB39 " plus a count of 1.
                foreach (var x in treeDetails.OrderByDescending(x => x.BasalAreaPercent))
                {
                    if (x.BasalAreaPercent < 1)
                        count++;//under 1 percent
                    else
                        speciesPercents += x.Species + string.Format("{0:F0} ", x.BasalAreaPercent);
                }
                // The note is added only when at least one species fell under 1%, for example "(1
                // of 3 less than 1%)".
                SpeciesPercents = speciesPercents + (count < 1 ? string.Empty :
                    string.Format("({0:F0} of {1:F0} less than 1%)", count, treeDetails.Count));
            }

            // The sorted per-species collection is returned; it is empty when no plot cluster was
            // found.
            return treeDetails;
        }
    }
}
