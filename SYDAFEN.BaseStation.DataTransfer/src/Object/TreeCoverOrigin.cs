/*
 * Holds one tree cover origin with a regeneration year and two codes, keyed to its succession
 * history; an unset year reads 0.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;

    public class TreeCoverOrigin {
        public int RegenerationYear { get; set; }
        public Guid SuccessionHistoryGuid { get; set; }
        public Guid TreeCoverOriginGuid { get; set; }
        public string VegetativeCoverOriginCode { get; set; }
        public string VegetativeRegenerationCode { get; set; }
    }
}
