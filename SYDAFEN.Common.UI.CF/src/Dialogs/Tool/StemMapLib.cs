/*
 * Builds the list of tree positions for a stem map. The constructor decides once whether
 * BuildPlotList reads TreeMeasurement rows of the initial site visit through the domain processor
 * or uses the TreeDetailVm collection passed in. On either path, ConvertPolarToCartesianPoint
 * turns each tree's azimuth and distance into X/Y offsets and ReverseAzimuth finds its opposite
 * bearing. The results are collected as TreeMap entries, and the current tree is flagged.
 */
namespace SYDAFEN.Common.UI.Dialogs.Tool
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Core;
    using SYDAFEN.Common.Processor.Data;
    using SYDAFEN.Common.Utility.DependencyInjection;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Tracking;

    public class StemMapLib
    {
        /// <summary>
        /// Set only in the constructor; when it is true, BuildPlotList ignores its treeDetails
        /// argument.
        /// </summary>
        private bool _fetchFromRepository;

        //used to fetch tree data at runtime. eliminates using TreeDetail data from PSP
        public StemMapLib()
        {
            // IDataGlobal is resolved here, so the injector must be configured before this class
            // is created.
            this._fetchFromRepository = Injector.Resolve<IDataGlobal>().SitePurpose.IsPsp();
        }

        /// <summary>
        /// Returns one TreeMap per tree that has a usable azimuth and distance, or an empty list if
        /// no tree qualifies.
        /// </summary>
        public List<TreeMap> BuildPlotList(IIdSelfTrackingCollection<TreeDetailVm> treeDetails, Guid? currentTreeId, bool useAll)
        {
            var point = new CartesianPoint();
            var result = new List<TreeMap>();
            if (_fetchFromRepository)
            {
                IDomainProcessor repository = Injector.Resolve<IDomainProcessor>();
                var siteVisitId = Injector.Resolve<IGlobal>().GetSiteVisitId(SiteVisitSequence.Initial);


                // The WHERE clause drops rows whose azimuth or distance is null, zero or negative,
                // so every returned row has a position.
                IList<object[]> flatTreeData = repository.SelectQueryPassThrough(string.Format(@"SELECT 
              TreeId, 
              TreeNumber, 
              Azimuth, 
              Distance, 
              Diameter, 
              IsOutOfPlot
  	        FROM TreeMeasurement 
	          WHERE SiteVisitId = '{0}'
		          AND Azimuth is not null 
		          AND Distance is not null
		          AND Azimuth > 0
		          AND Distance > 0", siteVisitId));

                // create indexers for columns we need
                var AZIMCOL = 2;
                // Column indexes follow the SELECT order: 0 TreeId, 1 TreeNumber, 2 Azimuth, 3
                // Distance, 5 IsOutOfPlot; Diameter, at 4, is not read.
                var DISTCOL = 3;


                // get cartesian points
                flatTreeData.ForEach(tree =>
                {
                    // These are unboxing casts, so the query must return exactly int, float, bool
                    // and Guid; any other boxed type throws InvalidCastException.
                    var azi = (int)tree[AZIMCOL];
                    var dist = (float)tree[DISTCOL];
                    point = ConvertPolarToCartesianPoint(new PolarPoint { _Degree = azi, _Distance = dist });

                    result.Add(new TreeMap
                    {
                        _Number = (int)tree[1],
                        _Azimuth = azi,
                        _ReverseAzimuth = ReverseAzimuth(azi),
                        _Distance = dist,
                        _IsOutOfPlot = (bool)tree[5],
                        _XInitial = point._X,
                        _YInitial = point._Y,
                        _HasData = true,
                        _IsCurrentTree = currentTreeId == (Guid)tree[0],
                        _SiteVisitId = siteVisitId.Value
                    });
                });
            }
            else
            {
                // Each distinct TreeId is handled once, so repeated records for a tree give a
                // single entry, built from the last qualifying record.
                treeDetails.Select(td => td.TreeId).Distinct().ForEach(treeId =>
                {
                    //It appears that the treeDetails collection may contain multiple records for a tree.
                    //Just need to take the last record if there is multiple.entries
                    var tree = treeDetails.Where(td => td.TreeId == treeId && td.Azimuth >= 0 && td.Distance > 0).LastOrDefault();
                    // A null Azimuth or Distance fails the comparisons above, so a tree whose
                    // records all lack a position is skipped; an azimuth of 0 passes this filter.
                    if (tree != null)
                    {
                        // Value cannot throw here, because the filter already required both values
                        // to be non-null.
                        point = ConvertPolarToCartesianPoint(new PolarPoint { _Degree = tree.Azimuth.Value, _Distance = tree.Distance.Value });

                        result.Add(new TreeMap
                        {
                            _Number = tree.Number,
                            _Azimuth = tree.Azimuth,
                            _ReverseAzimuth = ReverseAzimuth(tree.Azimuth),
                            _Distance = tree.Distance,
                            _IsOutOfPlot = tree.IsOutOfPlot,
                            _XInitial = point._X,
                            _YInitial = point._Y,
                            _HasData = true,
                            _IsCurrentTree = currentTreeId == treeId,
                            _SiteVisitId = tree.SiteVisitId
                        });
                    }
                });
            }

            return result;
        }

        /// <summary>
        /// One plotted tree. BuildPlotList fills every field except _XMapped and _YMapped, which it
        /// leaves at 0.
        /// </summary>
        public class TreeMap
        {
            public int? _Azimuth;
            public float? _Distance;
            public bool? _IsOutOfPlot;
            public int? _Number;
            public int? _ReverseAzimuth;
            public bool _HasData;
            public double _XInitial;
            public int _XMapped;
            public double _YInitial;
            public int _YMapped;
            public bool _IsCurrentTree;
            public Guid _SiteVisitId;
        }

        /// <summary>
        /// The bearing is measured from the Y axis toward X, so 0° lies on +Y and 90° on +X. For
        /// 90° at distance 10, X = 10 and Y is about 0.
        /// </summary>
        public CartesianPoint ConvertPolarToCartesianPoint(PolarPoint polar)
        {
            return
            new CartesianPoint
            {
                _Y = polar._Distance * Math.Cos(DegreesToRadians(polar._Degree)),
                _X = polar._Distance * Math.Sin(DegreesToRadians(polar._Degree))
            };
        }

        /// <summary>
        /// Multiplies by π/180, so 180 becomes π.
        /// </summary>
        protected double DegreesToRadians(double degree)
        {
            // convert angle into radians
            double radian = degree * (Math.PI / 180);
            return radian;
        }

        /// <summary>
        /// Adds 180 and wraps anything above 359: 90 gives 270, 200 gives 380 − 360 = 20, and 180
        /// gives 0. A null azimuth returns −1, and 600 gives 420.
        /// </summary>
        public int ReverseAzimuth(int? azimuth)
        {
            var rev = azimuth + 180;
            rev = (azimuth == null) || (rev <= 359) ? rev : rev - 360;
            return rev ?? -1;
        }


        /// <summary>
        /// Holds an angle in degrees, as ConvertPolarToCartesianPoint expects, plus a distance.
        /// </summary>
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
