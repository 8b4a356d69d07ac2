/*
 * Describes one ocular layer of a calibration call: a lookup-tagged layer code, a density and a
 * collection of tree species, with a link to its CalibrationCall by object and by id. It inherits
 * from CommentedIdSelfTracking, which supplies the Comments member read by GetProxy. Its static
 * GetProxy maps property names to values in the same way as the other entities here.
 */
using System;

using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("OcularLayer")]
    public class OcularLayer : CommentedIdSelfTracking
    {
        #region Constructors
        
        /// <summary>
        /// Creates the species collection empty. Items are typed OcularLayerTreeSpecies, so the
        /// collection can also hold CalculatedLayerTreeSpecies instances, the derived type that
        /// adds averages.
        /// </summary>
        public OcularLayer()
        {
            TreeSpecies = new IdSelfTrackingCollection<OcularLayerTreeSpecies>();
        }
        
        #endregion


        #region Properties

        /// <summary>
        /// Plain auto-property, so unlike CalibrationCallId it passes through no Set call. The two
        /// are assigned separately.
        /// </summary>
        public CalibrationCall CalibrationCall { get; set; }

        private Guid _calibrationCallId;
        [EntityMap]
        public Guid CalibrationCallId
        {
            get { return _calibrationCallId; }
            set { Set("CalibrationCallId", value, ref _calibrationCallId); }
        }

        private String _code;
        [LookupSource("Layer")]
        [EntityMap]
        public String Code
        {
            get { return _code; }
            set { Set("Code", value, ref _code); }
        }


        private Nullable<Int32> _density;
        [EntityMap]
        public Nullable<Int32> Density
        {
            get { return _density; }
            set { Set("Density", value, ref _density); }
        }

        private IIdSelfTrackingCollection<OcularLayerTreeSpecies> _treeSpecies;
        public IIdSelfTrackingCollection<OcularLayerTreeSpecies> TreeSpecies
        {
            get { return _treeSpecies; }
            set { SetObject("TreeSpecies", value, ref _treeSpecies); }
        }
        #endregion

        #region RELATED FIXUP

    #endregion

    #region BaseClass Proxy

    /// <summary>
    /// Casts obj to OcularLayer, throwing InvalidCastException for other types and returning null
    /// for a null obj. Unlisted names go to ProxyData.GetProxyOutOfRange.
    /// </summary>
    static private object GetProxy(Object obj, string name)
    {
        object retVal = null;

        if (obj != null)
        {
            OcularLayer _t = (OcularLayer)obj;
            switch (name)
            {
                case "Id": retVal = _t.Id; break;
                case "CalibrationCall": retVal = _t.CalibrationCall; break;
                case "CalibrationCallId": retVal = _t.CalibrationCallId; break;
                case "Comments": retVal = _t.Comments; break;
                case "Density": retVal = _t.Density; break;
                case "Code": retVal = _t.Code; break;
                case "TreeSpecies": retVal = _t.TreeSpecies; break;
                
                default: ProxyData.GetProxyOutOfRange(name, _t); break;
            }
        }

        return retVal;
    }

    #endregion

    }
}
