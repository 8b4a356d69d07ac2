using System;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
  /// <summary>
  /// Offsets of the integrated plot center from the plot pin and from the GPS point; the
  /// change-tracking setters record each edit.
  /// </summary>
  [Serializable]
  [EntityMap("IntegratedPlotCenter")]
  public class IntegratedPlotCenter : IdSelfTracking
  {
    #region Fields (9)

    private int? _gpsAzimuthOffset;
    private float? _gpsDistanceOffset;
    private string _gpsProcessedFilename;
    private Location _location;
    private Guid _locationId;
    private int? _pinToIpcAzimuthOffset;
    private float? _pinToIpcDistanceOffset;
    private SiteNavigation _siteNavigation;
    private Guid _siteNavigationId;

    #endregion Fields

    #region Properties (9)

    /// <summary>
    /// Horizontal angle between the sub-plot GPS and the center GPS
    /// </summary>
    [EntityMap]
    public int? GpsAzimuthOffset
    {
      get
      {
        return _gpsAzimuthOffset;
      }
      set
      {
        Set("GpsAzimuthOffset", value, ref _gpsAzimuthOffset);
      }
    }

    /// <summary>
    /// GPS Offset between the sub-plot center GPS location
    /// </summary>
    [EntityMap]
    public float? GpsDistanceOffset
    {
      get
      {
        return _gpsDistanceOffset;
      }
      set
      {
        Set("GpsDistanceOffset", value, ref _gpsDistanceOffset);
      }
    }

    /// <summary>
    /// File Name for GPS data repository
    /// </summary>
    [EntityMap]
    public string GpsProcessedFileName
    {
      get
      {
        return _gpsProcessedFilename;
      }
      set
      {
        // The change name is "GpsProcessedFilename" with a lowercase n and does not match the
        // property name; GetProxy uses the same spelling.
        Set("GpsProcessedFilename", value, ref _gpsProcessedFilename);
      }
    }

    /// <summary>
    /// Represents the Location for a given Integrated Plot Center Navigation.
    /// </summary>
    public Location Location
    {
      get
      {
        return _location;
      }
      set
      {
        // SetObject is used for the navigation reference; LocationId is a separate mapped key and
        // is not updated when this is set.
        SetObject("Location", value, ref _location);
      }
    }

    /// <summary>
    /// The location that this center is associated with.
    /// </summary>
    [EntityMap]
    public Guid LocationId
    {
      get
      {
        return _locationId;
      }
      set
      {
        Set("LocationId", value, ref _locationId);
      }
    }

    /// <summary>
    /// Horizontal angle between plot center and the integrated plot center
    /// </summary>
    [EntityMap]
    public int? PinToIpcAzimuthOffset
    {
      get
      {
        return _pinToIpcAzimuthOffset;
      }
      set
      {
        Set("PinToIpcAzimuthOffset", value, ref _pinToIpcAzimuthOffset);
      }
    }

    /// <summary>
    /// Distance between plot center and the integrated plot center
    /// </summary>
    [EntityMap]
    public float? PinToIpcDistanceOffset
    {
      get
      {
        return _pinToIpcDistanceOffset;
      }
      set
      {
        Set("PinToIpcDistanceOffset", value, ref _pinToIpcDistanceOffset);
      }
    }

    /// <summary>
    /// Represents the Site Navigation for a given Integrated Plot Center Navigation.
    /// </summary>
    public SiteNavigation SiteNavigation
    {
      get
      {
        return _siteNavigation;
      }
      set
      {
        SetObject("SiteNavigation", value, ref _siteNavigation);
      }
    }

    /// <summary>
    /// The site navigation that this center is associated with.
    /// </summary>
    [EntityMap]
    public Guid SiteNavigationId
    {
      get
      {
        return _siteNavigationId;
      }
      set
      {
        Set("SiteNavigationId", value, ref _siteNavigationId);
      }
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Name-based reader for the tracking framework. The case strings must match the change names
    /// given to Set, not the property names.
    /// </summary>
    private static object GetProxy(object obj, string name)
    {
      object value = null;

      if (obj != null)
      {
        var ipc = (IntegratedPlotCenter)obj;

        switch (name)
        {
          case "Id":
            value = ipc.Id;
            break;
          case "GpsAzimuthOffset":
            value = ipc.GpsAzimuthOffset;
            break;
          case "GpsDistanceOffset":
            value = ipc.GpsDistanceOffset;
            break;
          case "GpsProcessedFilename":
            value = ipc.GpsProcessedFileName;
            break;
          case "Location":
            value = ipc.Location;
            break;
          case "LocationId":
            value = ipc.LocationId;
            break;
          case "PinToIpcAzimuthOffset":
            value = ipc.PinToIpcAzimuthOffset;
            break;
          case "PinToIpcDistanceOffset":
            value = ipc.PinToIpcDistanceOffset;
            break;
          case "SiteNavigation":
            value = ipc.SiteNavigation;
            break;
          case "SiteNavigationId":
            value = ipc.SiteNavigationId;
            break;
          // Names not listed here are reported to ProxyData, and the method still returns null.
          default:
            ProxyData.GetProxyOutOfRange(name, obj);
            break;
        }
      }

      return value;
    }

    #endregion Methods
  }
}
