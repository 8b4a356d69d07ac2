/*
 * Holds the navigation data for a site visit: azimuth and distance readings from an access point,
 * a reference point and a tie point to the IPC, plus keys and object links to a Location and a
 * SiteVisit. Each setter passes its value to the base class Set or SetObject together with a
 * Property name. The static GetProxy reads the same properties back by those names. Reference
 * points, tie points and integrated plot centers are held as collections. Each collection has a
 * singular property that treats it as holding at most one item, reading with SingleOrDefault and
 * writing by removing the current item and adding the new one.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    [Serializable]
    [EntityMap("SiteNavigation")]
    public class SiteNavigation : CommentedIdSelfTracking
    {
        #region Fields
        /// <summary>
        /// Created in the constructor. The singular IntegratedPlotCenter property reads and edits
        /// this collection, so it must hold zero or one item.
        /// </summary>
        private IIdSelfTrackingCollection<IntegratedPlotCenter> _integratedPlotCenters;
        private Location _location;
        private Guid? _locationId;
        /// <summary>
        /// Nullable so each azimuth or distance reading can be left empty.
        /// </summary>
        private int? _referencePointToIpcAzimuth;
        private int? _referencePointToIpcDistance;
        private IIdSelfTrackingCollection<ReferencePoint> _referencePoints;
        private SiteVisit _siteVisit;
        /// <summary>
        /// A non-nullable Guid, unlike _locationId, so it has no unset state of its own.
        /// </summary>
        private Guid _siteVisitId;
        private int? _tiePointToIpcAzimuth;
        private int? _tiePointToIpcDistance;
        private IIdSelfTrackingCollection<TiePoint> _tiePoints;
        private int? _accessPointToIpcDistance;
        private int? _accessPointToIpcAzimuth;
        #endregion

        #region Constructors
        public SiteNavigation()
        {
            // The three collections are assigned between TrackingOff and TrackingOn, so their
            // SetObject calls run with tracking switched off. Once the constructor returns, every
            // collection is non-null, which the singular properties' setters depend on.
            TrackingOff();
            IntegratedPlotCenters = new IdSelfTrackingCollection<IntegratedPlotCenter>();
            ReferencePoints = new IdSelfTrackingCollection<ReferencePoint>();
            TiePoints = new IdSelfTrackingCollection<TiePoint>();
            TrackingOn();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Only scalar and key properties carry EntityMap; object links and collections are left
        /// without it.
        /// </summary>
        [EntityMap]
        public int? AccessPointToIpcAzimuth
        {
            get { return _accessPointToIpcAzimuth; }
            set { Set(Property.AccessPointToIpcAzimuth, value, ref _accessPointToIpcAzimuth); }
        }

        [EntityMap]
        public int? AccessPointToIpcDistance
        {
            get { return _accessPointToIpcDistance; }
            set { Set(Property.AccessPointToIpcDistance, value, ref _accessPointToIpcDistance); }
        }

        public IntegratedPlotCenter IntegratedPlotCenter
        {
            // SingleOrDefault yields null for a null or empty collection and throws
            // InvalidOperationException if the collection holds two or more items.
            get { return IntegratedPlotCenters == null ? null : IntegratedPlotCenters.SingleOrDefault(); }
            set
            {
                // Replacement is remove-then-add, so assigning null only clears the current item.
                // Assigning a non-null value requires IntegratedPlotCenters to be non-null, since
                // only the getter checks for null.
                IntegratedPlotCenter item = IntegratedPlotCenter;
                if (item != null)
                    IntegratedPlotCenters.Remove(item);

                if (value != null)
                    IntegratedPlotCenters.Add(value);
            }
        }

        public IIdSelfTrackingCollection<IntegratedPlotCenter> IntegratedPlotCenters
        {
            get { return _integratedPlotCenters; }
            set { SetObject(Property.IntegratedPlotCenters, value, ref _integratedPlotCenters); }
        }

        public Location Location
        {
            get { return _location; }
            set { SetObject(Property.Location, value, ref _location); }
        }

        [EntityMap]
        public Guid? LocationId
        {
            get { return _locationId; }
            set { Set(Property.LocationId, value, ref _locationId); }
        }

        public ReferencePoint ReferencePoint
        {
            get { return ReferencePoints == null ? null : ReferencePoints.SingleOrDefault(); }
            set
            {
                // Same remove-then-add pattern as IntegratedPlotCenter; assigning null leaves
                // ReferencePoints without an item.
                ReferencePoint item = ReferencePoint;
                if (item != null)
                    ReferencePoints.Remove(item);

                if (value != null)
                    ReferencePoints.Add(value);
            }
        }

        public IIdSelfTrackingCollection<ReferencePoint> ReferencePoints
        {
            get { return _referencePoints; }
            set { SetObject(Property.ReferencePoints, value, ref _referencePoints); }
        }

        [EntityMap]
        public int? ReferencePointToIpcAzimuth
        {
            get { return _referencePointToIpcAzimuth; }
            set { Set(Property.ReferencePointToIpcAzimuth, value, ref _referencePointToIpcAzimuth); }
        }

        [EntityMap]
        public int? ReferencePointToIpcDistance
        {
            get { return _referencePointToIpcDistance; }
            set { Set(Property.ReferencePointToIpcDistance, value, ref _referencePointToIpcDistance); }
        }

        public SiteVisit SiteVisit
        {
            get { return _siteVisit; }
            set { SetObject(Property.SiteVisit, value, ref _siteVisit); }
        }

        [EntityMap]
        public Guid SiteVisitId
        {
            get { return _siteVisitId; }
            set { Set(Property.SiteVisitId, value, ref _siteVisitId); }
        }

        public TiePoint TiePoint
        {
            get { return TiePoints == null ? null : TiePoints.SingleOrDefault(); }
            set
            {
                // The old tie point is removed before the new one is added, so the getter's
                // SingleOrDefault does not meet two items after a replacement.
                TiePoint item = TiePoint;
                if (item != null)
                    TiePoints.Remove(item);

                if (value != null)
                    TiePoints.Add(value);
            }
        }

        public IIdSelfTrackingCollection<TiePoint> TiePoints
        {
            get { return _tiePoints; }
            set { SetObject(Property.TiePoints, value, ref _tiePoints); }
        }

        [EntityMap]
        public int? TiePointToIpcAzimuth
        {
            get { return _tiePointToIpcAzimuth; }
            set { Set(Property.TiePointToIpcAzimuth, value, ref _tiePointToIpcAzimuth); }
        }

        [EntityMap]
        public int? TiePointToIpcDistance
        {
            get { return _tiePointToIpcDistance; }
            set { Set(Property.TiePointToIpcDistance, value, ref _tiePointToIpcDistance); }
        }

        #endregion
        /// <summary>
        /// Returns a property value by its Property name for a SiteNavigation passed as object. A
        /// null object gives null, an empty nullable reading gives null, and value types such as
        /// SiteVisitId come back boxed. The cast throws InvalidCastException for any other type.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object toReturn = null;
            if (obj == null) return toReturn;
            var i = (SiteNavigation)obj;

            switch (name)
            {
                case Property.Id: toReturn = i.Id; break;
                case Property.Comments: toReturn = i.Comments; break;
                case Property.AccessPointToIpcAzimuth: toReturn = i.AccessPointToIpcAzimuth; break;
                case Property.AccessPointToIpcDistance: toReturn = i.AccessPointToIpcDistance; break;
                // Singular entries go through the getters above, so they throw when the underlying
                // collection holds more than one item.
                case Property.IntegratedPlotCenter: toReturn = i.IntegratedPlotCenter; break;
                case Property.IntegratedPlotCenters: toReturn = i.IntegratedPlotCenters; break;
                case Property.Location: toReturn = i.Location; break;
                case Property.LocationId: toReturn = i.LocationId; break;
                case Property.ReferencePoint: toReturn = i.ReferencePoint; break;
                case Property.ReferencePoints: toReturn = i.ReferencePoints; break;
                case Property.ReferencePointToIpcAzimuth: toReturn = i.ReferencePointToIpcAzimuth; break;
                case Property.ReferencePointToIpcDistance: toReturn = i.ReferencePointToIpcDistance; break;
                case Property.SiteVisit: toReturn = i.SiteVisit; break;
                case Property.SiteVisitId: toReturn = i.SiteVisitId; break;
                case Property.TiePoint: toReturn = i.TiePoint; break;
                case Property.TiePoints: toReturn = i.TiePoints; break;
                case Property.TiePointToIpcAzimuth: toReturn = i.TiePointToIpcAzimuth; break;
                case Property.TiePointToIpcDistance: toReturn = i.TiePointToIpcDistance; break;
                // An unknown name is passed with the instance to ProxyData.GetProxyOutOfRange; if
                // that call returns, the method returns null.
                default:
          ProxyData.GetProxyOutOfRange(name, i);
          break;
            }
            return toReturn;
        }
    }
}
