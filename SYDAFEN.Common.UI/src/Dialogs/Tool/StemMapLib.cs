/*
 * Builds plot-map entries for trees by turning each tree's azimuth and distance into x/y offsets
 * from the plot centre. BuildPlotList takes its trees either from a query on the current site
 * visit's measurements or from the supplied tree details. Each tree is passed through
 * ConvertPolarToCartesianPoint and ReverseAzimuth. The mapped pixel fields of TreeMap are left at
 * their defaults here.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Dialogs.Tool
{
  public  class StemMapLib
  {
    /// <summary>
    /// Picks the data source for BuildPlotList: true runs the database query, false reads the
    /// treeDetails argument.
    /// </summary>
    private bool _fetchFromRepository;

    public StemMapLib()
    {
      // With false set here, BuildPlotList builds from the passed collection.
      _fetchFromRepository = false;
    }

    public List<TreeMap> BuildPlotList(IIdSelfTrackingCollection<TreeDetailVm> treeDetails, Guid? currentTreeId, bool useAll)
    {

      CartesianPoint point = new CartesianPoint();
      List<TreeMap> result = new List<TreeMap>();

      if (_fetchFromRepository)
      {
       // Indexes into each row array, which follow the SELECT order: 0 TreeId, 1 TreeNumber, 2
       // Azimuth, 3 Distance, 5 IsOutOfPlot.
       int AZIMCOL = 2;
        int DISTCOL = 3;

        IDomainProcessor processor = Injector.Resolve<IDomainProcessor>();
        IGlobal global = Injector.Resolve<IGlobal>();

        Guid? siteVisitId = global.GetSiteVisitId(SiteVisitSequence.Current);

        IList<object[]> flatTreeData = processor.SelectQueryPassThrough($@"SELECT 
              TreeId, 
              TreeNumber, 
              Azimuth, 
              Distance, 
              Diameter, 
              IsOutOfPlot
  	        FROM TreeMeasurement 
	          WHERE SiteVisitId = '{siteVisitId}'
		          AND Azimuth is not null 
		          AND Distance is not null
		          AND Azimuth > 0
		          AND Distance > 0");

        flatTreeData.ForEach(tree =>
        {
          int azim = (int)tree[AZIMCOL];
          float dist = (float)tree[DISTCOL];
          point = this.ConvertPolarToCartesianPoint(new PolarPoint { _Degree = azim, _Distance = dist});

          result.Add(new TreeMap
          {
            _Number = (int)tree[1],
            _Azimuth = azim,
            _ReverseAzimuth = this.ReverseAzimuth(azim),
            _Distance = dist,
            _IsOutOfPlot = (bool)tree[5],
            _XInitial = point._X,
            _YInitial = point._Y,
            _HasData = true,
            _IsCurrentTree = currentTreeId != null && currentTreeId == (Guid)tree[0],
            _SiteVisitId = siteVisitId.Value
          });
        });
      } 
      else
      {
        // Each distinct TreeId yields at most one entry. The last record with azimuth >= 0 and
        // distance > 0 wins, and a tree with no such record is left out. Unlike the query, this
        // branch accepts azimuth 0.
        treeDetails.Select(td => td.TreeId).Distinct().ForEach(treeId =>
        {
          TreeDetailVm currentTree =treeDetails
            .Where(td => td.TreeId == treeId)
            .Where(td => td.Azimuth >= 0 && td.Distance > 0 )
            .LastOrDefault();

          if (currentTree != null)
          {
            point = this.ConvertPolarToCartesianPoint(new PolarPoint { _Degree = currentTree.Azimuth.Value, _Distance = currentTree.Distance.Value });
            result.Add(new TreeMap
            {
              _Number = currentTree.Number,
              _Azimuth = currentTree.Azimuth,
              _ReverseAzimuth = this.ReverseAzimuth(currentTree.Azimuth),
              _Distance = currentTree.Distance,
              _IsOutOfPlot = currentTree.IsOutOfPlot,
              _XInitial = point._X,
              _YInitial = point._Y,
              _HasData = true,
              _IsCurrentTree = currentTreeId != null && currentTreeId == treeId,
              _SiteVisitId = currentTree.SiteVisitId
            }) ;
          }
        });
      }

      return result;
    }

    /// <summary>
    /// Sine gives X and cosine gives Y, so 0 degrees points along +Y and angles run clockwise. For
    /// example, 90 degrees at distance 10 gives X = 10 and Y ≈ 0.
    /// </summary>
    public CartesianPoint ConvertPolarToCartesianPoint(PolarPoint polar)
    {
      return new CartesianPoint
      {
        _X = polar._Distance * Math.Sin(this.DegreesToRadians(polar._Degree)),
        _Y = polar._Distance * Math.Cos(this.DegreesToRadians(polar._Degree))
      };
    }

    protected double DegreesToRadians(double degree)
    {
      return degree * (Math.PI / 180.0);
    }

    /// <summary>
    /// Adds 180 and wraps once past 359. For example, 200 gives 380, then 20, and 90 gives 270. A
    /// null azimuth stays null through the arithmetic and returns -1.
    /// </summary>
    public int ReverseAzimuth(int? azimuth)
    {
      int? reverseAzimuth = azimuth + 180;

      if (azimuth != null && reverseAzimuth > 359)
      {
        reverseAzimuth = reverseAzimuth - 360;
      }

      return reverseAzimuth ?? -1;
    }

    /// <summary>
    /// The X/YInitial fields hold the Cartesian offset in distance units. _XMapped and _YMapped are
    /// not assigned anywhere in this class.
    /// </summary>
    public class TreeMap
    {
      public int? _Azimuth;
      public float? _Distance;
      public bool? _IsOutOfPlot;
      public int? _Number;
      public int? _ReverseAzimuth;
      public bool _HasData;
      public bool _IsCurrentTree;
      public double _XInitial;
      public int _XMapped;
      public double _YInitial;
      public int _YMapped;
      public Guid _SiteVisitId;

      public TreeMap()
      {
      }
    }

    public class PolarPoint
    {
      public double _Degree;
      public double _Distance;
    }

    public class CartesianPoint
    {
      public double _X;
      public double _Y;
    }
  }
}
