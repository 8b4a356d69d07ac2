/*
 * Holds a serializable tree tied to its plot by PlotGuid, with a nullable number and flags. The
 * felled, planted and NvafTreeInd flags carry GroundCallExportExclude.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using SYDAFEN.BaseStation.DataTransfer.Contract;
    using System;

    [Serializable()]
    public class Tree {
        public bool? AgeMeasuredInd { get; set; }
        [GroundCallExportExclude]
        public bool? FelledInd { get; set; }
        [GroundCallExportExclude]
        public bool? NvafTreeInd { get; set; }
        public Guid PlotGuid { get; set; }
        public Guid TreeGuid { get; set; }
        public int? TreeNumber { get; set; }
        [GroundCallExportExclude]
        public bool? TreePlantedInd { get; set; }
    }
}
