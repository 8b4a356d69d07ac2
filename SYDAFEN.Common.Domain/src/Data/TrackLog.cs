/*
 * Joins a GPS file to a site. Each side is held as a reference set through SetObject and as a Guid
 * key set through Set, and only the keys carry EntityMap. GetProxy returns Id, either reference or
 * either key by exact name as a boxed object.
 */
using System;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

#pragma warning disable 1591
namespace SYDAFEN.Common.Domain.Data
{

   [Serializable]
   [EntityMap("TrackLog")]
   public class TrackLog : IdSelfTracking  
   {

      #region Fields
      /// <summary>
      /// Reference and key fields are separate; setting one does not set the other in this class.
      /// </summary>
      private GpsFile _gpsFile;
      private Guid _gpsFileId;
      private Site _site;
      private Guid _siteId;
      #endregion

      #region Properties

      //_gpsFile
      public GpsFile GpsFile
      {
         get { return _gpsFile; }
         // Object-valued members use SetObject, while the Guid keys below use Set.
         set { SetObject(nameof(GpsFile), value, ref _gpsFile); }
      }


      //_gpsFileId
         [EntityMap]
   public  Guid GpsFileId  
   {
    	get { return _gpsFileId; }
        set { Set(nameof(GpsFileId), value, ref _gpsFileId); }
   }
   
   


      //_site
      public Site Site
      {
         get { return _site; }
         set { SetObject(nameof(Site), value, ref _site); }
      }


      //_siteId
         [EntityMap]
   public  Guid SiteId  
   {
    	get { return _siteId; }
        set { Set(nameof(SiteId), value, ref _siteId); }
   }
   
   
      #endregion
      #region Navigation Properties
      #endregion

      #region Proxies
      /// <summary>
      /// Null obj gives null. For a TrackLog, an unset key gives a boxed Guid.Empty, while an unset
      /// reference gives null.
      /// </summary>
      private static object GetProxy(object obj, string name)
      {
        object d=null;
        if (obj != null)
        {
            // A plain cast, so any object other than a TrackLog throws InvalidCastException.
            var entity = (TrackLog)obj;
            switch (name)
            {   
                case "Id":
                    d =  entity.Id ; break;
                case "GpsFile":
                    d =  entity.GpsFile ; break;
                case "GpsFileId":
                    d =  entity.GpsFileId ; break;
                case "Site":
                    d =  entity.Site ; break;
                case "SiteId":
                    d =  entity.SiteId ; break;
                default:
                    // Unknown names are handed to GetProxyOutOfRange; d stays null.
                    SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name,entity);
                    break;
            }
        }    
        return d;
      }
      #endregion
   }
}
