/*
 * Location is a serializable mapped entity. It holds a point's latitude and longitude, its UTM
 * easting, northing and zone, its elevation, two magnetic declination values (one with a date) and
 * lookup-coded type and coordinate source strings. It also links to a GPS file and to five child
 * collections. Scalar and id values are written through the base class's Set helper, and object
 * references and collections through SetObject. The constructor creates every collection while
 * tracking is off. For each collection, a singular property treats it as holding zero or one item.
 * GetProxy reads any property by its name as a boxed object.
 */
#region Directives

using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.Validation;

#endregion Directives

namespace SYDAFEN.Common.Domain.Data
{
    /// <summary>
    /// Only the scalar and id properties below carry EntityMap. The object references, the
    /// collections and the singular wrappers over them carry none.
    /// </summary>
    [Serializable]
    [EntityMap("Location")]
    public class Location : IdSelfTracking
    {
        #region Fields

        private string _bcgsMapsheetNumber;

        /// <summary>
        /// The calculated declination and its date sit in their own fields beside
        /// _magneticDeclination. Nothing in this class computes one from the other or fills the
        /// date when the value changes.
        /// </summary>
        private float? _calculatedMagneticDeclination;

        private DateTime? _calculatedMagneticDeclinationDate;

        private string _coordinateSource;

        private int? _elevation;

        private GpsFile _gpsFile;

        private Guid? _gpsFileId;

        /// <summary>
        /// This is the backing field for one of the five child collections. The constructor always
        /// assigns it a fresh empty collection, and the IntegratedPlotCenter wrapper reads and
        /// edits it.
        /// </summary>
        private IIdSelfTrackingCollection<IntegratedPlotCenter>
            _integratedPlotCenters;

        private float? _latitude;

        private float? _longitude;

        private float? _magneticDeclination;

        private IIdSelfTrackingCollection<SiteNavigation> _siteNavigations;

        private IIdSelfTrackingCollection<Site> _sites;

        private IIdSelfTrackingCollection<TiePoint> _tiePoints;

        private string _type;

        private float? _utmEasting;

        private float? _utmNorthing;

        private int? _utmZone;
        #endregion Fields

        #region Properties

        /// <summary>
        /// Each mapped scalar property writes through Set with its field passed by ref rather than
        /// assigning the field directly. The base class therefore sees every change, and new mapped
        /// properties should follow the same pattern.
        /// </summary>
        [EntityMap]
        public string BcgsMapsheetNumber
        {
            get { return _bcgsMapsheetNumber; }
            set { Set(value, ref _bcgsMapsheetNumber); }
        }

        [EntityMap]
        public float? CalculatedMagneticDeclination
        {
            get { return _calculatedMagneticDeclination; }
            set { Set(value, ref _calculatedMagneticDeclination); }
        }

        [EntityMap]
        public DateTime? CalculatedMagneticDeclinationDate
        {
            get { return _calculatedMagneticDeclinationDate; }
            set { Set(value, ref _calculatedMagneticDeclinationDate); }
        }

        /// <summary>
        /// The LookupSource attribute ties this string to the CoordinateSource lookup. The value
        /// itself is stored as given through Set.
        /// </summary>
        [EntityMap]
        [LookupSource("CoordinateSource")]
        public string CoordinateSource
        {
            get { return _coordinateSource; }
            set { Set(value, ref _coordinateSource); }
        }

        [EntityMap]
        public int? Elevation
        {
            get { return _elevation; }
            set { Set(value, ref _elevation); }
        }

        /// <summary>
        /// This object navigation is written through SetObject and has no EntityMap. It lives in a
        /// different field from GpsFileId, so assigning one leaves the other as it was, and code
        /// changing the link must set both.
        /// </summary>
        public GpsFile GpsFile
        {
            get { return _gpsFile; }
            set { SetObject(value, ref _gpsFile); }
        }

        [EntityMap]
        public Guid? GpsFileId
        {
            get { return _gpsFileId; }
            set { Set(value, ref _gpsFileId); }
        }

        /// <summary>
        /// This is a zero-or-one view over IntegratedPlotCenters. The getter gives null when the
        /// collection is null or empty and the sole item when there is one. When there are two or
        /// more, SingleOrDefault throws InvalidOperationException.
        /// </summary>
        public IntegratedPlotCenter IntegratedPlotCenter
        {
            get
            {
                if (IntegratedPlotCenters == null)
                {
                    return null;
                }
                return IntegratedPlotCenters.SingleOrDefault();
            }
            set
            {
                // The setter replaces rather than appends. It reads the current item through the
                // getter, so it throws when several are present, removes that item, then adds
                // value. Example: {A} set to B gives {B}, and set to null gives {}. Setting A
                // while A is current removes A and adds it back.
                IntegratedPlotCenter current = IntegratedPlotCenter;
                if (current != null)
                {
                    IntegratedPlotCenters.Remove(current);
                }
                if (value != null)
                {
                    // Adding needs a non-null collection, unlike the getter, which tolerates null.
                    // A new Location has one from the constructor, so only replacing
                    // IntegratedPlotCenters with null breaks this precondition.
                    IntegratedPlotCenters.Add(value);
                }
            }
        }

