/*
 * View model for a site ecosystem location. It keeps its own copy of each field, and for five of
 * them it also writes each new value into the wrapped SiteEcosystemLocation entity when one is
 * attached. Every setter first stores the value through the base class's Set or SetObject under
 * the property's name, then mirrors it where applicable. GetProxy reads any of the twelve
 * properties back by that same name string.
 */
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.ViewModel.Model.Ecology
{
  public class SiteEcoSystemLocationVm : CommentedIdSelfTracking
  {
    private string _l1;
    private string _l2;
    private string _l3;
    private string _l4;
    private string _l5;
    private Guid? _landCoverClassificationId;
    private string _location;
    private string _siteDescriptionLocation;
    /// <summary>
    /// Wrapped domain entity; while it is null, the mirroring setters only update their local
    /// fields and nothing is written through.
    /// </summary>
    private SiteEcosystemLocation _siteEcosystemLocation;
    private int? _siteSeriesPercentage;
    private string _smr;
    private string _snr;

    /// <summary>
    /// L1 to L5 and Location are kept only in this view model; their setters never touch the
    /// wrapped entity.
    /// </summary>
    public string L1
    {
      get { return _l1; }
      set { Set( "L1", value, ref _l1 ); }
    }

    public string L2
    {
      get { return _l2; }
      set { Set( "L2", value, ref _l2 ); }
    }

    public string L3
    {
      get { return _l3; }
      set { Set( "L3", value, ref _l3 ); }
    }

    public string L4
    {
      get { return _l4; }
      set { Set( "L4", value, ref _l4 ); }
    }

    public string L5
    {
      get { return _l5; }
      set { Set( "L5", value, ref _l5 ); }
    }

    public Guid? LandCoverClassificationId
    {
      get { return _landCoverClassificationId; }
      set
      {
        Set( "LandCoverClassificationId", value, ref _landCoverClassificationId );
        // The write-through runs after Set on every assignment, and only when an entity is
        // attached. A null value is written as Guid.Empty, so clearing this field leaves the
        // entity holding an empty Guid rather than no value.
        if ( _siteEcosystemLocation != null )
        {
          _siteEcosystemLocation.LandCoverClassificationId = value ?? Guid.Empty;
        }
      }
    }

    public string Location
    {
      get { return _location; }
      set { Set( "Location", value, ref _location ); }
    }

    public string SiteDescriptionLocation
    {
      get { return _siteDescriptionLocation; }
      set
      {
        Set( "SiteDescriptionLocation", value, ref _siteDescriptionLocation );
        if ( _siteEcosystemLocation != null )
        {
          _siteEcosystemLocation.SiteDescriptionLocation = value;
        }
      }
    }

    public SiteEcosystemLocation SiteEcosystemLocation
    {
      get { return _siteEcosystemLocation; }
      // Attaching an entity copies no values in either direction: the view-model fields keep what
      // they had, and the entity only receives values from setter calls made after it is attached.
      set { SetObject<SiteEcosystemLocation>( "SiteEcosystemLocation", value, ref _siteEcosystemLocation ); }
    }

    public int? SiteSeriesPercentage
    {
      get { return _siteSeriesPercentage; }
      set
      {
        Set( "SiteSeriesPercentage", value, ref _siteSeriesPercentage );
        if ( _siteEcosystemLocation != null )
        {
          _siteEcosystemLocation.SiteSeriesPercentage = value;
        }
      }
    }

    public string SMR
    {
      get { return _smr; }
      set
      {
        // Mirrored onto the entity under a different name, SoilMoistureRegime; SNR below does the
        // same with SoilNutrientRegime.
        Set( "SMR", value, ref _smr );
        if ( _siteEcosystemLocation != null )
        {
          _siteEcosystemLocation.SoilMoistureRegime = value;
        }
      }
    }

    public string SNR
    {
      get { return _snr; }
      set
      {
        Set( "SNR", value, ref _snr );
        if ( _siteEcosystemLocation != null )
        {
          _siteEcosystemLocation.SoilNutrientRegime = value;
        }
      }
    }

    /// <summary>
    /// Looks up a property value by the same case-sensitive name each setter passes to Set. A null
    /// obj yields null, and any object that is not this view model throws InvalidCastException at
    /// the cast. Nullable values come back boxed, so an unset LandCoverClassificationId or
    /// SiteSeriesPercentage is returned as null. Unknown names go to ProxyData.GetProxyOutOfRange,
    /// and if that call returns, the result is null.
    /// </summary>
    private static object GetProxy( object obj, string name )
    {
      object retProxy = null;
      if ( obj != null )
      {
        SiteEcoSystemLocationVm item = (SiteEcoSystemLocationVm)obj;
        var nambino = name;
        switch ( nambino )
        {
          case "LandCoverClassificationId":
          retProxy = item.LandCoverClassificationId;
          break;

          case "SiteDescriptionLocation":
          retProxy = item.SiteDescriptionLocation;
          break;

          case "Location":
          retProxy = item.Location;
          break;

          case "SMR":
          retProxy = item.SMR;
          break;

          case "SNR":
          retProxy = item.SNR;
          break;

          case "L1":
          retProxy = item.L1;
          break;

          case "L2":
          retProxy = item.L2;
          break;

          case "L3":
          retProxy = item.L3;
          break;

          case "L4":
          retProxy = item.L4;
          break;

          case "L5":
          retProxy = item.L5;
          break;

          case "SiteEcosystemLocation":
          retProxy = item.SiteEcosystemLocation;
          break;

          case "SiteSeriesPercentage":
          retProxy = item.SiteSeriesPercentage;
          break;

          default:
          ProxyData.GetProxyOutOfRange( name, item );
          break;
        }
      }
      return retProxy;
    }
  }
}
