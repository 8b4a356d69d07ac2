/*
 * Holds one calibration call's measurements as nullable fields, each exposed through a property
 * whose setter passes the property name, the new value and the backing field by reference to the
 * base class's Set. The two child collections and the SiteVisit reference use SetObject instead.
 * The constructor seeds both collections, so they start non-null. GetProxy reads any property by
 * its string name through a switch rather than reflection. Its case labels must stay in step with
 * the names passed to Set.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    /// <summary>
    /// The calibration call data recorded for a site visit
    /// </summary>
    [Serializable]
    [EntityMap("CalibrationCall")]
    public class CalibrationCall : IdSelfTracking
    {
        /// <summary>
        /// Every scalar here is nullable, so "not recorded" stays distinct from zero; GetProxy
        /// returns an unset value as a null object.
        /// </summary>
        private float? _basalAreaFactor;
        /// <summary>
        /// The string passed to Set spells the property name exactly, and GetProxy's case labels
        /// use the same spelling, so renaming a property means changing all three together.
        /// </summary>
        [EntityMap] public float? BasalAreaFactor { get { return _basalAreaFactor; } set { Set("BasalAreaFactor", value, ref _basalAreaFactor); } }

        private int? _bryoidCoverPercent;
        [EntityMap] public int? BryoidCoverPercent { get { return _bryoidCoverPercent; } set { Set("BryoidCoverPercent", value, ref _bryoidCoverPercent); } }

        private string _callIdentifier;
        [EntityMap] public string CallIdentifier { get { return _callIdentifier; } set { Set("CallIdentifier", value, ref _callIdentifier); } }

        private int? _deadStemsPerHectare;
        [EntityMap] public int? DeadStemsPerHectare { get { return _deadStemsPerHectare; } set { Set("DeadStemsPerHectare", value, ref _deadStemsPerHectare); } }

        private int? _herbCoverPercent;
        [EntityMap] public int? HerbCoverPercent { get { return _herbCoverPercent; } set { Set("HerbCoverPercent", value, ref _herbCoverPercent); } }

        private string _herbCoverType;
        [EntityMap, LookupSource("HerbCoverType")] public string HerbCoverType { get { return _herbCoverType; } set { Set("HerbCoverType", value, ref _herbCoverType); } }

        private string _landCoverClass;
        [EntityMap, LookupSource("LandCoverClass")] public string LandCoverClass { get { return _landCoverClass; } set { Set("LandCoverClass", value, ref _landCoverClass); } }

        /// <summary>
        /// Child collection of OcularLayer records; it carries no EntityMap attribute, and its
        /// setter goes through SetObject rather than Set, like the other object-valued members.
        /// </summary>
        private IIdSelfTrackingCollection<OcularLayer> _ocularLayers;
        public IIdSelfTrackingCollection<OcularLayer> OcularLayers { get { return _ocularLayers; } set { this.SetObject("OcularLayers", value, ref _ocularLayers); } }

        private string _modifyingProcess;
        [EntityMap, LookupSource("ModifyingProcess")] public string ModifyingProcess { get { return _modifyingProcess; } set { Set("ModifyingProcess", value, ref _modifyingProcess); } }

        private int? _nonVegetatedCoverPercent;
        public int? NonVegetatedCoverPercent { get { return _nonVegetatedCoverPercent; } set { Set("NonVegetatedCoverPercent", value, ref _nonVegetatedCoverPercent); } }

        private IIdSelfTrackingCollection<NonVegetatedCover> _nonVegetatedCovers;
        public IIdSelfTrackingCollection<NonVegetatedCover> NonVegetatedCovers { get { return _nonVegetatedCovers; } set { this.SetObject("NonVegetatedCovers", value, ref _nonVegetatedCovers); } }

        private int? _numberOfTreePlots;
        [EntityMap] public int? NumberOfTreePlots { get { return _numberOfTreePlots; } set { Set("NumberOfTreePlots", value, ref _numberOfTreePlots); } }

        public CalibrationCall()
        {
            // Assigning through the properties rather than the fields sends the new collections
            // down the same SetObject path that later assignments take, and leaves both
            // collections non-null once construction ends.
            OcularLayers = new IdSelfTrackingCollection<OcularLayer>();
            NonVegetatedCovers = new IdSelfTrackingCollection<NonVegetatedCover>();
        }

        private int? _shrubCrownClosurePercent;
        [EntityMap] public int? ShrubCrownClosurePercent { get { return _shrubCrownClosurePercent; } set { Set("ShrubCrownClosurePercent", value, ref _shrubCrownClosurePercent); } }

        private float? _shrubHeight;
        [EntityMap] public float? ShrubHeight { get { return _shrubHeight; } set { Set("ShrubHeight", value, ref _shrubHeight); } }

        private string _sitePositionMeso;
        [EntityMap, LookupSource("SitePositionMeso")] public string SitePositionMeso { get { return _sitePositionMeso; } set { Set("SitePositionMeso", value, ref _sitePositionMeso); } }

        /// <summary>
        /// SiteVisit holds the object and SiteVisitId its key; neither setter updates the other, so
        /// code that changes one must keep the pair consistent itself.
        /// </summary>
        private SiteVisit _siteVisit;
        public SiteVisit SiteVisit { get { return _siteVisit; } set { this.SetObject("SiteVisit", value, ref _siteVisit); } }

        private Guid _siteVisitId;
        [EntityMap] public Guid SiteVisitId { get { return _siteVisitId; } set { Set("SiteVisitId", value, ref _siteVisitId); } }

        private string _soilMoistureRegime;
        [EntityMap, LookupSource("SoilMoistureRegime")] public string SoilMoistureRegime { get { return _soilMoistureRegime; } set { Set("SoilMoistureRegime", value, ref _soilMoistureRegime); } }

        private string _soilNutrientRegime;
        [EntityMap, LookupSource("SoilNutrientRegime")] public string SoilNutrientRegime { get { return _soilNutrientRegime; } set { Set("SoilNutrientRegime", value, ref _soilNutrientRegime); } }

        private string _surfaceExpression;
        [EntityMap, LookupSource("SurfaceExpression")] public string SurfaceExpression { get { return _surfaceExpression; } set { Set("SurfaceExpression", value, ref _surfaceExpression); } }

        private float? _totalBasalArea;
        [EntityMap] public float? TotalBasalArea { get { return _totalBasalArea; } set { Set("TotalBasalArea", value, ref _totalBasalArea); } }

        private int? _totalDensity;
        [EntityMap] public int? TotalDensity { get { return _totalDensity; } set { Set("TotalDensity", value, ref _totalDensity); } }
        /// <summary>
        /// Returns the named property's value boxed as object, or null when obj is null. A Guid
        /// SiteVisitId comes back as a boxed Guid, and an int? with no value comes back as null.
        /// The cast throws InvalidCastException when obj is not a CalibrationCall.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object returnObj = null;
            // A null instance yields null for every name and never reaches the default branch.
            if (obj != null)
            {
                var targetObj = (CalibrationCall)obj;
                // The string switch compares case-sensitively, so "shrubheight" falls to the
                // default branch instead of matching ShrubHeight.
                switch (name)
                {
                    // Id is inherited from the base class rather than declared in this class.
                    case "Id":
                        returnObj = targetObj.Id;
                        break;
                    case "BasalAreaFactor":
                        returnObj = targetObj.BasalAreaFactor;
                        break;
                    case "BryoidCoverPercent":
                        returnObj = targetObj.BryoidCoverPercent;
                        break;
                    case "CallIdentifier":
                        returnObj = targetObj.CallIdentifier;
                        break;
                    case "DeadStemsPerHectare":
                        returnObj = targetObj.DeadStemsPerHectare;
                        break;
                    case "HerbCoverPercent":
                        returnObj = targetObj.HerbCoverPercent;
                        break;
                    case "HerbCoverType":
                        returnObj = targetObj.HerbCoverType;
                        break;
                    case "LandCoverClass":
                        returnObj = targetObj.LandCoverClass;
                        break;
                    // Returns the live collection reference, so a caller that changes it is
                    // changing the collection this object holds.
                    case "OcularLayers":
                        returnObj = targetObj.OcularLayers;
                        break;
                    case "ModifyingProcess":
                        returnObj = targetObj.ModifyingProcess;
                        break;
                    case "NonVegetatedCoverPercent":
                        returnObj = targetObj.NonVegetatedCoverPercent;
                        break;
                    case "NonVegetatedCovers":
                        returnObj = targetObj.NonVegetatedCovers;
                        break;
                    case "NumberOfTreePlots":
                        returnObj = targetObj.NumberOfTreePlots;
                        break;
                    case "PlotMeasurement":
                        returnObj = targetObj.SiteVisit;
                        break;
                    case "SiteVisit":
                        returnObj = targetObj.SiteVisit;
                        break;
                    case "SiteVisitId":
                        returnObj = targetObj.SiteVisitId;
                        break;
                    case "ShrubCrownClosurePercent":
                        returnObj = targetObj.ShrubCrownClosurePercent;
                        break;
                    case "ShrubHeight":
                        returnObj = targetObj.ShrubHeight;
                        break;
                    case "SitePositionMeso":
                        returnObj = targetObj.SitePositionMeso;
                        break;
                    case "SoilMoistureRegime":
                        returnObj = targetObj.SoilMoistureRegime;
                        break;
                    case "SoilNutrientRegime":
                        returnObj = targetObj.SoilNutrientRegime;
                        break;
                    case "SurfaceExpression":
                        returnObj = targetObj.SurfaceExpression;
                        break;
                    case "TotalBasalArea":
                        returnObj = targetObj.TotalBasalArea;
                        break;
                    case "TotalDensity":
                        returnObj = targetObj.TotalDensity;
                        break;
                    // Unknown names go to ProxyData.GetProxyOutOfRange, and returnObj stays null
                    // unless that call throws.
                    default:
                        ProxyData.GetProxyOutOfRange(name, obj);
                        break;
                }
            }
            return returnObj;
        }
    }
}
