/*
 * Holds one measured piece of coarse woody debris as a flat set of properties, each backed by a
 * private field. Scalar values are written through the base class's Set, and the PlotMeasurement
 * reference through SetObject. Properties marked EntityMap belong to the CoarseWoodyDebrisPiece
 * mapping, and those with LookupSource hold string codes drawn from the named list. A piece is
 * tied to its parent records by the PlotMeasurementId and TransectId guids and numbered by
 * SequenceNumber.
 */
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("CoarseWoodyDebrisPiece")]
    public class CoarseWoodyDebrisPiece : CommentedIdSelfTracking
    {
        #region Data Members

        /// <summary>
        /// AtTransectDecayClass and EntirePieceDecayClass share the DecayClass lookup, so a code
        /// valid for one is valid for the other.
        /// </summary>
        [EntityMap]
        [LookupSource("DecayClass")]
        public string AtTransectDecayClass
        {
            get { return _atTransectDecayClass; }
            // The first argument to Set is the property's own name, so keep the two in step when
            // renaming.
            set { Set("AtTransectDecayClass", value, ref _atTransectDecayClass); }
        }
        private string _atTransectDecayClass;

        [EntityMap]
        public float? Depth
        {
            get { return _depth; }
            set { Set("Depth", value, ref _depth); }
        }
        private float? _depth;

        [EntityMap]
        public float? DiameterOrHorizontalLength
        {
            get { return _diameterOrHorizontalLength; }
            set { Set("DiameterOrHorizontalLength", value, ref _diameterOrHorizontalLength); }
        }
        private float? _diameterOrHorizontalLength;

        [EntityMap]
        [LookupSource("DecayClass")]
        public string EntirePieceDecayClass
        {
            get { return _entirePieceDecayClass; }
            set { Set("EntirePieceDecayClass", value, ref _entirePieceDecayClass); }
        }
        private string _entirePieceDecayClass;

        /// <summary>
        /// Yes/no answers are kept as string codes from the YesNo list rather than as bool, so null
        /// is a possible third state.
        /// </summary>
        [EntityMap]
        [LookupSource("YesNo")]
        public string IsMerchantable
        {
            get { return _isMerchantable; }
            set { Set("IsMerchantable", value, ref _isMerchantable); }
        }
        private string _isMerchantable;

        [EntityMap]
        public float? Length
        {
            get { return _length; }
            set { Set("Length", value, ref _length); }
        }
        private float? _length;

        /// <summary>
        /// The object reference has no EntityMap attribute and goes through SetObject, while
        /// PlotMeasurementId below is the mapped link; nothing in this class keeps the two in
        /// agreement when one of them is set.
        /// </summary>
        public PlotMeasurement PlotMeasurement
        {
            get { return _plotMeasurement; }
            set { SetObject("PlotMeasurement", value, ref _plotMeasurement); }
        }
        private PlotMeasurement _plotMeasurement;

        /// <summary>
        /// The type is Guid, not Guid?, so a piece that was never assigned a measurement carries
        /// Guid.Empty rather than null.
        /// </summary>
        [EntityMap]
        public Guid PlotMeasurementId
        {
            get { return _plotMeasurementId; }
            set { Set("PlotMeasurementId", value, ref _plotMeasurementId); }
        }
        private Guid _plotMeasurementId;

        /// <summary>
        /// A plain int, so it reads 0 until assigned.
        /// </summary>
        [EntityMap]
        public int SequenceNumber
        {
            get { return _sequenceNumber; }
            set { Set("SequenceNumber", value, ref _sequenceNumber); }
        }
        private int _sequenceNumber;

        [EntityMap]
        [LookupSource("DecayShape")]
        public string Shape
        {
            get { return _shape; }
            set { Set("Shape", value, ref _shape); }
        }
        private string _shape;

        /// <summary>
        /// Nullable int with no range checked in this setter.
        /// </summary>
        [EntityMap]
        public int? SoundWoodPercent
        {
            get { return _soundWoodPercent; }
            set { Set("SoundWoodPercent", value, ref _soundWoodPercent); }
        }
        private int? _soundWoodPercent;

        [EntityMap]
        [LookupSource("Species")]
        public string Species
        {
            get { return _species; }
            set { Set("Species", value, ref _species); }
        }
        private string _species;

        [EntityMap]
        public int? TiltAngle
        {
            get { return _tiltAngle; }
            set { Set("TiltAngle", value, ref _tiltAngle); }
        }
        private int? _tiltAngle;

        /// <summary>
        /// Like PlotMeasurementId, a non-nullable Guid that stays Guid.Empty until set.
        /// </summary>
        [EntityMap]
        public Guid TransectId
        {
            get { return _transectId; }
            set { Set("TransectId", value, ref _transectId); }
        }
        private Guid _transectId;

        [EntityMap]
        [LookupSource("YesNo")]
        public string WasLikelyRemoved
        {
            get { return _wasLikelyRemoved; }
            set { Set("WasLikelyRemoved", value, ref _wasLikelyRemoved); }
        }
        private string _wasLikelyRemoved;

        #endregion
    }
}
