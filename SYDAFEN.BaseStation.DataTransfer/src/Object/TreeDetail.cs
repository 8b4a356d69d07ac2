/*
 * Holds one serializable tree detail for a site visit, linking a TreeGuid to species, comment and
 * an out-of-plot flag. The stem map and sector fields carry GroundCallExportExclude.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using SYDAFEN.BaseStation.DataTransfer.Contract;
    using System;
    
    [Serializable()]
    public class TreeDetail {

        public string CommentText { get; set; }
        /// <summary>
        /// OutOfPlotInd is a plain bool, so it reads false when never set.
        /// </summary>
        public bool OutOfPlotInd { get; set; }
        public Guid SampleSiteVisitGuid { get; set; }
        [GroundCallExportExclude]
        public int? SiteSectorNumber { get; set; }
        [GroundCallExportExclude]
        public int? StemMapBearing { get; set; }
        [GroundCallExportExclude]
        public float? StemMapDistance { get; set; }
        [GroundCallExportExclude]
        public string StemMapTargetCode { get; set; }
        [GroundCallExportExclude]
        public int? TaggingSectorNumber { get; set; }
        public Guid TreeDetailGuid { get; set; }
        public Guid TreeGuid { get; set; }
        /// <summary>
        /// NearTreeNumber is nullable and, unlike the stem map fields, untagged.
        /// </summary>
        public int? NearTreeNumber { get; set; }
        public string TreeSpeciesCode { get; set; }
    }
}
