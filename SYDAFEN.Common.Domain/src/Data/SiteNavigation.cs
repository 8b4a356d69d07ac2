/*
 * Holds the navigation data for a site visit. It keeps azimuth and distance pairs to the Ipc from
 * the access point, the reference point and the tie point. It also keeps an optional Location and
 * collections of IntegratedPlotCenter, ReferencePoint and TiePoint entries. The constructor
 * creates all three collections empty with tracking switched off. The singular
 * IntegratedPlotCenter, ReferencePoint and TiePoint properties treat each collection as holding at
 * most one item. GetProxy exposes both the singular and the collection forms by name.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data
{
  [Serializable]
  [EntityMap("SiteNavigation")]
  public class SiteNavigation : CommentedIdSelfTracking
  {
    private IIdSelfTrackingCollection<IntegratedPlotCenter> _integratedPlotCenters;
    private Location _location;
    /// <summary>
    /// Nullable, unlike SiteVisitId, so a record can exist without a location id. Location and
    /// LocationId are set separately.
    /// </summary>
    private Guid? _locationId;
    private int? _referencePointToIpcAzimuth;
    private int? _referencePointToIpcDistance;
    private IIdSelfTrackingCollection<ReferencePoint> _referencePoints;
    private SiteVisit _siteVisit;
    private Guid _siteVisitId;
    private int? _tiePointToIpcAzimuth;
    private int? _tiePointToIpcDistance;
    private IIdSelfTrackingCollection<TiePoint> _tiePoints;
    private int? _accessPointToIpcDistance;
    private int? _accessPointToIpcAzimuth;

    /// <summary>
    /// All three collections are assigned between TrackingOff and TrackingOn, so a new instance
    /// never starts with null collections, which the singular setters rely on when they call Remove
    /// or Add.
    /// </summary>
    public SiteNavigation()
    {
      TrackingOff();
      IntegratedPlotCenters = new IdSelfTrackingCollection<IntegratedPlotCenter>();
      ReferencePoints = new IdSelfTrackingCollection<ReferencePoint>();
      TiePoints = new IdSelfTrackingCollection<TiePoint>();
      TrackingOn();
    }

    [EntityMap]
    public int? AccessPointToIpcAzimuth
    {
      get => _accessPointToIpcAzimuth;
      set => Set(nameof(AccessPointToIpcAzimuth), value, ref _accessPointToIpcAzimuth);
    }

    [EntityMap]
    public int? AccessPointToIpcDistance
    {
      get => _accessPointToIpcDistance;
      set => Set(nameof(AccessPointToIpcDistance), value, ref _accessPointToIpcDistance);
    }

    /// <summary>
    /// The getter uses SingleOrDefault: it returns null for an empty or null collection, the item
    /// when there is exactly one, and throws InvalidOperationException for two or more. The setter
    /// reads that getter first, removes the current item, then adds value; setting null just clears
    /// it. Example: with one center A, setting B leaves only B, but with two centers present the
    /// getter throws and so does the setter. If IntegratedPlotCenters was set to null, a non-null
    /// value throws NullReferenceException at Add.
    /// </summary>
    public IntegratedPlotCenter IntegratedPlotCenter
    {
      get => IntegratedPlotCenters?.SingleOrDefault();
      set
      {
        var entity = IntegratedPlotCenter;
        if (entity != null)
        {
          IntegratedPlotCenters.Remove(entity);
        }

        if (value != null)
        {
          IntegratedPlotCenters.Add(value);
        }
      }
    }

    public IIdSelfTrackingCollection<IntegratedPlotCenter> IntegratedPlotCenters
    {
      get => _integratedPlotCenters;
      set => SetObject(nameof(IntegratedPlotCenters), value, ref _integratedPlotCenters);
    }

    public Location Location
    {
      get => _location;
      set => SetObject(nameof(Location), value, ref _location);
    }

    [EntityMap]
    public Guid? LocationId
    {
      get => _locationId;
      set => Set(nameof(LocationId), value, ref _locationId);
    }

    /// <summary>
    /// Follows the same single-item rule as IntegratedPlotCenter, applied to ReferencePoints.
    /// </summary>
    public ReferencePoint ReferencePoint
    {
      get => ReferencePoints?.SingleOrDefault();
      set
      {
        var entity = ReferencePoint;
        if (entity != null)
        {
          ReferencePoints.Remove(entity);
        }

        if (value != null)
        {
          ReferencePoints.Add(value);
        }
      }
    }

    public IIdSelfTrackingCollection<ReferencePoint> ReferencePoints
    {
      get => _referencePoints;
      set => SetObject(nameof(ReferencePoints), value, ref _referencePoints);
    }

    /// <summary>
    /// The azimuth and distance fields are nullable ints with no unit or range check in their
    /// setters. The two halves of each pair are set on their own, so one can be null while the
    /// other is not.
    /// </summary>
    [EntityMap]
    public int? ReferencePointToIpcAzimuth
    {
      get => _referencePointToIpcAzimuth;
      set => Set(nameof(ReferencePointToIpcAzimuth), value, ref _referencePointToIpcAzimuth);
    }

    [EntityMap]
    public int? ReferencePointToIpcDistance
    {
      get => _referencePointToIpcDistance;
      set => Set(nameof(ReferencePointToIpcDistance), value, ref _referencePointToIpcDistance);
    }

    public SiteVisit SiteVisit
    {
      get => _siteVisit;
      set => SetObject(nameof(SiteVisit), value, ref _siteVisit);
    }

    [EntityMap]
    public Guid SiteVisitId
    {
      get => _siteVisitId;
      set => Set(nameof(SiteVisitId), value, ref _siteVisitId);
    }

    /// <summary>
    /// Follows the same single-item rule, applied to TiePoints.
    /// </summary>
    public TiePoint TiePoint
    {
      get => TiePoints?.SingleOrDefault();
      set
      {
        var entity = TiePoint;
        if (entity != null)
        {
          TiePoints.Remove(entity);
        }

        if (value != null)
        {
          TiePoints.Add(value);
        }
      }
    }

    public IIdSelfTrackingCollection<TiePoint> TiePoints
    {
      get => _tiePoints;
      set => SetObject(nameof(TiePoints), value, ref _tiePoints);
    }

    [EntityMap]
    public int? TiePointToIpcAzimuth
    {
      get => _tiePointToIpcAzimuth;
      set => Set(nameof(TiePointToIpcAzimuth), value, ref _tiePointToIpcAzimuth);
    }

    [EntityMap]
    public int? TiePointToIpcDistance
    {
      get => _tiePointToIpcDistance;
      set => Set(nameof(TiePointToIpcDistance), value, ref _tiePointToIpcDistance);
    }

    /// <summary>
    /// Singular names such as "TiePoint" go through the SingleOrDefault getters, so they throw
    /// InvalidOperationException when the collection holds more than one item, while "TiePoints"
    /// returns the collection itself. A null obj returns null. Unknown names go to
    /// ProxyData.GetProxyOutOfRange and yield null unless that call throws.
    /// </summary>
    private static object GetProxy(object obj, string name)
    {
      object proxy = null;
      if (obj != null)
      {
        var entity = (SiteNavigation) obj;
        switch (name)
        {
          case "Id":
            proxy = entity.Id;
            break;
          case "Comments":
            proxy = entity.Comments;
            break;
          case "AccessPointToIpcAzimuth":
            proxy = entity.AccessPointToIpcAzimuth;
            break;
          case "AccessPointToIpcDistance":
            proxy = entity.AccessPointToIpcDistance;
            break;
          case "IntegratedPlotCenter":
            proxy = entity.IntegratedPlotCenter;
            break;
          case "IntegratedPlotCenters":
            proxy = entity.IntegratedPlotCenters;
            break;
          case "Location":
            proxy = entity.Location;
            break;
          case "LocationId":
            proxy = entity.LocationId;
            break;
          case "ReferencePoint":
            proxy = entity.ReferencePoint;
            break;
          case "ReferencePoints":
            proxy = entity.ReferencePoints;
            break;
          case "ReferencePointToIpcAzimuth":
            proxy = entity.ReferencePointToIpcAzimuth;
            break;
          case "ReferencePointToIpcDistance":
            proxy = entity.ReferencePointToIpcDistance;
            break;
          case "SiteVisit":
            proxy = entity.SiteVisit;
            break;
          case "SiteVisitId":
            proxy = entity.SiteVisitId;
            break;
          case "TiePoint":
            proxy = entity.TiePoint;
            break;
          case "TiePoints":
            proxy = entity.TiePoints;
            break;
          case "TiePointToIpcAzimuth":
            proxy = entity.TiePointToIpcAzimuth;
            break;
          case "TiePointToIpcDistance":
            proxy = entity.TiePointToIpcDistance;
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
