/*
 * Holds one serializable tie point for site navigation: azimuths as nullable ints and distances as
 * nullable floats. It has a legs from a reference feature and a GPS offset, its point location
 * object and key, and the key of its navigation record.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;

    [Serializable()]
    public class TiePoint {
        public int? FeatureToTiePointAzimuth { get; set; }
        public float? FeatureToTiePointDistance { get; set; }
        public int? OffsetGpsAzimuth { get; set; }
        public float? OffsetGpsDistance { get; set; }
        public PointLocation PointLocation { get; set; }
        public Guid? PointLocationGuid { get; set; }
        public ReferenceFeature ReferenceFeature { get; set; }
        public Guid SiteNavigationGuid { get; set; }
        public Guid TiePointGuid { get; set; }
    }
}
