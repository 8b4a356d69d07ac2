/*
 * Builds a list of per-quadrant sample trees and a species basal area summary for a site visit.
 * Calculate first gets a plot multiplier from the plot cluster. InitLeadingSppTreeList then turns
 * each qualifying plot tree into a LeadingSpeciesVm carrying its basal area, and species totals
 * and percentages are written back onto those entries. The species ranking is passed to
 * SaveTopFiveSpecies, and LeadingSpp, SecondSpp and OtherSpp1 to OtherSpp3 are matched against the
 * best dominant or codominant tree of each species in each of four quadrants. The matches go to
 * SortTies, which groups them by quadrant and calls InnerSortTies with that quadrant's tree
 * details; SpeciesPercents is set along the way.
 */
namespace SYDAFEN.Common.Processor.Tool.SampleTreeCalculator
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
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
    #endregion

    /// <summary>
    /// Calculator variant that rejects every tree as a valid sample tree and picks quadrant trees
    /// only within a fixed limiting distance.
    /// </summary>
    public class PspSampleTreeCalculator : SampleTreeCalculator
    {
        #region Constructors and Destructors

        public PspSampleTreeCalculator(IGlobal global, IDataGlobal dataGlobal, IDomainProcessor dp)
            : base(global, dataGlobal, dp)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns entries tagged L for the leading species, S for the second and O for the other
        /// species, each taken from the per-quadrant lists built in the loop below.
        /// </summary>
        public override IdSelfTrackingCollection<LeadingSpeciesVm> Calculate(SiteVisitSequence siteVisitSequence, string layer)
        {
            // Runs the base calculation before anything here reads _IpcPlotCluster or the species
            // fields.
            base.Calculate(siteVisitSequence, layer);

            var sppTreelist = new IdSelfTrackingCollection<LeadingSpeciesVm>();

            // The multiplier stays 0 when there is no plot cluster or none of radius, area, or
            // length and width is set; every basal area is then 0, every species percent falls to
            // 0, and SpeciesPercents holds only the "less than 1%" count.
            double multiplier = 0;
            if (_IpcPlotCluster != null)
            {
                if (!_IpcPlotCluster.PlotRadius.IsNullOrZero())
                {
                    var plotRadius = _IpcPlotCluster.PlotRadius;
                    // Radius takes precedence over area, and area takes precedence over length
                    // times width.
                    multiplier = Calculations.FixedPlotMultipleFromRadius(plotRadius);
                }
                else if (!_IpcPlotCluster.PlotArea.IsNullOrZero())
                {
                    var plotArea = _IpcPlotCluster.PlotArea;
                    multiplier = plotArea.Value;
                }
                else if (_IpcPlotCluster.PlotLength != null && _IpcPlotCluster.PlotWidth != null)
                {
                    // For example, a length of 20 and a width of 10 give a multiplier of 200.
                    multiplier = _IpcPlotCluster.PlotLength.Value * _IpcPlotCluster.PlotWidth.Value;
                }
            }

            // In the quadrant selection, only trees with a recorded distance strictly below this
            // value are eligible.
            const float DefaultPspLimitingDistance = 11.28f;
            var limitingDistance = DefaultPspLimitingDistance;

            var treeList = InitLeadingSppTreeList(siteVisitSequence, multiplier);

            // Summed over the trees' own basal areas, before the loop below overwrites them with
            // species totals.
            var totalBasalArea = treeList.Sum(x => x.BasalArea);

            // Produces one row per species, ordered by species code; the greater-than-zero guard
            // keeps a zero total from dividing by zero. For example, species X with 3.0 and Y with
            // 1.0 of a 4.0 total give 75 and 25.
            var speciesbasalareaPercents =
                (from a in treeList
                 group a by new { a.Species } into g
                 orderby g.Key.Species
                 select
                     new
                         {
                             Species = g.Key.Species,
                             BasalArea = g.Sum(x => x.BasalArea),
                             totalBasalArea,
                             TotalSpeciesBasalAreaPercent =
                                 g.Sum(x => x.BasalArea) > 0
                                     ? (g.Sum(x => x.BasalArea) / totalBasalArea) * 100
                                     : 0,
                             MaxDiameter = g.Max(d => d.Diameter)
                         }).ToList();

            // Each tree's BasalArea is replaced with its species total, so from here on BasalArea
            // on any entry means the species total, not the tree's own.
            foreach (var t in speciesbasalareaPercents)
            {
                foreach (var tl in treeList.Where(x => x.Species == t.Species))
                {
                    tl.BasalAreaPercent = t.TotalSpeciesBasalAreaPercent;
                    tl.BasalArea = t.BasalArea;
                }
            }

            // All trees of a species share one percent, so order within a species comes from crown
            // class rank and then tree number compared as text. GroupBy keeps that order, so each
            // group's first element is the top-ranked tree, and the groups come out with the
            // highest species share first.
            var topspecies =
                (from b in treeList
                 orderby
                     b.BasalAreaPercent descending,
                     b.BasalAreaPercent descending,
                     CrownClassOrder(b) descending,
                     b.Species,
                     b.TreeNumber,
                     b.Species
                 group b by b.Species
                     into g 
                     select
                         new LeadingSpeciesVm
                             {
                                 LeadingCode = string.Empty, 
                                 QuadrantLabel = g.Select(x => x.QuadrantLabel).FirstOrDefault(), 
                                 Species = g.Key, 
                                 Diameter = g.Select(x => x.Diameter).FirstOrDefault(), 
                                 BasalAreaPercent = g.Select(x => x.BasalAreaPercent).FirstOrDefault(), 
                                 BasalArea = g.Select(x => x.BasalArea).FirstOrDefault(), 
                                 CrownClass = g.Select(x => x.CrownClass).FirstOrDefault(), 
                                 IsDominant = g.Select(x => x.IsDominant).FirstOrDefault(), 
                                 IsCodominant = g.Select(x => x.IsCodominant).FirstOrDefault(), 
                                 TreeNumber = g.Select(x => x.TreeNumber).FirstOrDefault(), 
                                 Sector = g.Select(x => x.Sector).FirstOrDefault(), 
                                 TreeMeasurementInstanceId = g.Select(x => x.TreeMeasurementInstanceId).FirstOrDefault()
                             }).ToList();

            // Receives the full per-species ranking, not only five entries.
            SaveTopFiveSpecies(topspecies);

            // Makes four passes, one for each of the azimuths 89, 178, 267 and 356, each mapped to
            // a quadrant label.
            for (var j = 1; j < 5; j++)
            {
                var currentQuadrant = Calculations.QuadrantLabelFromAzimuth(89 * j);

                // Only dominant or codominant trees inside the limiting distance count. The
                // largest diameter comes first within each species, so each group yields that
                // species' biggest qualifying tree in the quadrant.
                var topquadspecies =
                    (from b in treeList
                     where b.QuadrantLabel == currentQuadrant && b.Distance != null &&
                           b.Distance.Value < limitingDistance && (b.IsDominant || b.IsCodominant)
                     orderby b.Diameter descending, CrownClassOrder(b) descending, b.Species, b.TreeNumber, b.Species
                     group b by b.Species
                     into g
                     select
                         new LeadingSpeciesVm
                             {
                                 LeadingCode = string.Empty,
                                 QuadrantLabel = g.Select(x => x.QuadrantLabel).FirstOrDefault(),
                                 Species = g.Key,
                                 Diameter = g.Select(x => x.Diameter).FirstOrDefault(),
                                 BasalAreaPercent = g.Select(x => x.BasalAreaPercent).FirstOrDefault(),
                                 BasalArea = g.Select(x => x.BasalArea).FirstOrDefault(),
                                 CrownClass = g.Select(x => x.CrownClass).FirstOrDefault(),
                                 IsDominant = g.Select(x => x.IsDominant).FirstOrDefault(),
                                 IsCodominant = g.Select(x => x.IsCodominant).FirstOrDefault(),
                                 TreeNumber = g.Select(x => x.TreeNumber).FirstOrDefault(),
                                 Sector = g.Select(x => x.Sector).FirstOrDefault(),
                                 TreeMeasurementInstanceId = g.Select(x => x.TreeMeasurementInstanceId).FirstOrDefault()
                             }).ToList();

                // A placeholder with an empty species marks "no match". Each block below starts
                // from a fresh placeholder so that a miss is not taken for the previous block's
                // match.
                var value = new LeadingSpeciesVm { Species = string.Empty };

                if (LeadingSpp != null)
                {
                    var sppDetail = topquadspecies.Where(x => x.Species == LeadingSpp.Species);
                    if (sppDetail != null && sppDetail.Any())
                    {
                        value = sppDetail.First();
                        // Sets the code on the object inside topquadspecies itself, which is the
                        // same instance added to the result.
                        value.LeadingCode = "L";
                    }

                    if (value.Species != string.Empty)
                    {
                        sppTreelist.Add(value);
                    }
                }

                if (SecondSpp != null)
                {
                    value = new LeadingSpeciesVm { Species = string.Empty };
                    var sppDetail = topquadspecies.Where(x => x.Species == SecondSpp.Species);
                    if (sppDetail != null && sppDetail.Any())
                    {
                        value = sppDetail.First();
                        value.LeadingCode = "S";
                    }

                    if (value.Species != string.Empty)
                    {
                        sppTreelist.Add(value);
                    }
                }

                if (OtherSpp1 != null)
                {
                    value = new LeadingSpeciesVm { Species = string.Empty };
                    // Other species must also satisfy IsCmiSampleTreeSpecies, which the leading
                    // and second species checks do not require.
                    var sppDetail = topquadspecies.Where(x => x.Species == OtherSpp1.Species && x.IsCmiSampleTreeSpecies);
                    if (sppDetail != null && sppDetail.Any())
                    {
                        value = sppDetail.First();
                        value.LeadingCode = "O";
                    }

                    if (value.Species != string.Empty)
                    {
                        sppTreelist.Add(value);
                    }
                }

                if (OtherSpp2 != null)
                {
                    value = new LeadingSpeciesVm { Species = string.Empty };
                    var sppDetail = topquadspecies.Where(x => x.Species == OtherSpp2.Species && x.IsCmiSampleTreeSpecies);
                    if (sppDetail != null && sppDetail.Any())
                    {
                        value = sppDetail.First();
                        value.LeadingCode = "O";
                    }

                    if (value.Species != string.Empty)
                    {
                        sppTreelist.Add(value);
                    }
                }

                if (OtherSpp3 != null)
                {
                    value = new LeadingSpeciesVm { Species = string.Empty };
                    var sppDetail = topquadspecies.Where(x => x.Species == OtherSpp3.Species && x.IsCmiSampleTreeSpecies);
                    if (sppDetail != null && sppDetail.Any())
                    {
                        value = sppDetail.First();
                        value.LeadingCode = "O";
                    }

                    if (value.Species != string.Empty)
                    {
                        sppTreelist.Add(value);
                    }
                }
            }

            var speciesPercents = string.Empty;

            var lessThanOnePercentCount = 0;

            // Iterates from the highest share down, so the string lists species in descending
            // percent.
            foreach (var percentSpecies in speciesbasalareaPercents.OrderByDescending(x => x.TotalSpeciesBasalAreaPercent))
            {
                if (percentSpecies.TotalSpeciesBasalAreaPercent < 1)
                {
                    lessThanOnePercentCount++;
                }
                else
                {
                    // Each species code and its rounded percent are joined with no space between
                    // them and a trailing space after, so shares of 62.4 and 37.2 for X and Y give
                    // "X62 Y37 ".
                    speciesPercents += percentSpecies.Species + string.Format("{0:F0} ", percentSpecies.TotalSpeciesBasalAreaPercent);
                }
            }

            // With a third species at 0.4%, the suffix becomes "(1 of 3 less than 1%)"; when no
            // species is under 1%, nothing is appended.
            SpeciesPercents = speciesPercents + (lessThanOnePercentCount < 1
                                                     ? string.Empty
                                                     : string.Format(
                                                         "({0:F0} of {1:F0} less than 1%)",
                                                         lessThanOnePercentCount,
                                                         speciesbasalareaPercents.Count));
            {
                // This is a deferred query, so it is enumerated again by the loop and by the
                // sector sort, each time over the same sppTreelist.
                var orderedTopSpecies =
                    sppTreelist.OrderBy(v => v.QuadrantLabel).ThenByDescending(v => v.BasalArea).
                        ThenBy(v => v.Species);

                foreach (var quad in orderedTopSpecies.Where(quad => !quad.IsCodominant && !quad.IsDominant))
                {
                    quad.TreeNumber = "n/a";
                    quad.CrownClass = "-";
                    quad.Diameter = null;
                }
                {
                    // OrderBy is stable, so sorting by Sector keeps the quadrant, basal area and
                    // species order among entries that share a sector.
                    var orderedLeadingSpecies = this.SortTies(orderedTopSpecies.OrderBy(s => s.Sector), true);

                    return orderedLeadingSpecies;
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns false for every tree in this calculator.
        /// </summary>
        public override bool CanBeValidSampleTree(TreeDetailVm tvm)
        {
            return false;
        }

        #region Methods

        /// <summary>
        ///   The sort ties.
        /// </summary>
        /// <param name = "leadingSpecies">
        ///   The leading species.
        /// </param>
        /// <param name = "bySector">
        ///   The by sector.
        /// </param>
        protected override IdSelfTrackingCollection<LeadingSpeciesVm> SortTies(
            IEnumerable<LeadingSpeciesVm> leadingSpecies, bool bySector)
        {
            var orderedLeadingSpecies = new IdSelfTrackingCollection<LeadingSpeciesVm>();
            // Tree details come from the shared global rather than from the site visit passed to
            // Calculate.
            var treeDetails = _Global.TreeDetails;

            if (bySector)
            {
                // A lookup keeps quadrants in the order they first appear in the input, so the
                // incoming quadrant order carries into the result.
                var orderQuadGrouped = leadingSpecies.ToLookup(ls => ls.QuadrantLabel);

                // Each quadrant's entries are tie-sorted only against that quadrant's tree
                // details, smallest diameter first and then by tree number, and appended to the
                // result.
                orderQuadGrouped.ForEach(
                    ls =>
                    orderedLeadingSpecies.AddRange(
                        InnerSortTies(
                            ls,
                            treeDetails.Where(td => td.Quadrant == ls.Key).OrderBy(td => td.Diameter).ThenBy(
                                td => td.Number))));
            }
            else
            {
                // Without sector grouping, all entries are tie-sorted together against every tree
                // detail, ordered by number.
                orderedLeadingSpecies =
                    InnerSortTies(leadingSpecies, treeDetails.OrderBy(td => td.Number));
            }

            return orderedLeadingSpecies;
        }

        /// <summary>
        /// Builds one entry per qualifying plot tree, holding its own basal area scaled by
        /// plotMultiple and by the plot weight of its measurement type. BasalAreaPercent starts at
        /// 0 and is filled in by Calculate.
        /// </summary>
        protected virtual IdSelfTrackingCollection<LeadingSpeciesVm> InitLeadingSppTreeList(
            SiteVisitSequence siteVisitSequence, double plotMultiple)
        {
            // want plot trees not site trees
            var currentShowSiteTrees = _Global.OnlyShowSiteTrees;
            // The flag is switched off so SiteVisitTreeDetails yields plot trees; the ToList below
            // runs the filter while the flag is still off, and the saved value is put back
            // afterwards.
            _Global.OnlyShowSiteTrees = false;
            const float Minimumdbhtreediameter = 4 /* cm */;

            const float Minimumheighttreeheight = 1.3f /* m */;

            // The limits are strict: a tree of exactly 4 cm or exactly 1.3 m is dropped, while a
            // missing diameter or height does not exclude a tree.
            var treesAtOrAboveMinimumFilter = _Global.SiteVisitTreeDetails(siteVisitSequence).Where(
                a =>
                a.IsInPlot && !a.IsResidual && a.IsLive && a.IsStanding
                && (a.Diameter == null || a.Diameter > Minimumdbhtreediameter)
                && (a.TotalHeight == null || a.TotalHeight > Minimumheighttreeheight)
                && a.AnomalyTreeCanBeLsc()).ToList();

            // return to current mode
            _Global.OnlyShowSiteTrees = currentShowSiteTrees;

            var treeList = new IdSelfTrackingCollection<LeadingSpeciesVm>();

            foreach (var t in treesAtOrAboveMinimumFilter)
            {
                // Dividing the diameter in cm by 200 gives the radius in m. For example, 30 cm
                // gives 0.15 m and a circle area of about 0.0707 before scaling. A missing or zero
                // diameter gives radius 0 and basal area 0.
                var radius =
                    !t.Diameter.IsNullOrZero() ? t.Diameter / 200f : 0f;
                var value = new LeadingSpeciesVm();
                value.LeadingCode = string.Empty;
                value.QuadrantLabel = t.Quadrant;
                // A missing sector defaults to 0, which puts it before any positive sector in
                // Calculate's sector sort.
                value.Sector = t.TaggingSectorNumber ?? 0;
                value.Species = t.Species;
                // A missing diameter is stored as 0.
                value.Diameter = t.Diameter ?? 0;
                value.Height = t.TotalHeight;
                value.CrownClass = t.CrownClass;
                value.BasalArea =
                    (float)(Calculations.CircleAreaFromRadius(radius) * plotMultiple * PlotWeight(t.PlotMeasurementType))
                         .Value;
                value.BasalAreaPercent = 0;
                value.TreeNumber = t.Number.ToString() ?? string.Empty;
                value.IsInPlot = t.IsInPlot;
                value.IsResidential = t.IsResidual;
                value.IsCodominant = t.IsCodominant;
                value.IsDominant = t.IsDominant;
                value.Distance = t.Distance;
                value.IsBroken = t.IsBrokenTop.IsYes();
                value.TreeMeasurementInstanceId = t.TreeMeasurementId.Value;

                treeList.Add(value);
            }

            return treeList;
        }

        #endregion
    }
}
