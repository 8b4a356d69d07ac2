/*
 * Holds one count of small woody debris pieces for a class code. It is linked by Guid both to its
 * debris measurement and to a VRI transect.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;

    [Serializable()]
    public class SmallWoodyDebrisTally {
        public string CommentText { get; set; }
        public int NumberOfPieces { get; set; }
        public string SmallWoodyDebrisClassCode { get; set; }
        public Guid SmallWoodyDebrisMeasurementGuid { get; set; }
        public Guid SmallWoodyDebrisTallyGuid { get; set; }
        public Guid VriTransectGuid { get; set; }
    }
}
