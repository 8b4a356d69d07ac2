/*
 * Builds and orders the leading-species tree list for a plot from a raw SQL query.
 * InitLeadingSppTreeList runs GetPersistedTreeList for the current site visit and turns each row
 * into a LeadingSpeciesVm, computing basal area from diameter, plot multiple and the TM plot
 * weight. SortTies orders the entries by basal area, either across the whole plot or separately
 * per quadrant. It breaks runs of equal basal area using the PagedTreeInfo details from the domain
 * processor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Tool.SampleTreeCalculator
{
    public class PagedPspSampleTreeCalculator : PspSampleTreeCalculator
    {
        public PagedPspSampleTreeCalculator(IGlobal global, IDataGlobal dataGlobal, IDomainProcessor dp) :
            base(global, dataGlobal, dp)
        {
        }

        protected override IdSelfTrackingCollection<LeadingSpeciesVm> InitLeadingSppTreeList(
            SiteVisitSequence siteVisitSequence,
            double plotMultiple)
        {
            var plotWeight = PlotWeight(PlotMeasurementType.TM);
            var persistedTreeList = GetPersistedTreeList();
            var tally = new IdSelfTrackingCollection<LeadingSpeciesVm>();

            foreach (var persisted in persistedTreeList)
            {
                // Column indexes follow the SELECT order in GetPersistedTreeList: 0 TreeNumber, 1
                // Species, 2 Diameter, 3 TotalHeight, 4 CrownClass, 5 Quadrant, 6 IsBrokenTop, 7
                // TaggingSectorNumber, 8 Id, 9 Distance, 10 TreeMeasurementId. Reordering the
                // query breaks these casts.
                var diameter = (float?) persisted[2].DbNullable();
                // A diameter of 30 gives a radius of 0.15. The query already turns a null diameter
                // into 0, so the radius has a value here.
                var radius = diameter / 200f;

                var crownClass = (string) persisted[4].DbNullable();
                // BasalArea is the circle area of the radius times plotMultiple and plotWeight;
                // radius 0.15 gives about 0.0707 before scaling. Crown class flags match the exact
                // codes C, D and H, and IsBroken relies on the query mapping a null value to N.
                var newLs = new LeadingSpeciesVm
                {
                    LeadingCode = string.Empty,
                    TreeNumber = ((int) persisted[0]).ToString(),
                    Species = (string) persisted[1],
                    Diameter = diameter,
                    Height = (float?) persisted[3].DbNullable(),
                    CrownClass = crownClass,
                    QuadrantLabel = (string) persisted[5],
                    Sector = (int) persisted[7],
                    

                    BasalArea = (float) (Calculations.CircleAreaFromRadius(radius)*plotMultiple*plotWeight).Value,
                    BasalAreaPercent = 0,
                    IsCodominant = (crownClass == "C"),
                    IsDominant = (crownClass == "D"),
                    IsHighIntermediate = (crownClass == "H"),
                    IsBroken = ((string) persisted[6]).IsYes(),
                    Id = (Guid) persisted[8],
                    Distance = (float?) persisted[9].DbNullable(),
                    TreeMeasurementInstanceId = (Guid) persisted[10],
                    IsInPlot = true,
                    IsResidential = false
                };
                tally.Add(newLs);
            }
            return tally;
        }

        IList<object[]> GetPersistedTreeList()
        {
            // The site visit id is formatted into the query with single quotes doubled. Rows are
            // kept for live, standing, in-plot, non-residual trees with no anomaly or one of the
            // listed codes. Diameter must exceed 4 and height must exceed 1.3 when present.
            // Azimuth is bucketed into a quadrant, so 100 gives S/E and null or anything above 359
            // gives a question mark.
            var query = string.Format(
                @"SELECT
                TreeNumber
                ,CASE WHEN Species is null THEN '?' ELSE Species END AS Species
	            ,CASE WHEN Diameter is null THEN 0 ELSE Diameter END AS Diameter
	            ,TotalHeight
	            ,CASE WHEN CrownClass is null THEN '?' ELSE CrownClass END AS CrownClass
 	            ,CASE WHEN azimuth is null THEN '?'	WHEN azimuth < 90 then 'N/E' WHEN azimuth < 180 then 'S/E' WHEN azimuth < 270 then 'S/W' WHEN azimuth <= 359 then 'N/W' ELSE '?' END as Quadrant
                ,CASE WHEN IsBrokenTop is null THEN 'N' ELSE IsBrokenTop END AS IsBrokenTop
                ,CASE WHEN TaggingSectorNumber is null THEN 0 ELSE TaggingSectorNumber END AS TaggingSectorNumber
                ,Id
                ,Distance
                ,TreeMeasurementId
              FROM TreeMeasurement
              WHERE SiteVisitId = '{0}'
	              AND IsOutOfPlot = 0
	              AND IsResidual = 0
	              AND TreeExtant = 'L' AND TreeStance = 'S'
	              AND (MeasurementAnomaly is null or 
                        MeasurementAnomaly = 'F' or
                        MeasurementAnomaly = 'M' or
                        MeasurementAnomaly = 'P' or
                        MeasurementAnomaly = 'Z')
	              AND (Diameter is null OR Diameter > 4)
	              AND (TotalHeight is null OR TotalHeight > 1.3)
              ORDER BY Quadrant", Convert.ToString(_DataGlobal.SiteVisitId).Replace("'", "''"));

            // Rows come back as object arrays, which InitLeadingSppTreeList reads by position.
            return _DomainProcessor.SelectQueryPassThrough(query);
        }

        protected override IdSelfTrackingCollection<LeadingSpeciesVm> SortTies(
            IEnumerable<LeadingSpeciesVm> leadingSpecies, bool bySector)
        {
            var orderedLeadingSpecies = new IdSelfTrackingCollection<LeadingSpeciesVm>();

            // Ties are broken against the domain processor's paged tree details rather than
            // against the entries themselves.
            var treeDetails = _DomainProcessor.PagedTreeInfo;

            if (bySector)
            {
                // In sector mode, entries are grouped by quadrant label and ties are broken only
                // within a group. Each group uses the details for the same quadrant, ordered by
                // diameter and then tree number, and groups are appended in the order their labels
                // first appear.
                var rankedLSBySector = leadingSpecies.ToLookup(ls => ls.QuadrantLabel);
                rankedLSBySector.ForEach(ls =>
                {
                    var sortedtd =
                        treeDetails.Where(td => td.Quadrant == ls.Key).OrderBy(td => td.Diameter).ThenBy(td => td.TreeNumber);
                    orderedLeadingSpecies.AddRange(PagedInnerSortTies(ls,sortedtd));
                });
            }
            else
            {
                // Otherwise all entries are tie-broken together against details ordered by tree
                // number.
                orderedLeadingSpecies = PagedInnerSortTies(leadingSpecies,treeDetails.OrderBy(td => td.TreeNumber));
            }
            return orderedLeadingSpecies;
        }

        private IdSelfTrackingCollection<LeadingSpeciesVm> PagedInnerSortTies( IEnumerable<LeadingSpeciesVm> leadingSpecies, IEnumerable<PagedTreeInfo> treeDetails)
        {
            var ret = new IdSelfTrackingCollection<LeadingSpeciesVm>();
            // Sorting ascending by basal area brings each run of equal values to the front of the
            // list in turn.
            var sorted = leadingSpecies.OrderBy(t => t.BasalArea).ToList();
            while (sorted.Any())
            {
                var first = sorted.First();
                // A run is every entry whose basal area matches the first entry's under
                // FloatingPointEqual.
                var equalBa = sorted.Where(ls => first.BasalArea.FloatingPointEqual(ls.BasalArea)).ToList();
                if (equalBa.Count() > 1)
                {
                    var firstTrees = new List<PagedTreeInfo>();
                    // Each distinct species in a tie is matched to its first detail row in the
                    // supplied order, and First throws if a species has none. For example, if the
                    // first PL detail is tree 12 and the first SW detail is tree 5, SW entries
                    // come before PL.
                    var commonSpecies = equalBa.Select(ls => ls.Species).Distinct().ToList();

                    commonSpecies.ForEach(sp =>
                    {
                        firstTrees.Add(treeDetails.First(td => td.Species == sp));
                    });

                    // The join is keyed on species and each species appears once in firstTrees,
                    // so the run keeps its size and follows the detail order.
                    equalBa = firstTrees.OrderBy(td => td.TreeNumber)
                        .Join(equalBa, td => td.Species, equal => equal.Species, (td, equal) => equal).ToList();
                }
                ret.AddRange(equalBa);
                // Skipping the run's size from the front means the loop ends once every entry has
                // been placed.
                sorted = sorted.Skip(equalBa.Count()).ToList();
            }
            return ret;

        }
    }
}
