/*
 * Picks sample trees for each of four plot quadrants of a site visit and builds a text summary of
 * species basal-area percents. Calculate asks InitLeadingSppTreeList for one row per qualifying
 * tree, with that tree's basal area. It then totals the rows per species, ranks the species and
 * passes the ranking to SaveTopFiveSpecies. Next it walks quadrants one to four and picks, for
 * each ranked species, its largest dominant or codominant tree. MapSectorToLeadingCode turns the
 * eight tagging sectors into the four quadrant labels the rows carry, and the picks are ordered by
 * sector before SortTies.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.Processor.Tool.SampleTreeCalculator
{
    public class CmiSampleTreeCalculator : Tool.SampleTreeCalculator.SampleTreeCalculator
    {
        /// <summary>
        ///Creates a CMI sample tree calculator object.
        /// </summary>
        /// <param name="global">The Global instance.</param>
        /// <param name="dataGlobal">The DataGlobal instance.</param>
        /// <param name="dp">The DataProcessor instance.</param>
        public CmiSampleTreeCalculator(IGlobal global, IDataGlobal dataGlobal, IDomainProcessor dp) : base(global, dataGlobal, dp) { }

        /// <summary>
        /// Calculates the visit leading species.
        /// </summary>
        /// <param name="siteVisitSequence">The SiteVisitSequence instance.</param>
        /// <param name="layer">The autoGENERAL_EVENT_CWD_1, if for CWD layer, otherwise it's botanical layer by default.</param>
        /// <returns>IdSelfTrackingCollection of LeadingSpeciesVm</returns>
        public override IdSelfTrackingCollection<LeadingSpeciesVm> Calculate(SiteVisitSequence siteVisitSequence, string layer)
        {
            // The base call runs first, before any of the species fields below are read.
            base.Calculate(siteVisitSequence, layer);

            var leadingSpeciesVmList = new IdSelfTrackingCollection<LeadingSpeciesVm>();

            //Get Leading Species
            var plotMultiple = Calculations.FixedPlotMultipleFromRadius(11.28f);
            // The fixed-plot multiple from an 11.28 radius only applies to trees whose diameter is
            // above 9; smaller trees use a separate factor inside InitLeadingSppTreeList.
            var leadingSpeciesTreeRawList = InitLeadingSppTreeList(siteVisitSequence, plotMultiple);

            // A species' percent is only divided out when its own sum is positive, so zero totals
            // give 0 rather than a division. Example: species A trees summing to 3 and B to 1 give
            // a total of 4, so A gets 75 and B gets 25.
            var totalBasalArea = leadingSpeciesTreeRawList.Sum(x => x.BasalArea);

            var speciesSumList = leadingSpeciesTreeRawList.GroupBy(a => new {a.Species}).OrderBy(g => g.Key.Species)
                .Select(g => new
                {
                    Species = g.Key.Species,
                    TotalBasalArea = g.Sum(x => x.BasalArea),
                    TotalBasalAreaAllSpecies = totalBasalArea,
                    TotalSpeciesBasalAreaPercent = g.Sum(x => x.BasalArea) > 0
                        ? g.Sum(x => x.BasalArea) / totalBasalArea * 100
                        : 0,

                    Diameter = g.Max(d => d.Diameter)
                }).ToList();

            // Every tree row is overwritten with its species' total basal area and percent. Later
            // sorts by BasalAreaPercent therefore rank species, not single trees, and each
            // quadrant pick reports the species total. speciesSumList was already materialized, so
            // it keeps the values from before this change.
            foreach (var s in speciesSumList)
                leadingSpeciesTreeRawList.Where(x => x.Species == s.Species).ToList().ForEach(d =>
                    {
                        d.BasalAreaPercent = s.TotalSpeciesBasalAreaPercent;
                        d.BasalArea = s.TotalBasalArea;
                    });

            // GroupBy keeps the sorted order, so groups come out with the highest species percent
            // first. Each group's first row is its tree with the highest CrownClassOrder, with
            // ties broken by tree number compared as a string. That row supplies every field of
            // the species' entry.
            var dominantRawList = leadingSpeciesTreeRawList
                .OrderByDescending(b => b.BasalAreaPercent).ThenByDescending(b => b.BasalAreaPercent)
                .ThenByDescending(b => CrownClassOrder(b)).ThenBy(b => b.Species).ThenBy(b => b.TreeNumber).ThenBy(b => b.Species)
                .GroupBy(b => b.Species).Select(g => new LeadingSpeciesVm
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
                    TreeMeasurementInstanceId = g.Any() ? g.First().TreeMeasurementInstanceId : Guid.Empty
                }).ToList();

            // This ranking is handed over before the quadrant loop reads LeadingSpp, SecondSpp and
            // OtherSpp1 to OtherSpp3, so the two steps must stay in this order.
            SaveTopFiveSpecies(dominantRawList);

            var quadrant = 1;
            // Quadrant q covers sectors 2q-1 and 2q: q=1 takes sectors 1 and 2 (N/E) and q=4 takes
            // 7 and 8 (N/W). Rows with sector 0 fall in no quadrant.
            while (quadrant < 5)
            {
                // Only dominant or codominant trees qualify. Sorting by diameter, largest first,
                // before grouping makes each species' entry its largest tree in the quadrant.
                var quadrantResult = leadingSpeciesTreeRawList.Where(x => (x.Sector == 2 * quadrant || x.Sector == 2 * quadrant -1) && (x.IsDominant || x.IsCodominant))
                    .OrderByDescending(b => b.Diameter).ThenByDescending(b => CrownClassOrder(b)).ThenBy(b => b.Species).ThenBy(b => b.TreeNumber).ThenBy(b => b.Species)
                    .GroupBy(b => b.Species)
                    .Select(g => new LeadingSpeciesVm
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
                        TreeMeasurementInstanceId = g.Any() ? g.First().TreeMeasurementInstanceId : Guid.Empty
                    }).ToList();

                // An empty Species marks "not found", so nothing is added for a ranked species
                // with no qualifying tree in this quadrant. The leading and second species need no
                // further check. The three other species must also have IsCmiSampleTreeSpecies
                // set.
                var myPick = new LeadingSpeciesVm { Species = string.Empty };
                if (LeadingSpp != null)
                {
                    var l = quadrantResult.Where(x => x.Species == LeadingSpp.Species);
                    if (l != null && l.Any())
                    {
                        myPick = l.First();
                        // The picked row is an element of quadrantResult, so setting its code
                        // changes the object that gets added.
                        myPick.LeadingCode = "L";
                    }
                    if (myPick.Species != string.Empty) leadingSpeciesVmList.Add(myPick);
                }
                if (SecondSpp != null)
                {
                    myPick = new LeadingSpeciesVm { Species = string.Empty };
                    var s = quadrantResult.Where(x => x.Species == SecondSpp.Species);
                    if (s != null && s.Any())
                    {
                        myPick = s.First();
                        myPick.LeadingCode = "S";
                    }
                    if (myPick.Species != string.Empty) leadingSpeciesVmList.Add(myPick);
                }
                if (OtherSpp1 != null)
                {
                    myPick = new LeadingSpeciesVm { Species = string.Empty };
                    // Codes are L for leading, S for second and O for any of the three other
                    // species.
                    var o1 = quadrantResult.Where(x => x.Species == OtherSpp1.Species && x.IsCmiSampleTreeSpecies);
                    if (o1 != null && o1.Any())
                    {
                        myPick = o1.First();
                        myPick.LeadingCode = "O";
                    }
                    if (myPick.Species != string.Empty) leadingSpeciesVmList.Add(myPick);
                }
                if (OtherSpp2 != null)
                {
                    myPick = new LeadingSpeciesVm { Species = string.Empty };
                    var o2 = quadrantResult.Where(x => x.Species == OtherSpp2.Species && x.IsCmiSampleTreeSpecies);
                    if (o2 != null && o2.Any())
                    {
                        myPick = o2.First();
                        myPick.LeadingCode = "O";
                    }
                    if (myPick.Species != string.Empty) leadingSpeciesVmList.Add(myPick);
                }
                myPick = new LeadingSpeciesVm { Species = string.Empty };
                if (OtherSpp3 != null)
                {
                    var o3 = quadrantResult.Where(x => x.Species == OtherSpp3.Species && x.IsCmiSampleTreeSpecies);
                    if (o3 != null && o3.Any())
                    {
                        myPick = o3.First();
                        myPick.LeadingCode = "O";
                    }
                    if (myPick.Species != string.Empty) leadingSpeciesVmList.Add(myPick);
                }

                // Each quadrant can add up to five rows, one per ranked species found in it.
                quadrant++;
            }

            var percentDisplay = string.Empty;
            int lessThanOnePercentCount = 0;
            // Each species at or above 1% adds its code and rounded percent. Species under 1% are
            // only counted. Example: A 75, B 24.6 and C 0.4 give "A75 B25 (1 of 3 less than 1%)".
            foreach (var f in speciesSumList.OrderByDescending(x => x.TotalSpeciesBasalAreaPercent))
            {
                if (f.TotalSpeciesBasalAreaPercent < 1.0) { lessThanOnePercentCount++; }
                else percentDisplay += f.Species + string.Format("{0:F0} ", f.TotalSpeciesBasalAreaPercent);
            }
            SpeciesPercents = percentDisplay + (lessThanOnePercentCount < 1 ? string.Empty : string.Format("({0:F0} of {1:F0} less than 1%)", lessThanOnePercentCount, speciesSumList.Count));

            // Quadrant labels sort as strings, then rows sort by larger basal area, then by
            // species. The stable sort by Sector before SortTies keeps this order within each
            // sector.
            var orderedLSList = leadingSpeciesVmList.OrderBy(v => v.QuadrantLabel).ThenByDescending(v => v.BasalArea).ThenBy(v => v.Species);

            // LeadingSpeciesVm rows are objects, so these changes reach the rows that are
            // returned.
            foreach (var p in orderedLSList)
            {
                if (!p.IsCodominant && !p.IsDominant)
                {
                    //If any of the quad trees didn't make the cut. Set these to null to hide them in the UI
                    p.TreeNumber = "n/a";
                    p.CrownClass = "-";
                    p.Diameter = null;
                }

            }
            return SortTies(orderedLSList.OrderBy(s => s.Sector), true);
        }

        /// <summary>
        /// Maps a sector to its corresponding leading code representing clockwise quadrants.
        /// </summary>
        /// <param name="sector">The sector.</param>
        /// <returns>A string representing the quadrant label (N/E, S/E, S/W, N/W).</returns>
        protected string MapSectorToLeadingCode(int? sector)
        {
            // Sectors pair into clockwise quadrants, 1-2, 3-4, 5-6 and 7-8. Null or any other
            // value gives an empty label.
            switch (sector)
            {
                case 1:
                case 2: return "N/E";
                case 3:
                case 4: return "S/E";
                case 5:
                case 6: return "S/W";
                case 7:
                case 8: return "N/W";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Computes tag/basal area values and returns a list of LeadingSpeciesVm for tracking.
        /// </summary>
        /// <param name="siteVisitSequence">The SiteVisitSequence instance.</param>
        /// <param name="plotMultiple">Plot Multiple is used for tree basalarea by dbh for fixed or variable plot.</param>
        /// <returns>List of LeadingSpeciesVm</returns>
        protected virtual IdSelfTrackingCollection<LeadingSpeciesVm> InitLeadingSppTreeList(SiteVisitSequence siteVisitSequence, double plotMultiple)
        {

            // OnlyShowSiteTrees is switched off so the details query returns every tree of the
            // visit, then set back. ToList forces the lazy filter to run while the flag is still
            // off.
            var tempValue = _Global.OnlyShowSiteTrees;
            _Global.OnlyShowSiteTrees = false;
            // Keeps in-plot, non-residual, live, standing trees. The tree's diameter must be
            // missing or above 4, its height missing or above 1.3, and AnomalyTreeCanBeLsc must
            // allow it.
            var treeInPlotRawList = _Global.SiteVisitTreeDetails(siteVisitSequence)
              .Where(a => a.IsInPlot &&
                          !a.IsResidual &&
                          a.IsLive &&
                          a.IsStanding &&
                          (a.Diameter == null || a.Diameter > 4) &&
                          (a.TotalHeight == null || a.TotalHeight > 1.3f) &&
                          a.AnomalyTreeCanBeLsc())
              .ToList();
            _Global.OnlyShowSiteTrees = tempValue;

            // Factor for trees with diameter of 9 or less, used in place of the plot multiple.
            var calculateBasalArea = 100.0;

            var trackingList = new IdSelfTrackingCollection<LeadingSpeciesVm>();
            foreach (var a in treeInPlotRawList)
            {
                // Radius is diameter divided by 200, so a diameter of 30 gives 0.15. A missing or
                // zero diameter gives radius 0 and so a basal area of 0.
                var effectiveTreeRadius = a.Diameter.IsNullOrZero() ? 0 : a.Diameter / 200f;

                // Sector and Diameter fall back to 0 when missing. A sector of 0 maps to an empty
                // quadrant label.
                var leadingSpeciesVmModel = new LeadingSpeciesVm
                {
                    LeadingCode = string.Empty,
                    QuadrantLabel = MapSectorToLeadingCode(a.TaggingSectorNumber),
                    Sector = a.TaggingSectorNumber ?? 0,
                    Species = a.Species,
                    Diameter = a.Diameter ?? 0,
                    Height = a.TotalHeight,
                    CrownClass = a.CrownClass,
                    //Compute BasalArea
                    BasalArea = (float)(
                           Calculations.CircleAreaFromRadius(effectiveTreeRadius) *
                                (a.Diameter > 9f ? plotMultiple : calculateBasalArea)
                        * this.PlotWeight(a.PlotMeasurementType)),
                    BasalAreaPercent = 0f,
                    TreeNumber = a.Number.ToString() ?? string.Empty,
                    IsCodominant = a.IsCodominant,
                    IsDominant = a.IsDominant,
                    IsHighIntermediate = a.IsHighIntermediate,
                    IsBroken = a.IsBrokenTop.IsYes(),
                    TreeMeasurementInstanceId = a.Id
                };
                trackingList.Add(leadingSpeciesVmModel);
            }

            return trackingList;
        }

    }

}
