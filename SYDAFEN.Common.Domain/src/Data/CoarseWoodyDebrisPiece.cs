/*
 * Holds one coarse woody debris piece as a change-tracked record mapped to CoarseWoodyDebrisPiece,
 * with comments inherited from the base class. Each property setter hands its own name, the new
 * value and its backing field to the base class, which records the change under that name, so the
 * name string must match the property exactly. String properties marked LookupSource hold codes
 * from the named list rather than free text. GetProxy reads the same properties by name, plus the
 * inherited Id and Comments, so a new property needs both a matching setter name and its own proxy
 * case.
 */
using System;

using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    /// <summary>
    /// Tracked coarse woody debris piece with comments from the base class, mapped to the
    /// CoarseWoodyDebrisPiece record.
    /// </summary>
    [Serializable]
    [EntityMap("CoarseWoodyDebrisPiece")]
    public class CoarseWoodyDebrisPiece : CommentedIdSelfTracking 
    {
        #region Properties
        
        /// <summary>
        /// Decay class at the transect crossing; EntirePieceDecayClass uses the same DecayClass
        /// list for the whole piece, so the two can differ.
        /// </summary>
        private String _atTransectDecayClass;
        [LookupSource("DecayClass")]
        [EntityMap]
        public String AtTransectDecayClass
        {
            get { return _atTransectDecayClass; }
            set { Set("AtTransectDecayClass", value, ref _atTransectDecayClass); }
        }
        
        private Nullable<float> _depth;
        [EntityMap]
        public Nullable<float> Depth
        {
            get { return _depth; }
            set { Set("Depth", value, ref _depth); }
        }
        
        private Nullable<float> _diameterOrHorizontalLength;
        [EntityMap]
        public Nullable<float> DiameterOrHorizontalLength
        {
            get { return _diameterOrHorizontalLength; }
            set { Set("DiameterOrHorizontalLength", value, ref _diameterOrHorizontalLength); }
        }

        private String _entirePieceDecayClass;
        [LookupSource("DecayClass")]
        [EntityMap]
        public String EntirePieceDecayClass
        {
            get { return _entirePieceDecayClass; }
            set { Set("EntirePieceDecayClass", value, ref _entirePieceDecayClass); }
        }


        /// <summary>
        /// Yes/no is stored as a lookup code string, not a bool, so an unset value stays null and
        /// is distinct from "no".
        /// </summary>
        private String _isMerchantable;
        [LookupSource("YesNo")]
        [EntityMap]
        public String IsMerchantable
        {
            get { return _isMerchantable; }
            set { Set("IsMerchantable", value, ref _isMerchantable); }
        }

        private Nullable<float> _length;
        [EntityMap]
        public Nullable<float> Length
        {
            get { return _length; }
            set { Set("Length", value, ref _length); }
        }

        /// <summary>
        /// In-memory owner; PlotMeasurementId is the mapped key and must be set separately.
        /// </summary>
        private PlotMeasurement _plotMeasurement;
        public PlotMeasurement PlotMeasurement
        {
            get { return _plotMeasurement; }
            // The owner is a reference, so it goes through SetObject, whereas every scalar, string
            // and key on this class goes through Set.
            set { SetObject("PlotMeasurement", value, ref _plotMeasurement); }
        }

        private Guid _plotMeasurementId;
        [EntityMap]
        public Guid PlotMeasurementId
        {
            get { return _plotMeasurementId; }
            set { Set("PlotMeasurementId", value, ref _plotMeasurementId); }
        }
        
        /// <summary>
        /// Non-nullable, so a new piece reads 0 until a number is assigned.
        /// </summary>
        private Int32 _sequenceNumber;
        [EntityMap]
        public Int32 SequenceNumber
        {
            get { return _sequenceNumber; }
            set { Set("SequenceNumber", value, ref _sequenceNumber); }
        }

        private String _shape;
        /// <summary>
        /// The lookup list is DecayShape, not a list named after the property, so Shape codes are
        /// checked against the decay shape list.
        /// </summary>
        [LookupSource("DecayShape")]
        [EntityMap]
        public String Shape
        {
            get { return _shape; }
            set { Set("Shape", value, ref _shape); }
        }

        /// <summary>
        /// Being nullable, an unrecorded percentage stays null and is kept apart from a measured 0.
        /// </summary>
        private Nullable<int> _soundWoodPercent;
        [EntityMap]
        public Nullable<int> SoundWoodPercent
        {
            get { return _soundWoodPercent; }
            set { Set("SoundWoodPercent", value, ref _soundWoodPercent); }
        }

        private String _species;
        /// <summary>
        /// Holds a code from the Species lookup list, not a species name.
        /// </summary>
        [LookupSource("Species")]
        [EntityMap]
        public String Species
        {
            get { return _species; }
            set { Set("Species", value, ref _species);  }
        }
        
        /// <summary>
        /// A nullable int, so only whole-number angles can be held; any fractional part must be
        /// dropped before assignment.
        /// </summary>
        private Nullable<int> _tiltAngle;
        [EntityMap]
        public Nullable<int> TiltAngle
        {
            get { return _tiltAngle; }
            set { Set("TiltAngle", value, ref _tiltAngle); }
        }
        
        /// <summary>
        /// Only the transect key is held; there is no transect object reference on this class.
        /// </summary>
        private Guid _transectId;
        [EntityMap]
        public Guid TransectId
        {
            get { return _transectId; }
            set { Set("TransectId", value, ref _transectId); }
        }

        
        /// <summary>
        /// Like IsMerchantable, this is a YesNo lookup code, so null means unanswered rather than
        /// no.
        /// </summary>
        private String _wasLikelyRemoved;
        [LookupSource("YesNo")]
        [EntityMap]
        public String WasLikelyRemoved
        {
            get { return _wasLikelyRemoved; }
            set { Set("WasLikelyRemoved", value, ref _wasLikelyRemoved); }
        }
        
        #endregion

        #region Convert To Old FireHouse

        #endregion

        #region Related fixup

    #endregion

    #region BaseClass Proxy

        /// <summary>
        /// Name-based property reader; null object gives null, an unknown name goes to
        /// ProxyData.GetProxyOutOfRange.
        /// </summary>
        static private object GetProxy(Object obj, string name)
        {
            // Stays null for a null object and for any name that reaches the default case, so if
            // GetProxyOutOfRange returns normally, an unknown name looks the same as a property
            // whose value is null.
            object retVal = null;

            if (obj != null)
            {
                // A direct cast, so passing an object of another type throws InvalidCastException
                // instead of returning null.
                CoarseWoodyDebrisPiece _t = (CoarseWoodyDebrisPiece)obj;
                switch (name)
                {
                    // Id and Comments come from the base class; the remaining cases read
                    // properties declared on this class.
                    case "Id": retVal = _t.Id; break;
                    case "Comments": retVal = _t.Comments; break;
                    case "AtTransectDecayClass": retVal = _t.AtTransectDecayClass; break;
                    // Nullable properties box to null when they have no value, so callers see
                    // null, not 0, for an unset Depth or Length.
                    case "Depth": retVal = _t.Depth; break;
                    case "EntirePieceDecayClass": retVal = _t.EntirePieceDecayClass; break;
                    case "DiameterOrHorizontalLength": retVal = _t.DiameterOrHorizontalLength; break;
                    case "IsMerchantable": retVal = _t.IsMerchantable; break;
                    case "Shape": retVal = _t.Shape; break;
                    case "Length": retVal = _t.Length; break;
                    // Returns only the in-memory owner, which is null until assigned and is not
                    // read from PlotMeasurementId.
                    case "PlotMeasurement": retVal = _t.PlotMeasurement; break;
                    case "PlotMeasurementId": retVal = _t.PlotMeasurementId; break;
                    // SequenceNumber and the two Guid keys are plain value types, so they come
                    // back boxed and never null, even on a new piece.
                    case "SequenceNumber": retVal = _t.SequenceNumber; break;
                    case "SoundWoodPercent": retVal = _t.SoundWoodPercent; break;
                    case "Species": retVal = _t.Species; break;
                    case "TiltAngle": retVal = _t.TiltAngle; break;
                    case "TransectId": retVal = _t.TransectId; break;
                    case "WasLikelyRemoved": retVal = _t.WasLikelyRemoved; break;
                    
                    // No case exists for names of other classes, so a name such as SiteVisit falls
                    // through here and returns null.
                    default: ProxyData.GetProxyOutOfRange(name, _t); break;
                }
            }

            return retVal;
        }

        #endregion
    }

}
