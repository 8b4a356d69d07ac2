/*
 * Holds azimuth and distance offsets for GPS and for pin-to-IPC, plus a processed GPS file name.
 * It links to a Location and a SiteNavigation, each by object and by Guid key. Scalar values go
 * through Set and linked objects through SetObject, each with a name string, and the static
 * GetProxy reads values back by those same names.
 */
using System;

using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("IntegratedPlotCenter")]
    public class IntegratedPlotCenter : IdSelfTracking
    {
        #region Properties
                
        /// <summary>
        /// Azimuth offsets are whole numbers and distance offsets are floats. The code sets no
        /// range on either, and null means not recorded.
        /// </summary>
        private Nullable<int> _gpsAzimuthOffset;
        [EntityMap]
        public Nullable<int> GpsAzimuthOffset
        {
            get { return _gpsAzimuthOffset; }
            set { Set("GpsAzimuthOffset", value, ref _gpsAzimuthOffset); }
        }
        
        private Nullable<float> _gpsDistanceOffset;
        [EntityMap]
        public Nullable<float> GpsDistanceOffset
        {
            get { return _gpsDistanceOffset; }
            set { Set("GpsDistanceOffset", value, ref _gpsDistanceOffset); }
        }

        /// <summary>
        /// The property is spelled GpsProcessedFileName, but the setter and the GetProxy key both
        /// use "GpsProcessedFilename" with a lower-case n, so lookups have to use that spelling.
        /// The string switch is case sensitive, so "GpsProcessedFileName" falls to the default
        /// case.
        /// </summary>
        private String _gpsProcessedFilename;
        [EntityMap]
        public String GpsProcessedFileName
        {
            get { return _gpsProcessedFilename; }
            set { Set("GpsProcessedFilename", value, ref _gpsProcessedFilename); }
        }

        /// <summary>
        /// The Location object and LocationId are separate fields set independently, so assigning
        /// one leaves the other unchanged.
        /// </summary>
        private Location _location;
        public Location Location
        {
            get { return _location; }
            set { SetObject("Location", value, ref _location); }
        }

        private Guid _locationId;
        [EntityMap]
        public Guid LocationId
        {
            get { return _locationId; }
            set { Set("LocationId", value, ref _locationId); }
        }
        
        private Nullable<int> _pinToIpcAzimuthOffset;
        [EntityMap]
        public Nullable<int> PinToIpcAzimuthOffset
        {
            get { return _pinToIpcAzimuthOffset; }
            set { Set("PinToIpcAzimuthOffset", value, ref _pinToIpcAzimuthOffset); }
        }
        
        private Nullable<float> _pinToIpcDistanceOffset;
        [EntityMap]
        public Nullable<float> PinToIpcDistanceOffset
        {
            get { return _pinToIpcDistanceOffset; }
            set { Set("PinToIpcDistanceOffset", value, ref _pinToIpcDistanceOffset); }
        }
        
        /// <summary>
        /// Same object-and-key pairing as Location, here for the owning SiteNavigation. Neither
        /// property is derived from the other.
        /// </summary>
        private SiteNavigation _siteNavigation;
        public SiteNavigation SiteNavigation
        {
            get { return _siteNavigation; }
            set { SetObject("SiteNavigation", value, ref _siteNavigation); }
        }

        private Guid _siteNavigationId;
        [EntityMap]
        public Guid SiteNavigationId
        {
            get { return _siteNavigationId; }
            set { Set("SiteNavigationId", value, ref _siteNavigationId); }
        }
        
        #endregion

        #region Convert To Old FireHouse

        #endregion

        #region RELATED FIXUP

    #endregion

    #region BaseClass Proxy

    /// <summary>
    /// Returns the named member of obj cast to IntegratedPlotCenter, or null for a null obj. Unset
    /// nullable offsets box to null. Unlisted names go to ProxyData.GetProxyOutOfRange, and retVal
    /// stays null if that call returns.
    /// </summary>
    static private object GetProxy(Object obj, string name)
    {
        object retVal = null;

        if (obj != null)
        {
            IntegratedPlotCenter _t = (IntegratedPlotCenter)obj;
            switch (name)
            {
                case "Id": retVal = _t.Id; break;
                case "GpsAzimuthOffset": retVal = _t.GpsAzimuthOffset; break;
                case "GpsDistanceOffset": retVal = _t.GpsDistanceOffset; break;
                case "GpsProcessedFilename": retVal = _t.GpsProcessedFileName; break;
                case "Location": retVal = _t.Location; break;
                case "LocationId": retVal = _t.LocationId; break;
                case "PinToIpcAzimuthOffset": retVal = _t.PinToIpcAzimuthOffset; break;
                case "PinToIpcDistanceOffset": retVal = _t.PinToIpcDistanceOffset; break;
                case "SiteNavigation": retVal = _t.SiteNavigation; break;
                case "SiteNavigationId": retVal = _t.SiteNavigationId; break;
                
                default: ProxyData.GetProxyOutOfRange(name, _t); break;
            }
        }

        return retVal;
    }

    #endregion

    }
}
