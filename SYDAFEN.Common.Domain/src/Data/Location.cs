using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Domain.Data
{
    /// <summary>
    /// Mapped to the "Location" entity. A point with lat/long, UTM and declination values. Each
    /// related collection is exposed both as a list and as a single-item accessor.
    /// </summary>
    [Serializable]
    [EntityMap("Location")]
    public class Location : IdSelfTracking
    {
        private string _bcgsMapsheetNumber;
        private float? _calculatedMagneticDeclination;
        private DateTime? _calculatedMagneticDeclinationDate;
        private string _coordinateSource;
        private int? _elevation;
        private GpsFile _gpsFile;
        private Guid? _gpsFileId;
        private IIdSelfTrackingCollection<IntegratedPlotCenter> _integratedPlotCenters;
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
        private IIdSelfTrackingCollection<PlotMeasurement> _plotMeasurements;

        /// <summary>
        /// Initializes a new instance of the <see cref="Location"/> class.
        /// </summary>
        public Location()
        {
            // Tracking is paused so that creating the empty collections is not recorded as a user
            // change. TrackingOn must follow, or later edits would go unrecorded.
            TrackingOff();
            // Each collection is created here so the single-item setters never call Add on null.
            // Assigning null later through the collection setter removes that guarantee.
            IntegratedPlotCenters = new IdSelfTrackingCollection<IntegratedPlotCenter>();
            PlotMeasurements = new IdSelfTrackingCollection<PlotMeasurement>();
            Sites = new IdSelfTrackingCollection<Site>();
            SiteNavigations = new IdSelfTrackingCollection<SiteNavigation>();
            TiePoints = new IdSelfTrackingCollection<TiePoint>();
            TrackingOn();
        }

        /// <summary>
        /// Gets or sets the BCGS Mapsheet number.
        /// </summary>
        /// <value>The BCGS mapsheet number.</value>
        [EntityMap]
        public string BcgsMapsheetNumber
        {
            get => _bcgsMapsheetNumber;
            set => Set("BcgsMapsheetNumber", value, ref _bcgsMapsheetNumber);
        }

        /// <summary>
        /// if site is based on a plot not driven to, the magnetic declination using the GPS point position should be stored here.
        /// </summary>
        /// <value>The calculated magnetic declination.</value>
        [EntityMap]
        public float? CalculatedMagneticDeclination
        {
            get => _calculatedMagneticDeclination;
            // Kept apart from MagneticDeclination so a computed value never overwrites an entered
            // one. CalculatedMagneticDeclinationDate records when it was computed.
            set => Set("CalculatedMagneticDeclination", value, ref _calculatedMagneticDeclination);
        }

        [EntityMap]
        public DateTime? CalculatedMagneticDeclinationDate
        {
            get => _calculatedMagneticDeclinationDate;
            set
            {
                Set("CalculatedMagneticDeclinationDate", value, ref _calculatedMagneticDeclinationDate);
            }
        }

        /// <summary>
        /// Gets or sets the type of the coordinate_source.
        /// </summary>
        /// <value>The type of the coordinate_source.</value>
        [EntityMap]
        [Attributes.LookupSource("CoordinateSource")]
        public string CoordinateSource
        {
            get => _coordinateSource;
            set => Set("CoordinateSource", value, ref _coordinateSource);
        }

        /// <summary>
        /// Gets or sets the elevation.
        /// </summary>
        /// <value>The elevation.</value>
        [EntityMap]
        public int? Elevation
        {
            get => _elevation;
            set => Set("Elevation", value, ref _elevation);
        }

        /// <summary>
        /// Gets or sets the GPS file.
        /// </summary>
        /// <value>The GPS file.</value>
        public GpsFile GpsFile
        {
            get => _gpsFile;
            // SetObject is used for navigation objects and Set for mapped scalar columns.
            // GpsFileId is stored separately, and this setter does not change it.
            set => SetObject("GpsFile", value, ref _gpsFile);
        }

        /// <summary>
        /// Gets or sets the GPS file id.
        /// </summary>
        /// <value>The GPS file id.</value>
        [EntityMap]
        public Guid? GpsFileId
        {
            get => _gpsFileId;
            set => Set("GpsFileId", value, ref _gpsFileId);
        }

        /// <summary>
        /// Gets or sets the integrated plot center.
        /// </summary>
        /// <value>The integrated plot center.</value>
        public IntegratedPlotCenter IntegratedPlotCenter
        {
            // SingleOrDefault returns null when the collection is empty. It throws
            // InvalidOperationException when the collection holds two or more items, so anything
            // that adds to the collection directly must keep it at one item at most.
            get => IntegratedPlotCenters?.SingleOrDefault();
            set
            {
                // The existing item is removed before the new one is added, so the collection
                // still holds a single item. Setting null only clears it. Setting the same
                // instance removes it and then adds it again.
                var existing = IntegratedPlotCenter;
                if (existing != null)
                    IntegratedPlotCenters.Remove(existing);
                if (value != null)
                    IntegratedPlotCenters.Add(value);
            }
        }

        /// <summary>
        /// Gets or sets the integrated plot centers.
        /// </summary>
        /// <value>The integrated plot centers.</value>
        public IIdSelfTrackingCollection<IntegratedPlotCenter> IntegratedPlotCenters
        {
            get => _integratedPlotCenters;
            set => SetObject("IntegratedPlotCenters", value, ref _integratedPlotCenters);
        }

        /// <summary>
        /// Gets or sets the latitude.
        /// </summary>
        /// <value>The latitude.</value>
        [EntityMap]
        public float? Latitude
        {
            get => _latitude;
            // A float holds about 7 significant digits. For example, 49.123456 is stored to
            // roughly 0.000004 degrees.
            set => Set("Latitude", value, ref _latitude);
        }

        /// <summary>
        /// Gets or sets the longitude.
        /// </summary>
        /// <value>The longitude.</value>
        [EntityMap]
        public float? Longitude
        {
            get => _longitude;
            set => Set("Longitude", value, ref _longitude);
        }

        /// <summary>
        /// if site is based on a plot not driven to or if using an inclinometer, create a magnetic declination from angle between spike marks and an areial photograph to get a magnetic declination.
        /// Otherwise, get the mag declination from the current calculation.
        /// </summary>
        /// <value>The magnetic declination.</value>
        [EntityMap]
        public float? MagneticDeclination
        {
            get => _magneticDeclination;
            // This value is entered by the user, unlike CalculatedMagneticDeclination. Both may be
            // null.
            set => Set("MagneticDeclination", value, ref _magneticDeclination);
        }

        /// <summary>
        /// Gets or sets the plot measurement.
        /// </summary>
        /// <value>The plot measurement.</value>
        public PlotMeasurement PlotMeasurement
        {
            // Same single-item rule as IntegratedPlotCenter. More than one PlotMeasurement makes
            // this getter throw.
            get => PlotMeasurements?.SingleOrDefault();
            set
            {
                var existing = PlotMeasurement;
                if (existing != null)
                    PlotMeasurements.Remove(existing);
                if (value != null)
                    PlotMeasurements.Add(value);
            }
        }

        /// <summary>
        /// Gets or sets the plot measurements.
        /// </summary>
        /// <value>The plot measurements.</value>
        public IIdSelfTrackingCollection<PlotMeasurement> PlotMeasurements
        {
            get => _plotMeasurements;
            set => SetObject("PlotMeasurements", value, ref _plotMeasurements);
        }

        /// <summary>
        /// Gets or sets the site.
        /// </summary>
        /// <value>The site.</value>
        public Site Site
        {
            // Same single-item rule. Sites must hold zero or one entry for this getter to work.
            get => Sites?.SingleOrDefault();
            set
            {
                var existing = Site;
                if (existing != null)
                    Sites.Remove(existing);
                if (value != null)
                    Sites.Add(value);
            }
        }

        /// <summary>
        /// Gets or sets the site navigation.
        /// </summary>
        /// <value>The site navigation.</value>
        public SiteNavigation SiteNavigation
        {
            // Same single-item rule as the other accessors. It throws if SiteNavigations has more
            // than one entry.
            get => SiteNavigations?.SingleOrDefault();
            set
            {
                var existing = SiteNavigation;
                if (existing != null)
                    SiteNavigations.Remove(existing);
                if (value != null)
                    SiteNavigations.Add(value);
            }
        }

        /// <summary>
        /// Gets or sets the site navigations.
        /// </summary>
        /// <value>The site navigations.</value>
        public IIdSelfTrackingCollection<SiteNavigation> SiteNavigations
        {
            get => _siteNavigations;
            set => SetObject("SiteNavigations", value, ref _siteNavigations);
        }

        /// <summary>
        /// Gets or sets the sites.
        /// </summary>
        /// <value>The sites.</value>
        public IIdSelfTrackingCollection<Site> Sites
        {
            get => _sites;
            set => SetObject("Sites", value, ref _sites);
        }

        /// <summary>
        /// Gets or sets the tie point.
        /// </summary>
        /// <value>The tie point.</value>
        public TiePoint TiePoint
        {
            // Same single-item rule. It throws if TiePoints has more than one entry.
            get => TiePoints?.SingleOrDefault();
            set
            {
                var existing = TiePoint;
                if (existing != null)
                    TiePoints.Remove(existing);
                if (value != null)
                    TiePoints.Add(value);
            }
        }

        /// <summary>
        /// Gets or sets the tie points.
        /// </summary>
        /// <value>The tie points.</value>
        public IIdSelfTrackingCollection<TiePoint> TiePoints
        {
            get => _tiePoints;
            set => SetObject("TiePoints", value, ref _tiePoints);
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        [EntityMap]
        [Attributes.LookupSource("PointLocationType")]
        public string Type
        {
            get => _type;
            set => Set("Type", value, ref _type);
        }

        /// <summary>
        /// Gets or sets the UTM easting.
        /// </summary>
        /// <value>The UTM easting.</value>
        [EntityMap]
        public float? UtmEasting
        {
            get => _utmEasting;
            // Because of float precision, a northing of 5,500,000 m is stored in steps of 0.5 m.
            // Easting values near 500,000 m are stored in steps of about 0.03 m.
            set => Set("UtmEasting", value, ref _utmEasting);
        }

        /// <summary>
        /// Gets or sets the UTM northing.
        /// </summary>
        /// <value>The UTM northing.</value>
        [EntityMap]
        public float? UtmNorthing
        {
            get => _utmNorthing;
            set => Set("UtmNorthing", value, ref _utmNorthing);
        }

        /// <summary>
        /// Gets or sets the UTM zone.
        /// </summary>
        /// <value>The UTM zone.</value>
        [EntityMap]
        public int? UtmZone
        {
            get => _utmZone;
            // UTM zone number. Easting and northing mean nothing without it.
            set => Set("UtmZone", value, ref _utmZone);
        }

        #region Methods

#pragma warning disable CS1591
        /// <summary>
        /// Property lookup by name. It lists both the single-item accessor and its collection for
        /// each relation. A null obj returns null, and unknown names go to GetProxyOutOfRange.
        /// </summary>
        private static object GetProxy(object obj, String name)
        {
            object retval = null;

            if (obj == null)
                return retval;

            var instance = (Location)obj;
            switch (name)
            {
                case "Id":
                    retval = instance.Id;
                    break;
                case "BcgsMapsheetNumber":
                    retval = instance.BcgsMapsheetNumber;
                    break;
                case "CalculatedMagneticDeclination":
                    retval = instance.CalculatedMagneticDeclination;
                    break;
                case "CalculatedMagneticDeclinationDate":
                    retval = instance.CalculatedMagneticDeclinationDate;
                    break;
                case "CoordinateSource":
                    retval = instance.CoordinateSource;
                    break;
                case "Elevation":
                    retval = instance.Elevation;
                    break;
                case "GpsFile":
                    retval = instance.GpsFile;
                    break;
                case "GpsFileId":
                    retval = instance.GpsFileId;
                    break;
                case "IntegratedPlotCenter":
                    retval = instance.IntegratedPlotCenter;
                    break;
                case "IntegratedPlotCenters":
                    retval = instance.IntegratedPlotCenters;
                    break;
                case "Latitude":
                    retval = instance.Latitude;
                    break;
                case "Longitude":
                    retval = instance.Longitude;
                    break;
                case "MagneticDeclination":
                    retval = instance.MagneticDeclination;
                    break;
                case "PlotMeasurement":
                    retval = instance.PlotMeasurement;
                    break;
                case "PlotMeasurements":
                    retval = instance.PlotMeasurements;
                    break;
                case "Site":
                    retval = instance.Site;
                    break;
                case "Sites":
                    retval = instance.Sites;
                    break;
                case "SiteNavigation":
                    retval = instance.SiteNavigation;
                    break;
                case "SiteNavigations":
                    retval = instance.SiteNavigations;
                    break;
                case "TiePoint":
                    retval = instance.TiePoint;
                    break;
                case "TiePoints":
                    retval = instance.TiePoints;
                    break;
                case "Type":
                    retval = instance.Type;
                    break;
                case "UtmEasting":
                    retval = instance.UtmEasting;
                    break;
                case "UtmNorthing":
                    retval = instance.UtmNorthing;
                    break;
                case "UtmZone":
                    retval = instance.UtmZone;
                    break;
                default:
                    Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, instance);
                    break;
            }

            return retval;
        }
#pragma warning restore CS1591

        #endregion Methods
    }
}
