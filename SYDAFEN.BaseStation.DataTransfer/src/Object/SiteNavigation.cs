/*
 * Holds serializable navigation data for one site visit: azimuth and distance legs from an access
 * point, a reference point and a tie point to the integrated plot centre, plus the point objects
 * themselves. The tie point, its legs and the ReferencePoint object carry GroundCallExportExclude.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using SYDAFEN.BaseStation.DataTransfer.Contract;
    using System;

    [Serializable()]
    public class SiteNavigation {
        public int? AccessPointToIpcAzimuth { get; set; }
        public int? AccessPointToIpcDistance { get; set; }
        public string CommentText { get; set; }
        public IntegratedPlotCenter IntegratedPlotCenter { get; set; }
        public PointLocation PointLocation { get; set; }
        public Guid? PointLocationGuid { get; set; }
        /// <summary>
        /// Only the ReferencePoint object is tagged; RefPointToIpcAzimuth and RefPointToIpcDistance
        /// stay untagged.
        /// </summary>
        [GroundCallExportExclude]
        public ReferencePoint ReferencePoint { get; set; }
        public int? RefPointToIpcAzimuth { get; set; }
        public int? RefPointToIpcDistance { get; set; }
        public Guid SampleSiteVisitGuid { get; set; }
        public Guid SiteNavigationGuid { get; set; }
        [GroundCallExportExclude]
        public TiePoint TiePoint { get; set; }
        [GroundCallExportExclude]
        public int? TiePointToIpcAzimuth { get; set; }
        [GroundCallExportExclude]
        public int? TiePointToIpcDistance { get; set; }
    }
}
