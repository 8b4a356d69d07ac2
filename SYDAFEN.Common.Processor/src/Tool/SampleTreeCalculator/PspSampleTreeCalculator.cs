/*
 * Picks PSP sample-tree candidates for a site visit. Each qualifying live, standing, in-plot tree
 * gets a basal area scaled by plot size and plot weight, and per-species totals then rank the
 * species. Then, for each of four quadrants, the best dominant or codominant tree within 11.28 of
 * plot centre is chosen for the leading, second and other species. Calculate drives the whole
 * pass, using InitLeadingSppTreeList for the per-tree rows and SortTies for the final ordering,
 * and also builds the SpeciesPercents summary string. The base Calculate runs first, and the
 * ranking is handed to SaveTopFiveSpecies before the quadrant loop reads LeadingSpp, SecondSpp and
 * OtherSpp1 to OtherSpp3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Tool.SampleTreeCalculator
{
    /// <summary>
    /// PSP variant of the sample tree calculator: it overrides Calculate, SortTies and
    /// CanBeValidSampleTree and adds an overridable builder for the per-tree rows.
    /// </summary>
    public class PspSampleTreeCalculator : SampleTreeCalculator
    {
        #region Constructors

        public PspSampleTreeCalculator(IGlobal global, SYDAFEN.Common.Domain.Core.IDataGlobal dataGlobal, IDomainProcessor dp)
            : base(global, dataGlobal, dp)
        {
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Returns the matched trees, each tagged L, S or O in LeadingCode, with at most one row
        /// per species role per quadrant, ordered through SortTies; as a side effect it sets
        /// SpeciesPercents.
        /// </summary>
        public override IdSelfTrackingCollection<LeadingSpeciesVm> Calculate(SiteVisitSequence siteVisitSequence, string layer)
        {
            // The base pass runs first; _IpcPlotCluster and _Global used below are inherited from
            // the base class.
            base.Calculate(siteVisitSequence, layer);

            var retSppList = new IdSelfTrackingCollection<LeadingSpeciesVm>();

            // The plot multiple falls back from radius to area to length times width. If the
            // cluster is null or none of these is set, it stays 0, every tree's basal area becomes
            // 0, and every species then reports 0 percent.
            double plotMultiple = 0.0;
            if (_IpcPlotCluster != null)
            {
                //PSP should always by plot area, if not found then figure out how it should be calculated
                if (!_IpcPlotCluster.PlotRadius.IsNullOrZero())
                {
                    plotMultiple = Calculations.FixedPlotMultipleFromRadius(_IpcPlotCluster.PlotRadius);
                }
                else if (!_IpcPlotCluster.PlotArea.IsNullOrZero())
                {
                    plotMultiple = (double)_IpcPlotCluster.PlotArea;
                }
                else if (_IpcPlotCluster.PlotLength != null && _IpcPlotCluster.PlotWidth != null)
                {
                    // Length and width are multiplied as floats, then widened to double.
                    plotMultiple = (float)_IpcPlotCluster.PlotLength * (float)_IpcPlotCluster.PlotWidth;
                }
            }
            // Quadrant candidates must lie strictly closer than this distance; trees with no
            // distance are excluded.
            float limitingDistance = 11.28f;

            var allLeadingSpeciesList = InitLeadingSppTreeList(siteVisitSequence, plotMultiple);
            // Example: trees with basal areas 0.4, 0.3 and 0.3 total 1.0, so a species holding the
            // first two gets 70 percent.
            var totalBasalArea = allLeadingSpeciesList.Sum(x => x.BasalArea);
            // One row per species, in species order. The percent guard keeps a stand with zero
            // total from dividing by zero, because a positive species sum implies a positive
            // total.
            var allFilteredLeadingSpeciesList = allLeadingSpeciesList.GroupBy(a => new {a.Species})
                .OrderBy(g => g.Key.Species).Select(g => new {g.Key.Species, //Bas Area - $I=SUM(C26:C37)
                    SpeciesBasalArea = g.Sum(x => x.BasalArea), //Bas Area Ratio - I=H26/$J$13
                    SpeciesTotalBasalArea = totalBasalArea,
                    SpeciesBasalAreaPercent = g.Sum(x => x.BasalArea) > 0
                        ? g.Sum(x => x.BasalArea) / totalBasalArea * 100
                        : 0,
                    MaxDiameter = g.Max(d => d.Diameter)
                }).ToList();

            //iterate through the list and refresh the species basal area percent 
            foreach (var leadingSpecies in allFilteredLeadingSpeciesList)
            {
                // Every tree row is overwritten with its species totals, so from here on BasalArea
                // and BasalAreaPercent on a tree mean the species figures, which the ranking and
                // the final sort rely on.
                foreach (var spp in allLeadingSpeciesList.Where(x => x.Species == leadingSpecies.Species))
                {
                    spp.BasalAreaPercent = leadingSpecies.SpeciesBasalAreaPercent;
                    spp.BasalArea = leadingSpecies.SpeciesBasalArea;
                }
            }

            //Get top 5 species
            var leadingSpeciesList = allLeadingSpeciesList
                .OrderByDescending(b => b.BasalAreaPercent) //SUMIF(J2:J35,W2,I2:I35)
                .ThenByDescending(b => b.BasalAreaPercent)
                //IF(V3=$X$2,0,IF(V3=$X$3,1,IF(V3=$X$4,2,IF(V3=$X$5,3,IF(V3=$X$6,4,IF(V3=$X$7,5,IF(V3=$X$8,6,IF(V3=$X$9,7,IF(V3=$X$10,8,IF(V3=$X$11,9,IF(V3=$X$12,10,IF(V3=$X$13,11))))))))))))
                .ThenByDescending(b => CrownClassOrder(b))//Crown code order
                .ThenBy(b => b.Species) //Species codes order
                .ThenBy(b => b.TreeNumber) //PspTreeNumber order
                .GroupBy(b => b.Species).Select(g => new LeadingSpeciesVm
                {
                    LeadingCode = string.Empty, QuadrantLabel = g.Select(x => x.QuadrantLabel).FirstOrDefault(),
                    Species = g.Key, Diameter = g.Select(x => x.Diameter).FirstOrDefault(),
                    BasalAreaPercent = g.Select(x => x.BasalAreaPercent).FirstOrDefault(),
                    BasalArea = g.Select(x => x.BasalArea).FirstOrDefault(),
                    CrownClass = g.Select(x => x.CrownClass).FirstOrDefault(), IsDominant = g.Select(x => x.IsDominant).FirstOrDefault(),
                    IsCodominant = g.Select(x => x.IsCodominant).FirstOrDefault(), TreeNumber = g.Select(x => x.TreeNumber).FirstOrDefault(),
                    Sector = g.Select(x => x.Sector).FirstOrDefault(), 
                    TreeMeasurementInstanceId = g.Select(x => x.TreeMeasurementInstanceId).FirstOrDefault()
                }).ToList();

            // leadingSpeciesList has one row per species, ordered by species percent, then crown
            // class order, species and tree number. GroupBy keeps first-seen order, so each row
            // copies the top-sorted tree of its species; this ranking is what is saved here.
            SaveTopFiveSpecies(leadingSpeciesList);

            //Get top species by quad
            for (int i = 1; i < 5; i++)
            {
                // Passes 1 to 4 use azimuths 89, 178, 267 and 356, one degree short of each
                // multiple of 90, to get one quadrant label per pass.
                var currentQuadrant = Calculations.QuadrantLabelFromAzimuth(89 * i);
                // Only dominant or codominant trees in this quadrant and inside the limiting
                // distance count. The largest diameter wins each species, with crown class order,
                // species and tree number breaking ties.
                var quadSppList = allLeadingSpeciesList
                    .Where(x => x.QuadrantLabel == currentQuadrant && x.Distance != null && x.Distance < limitingDistance &&
                                (x.IsDominant || x.IsCodominant))
                    .OrderByDescending(b => b.Diameter)
                    //IF(V3=$X$2,0,IF(V3=$X$3,1,IF(V3=$X$4,2,IF(V3=$X$5,3,IF(V3=$X$6,4,IF(V3=$X$7,5,IF(V3=$X$8,6,IF(V3=$X$9,7,IF(V3=$X$10,8,IF(V3=$X$11,9,IF(V3=$X$12,10,IF(V3=$X$13,11))))))))))))
                    .ThenByDescending(b => CrownClassOrder(b))//Crown code order
                    .ThenBy(b => b.Species) //Species codes order
                    .ThenBy(b => b.TreeNumber) //PspTreeNumber order
                    .GroupBy(b => b.Species).Select(g =>
                        new LeadingSpeciesVm
                        {
                            LeadingCode = string.Empty, QuadrantLabel = g.Select(x => x.QuadrantLabel).FirstOrDefault(),
                            Species = g.Key, Diameter = g.Select(x => x.Diameter).FirstOrDefault(),
                            BasalAreaPercent = g.Select(x => x.BasalAreaPercent).FirstOrDefault(),
                            BasalArea = g.Select(x => x.BasalArea).FirstOrDefault(), CrownClass = g.Select(x => x.CrownClass).FirstOrDefault(),
                            IsDominant = g.Select(x => x.IsDominant).FirstOrDefault(), IsCodominant = g.Select(x => x.IsCodominant).FirstOrDefault(),
                            TreeNumber = g.Select(x => x.TreeNumber).FirstOrDefault(), Sector = g.Select(x => x.Sector).FirstOrDefault(),
                            TreeMeasurementInstanceId = g.Select(x => x.TreeMeasurementInstanceId).FirstOrDefault()
                        }).ToList();

                // An empty Species marks no match, and the row is added only when a tree of the
                // wanted species was found. The L, S and O codes are written onto the object taken
                // from quadSppList itself.
                var spp = new LeadingSpeciesVm {Species = string.Empty};

                if (LeadingSpp != null)
                {
                    var sppDetail = quadSppList.Where(x => x.Species == LeadingSpp.Species);
                    if (sppDetail != null && sppDetail.Any())
                    {
                        spp = sppDetail.First();
                        spp.LeadingCode = "L";
                    }

                    if (spp.Species != string.Empty)
                        retSppList.Add(spp);
                }

                if (SecondSpp != null)
                {
                    spp = new LeadingSpeciesVm {Species = string.Empty};
                    var sppDetail = quadSppList.Where(x => x.Species == SecondSpp.Species);

                    if (sppDetail != null && sppDetail.Any())
                    {
                        spp = sppDetail.First();
                        spp.LeadingCode = "S";
                    }

                    if (spp.Species != string.Empty)
                        retSppList.Add(spp);
                }


                // Unlike the leading and second species, the three other species also need
                // IsCmiSampleTreeSpecies on the candidate, and all three share the code O.
                if (OtherSpp1 != null)
                {
                    spp = new LeadingSpeciesVm {Species = string.Empty};
                    var sppDetail = quadSppList.Where(x => x.Species == OtherSpp1.Species && x.IsCmiSampleTreeSpecies);

                    if (sppDetail != null && sppDetail.Any())
                    {
                        spp = sppDetail.First();
                        spp.LeadingCode = "O";
                    }

                    if (spp.Species != string.Empty)
                        retSppList.Add(spp);
                }

                if (OtherSpp2 != null)
                {
                    spp = new LeadingSpeciesVm {Species = string.Empty};
                    var sppDetail = quadSppList.Where(x => x.Species == OtherSpp2.Species && x.IsCmiSampleTreeSpecies);

                    if (sppDetail != null && sppDetail.Any())
                    {
                        spp = sppDetail.First();
                        spp.LeadingCode = "O";
                    }

                    if (spp.Species != string.Empty)
                        retSppList.Add(spp);
                }

                if (OtherSpp3 != null)
                {
                    spp = new LeadingSpeciesVm {Species = string.Empty};
                    var sppDetail = quadSppList.Where(x => x.Species == OtherSpp3.Species && x.IsCmiSampleTreeSpecies);
                    if (sppDetail != null && sppDetail.Any())
                    {
                        spp = sppDetail.First();
                        spp.LeadingCode = "O";
                    }

                    if (spp.Species != string.Empty)
                        retSppList.Add(spp);
                }
            }

            var singleSppStr = string.Empty;

            var removedSpp = 0;
            // SpeciesPercents lists species in descending percent order. Species at 1 percent or
            // more appear as code plus rounded percent; the rest are only counted. Example: 62.4,
            // 37.1 and 0.5 give A62 B37 (1 of 3 less than 1%).
            foreach (var leadingSpecies in allFilteredLeadingSpeciesList.OrderByDescending(x => x.SpeciesBasalAreaPercent))
            {
                if (leadingSpecies.SpeciesBasalAreaPercent < 1)
                {
                    removedSpp++;
                }
                else
                {
                    singleSppStr += leadingSpecies.Species + string.Format("{0:F0} ", leadingSpecies.SpeciesBasalAreaPercent);
                }
            }

            // The bracketed note is appended only when at least one species fell under 1 percent,
            // and its second number is the count of all species.
            SpeciesPercents = singleSppStr + (removedSpp < 1
                ? string.Empty
                : string.Format("({0:F0} of {1:F0} less than 1%)", removedSpp, allFilteredLeadingSpeciesList.Count));

            // finalSpecies is a deferred query, so it is sorted again on each enumeration: by
            // quadrant label, then species basal area descending, then species.
            var finalSpecies = retSppList.OrderBy(v => v.QuadrantLabel)
                .ThenByDescending(v => v.BasalArea).ThenBy(v => v.Species);

            foreach (var leadingSpecies in finalSpecies)
            {
                if (!leadingSpecies.IsCodominant && !leadingSpecies.IsDominant)
                {
                    leadingSpecies.TreeNumber = "n/a";
                    leadingSpecies.CrownClass = "-";
                    leadingSpecies.Diameter = null;
                }
            }

            // OrderBy is stable, so sorting by sector keeps the quadrant, basal area and species
            // order within each sector before SortTies regroups by quadrant.
            return SortTies(finalSpecies.OrderBy(s => s.Sector), true);
        }

        /// <summary>
        /// Always false: the PSP selection in Calculate does not use the sample tree indicator.
        /// </summary>
        public override bool CanBeValidSampleTree(TreeDetailVm tvm)
        {
            //for psp, we do not use the sampleTreeIndicator to calculate
            return false;
        }

        /// <summary>
        /// With bySector true, entries are grouped by quadrant label in first-seen order. Each
        /// group goes to InnerSortTies with that quadrant's tree details, ordered by diameter then
        /// number, and the results are appended group by group. Otherwise all entries go in one
        /// call with all tree details ordered by number.
        /// </summary>
        protected override IdSelfTrackingCollection<LeadingSpeciesVm> SortTies(IEnumerable<LeadingSpeciesVm> leadingSpecies, bool bySector)
        {
            IdSelfTrackingCollection<LeadingSpeciesVm> orderedLeadingSpecies = new IdSelfTrackingCollection<LeadingSpeciesVm>();
            // Reads _Global.TreeDetails, not the site-visit list that InitLeadingSppTreeList uses.
            var treeDetails = _Global.TreeDetails;

            if (bySector)
            {
                leadingSpecies.ToLookup(ls => ls.QuadrantLabel)
                    .ForEach(ls => orderedLeadingSpecies.AddRange
                    (
                        InnerSortTies(ls, treeDetails.Where(td => td.Quadrant == ls.Key).OrderBy(td => td.Diameter).ThenBy(td => td.Number))
                    ));
            }
            else
                orderedLeadingSpecies = InnerSortTies(leadingSpecies, treeDetails.OrderBy(td => td.Number));
            return orderedLeadingSpecies;
        }

        /// <summary>
        /// Builds one unranked row per qualifying tree, with LeadingCode empty and BasalAreaPercent
        /// 0, for Calculate to aggregate; it is virtual so a subclass can change the tree
        /// selection.
        /// </summary>
        protected virtual IdSelfTrackingCollection<LeadingSpeciesVm> InitLeadingSppTreeList(SiteVisitSequence siteVisitSequence, double plotMultiple)
        {
            // OnlyShowSiteTrees is cleared only around the query and restored afterwards, so the
            // caller's setting is kept.
            var tempShowSiteTree = _Global.OnlyShowSiteTrees;
            _Global.OnlyShowSiteTrees = false;

            // ToList runs the query before the flag is restored; a deferred Where would be
            // evaluated later under the restored flag. Trees must be in plot, non-residual, live
            // and standing. A missing diameter or height passes, but a present one must exceed 4
            // or 1.3.
            var allTrees = _Global.SiteVisitTreeDetails(siteVisitSequence).Where(a => a.IsInPlot && !a.IsResidual && a.IsLive && a.IsStanding &&
                    (!a.Diameter.HasValue || a.Diameter > 4) && (!a.TotalHeight.HasValue || a.TotalHeight > 1.3f) && a.AnomalyTreeCanBeLsc())
                .ToList(); //No residuals or dead

            _Global.OnlyShowSiteTrees = tempShowSiteTree;

            var spplist = new IdSelfTrackingCollection<LeadingSpeciesVm>();

            foreach (var treeDetailViewModel in allTrees)
            {
                // tAbove is the radius, taken as diameter over 200, and is 0 for a missing or zero
                // diameter, which gives zero basal area. Example: diameter 30 gives 0.15 and a
                // circle area of about 0.0707, which is then scaled by plotMultiple and the plot
                // weight.
                var tAbove = treeDetailViewModel.Diameter.IsNullOrZero() ? 0 : treeDetailViewModel.Diameter / 200f;
                // A null sector or diameter becomes 0. TreeMeasurementId must have a value,
                // because .Value throws InvalidOperationException when it is null.
                var spp = new LeadingSpeciesVm
                {
                    LeadingCode = string.Empty,
                    QuadrantLabel = treeDetailViewModel.Quadrant,
                    Sector = treeDetailViewModel.TaggingSectorNumber ?? 0,
                    Species = treeDetailViewModel.Species,
                    Diameter = treeDetailViewModel.Diameter ?? 0,
                    Height = treeDetailViewModel.TotalHeight,
                    CrownClass = treeDetailViewModel.CrownClass,
                    BasalArea = (float) (Calculations
                                .CircleAreaFromRadius(tAbove) * //find track basal area at 4.5ft, use diameter 200, R = D/200
                            plotMultiple * //determine basal area
                            PlotWeight(treeDetailViewModel.PlotMeasurementType)), //multiply by plot weight
                    BasalAreaPercent = 0,
                    TreeNumber = treeDetailViewModel.Number.ToString() ?? string.Empty,
                    IsInPlot = treeDetailViewModel.IsInPlot,
                    IsResidential = treeDetailViewModel.IsResidual,
                    IsCodominant = treeDetailViewModel.IsCodominant,
                    IsDominant = treeDetailViewModel.IsDominant,
                    Distance = treeDetailViewModel.Distance,
                    IsBroken = treeDetailViewModel.IsBrokenTop.IsYes(),
                    TreeMeasurementInstanceId = treeDetailViewModel.TreeMeasurementId.Value
                };
                spplist.Add(spp);
            }
            return spplist;
        }

        #endregion
    }
}
