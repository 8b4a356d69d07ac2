/*
 * Holds one site navigation record as a flat view model whose properties are mapped, through
 * EntityMap attributes and the alias constants, onto the site navigation row and its related
 * location, plot-center, reference-point, tie-point and reference-feature rows. Setters pass
 * values to the base Set helper under the property's own name. Coordinate setters then rebuild a
 * display string with SetGpsFormatted, and some also recompute the distance and bearing to the
 * plot center in SetGpsIpcVector. Id properties create a Guid on first read, and Get reads any
 * listed property by name through a switch and a static not-found flag.
 */
using System;
using System.Xml.Serialization;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.ViewModel.Model.Site
{
    /// <summary>
    /// Lists every table the properties below map to, and each EntityMap attribute names one of
    /// these tables. Location is targeted by three groups of properties and ReferenceFeature by
    /// two, which the alias constants below keep apart.
    /// </summary>
    [TableAttribute("IntegratedPlotCenter", 5)]
    [TableAttribute("Location", 1)]
    [TableAttribute("ReferenceFeature", 6)]
    [TableAttribute("ReferencePoint", 3)]
    [TableAttribute("SiteNavigation", 2)]
    [TableAttribute("TiePoint", 4)]
    [EntityMap("SiteNavigation")]
    public class SiteNavigationVm : CommentedIdSelfTracking
    {
        /// <summary>
        /// Composite format for the coordinate text, with easting as argument 0 and northing as
        /// argument 1, both rounded to whole units by f0. Elevation and zone follow as plain
        /// integers. A null argument formats as an empty string, so all-null input gives "E: N: z:
        /// u:", which is 11 characters and is caught by the length test in SetGpsFormatted.
        /// </summary>
        private const string _GPS_FORMAT = "E:{0:f0} N:{1:f0} z:{2:d} u:{3:d}";

        /// <summary>
        /// Alias given as the third EntityMap argument so that plot-center location columns are
        /// grouped apart from the other properties that also map to the Location table.
        /// </summary>
        private const string _INTEGRATED_PLOT_CENTER_LOCATION =
            "IntegratedPlotCenterLocation";

        /// <summary>
        /// Groups the reference point's feature columns in ReferenceFeature, separate from the tie
        /// point's feature, which uses the alias two lines below.
        /// </summary>
        private const string _REFERENCE_POINT_REFERENCE_FEATURE =
            "ReferencePointReferenceFeature";

        /// <summary>
        /// Groups the site navigation location's columns in Location, separate from the plot-center
        /// and tie-point locations.
        /// </summary>
        private const string _SITE_NAVIGATION_LOCATION = "SiteNavigationLocation";

        private const string _TIE_POINT_LOCATION = "TiePointLocation";

        private const string _TIE_POINT_REFERENCE_FEATURE = "TiePointReferenceFeature";

        /// <summary>
        /// Backing fields for the properties below. Most are written only by passing them by ref to
        /// the base Set helper. The id fields are assigned directly and are also filled on first
        /// read, and the three Gps text fields and the previous-GPS text are assigned directly by
        /// their private or public setters.
        /// </summary>
        private int? _integratedPlotCenterGpsAzimuthOffset;
        private float? _integratedPlotCenterGpsDistanceOffset;

        private string _integratedPlotCenterGpsProcessedFileName;

        private Guid? _integratedPlotCenterId;

        private float? _integratedPlotCenterLocationCalculatedMagneticDeclination;

        private DateTime? _integratedPlotCenterLocationCalculatedMagneticDeclinationDate;

        private string _integratedPlotCenterLocationCoordinateSource;

        private int? _integratedPlotCenterLocationElevation;

        /// <summary>
        /// Cached coordinate text for the plot-center location. It is null until one of its
        /// elevation, easting, northing or zone setters runs, and its getter then reports "Not
        /// Set".
        /// </summary>
        private string _integratedPlotCenterLocationGps;

        private Guid? _integratedPlotCenterLocationId;

        private float? _integratedPlotCenterLocationMagneticDeclination;
        
        /// <summary>
        /// Coordinate text for the previous plot-center position. Each PreviousIpcLocation setter
        /// rebuilds it, and unlike the other Gps texts it also has a public setter.
        /// </summary>
        private string _integratedPlotCenterLocationPreviousGpsCoordinates;
        private float? _integratedPlotCenterLocationUtmEasting;
        private float? _integratedPlotCenterLocationUtmNorthing;
        private int? _integratedPlotCenterLocationUtmZone;
        /// <summary>
        /// Previous plot-center position, kept out of every EntityMap. SetGpsIpcVector uses its
        /// easting and northing when the current plot-center easting or northing is null, and it
        /// decides this for each axis separately.
        /// </summary>
        private int? _previousIpcLocationElevation;
        private float? _previousIpcLocationUtmEasting;
        private float? _previousIpcLocationUtmNorthing;
        private int? _previousIpcLocationUtmZone;
        private int? _referencePointFeatureToReferencePinAzimuth;
        private float? _referencePointFeatureToReferencePinDistance;
        private Guid? _referencePointId;

        private Guid? _referencePointReferenceFeatureId;

        private int? _referencePointReferenceFeatureReferenceTagNumber;

        private float? _referencePointReferenceFeatureReferenceTreeDiameter;

        private string _referencePointReferenceFeatureTreeSpecies;

        private int? _referencePointToIpcAzimuth;

        private int? _referencePointToIpcDistance;

        private int? _siteNavigationLocationElevation;

        /// <summary>
        /// Cached coordinate text for the site navigation location, rebuilt by that location's four
        /// coordinate setters.
        /// </summary>
        private string _siteNavigationLocationGps;

        private Guid? _siteNavigationLocationId;

        private float? _siteNavigationLocationUtmEasting;
        private float? _siteNavigationLocationUtmNorthing;
        private int? _siteNavigationLocationUtmZone;
        private int? _tiePointFeatureToTiePointAzimuth;
        private float? _tiePointFeatureToTiePointDistance;

        private int? _tiePointGpsAzimuthOffset;

        private float? _tiePointGpsDistanceOffset;

        private Guid? _tiePointId;

        private int? _tiePointLocationElevation;

        /// <summary>
        /// Backing field of TiePointLocationCoordinateSource; its name leaves out the word Location
        /// that the property has.
        /// </summary>
        private string _tiePointCoordinateSource;

        /// <summary>
        /// Cached coordinate text for the tie-point location, rebuilt by that location's four
        /// coordinate setters.
        /// </summary>
        private string _tiePointLocationGps;

        private Guid? _tiePointLocationId;

        private float? _tiePointLocationUtmEasting;
        private float? _tiePointLocationUtmNorthing;
        private int? _tiePointLocationUtmZone;
        private Guid? _tiePointReferenceFeatureId;

        private int? _tiePointReferenceFeatureReferenceTagNumber;

        private float? _tiePointReferenceFeatureReferenceTreeDiameter;

        private string _tiePointReferenceFeatureTreeSpecies;

        private int? _tiePointToIpcAzimuth;

        private float? _tiePointToIpcDistance;
        /// <summary>
        /// Tree diameter on the reference point's ReferenceFeature row. The alias argument keeps it
        /// from being confused with TiePointReferenceFeatureReferenceTreeDiameter, which maps to
        /// the same column name.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap("ReferenceFeature", "ReferenceTreeDiameter",
            _REFERENCE_POINT_REFERENCE_FEATURE)]
        public float? ReferencePointReferenceFeatureReferenceTreeDiameter
        {
            get { return _referencePointReferenceFeatureReferenceTreeDiameter; }
            set
            {
                Set("ReferencePointReferenceFeatureReferenceTreeDiameter", value,
                    ref _referencePointReferenceFeatureReferenceTreeDiameter);
            }
        }
        /// <summary>
        /// Species on the reference point's feature row, grouped by the same alias as the diameter
        /// above.
        /// </summary>
        [XmlElement(IsNullable = true)]

        [EntityMap("ReferenceFeature", "TreeSpecies",
            _REFERENCE_POINT_REFERENCE_FEATURE)]
        public string ReferencePointReferenceFeatureTreeSpecies
        {
            get { return _referencePointReferenceFeatureTreeSpecies; }
            set
            {
                Set("ReferencePointReferenceFeatureTreeSpecies", value,
                    ref _referencePointReferenceFeatureTreeSpecies);
            }
        }
        /// <summary>
        /// Bearing in whole degrees to the plot center, written by SetGpsIpcVector from either the
        /// site navigation location or the tie point, depending on which calculation ran last. It
        /// has no EntityMap attribute, unlike ReferencePointToIpcAzimuth and TiePointToIpcAzimuth.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public int? AccessPointToIpcAzimuth
        {
            get { return _accessPointToIpcAzimuth; }
            set { Set("AccessPointToIpcAzimuth", value, ref _accessPointToIpcAzimuth); }
        }
        /// <summary>
        /// Straight-line distance to the plot center in coordinate units, rounded to an int by
        /// SetGpsIpcVector. When it rounds to 0 the azimuth is forced to 0.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public int? AccessPointToIpcDistance
        {
            get { return _accessPointToIpcDistance; }
            set { Set("AccessPointToIpcDistance", value, ref _accessPointToIpcDistance); }
        }

        /// <summary>
        /// Hides the base Id only to attach EntityMap attributes, and both accessors forward to
        /// base.Id. The same value is thereby listed as the SiteNavigation row's key and as the
        /// SiteNavigationId column of the plot-center, reference-point and tie-point rows.
        /// </summary>
        [EntityMap("IntegratedPlotCenter", "SiteNavigationId")]
        [EntityMap("ReferencePoint", "SiteNavigationId")]
        [EntityMap("SiteNavigation")]
        [EntityMap("TiePoint", "SiteNavigationId")]
        public new Guid Id
        {
            get { return base.Id; }
            set { base.Id = value; }
        }
        [XmlElement(IsNullable = true)]

        [EntityMap("IntegratedPlotCenter", "GpsAzimuthOffset")]
        public int? IntegratedPlotCenterGpsAzimuthOffset
        {
            get { return _integratedPlotCenterGpsAzimuthOffset; }
            set
            {
                Set("IntegratedPlotCenterGpsAzimuthOffset", value,
                    ref _integratedPlotCenterGpsAzimuthOffset);
            }
        }
        [XmlElement(IsNullable = true)]

        [EntityMap("IntegratedPlotCenter", "GpsDistanceOffset")]
        public float? IntegratedPlotCenterGpsDistanceOffset
        {
            get { return _integratedPlotCenterGpsDistanceOffset; }
            set
            {
                Set("IntegratedPlotCenterGpsDistanceOffset", value,
                    ref _integratedPlotCenterGpsDistanceOffset);
            }
        }
        [XmlElement(IsNullable = true)]

        [EntityMap("IntegratedPlotCenter", "GpsProcessedFileName")]
        public string IntegratedPlotCenterGpsProcessedFileName
        {
            get { return _integratedPlotCenterGpsProcessedFileName; }
            set
            {
                Set("IntegratedPlotCenterGpsProcessedFileName", value,
                    ref _integratedPlotCenterGpsProcessedFileName);
            }
        }
        /// <summary>
        /// When the field is null, the getter creates and stores a new Guid, so the first read of
        /// any kind fixes the id, including a read through Get or a serializer. Assigning null
        /// makes the next read generate a fresh one. The setter writes the field directly and does
        /// not go through Set.
        /// </summary>
        [XmlElement(IsNullable = true)]

        [EntityMap("IntegratedPlotCenter", "Id")]
        public Guid? IntegratedPlotCenterId
        {
            get { return _integratedPlotCenterId ?? (_integratedPlotCenterId = Guid.NewGuid()); }
            set { _integratedPlotCenterId = value; }
        }
        [XmlElement(IsNullable = true)]
        [EntityMap("Location", "CalculatedMagneticDeclination",
            _INTEGRATED_PLOT_CENTER_LOCATION)]
        public float? IntegratedPlotCenterLocationCalculatedMagneticDeclination
        {
            get { return _integratedPlotCenterLocationCalculatedMagneticDeclination; }
            set
            {
                Set("IntegratedPlotCenterLocationCalculatedMagneticDeclination", value,
                    ref _integratedPlotCenterLocationCalculatedMagneticDeclination);
            }
        }
        /// <summary>
        /// Besides storing the date through Set, the setter refreshes the text twin. Null gives
        /// null text. Otherwise the custom format d/M/yy gives day and month without leading zeros
        /// and a two-digit year, joined by the current culture's date separator.
        /// </summary>
        [XmlElement(IsNullable = true)]

        [EntityMap("Location", "CalculatedMagneticDeclinationDate",
            _INTEGRATED_PLOT_CENTER_LOCATION)]
        public DateTime? IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate
        {
            get { return _integratedPlotCenterLocationCalculatedMagneticDeclinationDate; }
            set
            {
                Set("IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate",
                    value,
                    ref _integratedPlotCenterLocationCalculatedMagneticDeclinationDate);
                IntegratedPlotCenterLocationCalculatedMagneticDeclinationDateText =
                    value == null
                        ? null
                        : string.Format("{0:d/M/yy}",
                            value);
            }
        }
        /// <summary>
        /// Plain auto-property with no EntityMap attribute. It follows the date only when the date
        /// setter runs, so assigning it directly leaves it out of step until the date is set again.
        /// </summary>
        [XmlElement(IsNullable = true)]

        public string
            IntegratedPlotCenterLocationCalculatedMagneticDeclinationDateText
        {
            get;
            set;
        }
        [XmlElement(IsNullable = true)]

        [EntityMap("Location", "CoordinateSource",
            _INTEGRATED_PLOT_CENTER_LOCATION)]
        public string IntegratedPlotCenterLocationCoordinateSource
        {
            get { return _integratedPlotCenterLocationCoordinateSource; }
            set
            {
                Set("IntegratedPlotCenterLocationCoordinateSource", value,
                    ref _integratedPlotCenterLocationCoordinateSource);
            }
        }
        /// <summary>
        /// The new value is passed to SetGpsFormatted from the backing fields after Set has run, so
        /// the text includes it. Elevation plays no part in the vector, so this setter does not
        /// call CalculateAccessPointToIpc.
        /// </summary>
        [XmlElement(IsNullable = true)]

        [EntityMap("Location", "Elevation", _INTEGRATED_PLOT_CENTER_LOCATION)]
        public int? IntegratedPlotCenterLocationElevation
        {
            get { return _integratedPlotCenterLocationElevation; }
            set
            {
                Set("IntegratedPlotCenterLocationElevation", value,
                    ref _integratedPlotCenterLocationElevation);
                IntegratedPlotCenterLocationGps = SetGpsFormatted(
                    _integratedPlotCenterLocationUtmNorthing,
                    _integratedPlotCenterLocationUtmEasting,
                    _integratedPlotCenterLocationElevation,
                    _integratedPlotCenterLocationUtmZone);
            }
        }
        /// <summary>
        /// Returns "Not Set" when no coordinate setter has run yet and also when SetGpsFormatted
        /// found too little text. Because the setter is private, only the four coordinate setters
        /// above and below change it.
        /// </summary>
        [XmlElement(IsNullable = true)]

        public string IntegratedPlotCenterLocationGps
        {
            get
            {
                return _integratedPlotCenterLocationGps ??
                       "Not Set";
            }
            private set { _integratedPlotCenterLocationGps = value; }
        }
        /// <summary>
        /// The two EntityMap attributes give this one Guid two roles: the IntegratedPlotCenter
        /// row's LocationId and the Id of the plot-center Location row. Keeping them equal ties the
        /// two rows together. It is created lazily like the other ids.
        /// </summary>
        [XmlElement(IsNullable = true)]

        [EntityMap("IntegratedPlotCenter", "LocationId")]
        [EntityMap("Location", "Id", _INTEGRATED_PLOT_CENTER_LOCATION)]
        public Guid? IntegratedPlotCenterLocationId
        {
            get
            {
                return _integratedPlotCenterLocationId ?? (_integratedPlotCenterLocationId = Guid.NewGuid());
            }
            set { _integratedPlotCenterLocationId = value; }
        }
        /// <summary>
        /// Stored as given. The calculated declination and its date are held in separate properties
        /// and are not derived from this value here.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap("Location", "MagneticDeclination", _INTEGRATED_PLOT_CENTER_LOCATION)]
        public float? IntegratedPlotCenterLocationMagneticDeclination
        {
            get { return _integratedPlotCenterLocationMagneticDeclination; }
            set
            {
                Set("IntegratedPlotCenterLocationMagneticDeclination", value,
                    ref _integratedPlotCenterLocationMagneticDeclination);
            }
        }
        /// <summary>
        /// Falls back to "Not Set" like the other Gps texts, but it has no EntityMap and the public
        /// setter accepts any string.
        /// </summary>
        [XmlElement(IsNullable = true)]

        public string IntegratedPlotCenterLocationPreviousGps
        {
            get
            {
                return _integratedPlotCenterLocationPreviousGpsCoordinates ??
                       "Not Set";
            }
            set { _integratedPlotCenterLocationPreviousGpsCoordinates = value; }
        }

        /// <summary>
        /// Always returns "Actual" and has no setter, so anything reading the plot-center
        /// location's Type mapping sees that value regardless of the other properties.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [LookupSource("PointLocationType")]
        [EntityMap("Location", "Type", _INTEGRATED_PLOT_CENTER_LOCATION)]
        public string IntegratedPlotCenterLocationType { get { return "Actual"; } }
        /// <summary>
        /// Easting and northing of the plot center are the target of the access-point vector. Their
        /// setters therefore rebuild the text and then call CalculateAccessPointToIpc, while zone
        /// and elevation only rebuild the text.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap("Location", "UtmEasting", _INTEGRATED_PLOT_CENTER_LOCATION)]
        public float? IntegratedPlotCenterLocationUtmEasting
        {
            get { return _integratedPlotCenterLocationUtmEasting; }
            set
            {
                Set("IntegratedPlotCenterLocationUtmEasting", value,
                    ref _integratedPlotCenterLocationUtmEasting);
                IntegratedPlotCenterLocationGps = SetGpsFormatted(
                    _integratedPlotCenterLocationUtmNorthing,
                    _integratedPlotCenterLocationUtmEasting,
                    _integratedPlotCenterLocationElevation,
                    _integratedPlotCenterLocationUtmZone);
                CalculateAccessPointToIpc();
            }
        }
        /// <summary>
        /// Same order as the easting setter: store the value, rebuild the text from the fields,
        /// then recompute the vector with the new northing.
        /// </summary>
        [XmlElement(IsNullable = true)]

        [EntityMap("Location", "UtmNorthing", _INTEGRATED_PLOT_CENTER_LOCATION)]
        public float? IntegratedPlotCenterLocationUtmNorthing
        {
            get { return _integratedPlotCenterLocationUtmNorthing; }
            set
            {
                Set("IntegratedPlotCenterLocationUtmNorthing", value,
                    ref _integratedPlotCenterLocationUtmNorthing);
                IntegratedPlotCenterLocationGps = SetGpsFormatted(
                    _integratedPlotCenterLocationUtmNorthing,
                    _integratedPlotCenterLocationUtmEasting,
                    _integratedPlotCenterLocationElevation,
                    _integratedPlotCenterLocationUtmZone);
                CalculateAccessPointToIpc();
            }
        }
        /// <summary>
        /// Zone appears only in the display text, so the vector is not recomputed here.
        /// </summary>
        [XmlElement(IsNullable = true)]

        [EntityMap("Location", "UtmZone", _INTEGRATED_PLOT_CENTER_LOCATION)]
        public int? IntegratedPlotCenterLocationUtmZone
        {
            get { return _integratedPlotCenterLocationUtmZone; }
            set
            {
                Set("IntegratedPlotCenterLocationUtmZone", value,
                    ref _integratedPlotCenterLocationUtmZone);
                IntegratedPlotCenterLocationGps = SetGpsFormatted(
                    _integratedPlotCenterLocationUtmNorthing,
                    _integratedPlotCenterLocationUtmEasting,
                    _integratedPlotCenterLocationElevation,
                    _integratedPlotCenterLocationUtmZone);
            }
        }

        /// <summary>
        /// Unmapped auto-property that can be read by name through Get.
        /// </summary>
        public int IntegratedPlotCenterScale { get; set; }

        /// <summary>
        /// Unmapped auto-property that is not listed in GetProxy, so Get("IsGroundCall") reaches
        /// the default branch and sets GetProxyNotFound.
        /// </summary>
        public bool IsGroundCall { get; set; }
        /// <summary>
        /// Rebuilds only the previous-position text, from the four previous-position fields as they
        /// stand after Set.
        /// </summary>
        [XmlElement(IsNullable = true)]

        public int? PreviousIpcLocationElevation
        {
            get { return _previousIpcLocationElevation; }
            set
            {
                Set("PreviousIpcLocationElevation", value,
                    ref _previousIpcLocationElevation);
                IntegratedPlotCenterLocationPreviousGps = SetGpsFormatted(
                    _previousIpcLocationUtmNorthing,
                    _previousIpcLocationUtmEasting,
                    _previousIpcLocationElevation,
                    _previousIpcLocationUtmZone);
            }
        }
        /// <summary>
        /// Recomputes the vector because the previous easting is the fallback target. This has an
        /// effect only while IntegratedPlotCenterLocationUtmEasting is null.
        /// </summary>
        [XmlElement(IsNullable = true)]

        public float? PreviousIpcLocationUtmEasting
        {
            get { return _previousIpcLocationUtmEasting; }
            set
            {
                Set("PreviousIpcLocationUtmEasting", value,
                    ref _previousIpcLocationUtmEasting);
                IntegratedPlotCenterLocationPreviousGps = SetGpsFormatted(
                    _previousIpcLocationUtmNorthing,
                    _previousIpcLocationUtmEasting,
                    _previousIpcLocationElevation,
                    _previousIpcLocationUtmZone);
                CalculateAccessPointToIpc();
            }
        }
        /// <summary>
        /// Same as the previous easting: the previous northing is used only while the current
        /// plot-center northing is null.
        /// </summary>
        [XmlElement(IsNullable = true)]

        public float? PreviousIpcLocationUtmNorthing
        {
            get { return _previousIpcLocationUtmNorthing; }
            set
            {
                Set("PreviousIpcLocationUtmNorthing", value,
                    ref _previousIpcLocationUtmNorthing);
                IntegratedPlotCenterLocationPreviousGps = SetGpsFormatted(
                    _previousIpcLocationUtmNorthing,
                    _previousIpcLocationUtmEasting,
                    _previousIpcLocationElevation,
                    _previousIpcLocationUtmZone);
                CalculateAccessPointToIpc();
            }
        }
        [XmlElement(IsNullable = true)]

        public int? PreviousIpcLocationUtmZone
        {
            get { return _previousIpcLocationUtmZone; }
            set
            {
                Set("PreviousIpcLocationUtmZone", value,
                    ref _previousIpcLocationUtmZone);
                IntegratedPlotCenterLocationPreviousGps = SetGpsFormatted(
                    _previousIpcLocationUtmNorthing,
                    _previousIpcLocationUtmEasting,
                    _previousIpcLocationElevation,
                    _previousIpcLocationUtmZone);
            }
        }
        /// <summary>
        /// Bearing from the reference feature to the pin, stored on the ReferencePoint row. Nothing
        /// in this class computes it.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap("ReferencePoint", "FeatureToReferencePinAzimuth")]
        public int? ReferencePointFeatureToReferencePinAzimuth
        {
            get { return _referencePointFeatureToReferencePinAzimuth; }
            set
            {
                Set("ReferencePointFeatureToReferencePinAzimuth", value,
                    ref _referencePointFeatureToReferencePinAzimuth);
            }
        }
        [XmlElement(IsNullable = true)]
        [EntityMap("ReferencePoint", "FeatureToReferencePinDistance")]
        public float? ReferencePointFeatureToReferencePinDistance
        {
            get { return _referencePointFeatureToReferencePinDistance; }
            set
            {
                Set("ReferencePointFeatureToReferencePinDistance", value,
                    ref _referencePointFeatureToReferencePinDistance);
            }
        }
        /// <summary>
        /// Listed as the ReferencePoint row's Id and as the ReferencePointId of the reference
        /// point's feature row, so one lazily created Guid links the two.
        /// </summary>
        [XmlElement(IsNullable = true)]

        [EntityMap("ReferenceFeature", "ReferencePointId",
            _REFERENCE_POINT_REFERENCE_FEATURE)]

        [EntityMap("ReferencePoint", "Id")]
        public Guid? ReferencePointId
        {
            get { return _referencePointId ?? (_referencePointId = Guid.NewGuid()); }
            set { _referencePointId = value; }
        }
        /// <summary>
        /// Key of the reference point's feature row, created on first read when null and assigned
        /// directly by the setter.
        /// </summary>
        [XmlElement(IsNullable = true)]

        [EntityMap("ReferenceFeature", "Id", _REFERENCE_POINT_REFERENCE_FEATURE)]
        public Guid? ReferencePointReferenceFeatureId
        {
            get
            {
                return _referencePointReferenceFeatureId ?? (_referencePointReferenceFeatureId = Guid.NewGuid());
            }
            set { _referencePointReferenceFeatureId = value; }
        }
        /// <summary>
        /// Tag number on the reference point's feature row. It is the only mapped property here
        /// without an XmlElement attribute.
        /// </summary>
        [EntityMap("ReferenceFeature", "ReferenceTagNumber",
            _REFERENCE_POINT_REFERENCE_FEATURE)]
        public int? ReferencePointReferenceFeatureReferenceTagNumber
        {
            get { return _referencePointReferenceFeatureReferenceTagNumber; }
            set
            {
                Set("ReferencePointReferenceFeatureReferenceTagNumber", value,
                    ref _referencePointReferenceFeatureReferenceTagNumber);
            }
        }
        /// <summary>
        /// Entered value mapped to the SiteNavigation row. SetGpsIpcVector does not write it; it
        /// writes AccessPointToIpcAzimuth instead.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap("SiteNavigation")]
        public int? ReferencePointToIpcAzimuth
        {
            get { return _referencePointToIpcAzimuth; }
            set { Set("ReferencePointToIpcAzimuth", value, ref _referencePointToIpcAzimuth); }
        }
        /// <summary>
        /// Entered distance as an int, mapped to the SiteNavigation row in the same way as the
        /// azimuth above and equally untouched by the vector calculation.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap("SiteNavigation")]
        public int? ReferencePointToIpcDistance
        {
            get { return _referencePointToIpcDistance; }
            set { Set("ReferencePointToIpcDistance", value, ref _referencePointToIpcDistance); }
        }
        /// <summary>
        /// Rebuilds the site navigation text only. Elevation does not affect the vector.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap("Location", "Elevation", _SITE_NAVIGATION_LOCATION)]
        public int? SiteNavigationLocationElevation
        {
            get { return _siteNavigationLocationElevation; }
            set
            {
                Set("SiteNavigationLocationElevation", value,
                    ref _siteNavigationLocationElevation);
                SiteNavigationLocationGps = SetGpsFormatted(
                    _siteNavigationLocationUtmNorthing,
                    _siteNavigationLocationUtmEasting,
                    _siteNavigationLocationElevation,
                    _siteNavigationLocationUtmZone);
            }
        }
        /// <summary>
        /// Returns "Not Set" until a site navigation coordinate setter produces text that
        /// SetGpsFormatted accepts.
        /// </summary>
        [XmlElement(IsNullable = true)]

        public string SiteNavigationLocationGps
        {
            get { return _siteNavigationLocationGps ?? "Not Set"; }
            private set { _siteNavigationLocationGps = value; }
        }
        /// <summary>
        /// One Guid serves as the site navigation Location row's Id and as the SiteNavigation row's
        /// LocationId, and it is created on first read.
        /// </summary>
        [XmlElement(IsNullable = true)]

        [EntityMap("Location", "Id", _SITE_NAVIGATION_LOCATION)]
        [EntityMap("SiteNavigation", "LocationId")]
        public Guid? SiteNavigationLocationId
        {
            get
            {
                return _siteNavigationLocationId ?? (_siteNavigationLocationId = Guid.NewGuid());
            }
            set { _siteNavigationLocationId = value; }
        }
        /// <summary>
        /// The site navigation location is the start point of the access-point vector. Its easting
        /// and northing setters therefore call CalculateAccessPointToIpc after rebuilding the text.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap("Location", "UtmEasting", _SITE_NAVIGATION_LOCATION)]
        public float? SiteNavigationLocationUtmEasting
        {
            get { return _siteNavigationLocationUtmEasting; }
            set
            {
                Set("SiteNavigationLocationUtmEasting", value,
                    ref _siteNavigationLocationUtmEasting);
                SiteNavigationLocationGps = SetGpsFormatted(
                    _siteNavigationLocationUtmNorthing,
                    _siteNavigationLocationUtmEasting,
                    _siteNavigationLocationElevation,
                    _siteNavigationLocationUtmZone);
                CalculateAccessPointToIpc();
            }
        }
        /// <summary>
        /// Same order as the easting setter. The vector needs both easting and northing, so it
        /// stays unchanged until both are non-null.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap("Location", "UtmNorthing", _SITE_NAVIGATION_LOCATION)]
        public float? SiteNavigationLocationUtmNorthing
        {
            get { return _siteNavigationLocationUtmNorthing; }
            set
            {
                Set("SiteNavigationLocationUtmNorthing", value,
                    ref _siteNavigationLocationUtmNorthing);
                SiteNavigationLocationGps = SetGpsFormatted(
                    _siteNavigationLocationUtmNorthing,
                    _siteNavigationLocationUtmEasting,
                    _siteNavigationLocationElevation,
                    _siteNavigationLocationUtmZone);
                CalculateAccessPointToIpc();
            }
        }
        /// <summary>
        /// Zone only changes the display text.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap("Location", "UtmZone", _SITE_NAVIGATION_LOCATION)]
        public int? SiteNavigationLocationUtmZone
        {
            get { return _siteNavigationLocationUtmZone; }
            set
            {
                Set("SiteNavigationLocationUtmZone", value,
                    ref _siteNavigationLocationUtmZone);
                SiteNavigationLocationGps = SetGpsFormatted(
                    _siteNavigationLocationUtmNorthing,
                    _siteNavigationLocationUtmEasting,
                    _siteNavigationLocationElevation,
                    _siteNavigationLocationUtmZone);
            }
        }
        /// <summary>
        /// Plain auto-property mapped to the SiteNavigation row. It is not generated lazily, so it
        /// stays Guid.Empty until assigned.
        /// </summary>
        [EntityMap("SiteNavigation")]
        public Guid SiteVisitId { get; set; }
        /// <summary>
        /// Bearing from the tie point's feature to the tie point, stored on the TiePoint row.
        /// Nothing in this class computes it.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap("TiePoint", "FeatureToTiePointAzimuth")]
        public int? TiePointFeatureToTiePointAzimuth
        {
            get { return _tiePointFeatureToTiePointAzimuth; }
            set
            {
                Set("TiePointFeatureToTiePointAzimuth", value,
                    ref _tiePointFeatureToTiePointAzimuth);
            }
        }
        [XmlElement(IsNullable = true)]
        [EntityMap("TiePoint", "FeatureToTiePointDistance")]
        public float? TiePointFeatureToTiePointDistance
        {
            get { return _tiePointFeatureToTiePointDistance; }
            set
            {
                Set("TiePointFeatureToTiePointDistance", value,
                    ref _tiePointFeatureToTiePointDistance);
            }
        }
        /// <summary>
        /// Offset values are stored as entered and play no part in SetGpsIpcVector or
        /// SetGpsFormatted.
        /// </summary>
        [XmlElement(IsNullable = true)]

        [EntityMap("TiePoint", "GpsAzimuthOffset")]
        public int? TiePointGpsAzimuthOffset
        {
            get { return _tiePointGpsAzimuthOffset; }
            set { Set("TiePointGpsAzimuthOffset", value, ref _tiePointGpsAzimuthOffset); }
        }
        [XmlElement(IsNullable = true)]
        [EntityMap("TiePoint", "GpsDistanceOffset")]
        public float? TiePointGpsDistanceOffset
        {
            get { return _tiePointGpsDistanceOffset; }
            set { Set("TiePointGpsDistanceOffset", value, ref _tiePointGpsDistanceOffset); }
        }
        /// <summary>
        /// Writes through Set under the property's name into the field _tiePointCoordinateSource.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap("Location", "CoordinateSource", _TIE_POINT_LOCATION)]
        public string TiePointLocationCoordinateSource
        {
            get { return _tiePointCoordinateSource; }
            set
            {
                Set("TiePointLocationCoordinateSource", value,
                    ref _tiePointCoordinateSource);
            }
        }

        /// <summary>
        /// Listed as the TiePoint row's Id and as the TiePointId of the tie point's feature row,
        /// linking them through one lazily created Guid.
        /// </summary>
        [XmlElement(IsNullable = true)]

        [EntityMap("TiePoint", "Id")]
        [EntityMap("ReferenceFeature", "TiePointId", _TIE_POINT_REFERENCE_FEATURE)]
        public Guid? TiePointId
        {
            get { return _tiePointId ?? (_tiePointId = Guid.NewGuid()); }
            set { _tiePointId = value; }
        }
        /// <summary>
        /// Rebuilds only the tie-point text, reading the fields after Set.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap("Location", "Elevation", _TIE_POINT_LOCATION)]
        public int? TiePointLocationElevation
        {
            get { return _tiePointLocationElevation; }
            set
            {
                Set("TiePointLocationElevation", value, ref _tiePointLocationElevation);
                TiePointLocationGps = SetGpsFormatted(_tiePointLocationUtmNorthing,
                    _tiePointLocationUtmEasting,
                    _tiePointLocationElevation,
                    _tiePointLocationUtmZone);
            }
        }
        /// <summary>
        /// Returns "Not Set" until a tie-point coordinate setter produces text that SetGpsFormatted
        /// accepts.
        /// </summary>
        [XmlElement(IsNullable = true)]

        public string TiePointLocationGps
        {
            get { return _tiePointLocationGps ?? "Not Set"; }
            private set { _tiePointLocationGps = value; }
        }
        /// <summary>
        /// Serves both as the TiePoint row's LocationId and as the tie-point Location row's Id.
        /// </summary>
        [XmlElement(IsNullable = true)]

        [EntityMap("TiePoint", "LocationId")]
        [EntityMap("Location", "Id", _TIE_POINT_LOCATION)]
        public Guid? TiePointLocationId
        {
            get { return _tiePointLocationId ?? (_tiePointLocationId = Guid.NewGuid()); }
            set { _tiePointLocationId = value; }
        }
        /// <summary>
        /// Tie-point easting and northing setters only rebuild the text. A vector from the tie
        /// point is computed only when CalculateTiePointToIpc is called.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [EntityMap("Location", "UtmEasting", _TIE_POINT_LOCATION)]
        public float? TiePointLocationUtmEasting
        {
            get { return _tiePointLocationUtmEasting; }
            set
            {
                Set("TiePointLocationUtmEasting", value, ref _tiePointLocationUtmEasting);
                TiePointLocationGps = SetGpsFormatted(_tiePointLocationUtmNorthing,
                    _tiePointLocationUtmEasting,
                    _tiePointLocationElevation,
                    _tiePointLocationUtmZone);
            }
        }
        [XmlElement(IsNullable = true)]
        [EntityMap("Location", "UtmNorthing", _TIE_POINT_LOCATION)]
        public float? TiePointLocationUtmNorthing
        {
            get { return _tiePointLocationUtmNorthing; }
            set
            {
                Set("TiePointLocationUtmNorthing", value, ref _tiePointLocationUtmNorthing);
                TiePointLocationGps = SetGpsFormatted(_tiePointLocationUtmNorthing,
                    _tiePointLocationUtmEasting,
                    _tiePointLocationElevation,
                    _tiePointLocationUtmZone);
            }
        }
        [XmlElement(IsNullable = true)]
        [EntityMap("Location", "UtmZone", _TIE_POINT_LOCATION)]
        public int? TiePointLocationUtmZone
        {
            get { return _tiePointLocationUtmZone; }
            set
            {
                Set("TiePointLocationUtmZone", value, ref _tiePointLocationUtmZone);
                TiePointLocationGps = SetGpsFormatted(_tiePointLocationUtmNorthing,
                    _tiePointLocationUtmEasting,
                    _tiePointLocationElevation,
                    _tiePointLocationUtmZone);
            }
        }
        /// <summary>
        /// Key of the tie point's feature row, created on first read when null.
        /// </summary>
        [XmlElement(IsNullable = true)]

        [EntityMap("ReferenceFeature", "Id", _TIE_POINT_REFERENCE_FEATURE)]
        public Guid? TiePointReferenceFeatureId
        {
            get { return _tiePointReferenceFeatureId ?? (_tiePointReferenceFeatureId = Guid.NewGuid()); }
            set { _tiePointReferenceFeatureId = value; }
        }
        [XmlElement(IsNullable = true)]
        [EntityMap("ReferenceFeature", "ReferenceTagNumber", _TIE_POINT_REFERENCE_FEATURE)]
        public int? TiePointReferenceFeatureReferenceTagNumber
        {
            get { return _tiePointReferenceFeatureReferenceTagNumber; }
            set
            {
                Set("TiePointReferenceFeatureReferenceTagNumber", value,
                    ref _tiePointReferenceFeatureReferenceTagNumber);
            }
        }
        [XmlElement(IsNullable = true)]
        [EntityMap("ReferenceFeature", "ReferenceTreeDiameter",
            _TIE_POINT_REFERENCE_FEATURE)]
        public float? TiePointReferenceFeatureReferenceTreeDiameter
        {
            get { return _tiePointReferenceFeatureReferenceTreeDiameter; }
            set
            {
                Set("TiePointReferenceFeatureReferenceTreeDiameter", value,
                    ref _tiePointReferenceFeatureReferenceTreeDiameter);
            }
        }
        [XmlElement(IsNullable = true)]

        [EntityMap("ReferenceFeature", "TreeSpecies", _TIE_POINT_REFERENCE_FEATURE)]
        public string TiePointReferenceFeatureTreeSpecies
        {
            get { return _tiePointReferenceFeatureTreeSpecies; }
            set
            {
                Set("TiePointReferenceFeatureTreeSpecies", value,
                    ref _tiePointReferenceFeatureTreeSpecies);
            }
        }
        /// <summary>
        /// Stored value mapped to the SiteNavigation row. CalculateTiePointToIpc does not write it,
        /// because its result goes to the AccessPointToIpc properties.
        /// </summary>
        [XmlElement(IsNullable = true)]

        [EntityMap("SiteNavigation")]
        public int? TiePointToIpcAzimuth
        {
            get { return _tiePointToIpcAzimuth; }
            set { Set("TiePointToIpcAzimuth", value, ref _tiePointToIpcAzimuth); }
        }
        [XmlElement(IsNullable = true)]

        [EntityMap("SiteNavigation")]
        public float? TiePointToIpcDistance
        {
            get { return _tiePointToIpcDistance; }
            set { Set("TiePointToIpcDistance", value, ref _tiePointToIpcDistance); }
        }

        /// <summary>
        /// Feeds the site navigation location's northing and easting as the start point. It is
        /// called from the six easting and northing setters of the plot center, previous plot
        /// center and site navigation location.
        /// </summary>
        private void CalculateAccessPointToIpc()
        {
            SetGpsIpcVector(SiteNavigationLocationUtmNorthing, SiteNavigationLocationUtmEasting);
        }

        /// <summary>
        /// Public entry that runs the same vector calculation from the tie-point location. It
        /// overwrites AccessPointToIpcDistance and AccessPointToIpcAzimuth, so the last of the two
        /// calculations to run determines what those properties hold.
        /// </summary>
        public void CalculateTiePointToIpc()
        {
            SetGpsIpcVector(TiePointLocationUtmNorthing, TiePointLocationUtmEasting);
        }

        /// <summary>
        /// Backing fields of the AccessPointToIpc properties, written only through their setters,
        /// which SetGpsIpcVector calls.
        /// </summary>
        private int? _accessPointToIpcAzimuth;
        private int? _accessPointToIpcDistance;

        /// <summary>
        /// Computes distance and compass bearing from the given point to the plot center and stores
        /// them in the AccessPointToIpc properties. It returns early and leaves the previous
        /// results untouched whenever a start or target coordinate is missing.
        /// </summary>
        private void SetGpsIpcVector(float? fromNorth, float? fromEast)
        {
            if (fromNorth == null || fromEast == null) return;
            // Each target axis uses the current plot-center value when present and otherwise the
            // previous one. Easting may therefore come from the current position while northing
            // comes from the previous position.
            var e =
                IntegratedPlotCenterLocationUtmEasting != null
                    ? (float)IntegratedPlotCenterLocationUtmEasting
                    : PreviousIpcLocationUtmEasting;
            var n =
                IntegratedPlotCenterLocationUtmNorthing != null
                    ? (float)IntegratedPlotCenterLocationUtmNorthing
                    : PreviousIpcLocationUtmNorthing;
            // Both fallbacks can still be null, and then no result is produced.
            if (e == null || n == null) return;
            // The deltas point from the start to the plot center, so north is positive northing
            // and east is positive easting. For example, start (E 1000, N 2000) and target (E
            // 1030, N 2040) give deltaEast 30 and deltaNorth 40.
            var deltaEast = (float)e - (float)fromEast;
            var deltaNorth = (float)n - (float)fromNorth;
            // The sum is computed in float and the square root in double, then Convert.ToInt32
            // rounds to the nearest integer, with halves going to the even neighbour. The deltas
            // 30 and 40 give 50.
            AccessPointToIpcDistance = Convert.ToInt32(Math.Sqrt(deltaEast * deltaEast + deltaNorth * deltaNorth));
            // A distance that rounds to 0, for example deltas of 0.3 and 0.2, gives about 0.36 and
            // then 0, and the bearing is fixed at 0 instead of being computed.
            if (AccessPointToIpcDistance == 0)
            {
                AccessPointToIpcAzimuth = 0;
                return;
            }
            // Chooses a quadrant from the signs of the deltas and adds 0, 90, 180 or 270 to the
            // absolute angle inside that quadrant. The result therefore lies between 0 and 360
            // inclusive, measured clockwise from north.
            if (deltaNorth >= 0)
            {
                // North-east quadrant, where the angle is measured from north. For deltas of 30
                // east and 40 north, atan(0.75) is about 36.87 degrees, which rounds to 37. When
                // deltaNorth is 0, the division gives infinity and atan gives 90.
                if (deltaEast >= 0)
                {
                    AccessPointToIpcAzimuth =
                        Convert.ToInt32(Math.Abs(Math.Atan(deltaEast / deltaNorth)) * 180 /
                                        Math.PI);
                }
                else
                {
                    // North-west quadrant, where the angle is measured from west and 270 is added.
                    // For deltas of 30 west and 40 north, abs(atan(40/-30)) is about 53.13
                    // degrees, which gives 53 + 270 = 323. A due-west vector gives 0 + 270.
                    AccessPointToIpcAzimuth =
                        Convert.ToInt32(Math.Abs(Math.Atan(deltaNorth / deltaEast)) * 180 /
                                        Math.PI) + 270;
                }
            }
            else
            {
                if (deltaEast >= 0)
                {
                    // South-east quadrant, where the angle is measured from east and 90 is added.
                    // Deltas of 1 east and 1 south give 45 + 90 = 135, and a due-south vector with
                    // deltaEast 0 gives 90 + 90 = 180.
                    AccessPointToIpcAzimuth =
                        Convert.ToInt32(Math.Abs(Math.Atan(deltaNorth / deltaEast)) * 180 /
                                        Math.PI) + 90;
                }
                else
                {
                    // South-west quadrant, where the angle is measured from south and 180 is
                    // added. Deltas of 1 west and 1 south give 45 + 180 = 225.
                    AccessPointToIpcAzimuth =
                        Convert.ToInt32(Math.Abs(Math.Atan(deltaEast / deltaNorth)) * 180 /
                                        Math.PI) + 180;
                }
            }
        }

        /// <summary>
        /// Callers pass northing, easting, elevation and zone in that order. The format places
        /// easting first, so northing 5400000, easting 500123.6, elevation 350 and zone 10 give
        /// "E:500124 N:5400000 z:350 u:10".
        /// </summary>
        public static string SetGpsFormatted(float? N, float? e, int? z, int? u)
        {
            string gpsCoord = string.Format(_GPS_FORMAT, e, N, z, u);
            // The empty template is 11 characters, so anything longer than 12 counts as set. A
            // single one-character value alone, such as zone 5, gives exactly 12 characters and
            // still yields "Not Set", while zone 10 alone gives 13 and is returned.
            return gpsCoord.Length > 12 ? gpsCoord : "Not Set";
        }

        /// <summary>
        /// Static, so one flag is shared by every instance. Get clears it before each lookup, and
        /// the default branch of GetProxy sets it, so it must be read right after the Get call
        /// whose outcome it is meant to describe.
        /// </summary>
        public static bool GetProxyNotFound { get; set; }

        /// <summary>
        /// Maps a property name to its boxed value through a case-sensitive switch. A null nullable
        /// value boxes to null, so a null result alone cannot tell an empty property from an
        /// unknown name; GetProxyNotFound makes that distinction. When obj is null, the method
        /// returns null without touching the flag.
        /// </summary>
        private static object GetProxy(object obj, string name)
        {
            var rv = (object)null;
            if (obj != null)
            {
                // The cast throws for any object that is not a SiteNavigationVm. Get always passes
                // this.
                var _this = (SiteNavigationVm)obj;
                switch (name)
                {
                    // The class name returns the instance itself rather than a property value.
                    case "SiteNavigationVm":
                        rv = _this;
                        break;
                    case "Id":
                        rv =((object)_this.Id);
                        break;
                    case "Comments":
                        rv =((object)_this.Comments);
                        break;
                    case "SiteVisitId":
                        rv =((object)_this.SiteVisitId);
                        break;
                    // Reading an id through this switch runs its lazy getter, so asking for a null
                    // id here creates and stores a new Guid.
                    case "SiteNavigationLocationId":
                        rv =((object)_this.SiteNavigationLocationId);
                        break;
                    case "ReferencePointId":
                        rv =((object)_this.ReferencePointId);
                        break;
                    case "ReferencePointReferenceFeatureId":
                        rv =((object)_this.ReferencePointReferenceFeatureId);
                        break;
                    case "TiePointId":
                        rv =((object)_this.TiePointId);
                        break;
                    case "TiePointLocationId":
                        rv =((object)_this.TiePointLocationId);
                        break;
                    case "TiePointReferenceFeatureId":
                        rv =((object)_this.TiePointReferenceFeatureId);
                        break;
                    case "IntegratedPlotCenterId":
                        rv =((object)_this.IntegratedPlotCenterId);
                        break;
                    case "IntegratedPlotCenterLocationId":
                        rv =((object)_this.IntegratedPlotCenterLocationId);
                        break;
                    case "AccessPointToIpcDistance":
                        rv =((object)_this.AccessPointToIpcDistance);
                        break;
                    case "AccessPointToIpcAzimuth":
                        rv =((object)_this.AccessPointToIpcAzimuth);
                        break;
                    case "SiteNavigationLocationUtmZone":
                        rv =((object)_this.SiteNavigationLocationUtmZone);
                        break;
                    case "SiteNavigationLocationUtmNorthing":
                        rv =((object)_this.SiteNavigationLocationUtmNorthing);
                        break;
                    case "SiteNavigationLocationUtmEasting":
                        rv =((object)_this.SiteNavigationLocationUtmEasting);
                        break;
                    case "SiteNavigationLocationElevation":
                        rv =((object)_this.SiteNavigationLocationElevation);
                        break;
                    case "SiteNavigationLocationGps":
                        rv =((object)_this.SiteNavigationLocationGps);
                        break;
                    case "TiePointReferenceFeatureTreeSpecies":
                        rv =((object)_this.TiePointReferenceFeatureTreeSpecies);
                        break;
                    case "TiePointReferenceFeatureReferenceTreeDiameter":
                        rv =((object)_this.TiePointReferenceFeatureReferenceTreeDiameter);
                        break;
                    case "TiePointFeatureToTiePointAzimuth":
                        rv =((object)_this.TiePointFeatureToTiePointAzimuth);
                        break;
                    case "TiePointFeatureToTiePointDistance":
                        rv =((object)_this.TiePointFeatureToTiePointDistance);
                        break;
                    case "TiePointReferenceFeatureReferenceTagNumber":
                        rv =((object)_this.TiePointReferenceFeatureReferenceTagNumber);
                        break;
                    case "TiePointLocationGps":
                        rv =((object)_this.TiePointLocationGps);
                        break;
                    case "ReferencePointReferenceFeatureTreeSpecies":
                        rv =((object)_this.ReferencePointReferenceFeatureTreeSpecies);
                        break;
                    case "ReferencePointReferenceFeatureReferenceTreeDiameter":
                        rv =((object)_this.ReferencePointReferenceFeatureReferenceTreeDiameter);
                        break;
                    case "ReferencePointFeatureToReferencePinAzimuth":
                        rv =((object)_this.ReferencePointFeatureToReferencePinAzimuth);
                        break;
                    case "ReferencePointFeatureToReferencePinDistance":
                        rv =((object)_this.ReferencePointFeatureToReferencePinDistance);
                        break;
                    case "ReferencePointReferenceFeatureReferenceTagNumber":
                        rv =((object)_this.ReferencePointReferenceFeatureReferenceTagNumber);
                        break;
                    case "TiePointGpsAzimuthOffset":
                        rv =((object)_this.TiePointGpsAzimuthOffset);
                        break;
                    case "TiePointGpsDistanceOffset":
                        rv =((object)_this.TiePointGpsDistanceOffset);
                        break;
                    case "IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate":
                        rv =((object)_this.IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate);
                        break;
                    case "ReferencePointToIpcAzimuth":
                        rv =((object)_this.ReferencePointToIpcAzimuth);
                        break;
                    case "ReferencePointToIpcDistance":
                        rv =((object)_this.ReferencePointToIpcDistance);
                        break;
                    case "IntegratedPlotCenterLocationCalculatedMagneticDeclination":
                        rv =((object)_this.IntegratedPlotCenterLocationCalculatedMagneticDeclination);
                        break;
                    case "IntegratedPlotCenterLocationMagneticDeclination":
                        rv =((object)_this.IntegratedPlotCenterLocationMagneticDeclination);
                        break;
                    case "IntegratedPlotCenterGpsAzimuthOffset":
                        rv =((object)_this.IntegratedPlotCenterGpsAzimuthOffset);
                        break;
                    case "IntegratedPlotCenterGpsDistanceOffset":
                        rv =((object)_this.IntegratedPlotCenterGpsDistanceOffset);
                        break;
                    case "IntegratedPlotCenterGpsProcessedFileName":
                        rv =((object)_this.IntegratedPlotCenterGpsProcessedFileName);
                        break;
                    case "IntegratedPlotCenterLocationCoordinateSource":
                        rv =((object)_this.IntegratedPlotCenterLocationCoordinateSource);
                        break;
                    case "IntegratedPlotCenterLocationElevation":
                        rv =((object)_this.IntegratedPlotCenterLocationElevation);
                        break;
                    case "IntegratedPlotCenterLocationUtmEasting":
                        rv =((object)_this.IntegratedPlotCenterLocationUtmEasting);
                        break;
                    case "IntegratedPlotCenterLocationUtmNorthing":
                        rv =((object)_this.IntegratedPlotCenterLocationUtmNorthing);
                        break;
                    case "IntegratedPlotCenterLocationUtmZone":
                        rv =((object)_this.IntegratedPlotCenterLocationUtmZone);
                        break;
                    case "TiePointLocationCoordinateSource":
                        rv =((object)_this.TiePointLocationCoordinateSource);
                        break;
                    case "TiePointLocationElevation":
                        rv =((object)_this.TiePointLocationElevation);
                        break;
                    case "TiePointLocationUtmEasting":
                        rv =((object)_this.TiePointLocationUtmEasting);
                        break;
                    case "TiePointLocationUtmNorthing":
                        rv =((object)_this.TiePointLocationUtmNorthing);
                        break;
                    case "TiePointLocationUtmZone":
                        rv =((object)_this.TiePointLocationUtmZone);
                        break;
                    case "TiePointToIpcAzimuth":
                        rv =((object)_this.TiePointToIpcAzimuth);
                        break;
                    case "TiePointToIpcDistance":
                        rv =((object)_this.TiePointToIpcDistance);
                        break;
                    case "IntegratedPlotCenterLocationGps":
                        rv =((object)_this.IntegratedPlotCenterLocationGps);
                        break;
                    case "IntegratedPlotCenterScale":
                        rv =((object)_this.IntegratedPlotCenterScale);
                        break;
                    case "PreviousIpcLocationUtmZone":
                        rv =((object)_this.PreviousIpcLocationUtmZone);
                        break;
                    case "PreviousIpcLocationUtmNorthing":
                        rv =((object)_this.PreviousIpcLocationUtmNorthing);
                        break;
                    case "PreviousIpcLocationUtmEasting":
                        rv =((object)_this.PreviousIpcLocationUtmEasting);
                        break;
                    case "PreviousIpcLocationElevation":
                        rv =((object)_this.PreviousIpcLocationElevation);
                        break;
                    case "IntegratedPlotCenterLocationPreviousGps":
                        rv =((object)_this.IntegratedPlotCenterLocationPreviousGps);
                        break;
                    // Any name not listed above, including IsGroundCall,
                    // IntegratedPlotCenterLocationType and the declination date text, ends here.
                    // The flag is set, the name and instance are handed to
                    // ProxyData.GetProxyOutOfRange, and null is returned.
                    default:
                        GetProxyNotFound=true;
                        ProxyData.GetProxyOutOfRange(name, _this);
                        break;
                }
            }
            return rv;
        }

        /// <summary>
        /// Entry point for by-name reads. It resets the shared flag so that a true value afterwards
        /// refers to this call's name.
        /// </summary>
        public object Get(string name)
        {
            GetProxyNotFound = false;
            return GetProxy(this, name);
        }

    }
}
