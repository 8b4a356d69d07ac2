/*
 * Holds the stand history for one VRI sample measurement: succession stage, stand structure and
 * wetland codes, plus three child lists of treatments, cover origins and natural disturbances.
 * Each child type has a SuccessionHistoryGuid of the same type as this object's key.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;
    using System.Collections.Generic;

    public class SuccessionHistory {
        /// <summary>
        /// All three lists start empty, so children can be added at once; their public setters can
        /// still put null in their place.
        /// </summary>
        public SuccessionHistory() {
            PlotTreeTreatments = new List<PlotTreeTreatment>();
            TreeCoverOrigins = new List<TreeCoverOrigin>();
            VegetativeNaturalDisturbances = new List<VegetativeNaturalDisturbance>();
        }

        public string NfiStandStructureCode { get; set; }
        public ICollection<PlotTreeTreatment> PlotTreeTreatments { get; set; }
        public Guid SuccessionHistoryGuid { get; set; }
        public string SuccessionStageCode { get; set; }
        public ICollection<TreeCoverOrigin> TreeCoverOrigins { get; set; }
        public ICollection<VegetativeNaturalDisturbance> VegetativeNaturalDisturbances { get; set; }
        public Guid VriSampleMeasurementGuid { get; set; }
        public string WetlandClassCode { get; set; }
    }
}