        /// <summary>
        /// Replacing the whole collection through SetObject changes what the IntegratedPlotCenter
        /// wrapper sees. The wrapper then reports the single item of the new collection.
        /// </summary>
        public IIdSelfTrackingCollection<IntegratedPlotCenter>
            IntegratedPlotCenters
        {
            get { return _integratedPlotCenters; }
            set { SetObject(value, ref _integratedPlotCenters); }
        }

        [EntityMap]
        public float? Latitude
        {
            get { return _latitude; }
            set { Set(value, ref _latitude); }
        }

        [EntityMap]
        public float? Longitude
        {
            get { return _longitude; }
            set { Set(value, ref _longitude); }
        }

        [EntityMap]
        public float? MagneticDeclination
        {
            get { return _magneticDeclination; }
            set { Set(value, ref _magneticDeclination); }
        }

        /// <summary>
        /// PlotMeasurement follows the same zero-or-one, replace-on-set pattern over
        /// PlotMeasurements. The backing field for that collection is declared after the
        /// constructor.
        /// </summary>
        public PlotMeasurement PlotMeasurement
        {
            get
            {
                if (PlotMeasurements == null)
                {
                    return null;
                }
                return PlotMeasurements.SingleOrDefault();
            }
            set
            {
                PlotMeasurement current = PlotMeasurement;
                if (current != null)
                {
                    PlotMeasurements.Remove(current);
                }
                if (value != null)
                {
                    PlotMeasurements.Add(value);
                }
            }
        }

        public IIdSelfTrackingCollection<PlotMeasurement> PlotMeasurements
        {
            get { return _plotMeasurements; }
            set { SetObject(value, ref _plotMeasurements); }
        }

        /// <summary>
        /// Site follows the same pattern over Sites. If Sites holds more than one Site, both the
        /// getter and the setter throw, because both go through SingleOrDefault.
        /// </summary>
        public Site Site
        {
            get
            {
                if (Sites == null)
                {
                    return null;
                }
                return Sites.SingleOrDefault();
            }
            set
            {
                Site current = Site;
                if (current != null)
                {
                    Sites.Remove(current);
                }
                if (value != null)
                {
                    Sites.Add(value);
                }
            }
        }

        /// <summary>
        /// SiteNavigation follows the same pattern over SiteNavigations. A non-null value can only
        /// be set while SiteNavigations is non-null.
        /// </summary>
        public SiteNavigation SiteNavigation
        {
            get
            {
                if (SiteNavigations == null)
                {
                    return null;
                }
                return SiteNavigations.SingleOrDefault();
            }
            set
            {
                SiteNavigation current = SiteNavigation;
                if (current != null)
                {
                    SiteNavigations.Remove(current);
                }
                if (value != null)
                {
                    SiteNavigations.Add(value);
                }
            }
        }

        public IIdSelfTrackingCollection<SiteNavigation> SiteNavigations
        {
            get { return _siteNavigations; }
            set { SetObject(value, ref _siteNavigations); }
        }

        public IIdSelfTrackingCollection<Site> Sites
        {
            get { return _sites; }
            set { SetObject(value, ref _sites); }
        }

        /// <summary>
        /// TiePoint follows the same pattern over TiePoints. Setting null empties a one-item
        /// collection, and setting a TiePoint swaps it in for the current one.
        /// </summary>
        public TiePoint TiePoint
        {
            get
            {
                if (TiePoints == null)
                {
                    return null;
                }
                return TiePoints.SingleOrDefault();
            }
            set
            {
                TiePoint current = TiePoint;
                if (current != null)
                {
                    TiePoints.Remove(current);
                }
                if (value != null)
                {
                    TiePoints.Add(value);
                }
            }
        }

        public IIdSelfTrackingCollection<TiePoint> TiePoints
        {
            get { return _tiePoints; }
            set { SetObject(value, ref _tiePoints); }
        }

        /// <summary>
        /// Type is tied to the PointLocationType lookup by its attribute and is stored through Set
        /// like the other strings.
        /// </summary>
        [EntityMap]
        [LookupSource("PointLocationType")]
        public string Type
        {
            get { return _type; }
            set { Set(value, ref _type); }
        }

