/*
 * Builds leading-species rows for one site visit and orders species whose basal areas tie, using
 * the domain processor's paged tree details. One pass-through SQL query reads the tree
 * measurements. Each row becomes a LeadingSpeciesVm with a plot-weighted basal area. SortTies
 * either splits the species by quadrant label or keeps them together. PagedInnerSortTies then
 * orders each set by ascending basal area and settles equal values by tree numbers taken from
 * PagedTreeInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Processor.View;
using SYDAFEN.Common.Processor.View.Metadata.View.Tools;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Tool.SampleTreeCalculator
{
  public class PagedCmiSampleTreeCalculator : CmiSampleTreeCalculator
  {
    #region Construct

    public PagedCmiSampleTreeCalculator(IGlobal global, Domain.Core.IDataGlobal dataGlobal, IDomainProcessor dp)
      : base(global, dataGlobal, dp)
    {
    }

    #endregion

    #region Get Data

    /// <summary>
    /// Reads row columns by the positions of the SELECT list in GetPersistedTreeList, so the two
    /// must change together: 0 tree number, 1 species, 2 diameter, 3 height, 4 crown class, 6
    /// broken top, 7 sector, 8 id, 9 distance and 10 measurement id.
    /// </summary>
    protected virtual IdSelfTrackingCollection<LeadingSpeciesVm> InitLeadingSppTreeList(SiteVisitSequence siteVisitSequence, double plotMultiple)
    {
      const float crrPlotMultiplier = 200;
      const float speciesMinDiameter = 9;

      var plotWeight = PlotWeight(PlotMeasurementType.TM);

      var leadingSppTreeList = GetPersistedTreeList();

      var leadingSpecies = new IdSelfTrackingCollection<LeadingSpeciesVm>();
      foreach (var treeMeasure in leadingSppTreeList)
      {
        var diameter = (float?)treeMeasure[2].DbNullable();
        // Dividing the diameter by 200 gives the radius passed to CircleAreaFromRadius. The query
        // already turns a null diameter into 0.
        var radius = diameter.HasValue ? diameter / crrPlotMultiplier : null;
        var crownClass = (string)treeMeasure[4].DbNullable();

        // Basal area is the circle area times plotMultiple when the diameter is above 9 (otherwise
        // times 100), then times the TM plot weight. Diameter 20 gives radius 0.1 and area about
        // 0.0314; with plotMultiple 50 and weight 1 that is about 1.57. Crown class "C", "D" or
        // "H" sets the matching flag, and the '?' the query returns for a null class sets none.
        var spp = new LeadingSpeciesVm
        {
          LeadingCode = string.Empty,
          QuadrantLabel = MapSectorToLeadingCode((int)treeMeasure[7]),
          Sector = (int)treeMeasure[7],
          TreeNumber = ((int)treeMeasure[0]).ToString(),
          CrownClass = crownClass,
          Species = (string)treeMeasure[1],
          Diameter = diameter,
          Height = (float?)treeMeasure[3].DbNullable(),
          BasalArea =
            (float)
              (Calculations.CircleAreaFromRadius(radius)*(diameter > speciesMinDiameter ? plotMultiple : 100)*
               plotWeight).Value,
          BasalAreaPercent = 0,
          IsCodominant = crownClass == "C",
          IsDominant = crownClass == "D",
          IsHighIntermediate = crownClass == "H",
          IsBroken = ((string)treeMeasure[6]).IsYes(),
          Id = (Guid)treeMeasure[8],
          Distance = (float?)treeMeasure[9].DbNullable(),
          TreeMeasurementInstanceId = (Guid)treeMeasure[10],
          IsInPlot = true,
          IsResidential = false
        };

        leadingSpecies.Add(spp);
      }

      return leadingSpecies;
    }

    IList<object[]> GetPersistedTreeList()
    {
      // Selects live, standing, in-plot, non-residual trees that have no anomaly or one of the
      // listed codes. Diameter must exceed 4 and height 1.3 where those values are recorded.
      // Single quotes in the site visit id are doubled before it goes into the literal. Rows come
      // back ordered by the quadrant text.
      var leadingTreesQry = string.Format(@"SELECT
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
              ORDER BY Quadrant", Convert.ToString((object)_DataGlobal.SiteVisitId).Replace("'", "''"));

      return _DomainProcessor.SelectQueryPassThrough(leadingTreesQry);
    }

    #endregion

    #region Compute

    /// <summary>
    /// Example: fir and pine at 2.0 and spruce at 3.0 give a tie group of two. If the first fir in
    /// treeDetails has tree number 7 and the first pine has 3, the result is pine, fir, spruce.
    /// </summary>
    IdSelfTrackingCollection<LeadingSpeciesVm> PagedInnerSortTies(
      IEnumerable<LeadingSpeciesVm> leadingSpecies, IEnumerable<PagedTreeInfo> treeDetails)
    {
      var sortedSpecies = new IdSelfTrackingCollection<LeadingSpeciesVm>();
      var basalAreaSorted = leadingSpecies.OrderBy(t => t.BasalArea).ToList();

      // The list is ascending, so entries equal to the first sit at its front, and skipping the
      // group's count at the end of each pass drops that group.
      while (basalAreaSorted.Any())
      {
        var baFirst = basalAreaSorted.First();
        var equalBasalAreas =
          basalAreaSorted.Where(ls => baFirst.BasalArea.FloatingPointEqual(ls.BasalArea))
            .ToList();

        if (equalBasalAreas.Count() > 1)
        {
          var firstTrees = new List<PagedTreeInfo>();
          var equalSppSpecies = equalBasalAreas.Select(ls => ls.Species).Distinct().ToList();

          // The first matching entry in treeDetails stands for each species, so the order SortTies
          // gives treeDetails decides which tree number is used. Every tied species needs an
          // entry, or First throws.
          equalSppSpecies.ForEach(sp => firstTrees.Add(treeDetails.First(td => td.Species == sp)));

          // The join keeps the firstTrees order. Each species has one entry in firstTrees, so the
          // group keeps its size for the Skip count below.
          equalBasalAreas =
            firstTrees.OrderBy(td => td.TreeNumber)
              .Join(equalBasalAreas,
                td => td.Species,
                equal => equal.Species,
                (td, equal) => equal).ToList();
        }

        sortedSpecies.AddRange(equalBasalAreas);
        basalAreaSorted = basalAreaSorted.Skip(equalBasalAreas.Count()).ToList();
      }

      return sortedSpecies;
    }


    protected override IdSelfTrackingCollection<LeadingSpeciesVm> SortTies(IEnumerable<LeadingSpeciesVm> leadingSpecies, bool bySector)
    {
      IdSelfTrackingCollection<LeadingSpeciesVm> orderedLeadingSpecies = new IdSelfTrackingCollection<LeadingSpeciesVm>();

      var treeDetails = _DomainProcessor.PagedTreeInfo;

      if (bySector)
      {
        // Each quadrant group is sorted alone, against only its own quadrant's details ordered by
        // diameter then tree number. A species is therefore represented by its smallest tree
        // there. Groups are appended in lookup order.
        var leadingSppByQuadrants = leadingSpecies.ToLookup(ls => ls.QuadrantLabel);
        leadingSppByQuadrants
          .ForEach(
            ls =>
              orderedLeadingSpecies.AddRange(
                PagedInnerSortTies(ls,
                  treeDetails.Where(td => td.Quadrant == ls.Key)
                    .OrderBy(td => td.Diameter)
                    .ThenBy(td => td.TreeNumber))));
      }
      else
      {
        // Without sectors, all species share one sort and each is represented by its
        // lowest-numbered tree.
        orderedLeadingSpecies = PagedInnerSortTies(leadingSpecies, treeDetails.OrderBy(td => td.TreeNumber));
      }

      return orderedLeadingSpecies;
    }
    #endregion




  }
}
