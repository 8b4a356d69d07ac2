/*
 * Serializable transfer record for one tree species within a Layer, linked by LayerGuid and placed
 * by LayerSpeciesSequence, with composition, height and age left null when unrecorded.
 */
using System;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class LayerTreeSpecies
    {
		public float? AverageHeight { get; set; }

		public int? AverageTotalAge { get; set; }

		public Guid LayerGuid { get; set; }

		public int LayerSpeciesSequence { get; set; }

		public Guid LayerTreeSpeciesGuid { get; set; }

		public string LayerTreeSpeciesTypeCode { get; set; }

		public int? SpeciesCompositionPercent { get; set; }

		public string TreeSpeciesCode { get; set; }
    }
}
