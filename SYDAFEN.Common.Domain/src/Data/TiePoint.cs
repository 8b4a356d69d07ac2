/*
 * Holds a tie point for site navigation: nullable azimuth and distance from a reference feature,
 * nullable GPS azimuth and distance offsets, an optional location and the owning SiteNavigation.
 * Each value goes through the inherited Set or SetObject with its own name. The reference feature
 * lives in the ReferenceFeatures collection and is also exposed as ReferenceFeature, which reads
 * and replaces that collection's single item. GetProxy reads all of these by name.
 */
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Xml.Serialization;
using System.Linq;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable, EntityMap("TiePoint")]
    public class TiePoint : IdSelfTracking
    {
        #region Local Variables

        private int? _featureToTiePointAzimuth;
        private float? _featureToTiePointDistance;
        private int? _gpsAzimuthOffset;
        private float? _gpsDistanceOffset;
        private Location _location;
        /// <summary>
        /// Nullable, unlike SiteNavigationId, so it can hold no value; this key and the Location
        /// object are set separately and nothing here keeps them in step.
        /// </summary>
        private Guid? _locationId;
        private IIdSelfTrackingCollection<ReferenceFeature> _referenceFeatures;
        private SiteNavigation _siteNavigation;

        private Guid _siteNavigationId;

        #endregion

        #region Constructors

        /// <summary>
        /// The initial collection assignment is the only step between TrackingOff and TrackingOn,
        /// and TrackingOn comes last so that setters called after construction run under the state
        /// it sets.
        /// </summary>
        public TiePoint()
        {
            TrackingOff();
            ReferenceFeatures = new IdSelfTrackingCollection<ReferenceFeature>();
            TrackingOn();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Stored as given; no range is applied here, so any int or null is accepted.
        /// </summary>
        [EntityMap]
        public Int32? FeatureToTiePointAzimuth
        {
            get { return _featureToTiePointAzimuth; }
            set { Set("FeatureToTiePointAzimuth", value, ref _featureToTiePointAzimuth); }
        }
        [EntityMap]
        public Single? FeatureToTiePointDistance
        {
            get { return _featureToTiePointDistance; }
            set { Set("FeatureToTiePointDistance", value, ref _featureToTiePointDistance); }
        }
        [EntityMap]
        public Int32? GpsAzimuthOffset
        {
            get { return _gpsAzimuthOffset; }
            set { Set("GpsAzimuthOffset", value, ref _gpsAzimuthOffset); }
        }
        [EntityMap]
        public Single? GpsDistanceOffset
        {
            get { return _gpsDistanceOffset; }
            set { Set("GpsDistanceOffset", value, ref _gpsDistanceOffset); }
        }
        public Location Location
        {
            get { return _location; }
            set { SetObject("Location", value, ref _location); }
        }
        [EntityMap]
        public Guid? LocationId
        {
            get { return _locationId; }
            set { Set("LocationId", value, ref _locationId); }
        }

        /// <summary>
        /// This is the reference feature that this tiepoint is derived from
        /// </summary>
        public ReferenceFeature ReferenceFeature
        {
            // Null when the collection is null or empty and the lone item when it holds one;
            // SingleOrDefault throws InvalidOperationException when it holds two or more.
            get { return ReferenceFeatures == null ? null : ReferenceFeatures.SingleOrDefault(); }
            // Reads the current item through the getter, so a collection with two or more items
            // throws before anything is removed. Assigning null just clears the one item. If
            // ReferenceFeatures is null, assigning a non-null value throws NullReferenceException
            // at Add.
            set
            {
                // Remove an existing child
                var refFeat = ReferenceFeature;
                if (refFeat != null)
                {
                    ReferenceFeatures.Remove(refFeat);
                }
                // Add New child
                if (value != null)
                {
                    ReferenceFeatures.Add(value);
                }
            }
        }
        /// <summary>
        /// This is the reference feature that this tiepoint is derived from
        /// </summary>
        public IIdSelfTrackingCollection<ReferenceFeature> ReferenceFeatures
        {
            get { return _referenceFeatures; }
            set { SetObject("ReferenceFeatures", value, ref _referenceFeatures); }
        }
        public SiteNavigation SiteNavigation
        {
            get { return _siteNavigation; }
            set { SetObject("SiteNavigation", value, ref _siteNavigation); }
        }

        [EntityMap]
        public Guid SiteNavigationId
        {
            get { return _siteNavigationId; }
            set { Set("SiteNavigationId", value, ref _siteNavigationId); }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns the named property's value, or null for a null obj; obj must be a TiePoint or
        /// the cast throws InvalidCastException. Asking for ReferenceFeature runs the getter's
        /// SingleOrDefault, so it throws when the collection holds more than one item. Unknown
        /// names go to ProxyData.GetProxyOutOfRange.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object returnVal = null;
            if (obj != null)
            {

                var e = (TiePoint)obj;
                switch (name)
                {
                    case "Id":
                        returnVal = e.Id;
                        break;
                    case "FeatureToTiePointAzimuth":
                        returnVal = e.FeatureToTiePointAzimuth;
                        break;
                    case "FeatureToTiePointDistance":
                        returnVal = e.FeatureToTiePointDistance;
                        break;
                    case "GpsAzimuthOffset":
                        returnVal = e.GpsAzimuthOffset;
                        break;
                    case "GpsDistanceOffset":
                        returnVal = e.GpsDistanceOffset;
                        break;
                    case "Location":
                        returnVal = e.Location;
                        break;
                    case "LocationId":
                        returnVal = e.LocationId;
                        break;
                    case "ReferenceFeature":
                        returnVal = e.ReferenceFeature;
                        break;
                    case "ReferenceFeatures":
                        returnVal = e.ReferenceFeatures;
                        break;
                    case "SiteNavigation":
                        returnVal = e.SiteNavigation;
                        break;
                    case "SiteNavigationId":
                        returnVal = e.SiteNavigationId;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, e);
                        break;
                }
            }

            return returnVal;
        }

        #endregion

    }
}
