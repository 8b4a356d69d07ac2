/*
 * Holds the ecosystem description for one plot measurement. It keeps Bgc zone, subzone, variant
 * and phase strings, a site uniformity code from the "SiteUniformity" lookup, and a collection of
 * SiteEcosystemLocation rows. It derives from CommentedIdSelfTracking, so it also carries
 * Comments, which GetProxy exposes. The PlotMeasurement reference and the mapped PlotMeasurementId
 * are separate fields that the setters never sync. The constructor makes sure the location
 * collection starts non-null, and GetProxy reads properties by name.
 */
using System;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data
{
  [Serializable]
  [EntityMap("SiteEcosystemDescription")]
  public class SiteEcosystemDescription : CommentedIdSelfTracking
  {
    private string _bgcPhase;
    private string _bgcSubzone;
    private string _bgcVariant;
    private string _bgcZone;
    private PlotMeasurement _plotMeasurement;
    private Guid _plotMeasurementId;
    private IIdSelfTrackingCollection<SiteEcosystemLocation> _siteEcosystemLocations;
    private string _siteUniformity;

    /// <summary>
    /// Creates the empty location collection between TrackingOff and TrackingOn, so a new
    /// description starts with a collection rather than null. The SetObject call for it is the only
    /// setter in this class that runs while tracking is off.
    /// </summary>
    public SiteEcosystemDescription()
    {
      TrackingOff();
      SiteEcosystemLocations = new IdSelfTrackingCollection<SiteEcosystemLocation>();
      TrackingOn();
    }

    [EntityMap]
    public string BgcPhase
    {
      get => _bgcPhase;
      set => Set(nameof(BgcPhase), value, ref _bgcPhase);
    }

    [EntityMap]
    public string BgcSubzone
    {
      get => _bgcSubzone;
      set => Set(nameof(BgcSubzone), value, ref _bgcSubzone);
    }

    [EntityMap]
    public string BgcVariant
    {
      get => _bgcVariant;
      set => Set(nameof(BgcVariant), value, ref _bgcVariant);
    }

    [EntityMap]
    public string BgcZone
    {
      get => _bgcZone;
      set => Set(nameof(BgcZone), value, ref _bgcZone);
    }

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

    /// <summary>
    /// Not marked EntityMap, unlike the scalar fields. The setter accepts null or a whole
    /// replacement collection, after which the collection made by the constructor is no longer
    /// referenced here.
    /// </summary>
    public IIdSelfTrackingCollection<SiteEcosystemLocation> SiteEcosystemLocations
    {
      get => _siteEcosystemLocations;
      set => SetObject(nameof(SiteEcosystemLocations), value, ref _siteEcosystemLocations);
    }

    [EntityMap]
    [LookupSource("SiteUniformity")]
    public string SiteUniformity
    {
      get => _siteUniformity;
      set => Set(nameof(SiteUniformity), value, ref _siteUniformity);
    }

    /// <summary>
    /// A null obj gives null, and any other type throws InvalidCastException at the cast. A known
    /// name returns that property, with PlotMeasurementId boxed as a Guid. An unknown name goes to
    /// ProxyData.GetProxyOutOfRange, and null is returned unless that throws.
    /// </summary>
    private static object GetProxy(object obj, string name)
    {
      object proxy = null;
      if (obj != null)
      {
        var entity = (SiteEcosystemDescription) obj;
        switch (name)
        {
          case "Id":
            proxy = entity.Id;
            break;
          // Comments is inherited from CommentedIdSelfTracking, not declared in this class.
          case "Comments":
            proxy = entity.Comments;
            break;
          case "BgcZone":
            proxy = entity.BgcZone;
            break;
          case "BgcPhase":
            proxy = entity.BgcPhase;
            break;
          case "BgcSubzone":
            proxy = entity.BgcSubzone;
            break;
          case "BgcVariant":
            proxy = entity.BgcVariant;
            break;
          case "PlotMeasurement":
            proxy = entity.PlotMeasurement;
            break;
          case "PlotMeasurementId":
            proxy = entity.PlotMeasurementId;
            break;
          case "SiteEcosystemLocations":
            proxy = entity.SiteEcosystemLocations;
            break;
          case "SiteUniformity":
            proxy = entity.SiteUniformity;
            break;
          default:
            ProxyData.GetProxyOutOfRange(name, entity);
            break;
        }
      }

      return proxy;
    }
  }
}
