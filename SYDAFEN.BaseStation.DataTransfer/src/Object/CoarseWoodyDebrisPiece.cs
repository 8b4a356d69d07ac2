/*
 * Serializable transfer record for one coarse woody debris piece, keyed by GUID to both a VRI
 * sample measurement and a transect.
 */
using System;

namespace SYDAFEN.BaseStation.DataTransfer.Object
{
    [Serializable]
    public class CoarseWoodyDebrisPiece
    {
        public string AtTransectDecayClassCode { get; set; }

        public Guid CoarseWoodyDebrisPieceGuid { get; set; }

        public string CommentText { get; set; }

        public string EntirePieceDecayClassCode { get; set; }

        public float? HorizontalLength { get; set; }

        /// <summary>
        /// Both indicator flags are plain bools, so an unset flag reads as false rather than
        /// missing, unlike the nullable measurements around them.
        /// </summary>
        public bool LikelyRemovedInd { get; set; }

        public bool MerchantableInd { get; set; }

        public float? PieceDiameter { get; set; }

        public float? PieceLength { get; set; }

        public string PieceShapeCode { get; set; }

        public int SequenceNumber { get; set; }

        public int? SoundWoodPercent { get; set; }

        public int? TiltAngle { get; set; }

        public string TreeSpeciesCode { get; set; }

        public float? VerticalDepth { get; set; }

        public Guid VriSampleMeasurementGuid { get; set; }

        public Guid VriTransectGuid { get; set; }
    }
}
