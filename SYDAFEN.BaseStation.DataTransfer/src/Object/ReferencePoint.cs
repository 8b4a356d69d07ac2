/*
 * Serializable transfer record locating a site navigation reference point by two azimuth/distance
 * offsets, feature to reference pin and pin to reference point, with its embedded
 * ReferenceFeature.
 */
using System;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class ReferencePoint
    {
        public int? FeatureToRefPinAzimuth { get; set; }

        public float? FeatureToRefPinDistance { get; set; }

        public int? OffsetPinToRefPtAzimuth { get; set; }

        public float? OffsetPinToRefPtDistance { get; set; }

        public ReferenceFeature ReferenceFeature { get; set; }

        public Guid ReferencePointGuid { get; set; }

        public Guid SiteNavigationGuid { get; set; }
    }
}
