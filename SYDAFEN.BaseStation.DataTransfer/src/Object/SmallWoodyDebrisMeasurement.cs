/*
 * Holds one decay class for small woody debris under a VRI sample measurement. The constructor
 * starts its list of tallies empty, so tallies can be added at once; each tally holds this
 * object's key.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public class SmallWoodyDebrisMeasurement {
        public SmallWoodyDebrisMeasurement() {
            SmallWoodyDebrisTallies = new List<SmallWoodyDebrisTally>();
        }

        public string DecayClassCode { get; set; }
        public Guid SmallWoodyDebrisMeasurementGuid { get; set; }
        public ICollection<SmallWoodyDebrisTally> SmallWoodyDebrisTallies { get; set; }
        public Guid VriSampleMeasurementGuid { get; set; }
    }
}
