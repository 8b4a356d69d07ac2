/*
 * Holds the site feature assessment for one plot measurement. It keeps aspect, slope, elevation,
 * substrate and water cover values, terrain descriptors coded from named lookups, and four Has
 * answers stored as plain strings. It inherits Comments from CommentedIdSelfTracking. Every setter
 * passes its name, value and field to the base class's Set or SetObject, and none of them checks
 * ranges or other fields. The PlotMeasurement reference and the mapped PlotMeasurementId are
 * independent fields. GetProxy maps each property name, including Id and Comments, to its value
 * for callers that hold only an object.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data
{
  [Serializable]
  [EntityMap("SiteFeatureAssessment")]
  public class SiteFeatureAssessment : CommentedIdSelfTracking
  {
    /// <summary>
    /// Nullable and unchecked: the setter stores any int, or null, as given.
    /// </summary>
    private int? _aspectBearing;
    /// <summary>
    /// Has three states: true, false or null. Nothing here ties it to AspectBearing, so true can be
    /// stored alongside a non-null bearing.
    /// </summary>
    private bool? _aspectIsLevel;
    /// <summary>
    /// This is one of five Percent fields: bedrock, rock fragment, slope, standing water and
    /// flowing water. Each is nullable and stored as given, with no range check and no check across
    /// the fields.
    /// </summary>
    private int? _bedrockSubstratePercent;
    private int? _elevation;
    private string _floodHazard;
    private int? _flowingWaterPercent;
    /// <summary>
    /// The four Has fields are strings with no LookupSource, unlike FloodHazard or SurfaceShape, so
    /// their setters take any text or null.
    /// </summary>
    private string _hasBetweenPlotGullies;
    private string _hasGulliesOnIntegratedPlot;
    private string _hasSlopeFailureBetweenPlots;
    private string _hasSlopeFailureOnIntegratedPlot;
    private string _measurementLocation;
    private string _microtopography;
    private PlotMeasurement _plotMeasurement;
    private Guid _plotMeasurementId;
    private int? _rockFragmentSubstratePercent;
    private string _sitePositionMeso;
    private int? _slopePercent;
    /// <summary>
    /// The only non-nullable bool in this class, so a new assessment reads false until it is set,
    /// and GetProxy returns a boxed false rather than null.
    /// </summary>
    private bool _soilFeatureIsApplicable;
    private int? _standingWaterPercent;
    private string _surfaceShape;

    [EntityMap]
    public int? AspectBearing
    {
      get => _aspectBearing;
      set => Set(nameof(AspectBearing), value, ref _aspectBearing);
    }

    [EntityMap]
    public bool? AspectIsLevel
    {
      get => _aspectIsLevel;
      set => Set(nameof(AspectIsLevel), value, ref _aspectIsLevel);
    }

    [EntityMap]
    public int? BedrockSubstratePercent
    {
      get => _bedrockSubstratePercent;
      set => Set(nameof(BedrockSubstratePercent), value, ref _bedrockSubstratePercent);
    }

    [EntityMap]
    public int? Elevation
    {
      get => _elevation;
      set => Set(nameof(Elevation), value, ref _elevation);
    }

    [EntityMap]
    [LookupSource("FloodHazard")]
    public string FloodHazard
    {
      get => _floodHazard;
      set => Set(nameof(FloodHazard), value, ref _floodHazard);
    }

    [EntityMap]
    public int? FlowingWaterPercent
    {
      get => _flowingWaterPercent;
      set => Set(nameof(FlowingWaterPercent), value, ref _flowingWaterPercent);
    }

    [EntityMap]
    public string HasBetweenPlotGullies
    {
      get => _hasBetweenPlotGullies;
      set => Set(nameof(HasBetweenPlotGullies), value, ref _hasBetweenPlotGullies);
    }

    [EntityMap]
    public string HasGulliesOnIntegratedPlot
    {
      get => _hasGulliesOnIntegratedPlot;
      set => Set(nameof(HasGulliesOnIntegratedPlot), value, ref _hasGulliesOnIntegratedPlot);
    }

    [EntityMap]
    public string HasSlopeFailureBetweenPlots
    {
      get => _hasSlopeFailureBetweenPlots;
      set => Set(nameof(HasSlopeFailureBetweenPlots), value, ref _hasSlopeFailureBetweenPlots);
    }

    [EntityMap]
    public string HasSlopeFailureOnIntegratedPlot
    {
      get => _hasSlopeFailureOnIntegratedPlot;
      set => Set(nameof(HasSlopeFailureOnIntegratedPlot), value, ref _hasSlopeFailureOnIntegratedPlot);
    }

    [EntityMap]
    [LookupSource("MeasurementLocation")]
    public string MeasurementLocation
    {
      get => _measurementLocation;
      set => Set(nameof(MeasurementLocation), value, ref _measurementLocation);
    }

    [EntityMap]
    [LookupSource("Microtopography")]
    public string Microtopography
    {
      get => _microtopography;
      set => Set(nameof(Microtopography), value, ref _microtopography);
    }

    /// <summary>
    /// Not mapped itself; the mapped link to the measurement is PlotMeasurementId below.
    /// </summary>
    public PlotMeasurement PlotMeasurement
    {
      get => _plotMeasurement;
      set => SetObject(nameof(PlotMeasurement), value, ref _plotMeasurement);
    }

    [EntityMap]
    public Guid PlotMeasurementId
    {
      get => _plotMeasurementId;
      set => Set(nameof(PlotMeasurementId), value, ref _plotMeasurementId);
    }

    [EntityMap]
    public int? RockFragmentSubstratePercent
    {
      get => _rockFragmentSubstratePercent;
      set => Set(nameof(RockFragmentSubstratePercent), value, ref _rockFragmentSubstratePercent);
    }

    [EntityMap]
    [LookupSource("SitePositionMeso")]
    public string SitePositionMeso
    {
      get => _sitePositionMeso;
      set => Set(nameof(SitePositionMeso), value, ref _sitePositionMeso);
    }

    [EntityMap]
    public int? SlopePercent
    {
      get => _slopePercent;
      set => Set(nameof(SlopePercent), value, ref _slopePercent);
    }

    [EntityMap]
    public bool SoilFeatureIsApplicable
    {
      get => _soilFeatureIsApplicable;
      set => Set(nameof(SoilFeatureIsApplicable), value, ref _soilFeatureIsApplicable);
    }

    [EntityMap]
    public int? StandingWaterPercent
    {
      get => _standingWaterPercent;
      set => Set(nameof(StandingWaterPercent), value, ref _standingWaterPercent);
    }

    [EntityMap]
    [LookupSource("SurfaceShape")]
    public string SurfaceShape
    {
      get => _surfaceShape;
      set => Set(nameof(SurfaceShape), value, ref _surfaceShape);
    }

    /// <summary>
    /// For example, on a fresh assessment "Elevation" returns null because _elevation starts null,
    /// while "SoilFeatureIsApplicable" returns a boxed false. A null obj returns null, and any
    /// other type throws InvalidCastException at the cast. The order of the cases has no effect on
    /// the result, so the PlotMeasurement entries at the end matter only for reading.
    /// </summary>
    private static object GetProxy(object obj, string name)
    {
      object proxy = null;
      if (obj != null)
      {
        var entity = (SiteFeatureAssessment) obj;
        switch (name)
        {
          case "Id":
            proxy = entity.Id;
            break;
          case "Comments":
            proxy = entity.Comments;
            break;
          case "AspectBearing":
            proxy = entity.AspectBearing;
            break;
          case "AspectIsLevel":
            proxy = entity.AspectIsLevel;
            break;
          case "BedrockSubstratePercent":
            proxy = entity.BedrockSubstratePercent;
            break;
          case "Elevation":
            proxy = entity.Elevation;
            break;
          case "FloodHazard":
            proxy = entity.FloodHazard;
            break;
          case "FlowingWaterPercent":
            proxy = entity.FlowingWaterPercent;
            break;
          case "HasBetweenPlotGullies":
            proxy = entity.HasBetweenPlotGullies;
            break;
          case "HasGulliesOnIntegratedPlot":
            proxy = entity.HasGulliesOnIntegratedPlot;
            break;
          case "HasSlopeFailureBetweenPlots":
            proxy = entity.HasSlopeFailureBetweenPlots;
            break;
          case "HasSlopeFailureOnIntegratedPlot":
            proxy = entity.HasSlopeFailureOnIntegratedPlot;
            break;
          case "MeasurementLocation":
            proxy = entity.MeasurementLocation;
            break;
          case "Microtopography":
            proxy = entity.Microtopography;
            break;
          case "RockFragmentSubstratePercent":
            proxy = entity.RockFragmentSubstratePercent;
            break;
          case "SitePositionMeso":
            proxy = entity.SitePositionMeso;
            break;
          case "SlopePercent":
            proxy = entity.SlopePercent;
            break;
          case "SoilFeatureIsApplicable":
            proxy = entity.SoilFeatureIsApplicable;
            break;
          case "StandingWaterPercent":
            proxy = entity.StandingWaterPercent;
            break;
          case "SurfaceShape":
            proxy = entity.SurfaceShape;
            break;
          case "PlotMeasurement":
            proxy = entity.PlotMeasurement;
            break;
          case "PlotMeasurementId":
            proxy = entity.PlotMeasurementId;
            break;
          // Names outside the list, including ones with different casing such as "elevation", go
          // to ProxyData.GetProxyOutOfRange, and null is returned unless that call throws.
          default:
            ProxyData.GetProxyOutOfRange(name, entity);
            break;
        }
      }

      return proxy;
    }
  }
}
