/*
 * Gives one vegetative sample item's cover percentage and optional average height within a forest
 * cover layer.
 */
using System;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    public class VegetativeLayerCoverage
    {
        public float? AverageHeight { get; set; }

        public string ForestCoverLayerCode { get; set; }

        public float Percentage { get; set; }

        public Guid VegetativeLayerCoverageGuid { get; set; }

        public Guid VegetativeSampleItemGuid { get; set; }
    }
}