        /// <summary>
        /// UtmEasting, UtmNorthing and UtmZone are independent nullable values. Nothing in this
        /// class derives them from Latitude and Longitude or keeps the two coordinate sets in step.
        /// </summary>
        [EntityMap]
        public float? UtmEasting
        {
            get { return _utmEasting; }
            set { Set(value, ref _utmEasting); }
        }

        [EntityMap]
        public float? UtmNorthing
        {
            get { return _utmNorthing; }
            set { Set(value, ref _utmNorthing); }
        }

        [EntityMap]
        public int? UtmZone
        {
            get { return _utmZone; }
            set { Set(value, ref _utmZone); }
        }
        #endregion Properties

        /// <summary>
        /// GetProxy reads a property by name. A null obj gives null. Otherwise obj is cast to
        /// Location, so any other type throws InvalidCastException, and the case matching name
        /// boxes that property into result. Nullable properties with no value box to null, so an
        /// unset Elevation returns null exactly as a null obj does. Names must match the property
        /// names exactly, including case.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
            {
                Location o = (Location) obj;

                switch (name)
                {
                    case "Id":
                        result = o.Id;
                        break;

                    case "BcgsMapsheetNumber":
                        result = o.BcgsMapsheetNumber;
                        break;

                    case "CalculatedMagneticDeclination":
                        result = o.CalculatedMagneticDeclination;
                        break;

                    case "CalculatedMagneticDeclinationDate":
                        result = o.CalculatedMagneticDeclinationDate;
                        break;

                    case "CoordinateSource":
                        result = o.CoordinateSource;
                        break;

                    case "Elevation":
                        result = o.Elevation;
                        break;

                    case "GpsFile":
                        result = o.GpsFile;
                        break;

                    case "GpsFileId":
                        result = o.GpsFileId;
                        break;

                    // The singular cases go through the wrapper getters. Reading
                    // IntegratedPlotCenter, PlotMeasurement, Site, SiteNavigation or TiePoint here
                    // therefore throws when the matching collection holds more than one item.
                    case "IntegratedPlotCenter":
                        result = o.IntegratedPlotCenter;
                        break;
                    case "IntegratedPlotCenters":
                        result = o.IntegratedPlotCenters;
                        break;
                    case "Latitude":
                        result = o.Latitude;
                        break;

                    case "Longitude":
                        result = o.Longitude;
                        break;

                    case "MagneticDeclination":
                        result = o.MagneticDeclination;
                        break;

                    case "PlotMeasurement":
                        result = o.PlotMeasurement;
                        break;

                    case "PlotMeasurements":
                        result = o.PlotMeasurements;
                        break;

                    case "Site":
                        result = o.Site;
                        break;

                    case "Sites":
                        result = o.Sites;
                        break;

                    case "SiteNavigation":
                        result = o.SiteNavigation;
                        break;

                    case "SiteNavigations":
                        result = o.SiteNavigations;
                        break;

                    case "TiePoint":
                        result = o.TiePoint;
                        break;

                    case "TiePoints":
                        result = o.TiePoints;
                        break;

                    case "Type":
                        result = o.Type;
                        break;

                    case "UtmEasting":
                        result = o.UtmEasting;
                        break;

                    case "UtmNorthing":
                        result = o.UtmNorthing;
                        break;

                    case "UtmZone":
                        result = o.UtmZone;
                        break;

                    default:
                        // An unmatched name is handed to ProxyData.GetProxyOutOfRange. If that
                        // call returns, result is still null and null comes back.
                        ProxyData.GetProxyOutOfRange(name, o);
                        break;
                }
            }
            return result;
        }
        
        /// <summary>
        /// The constructor creates each child collection empty between TrackingOff and TrackingOn,
        /// so a new Location never starts with a null collection and the singular setters can add
        /// at once. Further initialization belongs inside that pair, with TrackingOn kept as the
        /// last step.
        /// </summary>
        public Location()
        {
            TrackingOff();

            IntegratedPlotCenters
                = new IdSelfTrackingCollection<IntegratedPlotCenter>();

            PlotMeasurements
                = new IdSelfTrackingCollection<PlotMeasurement>();

            Sites = new IdSelfTrackingCollection<Site>();

            SiteNavigations = new IdSelfTrackingCollection<SiteNavigation>();

            TiePoints = new IdSelfTrackingCollection<TiePoint>();

            TrackingOn();
        }
        /// <summary>
        /// This is the backing field for PlotMeasurements. It sits after the constructor, but that
        /// does not affect initialization, because the constructor assigns it through the property.
        /// </summary>
        private IIdSelfTrackingCollection<PlotMeasurement> _plotMeasurements;
    }
}
