/*
 * Models a reference point of a site navigation. It stores optional azimuth and distance readings
 * from a feature to a reference pin, offsets from the pin to the point, and a collection of
 * ReferenceFeature records. The ReferenceFeature property presents that collection as a single
 * optional item: reading it returns the only element, and writing it replaces whatever is there
 * with the new value. The constructor creates the collection with tracking switched off around it.
 * Setters use Set or SetObject, and GetProxy reads properties back by name, including the derived
 * ReferenceFeature.
 */
#region

using System;
using System.Linq;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

#endregion

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("ReferencePoint")]
    public class ReferencePoint : IdSelfTracking
    {
        #region Fields

        /// <summary>
        /// The azimuths are nullable ints and the distances nullable floats, so each reading can be
        /// missing independently of the others.
        /// </summary>
        private int? _featureToReferencePinAzimuth;
        private float? _featureToReferencePinDistance;
        private int? _pinToReferencePointAzimuthOffset;
        private float? _pinToReferencePointDistanceOffset;
        private IIdSelfTrackingCollection<ReferenceFeature> _referenceFeatures;
        private SiteNavigation _siteNavigation;
        private Guid _siteNavigationId;

        #endregion

        #region Constructors

        public ReferencePoint()
        {
            // The collection assignment sits between TrackingOff and TrackingOn, so the SetObject
            // call it makes runs inside that bracket. Dropping TrackingOn would leave the instance
            // in whatever state TrackingOff sets.
            TrackingOff();
            ReferenceFeatures = new IdSelfTrackingCollection<ReferenceFeature>();
            TrackingOn();
        }

        #endregion

        #region Properties

        [EntityMap]
        public int? FeatureToReferencePinAzimuth
        {
            get => _featureToReferencePinAzimuth;
            set => Set(nameof(FeatureToReferencePinAzimuth), value, ref _featureToReferencePinAzimuth);
        }

        [EntityMap]
        public float? FeatureToReferencePinDistance
        {
            get => _featureToReferencePinDistance;
            set => Set(nameof(FeatureToReferencePinDistance), value, ref _featureToReferencePinDistance);
        }

        [EntityMap]
        public int? PinToReferencePointAzimuthOffset
        {
            get => _pinToReferencePointAzimuthOffset;
            set => Set(nameof(PinToReferencePointAzimuthOffset), value, ref _pinToReferencePointAzimuthOffset);
        }

        [EntityMap]
        public float? PinToReferencePointDistanceOffset
        {
            get => _pinToReferencePointDistanceOffset;
            set => Set(nameof(PinToReferencePointDistanceOffset), value, ref _pinToReferencePointDistanceOffset);
        }

        public ReferenceFeature ReferenceFeature
        {
            get
            {
                // A null collection means no feature, so the getter returns null instead of
                // throwing.
                if (ReferenceFeatures == null)
                    return null;
                // SingleOrDefault returns null for an empty collection and throws
                // InvalidOperationException if there are two or more items. The setter below
                // avoids that by removing before adding, but direct Add calls on ReferenceFeatures
                // do not.
                return ReferenceFeatures.SingleOrDefault();
            }
            set
            {
                //// Remove current reference feature, if there is one
                //// Note that since ReferenceFeature is now a derived property
                //// of the ReferenceFeatures collection, when we remove it from
                //// the collection, the ReferenceFeature property is automagically set to
                //// null. No additional effort is required by you!!!

                ReferenceFeature currentReferenceFeature = ReferenceFeature;
                // The current feature is read through the getter, so setting this property also
                // throws if the collection already holds more than one item.
                if (currentReferenceFeature != null)
                {
                    ReferenceFeatures.Remove(currentReferenceFeature);
                }

                //// Add new reference feature, if it isn't null
                //// Note that since ReferenceFeature is now a derived property
                //// of the ReferenceFeatures collection, when we add it to
                //// the collection, the ReferenceFeature property is automagically set to
                //// the value we added. No additional effort is required by you!!!

                if (value != null)
                {
                    // Trace: setting A on an empty collection adds A; setting B removes A, then
                    // adds B; setting null removes B and leaves the collection empty; setting A
                    // twice removes and re-adds the same instance. ReferenceFeatures must be
                    // non-null whenever there is an item to remove or add.
                    ReferenceFeatures.Add(value);
                }
            }
        }

        public IIdSelfTrackingCollection<ReferenceFeature> ReferenceFeatures
        {
            get => _referenceFeatures;
            set => SetObject(nameof(ReferenceFeatures), value, ref _referenceFeatures);
        }

        public SiteNavigation SiteNavigation
        {
            get => _siteNavigation;
            set => SetObject(nameof(SiteNavigation), value, ref _siteNavigation);
        }

        [EntityMap]
        public Guid SiteNavigationId
        {
            get => _siteNavigationId;
            set => Set(nameof(SiteNavigationId), value, ref _siteNavigationId);
        }

        #endregion

        private static object GetProxy(object obj, string name)
        {
            object ret = null;
            if (obj != null)
            {
                var val = (ReferencePoint) obj;
                switch (name)
                {
                    case "Id":
                        ret = val.Id;
                        break;
                    case "FeatureToReferencePinAzimuth":
                        ret = val.FeatureToReferencePinAzimuth;
                        break;
                    case "FeatureToReferencePinDistance":
                        ret = val.FeatureToReferencePinDistance;
                        break;
                    case "PinToReferencePointAzimuthOffset":
                        ret = val.PinToReferencePointAzimuthOffset;
                        break;
                    case "PinToReferencePointDistanceOffset":
                        ret = val.PinToReferencePointDistanceOffset;
                        break;
                    case "ReferenceFeature":
                        // This goes through the derived getter, so this name can throw where
                        // "ReferenceFeatures" would not.
                        ret = val.ReferenceFeature;
                        break;
                    case "ReferenceFeatures":
                        ret = val.ReferenceFeatures;
                        break;
                    case "SiteNavigation":
                        ret = val.SiteNavigation;
                        break;
                    case "SiteNavigationId":
                        ret = val.SiteNavigationId;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, val);
                        break;
                }
            }

            return ret;
        }
    }
}
