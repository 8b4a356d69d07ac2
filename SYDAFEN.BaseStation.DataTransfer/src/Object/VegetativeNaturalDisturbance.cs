/*
 * Holds one natural disturbance in a succession history with a year, percentages, a mortality
 * basis and a comment. Its int fields are non-nullable, so unset values read 0.
 */
namespace SYDAFEN.BaseStation.DataTransfer.Object {
    using System;

    public class VegetativeNaturalDisturbance {
        public string DisturbanceComment { get; set; }
        public int DisturbancePercent { get; set; }
        public int DisturbanceYear { get; set; }
        public string MortalityBasisCode { get; set; }
        public int MortalityPercent { get; set; }
        public string NaturalDisturbanceCode { get; set; }
        public Guid SuccessionHistoryGuid { get; set; }
        public Guid VegetativeNaturalDisturbanceGuid { get; set; }
    }
}
