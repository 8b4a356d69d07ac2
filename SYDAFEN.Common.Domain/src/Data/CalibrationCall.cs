/*
 * Holds the values recorded for one calibration call at a site visit: scalar measurements,
 * lookup-tagged site descriptions, and two child collections of ocular layers and non-vegetated
 * covers. Scalar properties write through Set, and object or collection properties write through
 * SetObject. Each setter passes its property name as a string, and the EntityMap and LookupSource
 * attributes tag the class and most properties with names. The static GetProxy turns a name string
 * back into the current value, so each key there has to stay in step with the property it reads.
 */
using System;

using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data
{
    /// <summary>
    /// Properties marked with the parameterless [EntityMap] are tagged here. The navigation members
    /// SiteVisit, OcularLayers and NonVegetatedCovers are not tagged, while their key SiteVisitId
    /// is.
    /// </summary>
    [Serializable]
    [EntityMap("CalibrationCall")]
    public class CalibrationCall : IdSelfTracking
    {

        /// <summary>
        /// Creates both child collections empty, so code can add layers and covers to a new call
        /// without a null check. A later assignment through either setter can still replace them,
        /// including with null.
        /// </summary>
        public CalibrationCall()
        {
            OcularLayers = new IdSelfTrackingCollection<OcularLayer>();
            NonVegetatedCovers = new IdSelfTrackingCollection<NonVegetatedCover>();
        }
        
        /// <summary>
        /// On every nullable member, null means the value was not recorded. Set gets the name
        /// "BasalAreaFactor" as a literal the compiler does not check against the property, so a
        /// rename must update both the literal and the matching GetProxy case.
        /// </summary>
        private Nullable<float> _basalAreaFactor;
        [EntityMap]
        public Nullable<float> BasalAreaFactor
        {
            get { return _basalAreaFactor; }
            set { Set("BasalAreaFactor", value, ref _basalAreaFactor); }
        }

        private Nullable<int> _bryoidCoverPercent;
        [EntityMap]
        public Nullable<int> BryoidCoverPercent
        {
            get { return _bryoidCoverPercent; }
            set { Set("BryoidCoverPercent", value, ref _bryoidCoverPercent); }
        }

        private String _callIdentifier;
        [EntityMap]
        public String CallIdentifier
        {
            get { return _callIdentifier; }
            set { Set("CallIdentifier", value, ref _callIdentifier); }
        }

        private Nullable<int> _deadStemsPerHectare;
        [EntityMap]
        public Nullable<int> DeadStemsPerHectare
        {
            get { return _deadStemsPerHectare; }
            set { Set("DeadStemsPerHectare", value, ref _deadStemsPerHectare); }
        }

        private Nullable<int> _herbCoverPercent;
        [EntityMap]
        public Nullable<int> HerbCoverPercent
        {
            get { return _herbCoverPercent; }
            set { Set("HerbCoverPercent", value, ref _herbCoverPercent); }
        }

        /// <summary>
        /// LookupSource tags this string with the lookup name "HerbCoverType". The same pattern,
        /// with the lookup named after the property, repeats for LandCoverClass, ModifyingProcess,
        /// SitePositionMeso, SoilMoistureRegime and SoilNutrientRegime.
        /// </summary>
        private String _herbCoverType;
        [EntityMap]
        [LookupSource("HerbCoverType")]
        public String HerbCoverType
        {
            get { return _herbCoverType; }
            set { Set("HerbCoverType", value, ref _herbCoverType); }
        }

        private String _landCoverClass;
        [EntityMap]
        [LookupSource("LandCoverClass")]
        public String LandCoverClass
        {
            get { return _landCoverClass; }
            set { Set("LandCoverClass", value, ref _landCoverClass); }
        }

        /// <summary>
        /// The ocular layers of this call. Each OcularLayer carries a CalibrationCallId and a
        /// CalibrationCall property pointing back here, and this class does not assign either of
        /// them when a layer is added.
        /// </summary>
        private IIdSelfTrackingCollection<OcularLayer> _ocularLayers;
        public IIdSelfTrackingCollection<OcularLayer> OcularLayers
        {
            get { return _ocularLayers; }
            set { SetObject("OcularLayers", value, ref _ocularLayers); }
        }
        
        private String _modifyingProcess;
        [EntityMap]
        [LookupSource("ModifyingProcess")]
        public String ModifyingProcess
        {
            get { return _modifyingProcess; }
            set { Set("ModifyingProcess", value, ref _modifyingProcess); }
        }

        /// <summary>
        /// Unlike the scalar properties around it, this percentage carries no EntityMap attribute,
        /// though it is still written through Set and readable through GetProxy.
        /// </summary>
        private Nullable<int> _nonVegetatedCoverPercent;
        public Nullable<int> NonVegetatedCoverPercent
        {
            get { return _nonVegetatedCoverPercent; }
            set { Set("NonVegetatedCoverPercent", value, ref _nonVegetatedCoverPercent); }
        }

        private IIdSelfTrackingCollection<NonVegetatedCover> _nonVegetatedCovers;
        public IIdSelfTrackingCollection<NonVegetatedCover> NonVegetatedCovers
        {
            get { return _nonVegetatedCovers; }
            set { SetObject("NonVegetatedCovers", value, ref _nonVegetatedCovers); }
        }
        
        private Nullable<int> _numberOfTreePlots;
        [EntityMap]
        public Nullable<int> NumberOfTreePlots
        {
            get { return _numberOfTreePlots; }
            set { Set("NumberOfTreePlots", value, ref _numberOfTreePlots); }
        }

        private Nullable<int> _shrubCrownClosurePercent;
        [EntityMap]
        public Nullable<int> ShrubCrownClosurePercent
        {
            get { return _shrubCrownClosurePercent; }
            set { Set("ShrubCrownClosurePercent", value, ref _shrubCrownClosurePercent); }
        }

        private Nullable<float> _shrubHeight;
        [EntityMap]
        public Nullable<float> ShrubHeight
        {
            get { return _shrubHeight; }
            set { Set("ShrubHeight", value, ref _shrubHeight); }
        }
        
        private String _sitePositionMeso;
        [EntityMap]
        [LookupSource("SitePositionMeso")]
        public String SitePositionMeso
        {
            get { return _sitePositionMeso; }
            set { Set("SitePositionMeso", value, ref _sitePositionMeso); }
        }

        /// <summary>
        /// The parent visit object, set through SetObject. SiteVisitId holds its key separately,
        /// and neither setter updates the other, so code that changes one has to keep the pair
        /// consistent.
        /// </summary>
        private SiteVisit _siteVisit;
        public SiteVisit SiteVisit
        {
            get { return _siteVisit; }
            set { SetObject("SiteVisit", value, ref _siteVisit); }
        }

        private Guid _siteVisitId;
        [EntityMap]
        public Guid SiteVisitId
        {
            get { return _siteVisitId; }
            set { Set("SiteVisitId", value, ref _siteVisitId); }
        }

        private String _soilMoistureRegime;
        [EntityMap]
        [LookupSource("SoilMoistureRegime")]
        public String SoilMoistureRegime
        {
            get { return _soilMoistureRegime; }
            set { Set("SoilMoistureRegime", value, ref _soilMoistureRegime); }
        }

        private String _soilNutrientRegime;
        [EntityMap]
        [LookupSource("SoilNutrientRegime")]
        public String SoilNutrientRegime
        {
            get { return _soilNutrientRegime; }
            set { Set("SoilNutrientRegime", value, ref _soilNutrientRegime); }
        }

        private String _surfaceExpression;
        [EntityMap]
        [LookupSource("SurfaceExpression")]
        public String SurfaceExpression
        {
            get { return _surfaceExpression; }
            set { Set("SurfaceExpression", value, ref _surfaceExpression); }
        }
        
        private Nullable<float> _totalBasalArea;
        [EntityMap]
        public Nullable<float> TotalBasalArea
        {
            get { return _totalBasalArea; }
            set { Set("TotalBasalArea", value, ref _totalBasalArea); }
        }
        
        private Nullable<int> _totalDensity;
        [EntityMap]
        public Nullable<int> TotalDensity
        {
            get { return _totalDensity; }
            set { Set("TotalDensity", value, ref _totalDensity); }
        }    

    
        #region RELATED FIXUP

    #endregion
    
    #region OBJECT STATE MANAGEMENT


    #endregion

    #region BaseClass Proxy

    /// <summary>
    /// Reads the member named by name from obj, which must be a CalibrationCall or the cast throws
    /// InvalidCastException; a null obj returns null without a cast. Values come back boxed: an
    /// unset BasalAreaFactor yields null, a BasalAreaFactor of 12.5f yields a boxed float, and Guid
    /// members box as Guid.
    /// </summary>
    static private object GetProxy(Object obj, string name)
    {
        object retVal = null;

        if (obj != null)
        {
            CalibrationCall _t = (CalibrationCall)obj;
            switch (name)
            {
                case "Id": retVal = _t.Id; break;
                case "BasalAreaFactor": retVal = _t.BasalAreaFactor; break;
                case "BryoidCoverPercent": retVal = _t.BryoidCoverPercent; break;
                case "CallIdentifier": retVal = _t.CallIdentifier; break;
                case "DeadStemsPerHectare": retVal = _t.DeadStemsPerHectare; break;
                case "HerbCoverPercent": retVal = _t.HerbCoverPercent; break;
                case "HerbCoverType": retVal = _t.HerbCoverType; break;
                case "LandCoverClass": retVal = _t.LandCoverClass; break;
                case "OcularLayers": retVal = _t.OcularLayers; break;
                case "ModifyingProcess": retVal = _t.ModifyingProcess; break;
                case "NonVegetatedCoverPercent": retVal = _t.NonVegetatedCoverPercent; break;
                case "NonVegetatedCovers": retVal = _t.NonVegetatedCovers; break;
                case "NumberOfTreePlots": retVal = _t.NumberOfTreePlots; break;
                // PlotMeasurement is a second key for the same SiteVisit reference, so both names
                // return one object.
                case "PlotMeasurement": retVal = _t.SiteVisit; break;
                case "SiteVisit": retVal = _t.SiteVisit; break;
                case "SiteVisitId": retVal = _t.SiteVisitId; break;
                case "ShrubCrownClosurePercent": retVal = _t.ShrubCrownClosurePercent; break;
                case "ShrubHeight": retVal = _t.ShrubHeight; break;
                case "SitePositionMeso": retVal = _t.SitePositionMeso; break;
                case "SoilMoistureRegime": retVal = _t.SoilMoistureRegime; break;
                case "SoilNutrientRegime": retVal = _t.SoilNutrientRegime; break;
                case "SurfaceExpression": retVal = _t.SurfaceExpression; break;
                case "TotalBasalArea": retVal = _t.TotalBasalArea; break;
                case "TotalDensity": retVal = _t.TotalDensity; break;
                
                // Unknown names are passed with the object to ProxyData.GetProxyOutOfRange. If
                // that call returns, retVal stays null here.
                default: ProxyData.GetProxyOutOfRange(name, _t); break;
            }
        }

        return retVal;

    }

    #endregion
     
    }
}
