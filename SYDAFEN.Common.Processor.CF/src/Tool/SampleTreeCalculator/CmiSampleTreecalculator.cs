/*
 * Builds leading-species rows for a CMI sample-tree plot from the trees of one site visit.
 * InitLeadingSppTreeList turns each qualifying in-plot tree into a LeadingSpeciesVm with its own
 * basal area and a compass quadrant label. Calculate replaces each tree's basal area with its
 * species total and percent, then keeps one representative tree per species. Quadrant by quadrant,
 * it tags the dominant or codominant representatives matching LeadingSpp, SecondSpp or OtherSpp1
 * to OtherSpp3 with L, S or O. It also calls SaveTopFiveSpecies before that pass and fills
 * SpeciesPercents with a basal-area summary.
 */
#region

using System;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

#endregion

namespace SYDAFEN.Common.Processor.Tool.SampleTreeCalculator
{
    /// <summary>
    /// Overrides Calculate from SampleTreeCalculator and exposes the per-tree list builder as a
    /// virtual method that derived types can replace.
    /// </summary>
    public class CmiSampleTreeCalculator : SampleTreeCalculator
    {
        #region Constructors and Destructors

        public CmiSampleTreeCalculator(Data.IGlobal global, Domain.Core.IDataGlobal dataGlobal, Core.IDomainProcessor dp)
            : base(global, dataGlobal, dp)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Returns only rows whose species matched one of the leading, second or other species for
        /// their quadrant. They are ordered by sector and then passed through SortTies.
        /// </summary>
        public override IdSelfTrackingCollection<LeadingSpeciesVm> Calculate(SiteVisitSequence siteVisitSequence,
                                                                             string layer)
        {
            base.Calculate(siteVisitSequence, layer);

            var leadingSpeciesVmList = new IdSelfTrackingCollection<LeadingSpeciesVm>();
            // Multiplier for the 11.28-radius plot; InitLeadingSppTreeList applies it only to
            // trees whose diameter exceeds 9.
            var plotMultiple = Calculations.FixedPlotMultipleFromRadius(11.28f);

            var lsSppTrees = this.InitLeadingSppTreeList(siteVisitSequence, plotMultiple);

            // Denominator for every species percent. It is zero when no tree qualifies or all
            // diameters are null or zero, and then every percent is set to 0 instead of dividing.
            var totalBasalArea = lsSppTrees.Sum(x => x.BasalArea);

            // Groups are sorted by species code. Example: species A trees summing 3.0 and B trees
            // summing 1.0 give a total of 4.0, so A gets 75 and B gets 25.
            var groupedSppList = lsSppTrees.GroupBy(a => new { a.Species }).OrderBy(g => g.Key.Species).Select(
                g => new
                         {
                             g.Key.Species,
                             TotalSpeciesBaselArea = g.Sum(x => x.BasalArea),
                             TotalBasalArea = totalBasalArea,
                             TotalSpeciesBasalAreaPercent = totalBasalArea > 0
                                                                ? g.Sum(x => x.BasalArea) / totalBasalArea * 100f
                                                                : 0f,
                             MaxDiameter = g.Max(d => d.Diameter)
                         }).ToList();

            // Overwrites every tree's own basal area and percent with its species totals, so the
            // later sorts and the returned rows show species-level figures.
            foreach (var t in groupedSppList)
            {
                // Copies the loop variable so the Where lambda reads this iteration's species.
                var t2 = t;
                foreach (var s in
                    lsSppTrees.Where(x => x.Species == t2.Species))
                {
                    s.BasalAreaPercent = t2.TotalSpeciesBasalAreaPercent;
                    s.BasalArea = t2.TotalSpeciesBaselArea;
                }
            }

            // Select only the first tree occurrence of each species 
            // Order is crucial; it must be identical to the FSVS YoungStandInfo table sort order
            var firstTreeForEachSpecies = lsSppTrees.OrderByDescending(b => b.BasalAreaPercent).ThenByDescending(
                b => b.BasalAreaPercent).ThenByDescending(b => CrownClassOrder(b)).ThenBy(b => b.Species).ThenBy(
                    b => b.TreeNumber).ThenBy(b => b.Species).GroupBy(g => g.Species).Select(g => new LeadingSpeciesVm
                    {
                        LeadingCode = string.Empty, // Hardcoded so treatment can test whether leading spp data come from CP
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

            // Save the top five species as string values for later reference
            // They must be calculated before the observations are winnowed and sector asignments deleted
            SaveTopFiveSpecies(firstTreeForEachSpecies);

            // Split the first-per-species trees up by dominance status and assign leading spp codes.
            for (var quadrant = 1; quadrant < 5; quadrant++)
            {
                // firstTreeForEachSpecies holds one tree per species: the first after sorting by
                // species percent descending, CrownClassOrder descending, then species and tree
                // number as strings. So each species can appear in at most the one quadrant
                // holding that tree's sector.
                var quadrant1 = quadrant;
                // Quadrant q takes sectors 2q-1 and 2q, for example sectors 1 and 2 when q is 1,
                // matching the N/E label. Trees with sector 0 never qualify. Each species group
                // has a single tree here, so the projection yields fresh copies of those trees.
                var nlist = firstTreeForEachSpecies.Where(x => (x.Sector == 2 * quadrant1 || x.Sector == 2 * quadrant1 - 1) && (x.IsDominant || x.IsCodominant)).OrderByDescending(b => b.Diameter).ThenByDescending(b => CrownClassOrder(b)).ThenBy(b => b.Species).ThenBy(
                    b => b.TreeNumber).ThenBy(b => b.Species).GroupBy(
                        g => g.Species).Select(
                            g => new LeadingSpeciesVm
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
                                         TreeMeasurementInstanceId =
                                             g.Any() ? g.First().TreeMeasurementInstanceId : Guid.Empty
                                     }).ToList();

                // An empty species marks that no match was found, and such placeholders are never
                // added.
                var ls = new LeadingSpeciesVm { Species = string.Empty };

                // The leading species matches on species alone, with no CMI sample-tree check.
                if (LeadingSpp != null)
                {
                    var lspObjSpp = nlist.Where(x => x.Species == LeadingSpp.Species);
                    if (lspObjSpp != null && lspObjSpp.Any())
                    {
                        ls = lspObjSpp.First();
                        // The code is set on the object taken from nlist, so the item added to
                        // leadingSpeciesVmList carries it.
                        ls.LeadingCode = "L";
                    }

                    if (ls.Species != string.Empty)
                        leadingSpeciesVmList.Add(ls);
                }

                // A fresh placeholder is needed so an unmatched second species does not re-add the
                // leading row.
                if (SecondSpp != null)
                {
                    ls = new LeadingSpeciesVm { Species = string.Empty };

                    var lspObjSsp = nlist.Where(x => x.Species == SecondSpp.Species);
                    if (lspObjSsp != null && lspObjSsp.Any())
                    {
                        ls = lspObjSsp.First();
                        ls.LeadingCode = "S";
                    }

                    if (ls.Species != string.Empty)
                        leadingSpeciesVmList.Add(ls);
                }

                // The "O" codes additionally require IsCmiSampleTreeSpecies on the matched row.
                if (OtherSpp1 != null)
                {
                    ls = new LeadingSpeciesVm { Species = string.Empty };

                    var lspObjOsp1 = nlist.Where(x => x.Species == OtherSpp1.Species && x.IsCmiSampleTreeSpecies);
                    if (lspObjOsp1 != null && lspObjOsp1.Any())
                    {
                        ls = lspObjOsp1.First();
                        ls.LeadingCode = "O";
                    }

                    if (ls.Species != string.Empty)
                        leadingSpeciesVmList.Add(ls);
                }

                if (OtherSpp2 != null)
                {
                    ls = new LeadingSpeciesVm { Species = string.Empty };

                    var lspObjOsp2 = nlist.Where(x => x.Species == OtherSpp2.Species && x.IsCmiSampleTreeSpecies);

                    if (lspObjOsp2 != null && lspObjOsp2.Any())
                    {
                        ls = lspObjOsp2.First();
                        ls.LeadingCode = "O";
                    }

                    if (ls.Species != string.Empty)
                        leadingSpeciesVmList.Add(ls);
                }

                // The placeholder is reset before the null check here instead of inside it, with
                // the same effect as the blocks above.
                ls = new LeadingSpeciesVm { Species = string.Empty };

                if (OtherSpp3 != null)
                {
                    var lspObjOsp3 = nlist.Where(x => x.Species == OtherSpp3.Species && x.IsCmiSampleTreeSpecies);

                    if (lspObjOsp3 != null && lspObjOsp3.Any())
                    {
                        ls = lspObjOsp3.First();
                        ls.LeadingCode = "O";
                    }

                    if (ls.Species != string.Empty)
                        leadingSpeciesVmList.Add(ls);
                }
            }

            // Lists species at 1% or more from highest percent down, each as its code followed by
            // the rounded percent. Example: SB at 62.4 and PJ at 37.0 give "SB62 PJ37 ".
            var percentDisplay = string.Empty;
            var lessThanOnePercentCount = 0;
            foreach (var x in groupedSppList.OrderByDescending(x => x.TotalSpeciesBasalAreaPercent))
            {
                if (x.TotalSpeciesBasalAreaPercent < 1f)
                {
                    // Species under 1% are only counted. For example, 2 of 7 species yields the
                    // suffix "(2 of 7 less than 1%)".
                    lessThanOnePercentCount++;
                    continue;
                }

                percentDisplay += x.Species + string.Format("{0:F0} ", x.TotalSpeciesBasalAreaPercent);
            }
            SpeciesPercents = percentDisplay + (lessThanOnePercentCount < 1 ? string.Empty : String.Format("({0:F0} of {1:F0} less than 1%)", lessThanOnePercentCount, groupedSppList.Count));

            // Quadrant labels sort as strings, giving N/E, N/W, S/E, S/W, then basal area
            // descending and then species.
            var orderedLSList = leadingSpeciesVmList.OrderBy(v => v.QuadrantLabel).ThenByDescending(v => v.BasalArea).ThenBy(
                v => v.Species);
            // Every tree that reaches leadingSpeciesVmList passed the dominant/codominant filter, so normally
            // nothing is cleared here. The mutation still runs on the same objects that are
            // returned.
            foreach (var v in orderedLSList)
            {
                // Rows that are neither dominant nor codominant have their tree number, crown
                // class and diameter blanked for display.
                if (v.IsCodominant || v.IsDominant)
                    continue;

                v.TreeNumber = "n/a";
                v.CrownClass = "-";
                v.Diameter = null;
            }

            // OrderBy is stable, so rows within one sector keep the quadrant, basal-area and
            // species order before SortTies receives them.
            return SortTies(orderedLSList.OrderBy(s => s.Sector), true);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Maps each pair of sectors to one compass quadrant: 1–2 N/E, 3–4 S/E, 5–6 S/W, 7–8 N/W.
        /// Null, 0 and any other value give an empty label.
        /// </summary>
        protected string MapSectorToLeadingCode(int? sector)
        {
            switch (sector ?? 0)
            {
                case 1:
                case 2:
                    return "N/E";
                case 3:
                case 4:
                    return "S/E";
                case 5:
                case 6:
                    return "S/W";
                case 7:
                case 8:
                    return "N/W";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Produces one row per qualifying tree, with a basal area already scaled by plot
        /// multiplier and plot weight, and a percent of 0 that Calculate fills in later.
        /// </summary>
        protected virtual IdSelfTrackingCollection<LeadingSpeciesVm> InitLeadingSppTreeList(
            SiteVisitSequence siteVisitSequence, double plotMultiple)
        {
            // The global flag is cleared only while the tree details are read and is then put
            // back, so callers see it unchanged.
            bool useSiteTreesCuWeightType = _Global.OnlyShowSiteTrees;
            _Global.OnlyShowSiteTrees = false;

            // Keeps in-plot, non-residual, live, standing trees that pass AnomalyTreeCanBeLsc. A
            // null diameter or height still qualifies; otherwise the diameter must exceed 4 and
            // the height must exceed 1.3.
            var trees =
                _Global.SiteVisitTreeDetails(siteVisitSequence).Where(
                    a =>
                    a.IsInPlot && !a.IsResidual && a.IsLive && a.IsStanding &&
                    (a.Diameter == null || a.Diameter > 4) && (a.TotalHeight == null || a.TotalHeight > 1.3f) &&
                    a.AnomalyTreeCanBeLsc()).ToList();

            _Global.OnlyShowSiteTrees = useSiteTreesCuWeightType;

            // Multiplier used for trees with a diameter of 9 or less, including those with a null
            // diameter.
            double fixedPlot = 100;

            var l = new IdSelfTrackingCollection<LeadingSpeciesVm>();
            foreach (var t in trees)
            {
                // Radius is half the diameter scaled down by 100. A null or zero diameter gives
                // radius 0, and so basal area 0.
                var radius = t.Diameter.IsNullOrZero() ? 0f : t.Diameter / 200;
                // Basal area is the circle area from the radius, times the plot multiplier, times
                // PlotWeight for the measurement type. Example: diameter 20 gives radius 0.1 and
                // area about 0.0314, times plotMultiple. Diameter 8 gives radius 0.04 and area
                // about 0.00503, times 100, which is about 0.503 before weighting.
                var ls = new LeadingSpeciesVm
                             {
                                 LeadingCode = string.Empty,
                                 QuadrantLabel = MapSectorToLeadingCode(t.TaggingSectorNumber),
                                 Sector = t.TaggingSectorNumber ?? 0,
                                 Species = t.Species,
                                 Diameter = t.Diameter ?? 0,
                                 Height = t.TotalHeight,
                                 CrownClass = t.CrownClass,
                                 BasalArea =
                                     (float)
                                     (((radius).CircleAreaFromRadius() * (t.Diameter > 9 ? plotMultiple : fixedPlot)) * this.PlotWeight(t.PlotMeasurementType)),
                                 BasalAreaPercent = 0f,
                                 TreeNumber = t.Number.ToString() ?? string.Empty,
                                 IsCodominant = t.IsCodominant,
                                 IsDominant = t.IsDominant,
                                 IsHighIntermediate = t.IsHighIntermediate,
                                 IsBroken = t.IsBrokenTop.IsYes(),
                                 TreeMeasurementInstanceId = t.Id
                             };
                // Trees keep the order returned by SiteVisitTreeDetails; Calculate does its own
                // sorting.
                l.Add(ls);
            }

            return l;
        }

        #endregion
    }
}
