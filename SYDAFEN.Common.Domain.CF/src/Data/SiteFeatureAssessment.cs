/*
 * Holds one site-feature record tied to a plot measurement: nullable integer readings such as
 * bearing, elevation, slope and cover percentages, string codes for categorical features, and a
 * link to the plot measurement. Every property except PlotMeasurement is marked for entity
 * mapping. Every setter hands the write to an inherited Set or SetObject helper, passing the
 * property's own name and the backing field by reference. The private static GetProxy reads any of
 * these values by name as a boxed object, including the inherited Id and Comments.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    /// <summary>
    /// Mapped under the name given to EntityMap, and derived from CommentedIdSelfTracking, which
    /// supplies the Id and Comments that GetProxy reads along with the fields declared here.
    /// </summary>
    [Serializable]
    [EntityMap("SiteFeatureAssessment")]
    public class SiteFeatureAssessment : CommentedIdSelfTracking
    {
        /// <summary>
        /// Most fields are nullable, so a reading never set stays null rather than zero; only
        /// _plotMeasurementId and _soilFeatureIsApplicable are non-nullable value types, so they
        /// read as Guid.Empty and false until assigned.
        /// </summary>
        private int? _aspectBearing;
        private bool? _aspectIsLevel;
        private int? _bedrockSubstratePercent;
        private int? _elevation;
        private string _floodHazard;
        private int? _flowingWaterPercent;
        /// <summary>
        /// The four Has... fields are plain strings with no LookupSource on their properties,
        /// unlike the other string fields, so nothing here restricts them to a yes/no form.
        /// </summary>
        private string _hasBetweenPlotGullies;
        private string _hasGulliesOnIntegratedPlot;
        private string _hasSlopeFailureBetweenPlots;
        private string _hasSlopeFailureOnIntegratedPlot;
        private string _measurementLocation;

        private string _microtopography;
        /// <summary>
        /// The navigation object and its key are stored separately; neither setter shown here
        /// writes the other field, so keeping them in step is up to the caller.
        /// </summary>
        private PlotMeasurement _plotMeasurement;
        private Guid _plotMeasurementId;
        private int? _rockFragmentSubstratePercent;
        private string _sitePositionMeso;
        private int? _slopePercent;
        private bool _soilFeatureIsApplicable;
        private int? _standingWaterPercent;
        private string _surfaceShape;


        /// <summary>
        /// AspectBearing and AspectIsLevel are independent; setting AspectIsLevel does not clear
        /// the bearing here.
        /// </summary>
        [EntityMap]
        public int? AspectBearing
        {
            get { return _aspectBearing; }
            // The string passed to Set matches the property name exactly, and GetProxy switches on
            // the same literals, so renaming a property means updating both strings.
            set { Set("AspectBearing", value, ref _aspectBearing); }
        }

        [EntityMap]
        public bool? AspectIsLevel
        {
            get { return _aspectIsLevel; }
            set { Set("AspectIsLevel", value, ref _aspectIsLevel); }
        }

        /// <summary>
        /// Percentages are stored as given: nothing in this class bounds them to 0–100 or checks
        /// that the bedrock, rock-fragment, flowing-water and standing-water shares sum to at most
        /// 100.
        /// </summary>
        [EntityMap]
        public int? BedrockSubstratePercent
        {
            get { return _bedrockSubstratePercent; }
            set { Set("BedrockSubstratePercent", value, ref _bedrockSubstratePercent); }
        }

        [EntityMap]
        public int? Elevation
        {
            get { return _elevation; }
            set { Set("Elevation", value, ref _elevation); }
        }

        [EntityMap]
        [LookupSource("FloodHazard")]
        public string FloodHazard
        {
            get { return _floodHazard; }
            set { Set("FloodHazard", value, ref _floodHazard); }
        }

        [EntityMap]
        public int? FlowingWaterPercent
        {
            get { return _flowingWaterPercent; }
            set { Set("FlowingWaterPercent", value, ref _flowingWaterPercent); }
        }

        [EntityMap]
        public string HasBetweenPlotGullies
        {
            get { return _hasBetweenPlotGullies; }
            set { Set("HasBetweenPlotGullies", value, ref _hasBetweenPlotGullies); }
        }

        [EntityMap]
        public string HasGulliesOnIntegratedPlot
        {
            get { return _hasGulliesOnIntegratedPlot; }
            set { Set("HasGulliesOnIntegratedPlot", value, ref _hasGulliesOnIntegratedPlot); }
        }

        [EntityMap]
        public string HasSlopeFailureBetweenPlots
        {
            get { return _hasSlopeFailureBetweenPlots; }
            set { Set("HasSlopeFailureBetweenPlots", value, ref _hasSlopeFailureBetweenPlots); }
        }

        [EntityMap]
        public string HasSlopeFailureOnIntegratedPlot
        {
            get { return _hasSlopeFailureOnIntegratedPlot; }
            set { Set("HasSlopeFailureOnIntegratedPlot", value, ref _hasSlopeFailureOnIntegratedPlot); }
        }

        [EntityMap]
        [LookupSource("MeasurementLocation")]
        public string MeasurementLocation
        {
            get { return _measurementLocation; }
            set { Set("MeasurementLocation", value, ref _measurementLocation); }
        }

        [EntityMap]
        [LookupSource("Microtopography")]
        public string Microtopography
        {
            get { return _microtopography; }
            set { Set("Microtopography", value, ref _microtopography); }
        }

        /// <summary>
        /// The only property without EntityMap and the only one written through SetObject instead
        /// of Set; the mapped link is PlotMeasurementId.
        /// </summary>
        public PlotMeasurement PlotMeasurement
        {
            get { return _plotMeasurement; }
            set { SetObject("PlotMeasurement", value, ref _plotMeasurement); }
        }

        [EntityMap]
        public Guid PlotMeasurementId
        {
            get { return _plotMeasurementId; }
            set { Set("PlotMeasurementId", value, ref _plotMeasurementId); }
        }

        [EntityMap]
        public int? RockFragmentSubstratePercent
        {
            get { return _rockFragmentSubstratePercent; }
            set { Set("RockFragmentSubstratePercent", value, ref _rockFragmentSubstratePercent); }
        }

        [EntityMap]
        [LookupSource("SitePositionMeso")]
        public string SitePositionMeso
        {
            get { return _sitePositionMeso; }
            set { Set("SitePositionMeso", value, ref _sitePositionMeso); }
        }

        [EntityMap]
        public int? SlopePercent
        {
            get { return _slopePercent; }
            set { Set("SlopePercent", value, ref _slopePercent); }
        }

        /// <summary>
        /// A plain bool, so unlike the nullable AspectIsLevel it cannot record an unanswered state
        /// and defaults to false.
        /// </summary>
        [EntityMap]
        public bool SoilFeatureIsApplicable
        {
            get { return _soilFeatureIsApplicable; }
            set { Set("SoilFeatureIsApplicable", value, ref _soilFeatureIsApplicable); }
        }

        [EntityMap]
        public int? StandingWaterPercent
        {
            get { return _standingWaterPercent; }
            set { Set("StandingWaterPercent", value, ref _standingWaterPercent); }
        }

        [EntityMap]
        [LookupSource("SurfaceShape")]
        public string SurfaceShape
        {
            get { return _surfaceShape; }
            set { Set("SurfaceShape", value, ref _surfaceShape); }
        }
        #region Contained Class Property Access
        /// This method is used by the merge utility class to access those properties that are 
        /// defined in main or data tier contained classes.
        /// The Name parameter is the name of a property of the contained class.
        /// The primary class used in creating instances of this class must know
        /// how to handle the associated tables.
        private static object GetProxy(object obj, string name)
            {
                // Stays null when obj is null, so a null instance yields null instead of throwing.
                object proxyObj = null;
                if (obj != null)
                {
                    // Unchecked cast: passing any other type throws InvalidCastException.
                    SiteFeatureAssessment cast = (SiteFeatureAssessment) obj;
                    // Each case boxes the current value; an unset nullable such as Elevation boxes
                    // to null, so a null result cannot be told apart from a null obj.
                    switch (name)
                    {
                        // Id and Comments are inherited, and listing them here lets them be read
                        // by name like the fields declared in this class.
                        case "Id":
                            proxyObj = cast.Id;
                            break;
                        case "Comments":
                            proxyObj = cast.Comments;
                            break;
                        case "AspectBearing":
                            proxyObj = cast.AspectBearing;
                            break;
                        case "AspectIsLevel":
                            proxyObj = cast.AspectIsLevel;
                            break;
                        case "BedrockSubstratePercent":
                            proxyObj = cast.BedrockSubstratePercent;
                            break;
                        case "Elevation":
                            proxyObj = cast.Elevation;
                            break;
                        case "FloodHazard":
                            proxyObj = cast.FloodHazard;
                            break;
                        case "FlowingWaterPercent":
                            proxyObj = cast.FlowingWaterPercent;
                            break;
                        case "HasBetweenPlotGullies":
                            proxyObj = cast.HasBetweenPlotGullies;
                            break;
                        case "HasGulliesOnIntegratedPlot":
                            proxyObj = cast.HasGulliesOnIntegratedPlot;
                            break;
                        case "HasSlopeFailureBetweenPlots":
                            proxyObj = cast.HasSlopeFailureBetweenPlots;
                            break;
                        case "HasSlopeFailureOnIntegratedPlot":
                            proxyObj = cast.HasSlopeFailureOnIntegratedPlot;
                            break;
                        case "MeasurementLocation":
                            proxyObj = cast.MeasurementLocation;
                            break;
                        case "Microtopography":
                            proxyObj = cast.Microtopography;
                            break;
                        case "RockFragmentSubstratePercent":
                            proxyObj = cast.RockFragmentSubstratePercent;
                            break;
                        case "SitePositionMeso":
                            proxyObj = cast.SitePositionMeso;
                            break;
                        case "SlopePercent":
                            proxyObj = cast.SlopePercent;
                            break;
                        case "SoilFeatureIsApplicable":
                            proxyObj = cast.SoilFeatureIsApplicable;
                            break;
                        case "StandingWaterPercent":
                            proxyObj = cast.StandingWaterPercent;
                            break;
                        case "SurfaceShape":
                            proxyObj = cast.SurfaceShape;
                            break;

                        // Returns the same object reference the property holds, so changes made
                        // through the result affect this instance's related object.
                        case "PlotMeasurement":
                            proxyObj = cast.PlotMeasurement;
                            break;
                        case "PlotMeasurementId":
                            proxyObj = cast.PlotMeasurementId;
                            break;
                        // Any other name, including one differing only in letter case, goes to
                        // GetProxyOutOfRange; if that call returns, the method returns null.
                        default:
                            SYDAFEN.Common.Utility.BaseClass.ProxyData.
                                GetProxyOutOfRange(name,cast);
                            break;
                    }
                }
                return proxyObj;
            }

        #endregion
    }
}
