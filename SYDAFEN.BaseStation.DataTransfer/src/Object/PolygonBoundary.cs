/*
 * Serializable transfer record giving one polygon boundary point as an azimuth and distance from
 * the IPC, tied to a site visit.
 */
using System;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class PolygonBoundary
    {
        public int BoundaryAzimuth { get; set; }

        public float IpcToBoundaryDistance { get; set; }

        public Guid PolygonBoundaryGuid { get; set; }

        public Guid SampleSiteVisitGuid { get; set; }
    }
}
