/*
 * Serializable transfer record describing a plot's layout for one site visit: shape, size, slope,
 * aspect, corners, stem map and tie line values, and location. Several properties carry the
 * GroundCallExportExclude attribute from the Contract namespace; the attribute does nothing inside
 * this class, so any effect comes from code that reads it.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.BaseStation.DataTransfer.Contract;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class PlotDetail
    {
        public PlotDetail()
        {
            // Corners start as an empty list; each PlotCorner points back through PlotDetailGuid.
            PlotCorners = new List<PlotCorner>();
        }

        public int? AzimuthBoundarySplit { get; set; }

        [GroundCallExportExclude]
        public bool CmiIpcWalkthroughInd { get; set; }

        [GroundCallExportExclude]
        public bool OutOfPolygonInd { get; set; }

        public string PartialPlotReasonCode { get; set; }

        public float? PlotArea { get; set; }

        public int? PlotAspect { get; set; }

        public ICollection<PlotCorner> PlotCorners { get; set; }

        public Guid PlotDetailGuid { get; set; }

        [GroundCallExportExclude]
        public int? PlotElevation { get; set; }

        public Guid PlotGuid { get; set; }

        public float? PlotLength { get; set; }

        public float? PlotRadius { get; set; }

        public float? PlotRadiusFactor { get; set; }

        public string PlotSegmentCode { get; set; }

        public string PlotShapeCode { get; set; }

        public int? PlotSlope { get; set; }

        public float? PlotWidth { get; set; }

        /// <summary>
        /// The location is carried both as an embedded object and as a nullable GUID, and nothing
        /// in this class keeps the two in step.
        /// </summary>
        public PointLocation PointLocation { get; set; }

        public Guid? PointLocationGuid { get; set; }

        public Guid SampleSiteVisitGuid { get; set; }

        [GroundCallExportExclude]
        public float? SmallTreeSubplotRadius { get; set; }

        [GroundCallExportExclude]
        public int? StemMapBrgToPltCenter { get; set; }

        [GroundCallExportExclude]
        public float? StemMapOffDistance { get; set; }

        [GroundCallExportExclude]
        public int? TaggingSectorCount { get; set; }

        [GroundCallExportExclude]
        public int? TieLineBearing { get; set; }

        [GroundCallExportExclude]
        public float? TieLineDistance { get; set; }

        /// <summary>
        /// VariableRadiusInd below is a plain bool defaulting to false, while this factor is
        /// nullable and may stay null whatever the flag says.
        /// </summary>
        public float? VariableBaf { get; set; }

        public bool VariableRadiusInd { get; set; }
    }
}
