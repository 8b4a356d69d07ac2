/*
 * Holds one location row of an ecosystem description: a Bec site series string and its share as a
 * nullable SiteSeriesPercentage. It also keeps codes for soil moisture, soil nutrient, site
 * description location and land cover, each tied to a named lookup. The parent is held twice, as
 * the SiteEcosystemDescription reference and the mapped SiteEcosystemDescriptionId, and the
 * setters never copy one into the other. Every setter hands its name, value and field to the base
 * class's Set or SetObject. GetProxy checks for null and casts, then GetProxyValue picks the
 * property by name.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data
{
  /// <summary>
  /// One row of an ecosystem description. The Table attributes name two tables in order, the parent
  /// description first, inserted when missing and never deleted with a location, so saving a
  /// location can also write its parent row.
  /// </summary>
  [Serializable]
  [Table("SiteEcosystemDescription", 1, SqlOperationMode.Never, SqlOperationMode.Try)]
  [Table("SiteEcosystemLocation", 2)]
  [EntityMap("SiteEcosystemLocation")]
  public class SiteEcosystemLocation : IdSelfTracking
  {
    private string _becSiteSeries;
    /// <summary>
    /// A Guid, unlike the string codes of the other lookup-backed fields, so it can't be null and
    /// defaults to Guid.Empty.
    /// </summary>
    private Guid _landCoverClassificationId;
    private string _siteDescriptionLocation;
    private SiteEcosystemDescription _siteEcosystemDescription;
    private Guid _siteEcosystemDescriptionId;
    /// <summary>
    /// Nullable, so it may hold no value at all. The setter does no range check, and any int is
    /// stored as given.
    /// </summary>
    private int? _siteSeriesPercentage;
    private string _soilMoistureRegime;
    private string _soilNutrientRegime;

    [EntityMap]
    public string BecSiteSeries
    {
      get => _becSiteSeries;
      set => Set(nameof(BecSiteSeries), value, ref _becSiteSeries);
    }

    [EntityMap]
    [LookupSource("LandCoverClassification")]
    public Guid LandCoverClassificationId
    {
      get => _landCoverClassificationId;
      set => Set(nameof(LandCoverClassificationId), value, ref _landCoverClassificationId);
    }

    [EntityMap]
    [LookupSource("SiteDescriptionLocation")]
    public string SiteDescriptionLocation
    {
      get => _siteDescriptionLocation;
      set => Set(nameof(SiteDescriptionLocation), value, ref _siteDescriptionLocation);
    }

    /// <summary>
    /// Not mapped; only SiteEcosystemDescriptionId carries EntityMap, and this reference can be
    /// null while that id is set.
    /// </summary>
    public SiteEcosystemDescription SiteEcosystemDescription
    {
      get => _siteEcosystemDescription;
      set => SetObject(nameof(SiteEcosystemDescription), value, ref _siteEcosystemDescription);
    }

    [EntityMap]
    public Guid SiteEcosystemDescriptionId
    {
      get => _siteEcosystemDescriptionId;
      set => Set(nameof(SiteEcosystemDescriptionId), value, ref _siteEcosystemDescriptionId);
    }

    [EntityMap]
    public int? SiteSeriesPercentage
    {
      get => _siteSeriesPercentage;
      set => Set(nameof(SiteSeriesPercentage), value, ref _siteSeriesPercentage);
    }

    [EntityMap]
    [LookupSource("SoilMoistureRegime")]
    public string SoilMoistureRegime
    {
      get => _soilMoistureRegime;
      set => Set(nameof(SoilMoistureRegime), value, ref _soilMoistureRegime);
    }

    [EntityMap]
    [LookupSource("SoilNutrientRegime")]
    public string SoilNutrientRegime
    {
      get => _soilNutrientRegime;
      set => Set(nameof(SoilNutrientRegime), value, ref _soilNutrientRegime);
    }

    /// <summary>
    /// Returns null for a null obj without calling GetProxyValue, and the cast throws
    /// InvalidCastException for any other type. result is passed in as null, so a name
    /// GetProxyValue does not know comes back null unless ProxyData.GetProxyOutOfRange throws.
    /// </summary>
    private static object GetProxy(object obj, string name)
    {
      object result = null;
      if (obj != null)
      {
        var entity = (SiteEcosystemLocation) obj;
        result = GetProxyValue(name, result, entity);
      }

      return result;
    }

    /// <summary>
    /// Overwrites result only when the name matches case-sensitively. For example,
    /// "SiteSeriesPercentage" on a row with no percentage returns null, the same value an unmatched
    /// name leaves behind.
    /// </summary>
    private static object GetProxyValue(string name, object result, SiteEcosystemLocation entity)
    {
      switch (name)
      {
        case "Id":
          result = entity.Id;
          break;
        case "BecSiteSeries":
          result = entity.BecSiteSeries;
          break;
        case "LandCoverClassificationId":
          result = entity.LandCoverClassificationId;
          break;
        case "SiteDescriptionLocation":
          result = entity.SiteDescriptionLocation;
          break;
        case "SiteEcosystemDescription":
          result = entity.SiteEcosystemDescription;
          break;
        case "SiteEcosystemDescriptionId":
          result = entity.SiteEcosystemDescriptionId;
          break;
        case "SiteSeriesPercentage":
          result = entity.SiteSeriesPercentage;
          break;
        case "SoilMoistureRegime":
          result = entity.SoilMoistureRegime;
          break;
        case "SoilNutrientRegime":
          result = entity.SoilNutrientRegime;
          break;
        default:
          ProxyData.GetProxyOutOfRange(name, entity);
          break;
      }

      return result;
    }
  }
}
