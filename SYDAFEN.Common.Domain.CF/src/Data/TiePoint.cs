/*
 * TiePoint is a serializable mapped entity. It holds a feature-to-tie-point azimuth and distance,
 * GPS azimuth and distance offsets, an optional parent Location and a SiteNavigation, each kept as
 * both an object reference and an id, plus a ReferenceFeatures collection. The constructor creates
 * that collection while tracking is off, and ReferenceFeature exposes it as holding zero or one
 * item. Scalars are written through Set and references through SetObject. GetProxy reads any
 * property by name as a boxed object.
 */
#region Directives

using System;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.Validation;
using System.Collections.Generic;
using System.Linq;

#endregion Directives

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("TiePoint")]
    public class TiePoint : IdSelfTracking
    {
        #region Fields

        /// <summary>
        /// Azimuths are stored as nullable ints and distances as nullable floats. Each is written
        /// through Set, and an unset value is null rather than zero.
        /// </summary>
        private int? _featureToTiePointAzimuth;
        private float? _featureToTiePointDistance;
        private int? _gpsAzimuthOffset;
        private float? _gpsDistanceOffset;
        private Location _location;
        private Guid? _locationId;
        private IIdSelfTrackingCollection<ReferenceFeature> _referenceFeatures;
        private SiteNavigation _siteNavigation;
        private Guid _siteNavigationId;

        #endregion Fields

        #region Properties
        [EntityMap]
        public int? FeatureToTiePointAzimuth
        {
            get { return _featureToTiePointAzimuth; }
            set { Set(value, ref _featureToTiePointAzimuth); }
        }

        [EntityMap]
        public float? FeatureToTiePointDistance
        {
            get { return _featureToTiePointDistance; }
            set { Set(value, ref _featureToTiePointDistance); }
        }

        [EntityMap]
        public int? GpsAzimuthOffset
        {
            get { return _gpsAzimuthOffset; }
            set { Set(value, ref _gpsAzimuthOffset); }
        }

        [EntityMap]
        public float? GpsDistanceOffset
        {
            get { return _gpsDistanceOffset; }
            set { Set(value, ref _gpsDistanceOffset); }
        }

        /// <summary>
        /// Location and LocationId are separate fields, and setting one never updates the other.
        /// LocationId is nullable while SiteNavigationId is not, so a tie point may have no
        /// Location id but always holds some SiteNavigation id.
        /// </summary>
        public Location Location
        {
            get { return _location; }
            set { SetObject(value, ref _location); }
        }

        [EntityMap]
        public Guid? LocationId
        {
            get { return _locationId; }
            set { Set(value, ref _locationId); }
        }

        /// <summary>
        /// This is a zero-or-one view over ReferenceFeatures. It gives null when the collection is
        /// null or empty and the item when there is one. When there are more, SingleOrDefault
        /// throws InvalidOperationException.
        /// </summary>
        public ReferenceFeature ReferenceFeature
        {
            get
            {
                if (ReferenceFeatures == null)
                {
                    return null;
                }
                return ReferenceFeatures.SingleOrDefault();
            }
            set
            {
                // The setter swaps the current item for value: {F} set to G gives {G}, and set to
                // null gives {}. Because it reads the current item first, it throws when the
                // collection already holds several items. A non-null value also needs a non-null
                // ReferenceFeatures.
                ReferenceFeature current = ReferenceFeature;
                if (current != null)
                {
                    ReferenceFeatures.Remove(current);
                }
                if (value != null)
                {
                    ReferenceFeatures.Add(value);
                }
            }
        }

        public IIdSelfTrackingCollection<ReferenceFeature> ReferenceFeatures
        {
            get { return _referenceFeatures; }
            set { SetObject(value, ref _referenceFeatures); }
        }

        /// <summary>
        /// SiteNavigation is kept in its own field apart from _siteNavigationId. Changing the link
        /// means setting both properties.
        /// </summary>
        public SiteNavigation SiteNavigation
        {
            get { return _siteNavigation; }
            set { SetObject(value, ref _siteNavigation); }
        }

        [EntityMap]
        public Guid SiteNavigationId
        {
            get { return _siteNavigationId; }
            set { Set(value, ref _siteNavigationId); }
        }

        #endregion Properties

        /// <summary>
        /// The constructor creates ReferenceFeatures empty between TrackingOff and TrackingOn, so a
        /// new TiePoint never has a null collection and ReferenceFeature can be set at once.
        /// Further setup belongs inside that pair.
        /// </summary>
        public TiePoint()
        {
            TrackingOff();

            ReferenceFeatures = new IdSelfTrackingCollection<ReferenceFeature>();

            TrackingOn();
        }
        /// <summary>
        /// A null obj returns null. Otherwise the cast to TiePoint throws for other types, and the
        /// ReferenceFeature case throws when ReferenceFeatures holds more than one item. An unknown
        /// name goes to ProxyData.GetProxyOutOfRange, and null is returned if that call returns.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                TiePoint o = (TiePoint)obj;

                switch (name)
                {
                    case "Id":
                        result = o.Id;
                        break;

                    case "FeatureToTiePointAzimuth":
                        result = o.FeatureToTiePointAzimuth;
                        break;

                    case "FeatureToTiePointDistance":
                        result = o.FeatureToTiePointDistance;
                        break;

                    case "GpsAzimuthOffset":
                        result = o.GpsAzimuthOffset;
                        break;

                    case "GpsDistanceOffset":
                        result = o.GpsDistanceOffset;
                        break;

                    case "Location":
                        result = o.Location;
                        break;

                    case "LocationId":
                        result = o.LocationId;
                        break;
                    case "ReferenceFeature":
                        result = o.ReferenceFeature;
                        break;
                    case "ReferenceFeatures":
                        result = o.ReferenceFeatures;
                        break;
                    case "SiteNavigation":
                        result = o.SiteNavigation;
                        break;
                    case "SiteNavigationId":
                        result = o.SiteNavigationId;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, o);
                        break;
                }
            }
            return result;
        }
    }
}
