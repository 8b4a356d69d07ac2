/*
 * Extends OcularLayerTreeSpecies with two nullable averages, a float height and an int total age,
 * each written through SetNotifiable with the property's own name as the first argument.
 */
using SYDAFEN.Common.Utility.Tracking;
using System;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    public class CalculatedLayerTreeSpecies : OcularLayerTreeSpecies
    {
        public float? AverageHeight
        {
            get { return _averageHeight; }
            set { SetNotifiable("AverageHeight", value, ref _averageHeight); }
        }
        private float? _averageHeight;

        public int? AverageTotalAge
        {
            get { return _averageTotalAge; }
            set { SetNotifiable("AverageTotalAge", value, ref _averageTotalAge); }
        }
        private int? _averageTotalAge;
    }
}
