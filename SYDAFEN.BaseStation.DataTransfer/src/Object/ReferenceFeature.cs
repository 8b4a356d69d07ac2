/*
 * Serializable transfer record for a tagged reference feature, which may link to a reference
 * point, a tie point, both or neither, as both GUIDs are nullable.
 */
using System;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class ReferenceFeature
    {
		public Guid ReferenceFeatureGuid { get; set; }

		public string ReferenceFeatureTypeCode { get; set; }

		public Guid? ReferencePointGuid { get; set; }

		public int ReferenceTagNumber { get; set; }

		public float? ReferenceTreeDiameter { get; set; }

		public Guid? TiePointGuid { get; set; }

		public string TreeSpeciesCode { get; set; }
    }
}
