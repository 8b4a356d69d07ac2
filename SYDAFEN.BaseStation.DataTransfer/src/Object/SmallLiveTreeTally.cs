/*
 * Holds one serializable count of small live trees for a species and a tally class, keyed to its
 * sample measurement by Guid.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;

    [Serializable()]
    public class SmallLiveTreeTally {
        public string CommentText { get; set; }
        public int NumberOfTrees { get; set; }
        public Guid SampleMeasurementGuid { get; set; }
        public Guid SmallLiveTreeTallyGuid { get; set; }
        public string SmallTreeTallyClassCode { get; set; }
        public string TreeSpeciesCode { get; set; }
    }
}
