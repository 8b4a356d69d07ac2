/*
 * Holds one site navigation record as a flat set of properties that EntityMap attributes spread
 * over six tables, with role strings telling apart the three Location rows and two
 * ReferenceFeature rows it carries. Most setters store through the inherited Set, and coordinate
 * setters then rebuild a display string with SetGpsFormatted from the backing fields. The easting
 * and northing setters for the access point, the plot centre and the previous plot centre also run
 * SetGpsIpcVector, which writes the access-point distance and azimuth. Every nullable Guid id
 * property creates a Guid on first read. Get looks up a property value by its exact name and
 * reports misses through a static flag.
 */
using System;

namespace SYDAFEN.Common.ViewModel.Model.Site
{
    /// <summary>
    /// The numbers give each mapped table a distinct position, with Location first and
    /// ReferenceFeature last. Keep them unique when adding a table.
    /// </summary>
    [global::SYDAFEN.Common.Utility.Map.Table("Location", 1)]
    [global::SYDAFEN.Common.Utility.Map.Table("SiteNavigation", 2)]
    [global::SYDAFEN.Common.Utility.Map.Table("ReferencePoint", 3)]
    [global::SYDAFEN.Common.Utility.Map.Table("TiePoint", 4)]
    [global::SYDAFEN.Common.Utility.Map.Table("IntegratedPlotCenter", 5)]
    [global::SYDAFEN.Common.Utility.Map.Table("ReferenceFeature", 6)]
    [global::SYDAFEN.Common.Utility.Map.EntityMap("SiteNavigation")]
    public class SiteNavigationVm : global::SYDAFEN.Common.Utility.Tracking.CommentedIdSelfTracking
    {
        /// <summary>
        /// These strings match the third argument of the EntityMap attributes below, which tells
        /// apart the several Location and ReferenceFeature rows held in one object. The attributes
        /// repeat the literals, so a rename must change both.
        /// </summary>
        const string _INTEGRATED_PLOT_CENTER_LOCATION = "IntegratedPlotCenterLocation";
        const string _REFERENCE_POINT_REFERENCE_FEATURE = "ReferencePointReferenceFeature";
        const string _SITE_NAVIGATION_LOCATION = "SiteNavigationLocation";
        const string _TIE_POINT_LOCATION = "TiePointLocation";
        const string _TIE_POINT_REFERENCE_FEATURE = "TiePointReferenceFeature";

        /// <summary>
        /// Backing fields, one per stored property. Nullable types let null mean a value that has
        /// not been entered. The XmlElement(IsNullable = true) attributes on the properties make
        /// XmlSerializer write such a value as an element marked nil instead of leaving it out.
        /// Fields that begin with the same role prefix feed the same Location or ReferenceFeature
        /// row through the role strings above.
        /// </summary>
        global::System.Nullable<int> _integratedPlotCenterGpsAzimuthOffset;
        global::System.Nullable<float> _integratedPlotCenterGpsDistanceOffset;
        string _integratedPlotCenterGpsProcessedFileName;
        /// <summary>
        /// Id fields start null. The matching getters fill them with a new Guid on the first read,
        /// so their null state is seen only here and never through the properties.
        /// </summary>
        global::System.Nullable<System.Guid> _integratedPlotCenterId;
        global::System.Nullable<float> _integratedPlotCenterLocationCalculatedMagneticDeclination;
        /// <summary>
        /// The date setter also rewrites a separate text property, so this field and that text stay
        /// in step only when the date is assigned through its property.
        /// </summary>
        global::System.Nullable<global::System.DateTime> _integratedPlotCenterLocationCalculatedMagneticDeclinationDate;
        string _integratedPlotCenterLocationCoordinateSource;
        global::System.Nullable<int> _integratedPlotCenterLocationElevation;
        string _integratedPlotCenterLocationGps;
        global::System.Nullable<System.Guid> _integratedPlotCenterLocationId;
        global::System.Nullable<float> _integratedPlotCenterLocationMagneticDeclination;
        /// <summary>
        /// Backs IntegratedPlotCenterLocationPreviousGps, whose name has no Coordinates suffix. It
        /// holds either text assigned directly or the formatted output of the previous-location
        /// setters.
        /// </summary>
        string _integratedPlotCenterLocationPreviousGpsCoordinates;
        global::System.Nullable<float> _integratedPlotCenterLocationUtmEasting;
        global::System.Nullable<float> _integratedPlotCenterLocationUtmNorthing;
        global::System.Nullable<int> _integratedPlotCenterLocationUtmZone;
        /// <summary>
        /// The four previous plot-centre fields belong to properties with no EntityMap, so they
        /// reach no table column. The vector routine reads easting and northing from them when the
        /// current plot centre lacks that axis.
        /// </summary>
        global::System.Nullable<int> _previousIpcLocationElevation;
        global::System.Nullable<float> _previousIpcLocationUtmEasting;
        global::System.Nullable<float> _previousIpcLocationUtmNorthing;
        global::System.Nullable<int> _previousIpcLocationUtmZone;
        global::System.Nullable<int> _referencePointFeatureToReferencePinAzimuth;
        global::System.Nullable<float> _referencePointFeatureToReferencePinDistance;
        global::System.Nullable<System.Guid> _referencePointId;
        global::System.Nullable<System.Guid> _referencePointReferenceFeatureId;
        global::System.Nullable<int> _referencePointReferenceFeatureReferenceTagNumber;
        global::System.Nullable<float> _referencePointReferenceFeatureReferenceTreeDiameter;
        string _referencePointReferenceFeatureTreeSpecies;
        /// <summary>
        /// Reference-point distance and azimuth are both int, while the tie-point distance further
        /// down is float, so copying between them needs a conversion.
        /// </summary>
        global::System.Nullable<int> _referencePointToIpcAzimuth;
        global::System.Nullable<int> _referencePointToIpcDistance;
        global::System.Nullable<int> _siteNavigationLocationElevation;
        string _siteNavigationLocationGps;
        global::System.Nullable<System.Guid> _siteNavigationLocationId;
        global::System.Nullable<float> _siteNavigationLocationUtmEasting;
        global::System.Nullable<float> _siteNavigationLocationUtmNorthing;
        global::System.Nullable<int> _siteNavigationLocationUtmZone;
        global::System.Nullable<int> _tiePointFeatureToTiePointAzimuth;
        global::System.Nullable<float> _tiePointFeatureToTiePointDistance;
        global::System.Nullable<int> _tiePointGpsAzimuthOffset;
        global::System.Nullable<float> _tiePointGpsDistanceOffset;
        global::System.Nullable<System.Guid> _tiePointId;
        global::System.Nullable<int> _tiePointLocationElevation;
        /// <summary>
        /// Backs TiePointLocationCoordinateSource, even though its name leaves out Location.
        /// </summary>
        string _tiePointCoordinateSource;
        string _tiePointLocationGps;
        global::System.Nullable<System.Guid> _tiePointLocationId;
        global::System.Nullable<float> _tiePointLocationUtmEasting;
        global::System.Nullable<float> _tiePointLocationUtmNorthing;
        global::System.Nullable<int> _tiePointLocationUtmZone;
        global::System.Nullable<System.Guid> _tiePointReferenceFeatureId;
        global::System.Nullable<int> _tiePointReferenceFeatureReferenceTagNumber;
        global::System.Nullable<float> _tiePointReferenceFeatureReferenceTreeDiameter;
        string _tiePointReferenceFeatureTreeSpecies;
        global::System.Nullable<int> _tiePointToIpcAzimuth;
        global::System.Nullable<float> _tiePointToIpcDistance;
        /// <summary>
        /// SetGpsIpcVector fills these through the public setters, so a computed value passes
        /// through Set just as an assigned one does. Both hold whole numbers.
        /// </summary>
        global::System.Nullable<int> _accessPointToIpcAzimuth;
        global::System.Nullable<int> _accessPointToIpcDistance;

        /// <summary>
        /// With three arguments, the attribute names the table, the column and the role string.
        /// This property therefore reaches the ReferenceTreeDiameter column of the ReferenceFeature
        /// row that belongs to the reference point, and not the tie point's row.
        /// </summary>
        [global::SYDAFEN.Common.Utility.Map.EntityMap("ReferenceFeature", "ReferenceTreeDiameter", "ReferencePointReferenceFeature")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<float> ReferencePointReferenceFeatureReferenceTreeDiameter
        {
            get { return _referencePointReferenceFeatureReferenceTreeDiameter; }
            // The string passed to Set spells the property's own name. Every tracked setter
            // follows this pattern, so renaming a property means changing its literal too.
            set { Set("ReferencePointReferenceFeatureReferenceTreeDiameter", value, ref _referencePointReferenceFeatureReferenceTreeDiameter); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("ReferenceFeature", "TreeSpecies", "ReferencePointReferenceFeature")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string ReferencePointReferenceFeatureTreeSpecies
        {
            get { return _referencePointReferenceFeatureTreeSpecies; }
            set { Set("ReferencePointReferenceFeatureTreeSpecies", value, ref _referencePointReferenceFeatureTreeSpecies); }
        }

        /// <summary>
        /// A one-argument EntityMap names only the table, here SiteNavigation, and gives no column.
        /// The vector routine overwrites this value whenever a recompute finds both access-point
        /// axes and a complete target.
        /// </summary>
        [global::SYDAFEN.Common.Utility.Map.EntityMap("SiteNavigation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<int> AccessPointToIpcAzimuth
        {
            get { return _accessPointToIpcAzimuth; }
            set { Set("AccessPointToIpcAzimuth", value, ref _accessPointToIpcAzimuth); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("SiteNavigation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<int> AccessPointToIpcDistance
        {
            // Holds the rounded whole number from the vector routine. A value assigned by hand
            // lasts only until the next recompute that finds complete coordinates.
            get { return _accessPointToIpcDistance; }
            set { Set("AccessPointToIpcDistance", value, ref _accessPointToIpcDistance); }
        }

        /// <summary>
        /// One Guid serves as the SiteNavigation key and as the SiteNavigationId foreign key on the
        /// IntegratedPlotCenter, ReferencePoint and TiePoint rows. The rows mapped from this object
        /// therefore all carry the same parent value.
        /// </summary>
        [global::SYDAFEN.Common.Utility.Map.EntityMap("SiteNavigation")]
        [global::SYDAFEN.Common.Utility.Map.EntityMap("IntegratedPlotCenter", "SiteNavigationId")]
        [global::SYDAFEN.Common.Utility.Map.EntityMap("ReferencePoint", "SiteNavigationId")]
        [global::SYDAFEN.Common.Utility.Map.EntityMap("TiePoint", "SiteNavigationId")]
        public new System.Guid Id
        {
            // Hides the inherited Id so that the mapping attributes can be attached to it. Both
            // accessors pass straight through to base.Id, and unlike the nullable ids, nothing
            // here creates a Guid.
            get { return base.Id; }
            set { base.Id = value; }
        }

        /// <summary>
        /// IntegratedPlotCenter columns need no role string, because this object carries only one
        /// IntegratedPlotCenter row.
        /// </summary>
        [global::SYDAFEN.Common.Utility.Map.EntityMap("IntegratedPlotCenter", "GpsAzimuthOffset")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<int> IntegratedPlotCenterGpsAzimuthOffset
        {
            // The azimuth offset is int and the distance offset below is float. Both are stored as
            // given, and nothing here derives them.
            get { return _integratedPlotCenterGpsAzimuthOffset; }
            set { Set("IntegratedPlotCenterGpsAzimuthOffset", value, ref _integratedPlotCenterGpsAzimuthOffset); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("IntegratedPlotCenter", "GpsDistanceOffset")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<float> IntegratedPlotCenterGpsDistanceOffset
        {
            get { return _integratedPlotCenterGpsDistanceOffset; }
            set { Set("IntegratedPlotCenterGpsDistanceOffset", value, ref _integratedPlotCenterGpsDistanceOffset); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("IntegratedPlotCenter", "GpsProcessedFileName")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string IntegratedPlotCenterGpsProcessedFileName
        {
            get { return _integratedPlotCenterGpsProcessedFileName; }
            set { Set("IntegratedPlotCenterGpsProcessedFileName", value, ref _integratedPlotCenterGpsProcessedFileName); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("IntegratedPlotCenter", "Id")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<System.Guid> IntegratedPlotCenterId
        {
            // Reading this id creates and stores a new Guid when none is set. Any read, including
            // through Get, therefore fixes the id. The setter bypasses Set, so assigning an id
            // raises no change tracking.
            get { return _integratedPlotCenterId ?? (_integratedPlotCenterId = global::System.Guid.NewGuid()); }
            // Assigning null clears the field, and the next read generates a fresh Guid, so the
            // getter never returns null.
            set { _integratedPlotCenterId = value; }
        }

        /// <summary>
        /// Stored separately from the entered magnetic declination below. Nothing in this class
        /// computes or compares the two.
        /// </summary>
        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "CalculatedMagneticDeclination", "IntegratedPlotCenterLocation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<float> IntegratedPlotCenterLocationCalculatedMagneticDeclination
        {
            get { return _integratedPlotCenterLocationCalculatedMagneticDeclination; }
            set { Set("IntegratedPlotCenterLocationCalculatedMagneticDeclination", value, ref _integratedPlotCenterLocationCalculatedMagneticDeclination); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "CalculatedMagneticDeclinationDate", "IntegratedPlotCenterLocation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<global::System.DateTime> IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate
        {
            get { return _integratedPlotCenterLocationCalculatedMagneticDeclinationDate; }
            // The text copy is refreshed only through this setter. In "d/M/yy" the "/" is the
            // current culture's date separator, and day and month have no leading zeros. A null
            // date gives null text.
            set { Set("IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate", value, ref _integratedPlotCenterLocationCalculatedMagneticDeclinationDate); IntegratedPlotCenterLocationCalculatedMagneticDeclinationDateText = value != null ? string.Format("{0:d/M/yy}", value) : null; }
        }

        /// <summary>
        /// Has no backing field, no EntityMap and no case in GetProxy. It can be assigned directly,
        /// but the next assignment of the date property replaces the text.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string IntegratedPlotCenterLocationCalculatedMagneticDeclinationDateText { get; set; }

        /// <summary>
        /// Only the plot-centre and tie-point locations map a CoordinateSource column. The site
        /// navigation location has no such property.
        /// </summary>
        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "CoordinateSource", "IntegratedPlotCenterLocation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string IntegratedPlotCenterLocationCoordinateSource
        {
            get { return _integratedPlotCenterLocationCoordinateSource; }
            set { Set("IntegratedPlotCenterLocationCoordinateSource", value, ref _integratedPlotCenterLocationCoordinateSource); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "Elevation", "IntegratedPlotCenterLocation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<int> IntegratedPlotCenterLocationElevation
        {
            get { return _integratedPlotCenterLocationElevation; }
            // SetGpsFormatted reads the backing fields rather than value, so it has to run after
            // Set has stored the new elevation. Every coordinate setter keeps this order.
            set { Set("IntegratedPlotCenterLocationElevation", value, ref _integratedPlotCenterLocationElevation); IntegratedPlotCenterLocationGps = SetGpsFormatted(_integratedPlotCenterLocationUtmNorthing, _integratedPlotCenterLocationUtmEasting, _integratedPlotCenterLocationElevation, _integratedPlotCenterLocationUtmZone); }
        }

        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string IntegratedPlotCenterLocationGps
        {
            // The backing field stays null until a coordinate setter runs, so reads return "Not
            // Set" until then. Setters write SetGpsFormatted output, which may itself be "Not
            // Set".
            get { return _integratedPlotCenterLocationGps ?? "Not Set"; }
            // Private, so only the four plot-centre coordinate setters (elevation, easting,
            // northing and zone) can change this text.
            private set { _integratedPlotCenterLocationGps = value; }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("IntegratedPlotCenter", "LocationId")]
        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "Id", "IntegratedPlotCenterLocation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<System.Guid> IntegratedPlotCenterLocationId
        {
            // Lazily creates the location id on first read, in the same way as the other ids. It
            // is also the LocationId key on the IntegratedPlotCenter row, so both rows get the
            // same value.
            get { return _integratedPlotCenterLocationId ?? (_integratedPlotCenterLocationId = global::System.Guid.NewGuid()); }
            // A null assignment is undone on the next read, which makes a new Guid. That new value
            // then serves as both the Location key and the IntegratedPlotCenter LocationId.
            set { _integratedPlotCenterLocationId = value; }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "MagneticDeclination", "IntegratedPlotCenterLocation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<float> IntegratedPlotCenterLocationMagneticDeclination
        {
            get { return _integratedPlotCenterLocationMagneticDeclination; }
            set { Set("IntegratedPlotCenterLocationMagneticDeclination", value, ref _integratedPlotCenterLocationMagneticDeclination); }
        }

        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string IntegratedPlotCenterLocationPreviousGps
        {
            // This setter accepts any text, while the previous-location setters overwrite it with
            // formatted output whenever one of them changes.
            get { return _integratedPlotCenterLocationPreviousGpsCoordinates ?? "Not Set"; }
            // This setter is public and does not go through Set, unlike the private setters of the
            // other Gps text properties.
            set { _integratedPlotCenterLocationPreviousGpsCoordinates = value; }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "Type", "IntegratedPlotCenterLocation")]
        [global::SYDAFEN.Common.Domain.Attributes.LookupSource("PointLocationType")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string IntegratedPlotCenterLocationType
        {
            // Always "Actual" and has no setter. XmlSerializer writes only read/write properties,
            // so this value reaches the mapped Location.Type column only through the entity
            // mapping.
            get { return "Actual"; }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "UtmEasting", "IntegratedPlotCenterLocation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<float> IntegratedPlotCenterLocationUtmEasting
        {
            get { return _integratedPlotCenterLocationUtmEasting; }
            // Changing the plot-centre easting or northing re-derives the formatted text and also
            // recomputes the access-point vector. Elevation and zone setters only refresh the
            // text, because the vector uses easting and northing alone.
            set { Set("IntegratedPlotCenterLocationUtmEasting", value, ref _integratedPlotCenterLocationUtmEasting); IntegratedPlotCenterLocationGps = SetGpsFormatted(_integratedPlotCenterLocationUtmNorthing, _integratedPlotCenterLocationUtmEasting, _integratedPlotCenterLocationElevation, _integratedPlotCenterLocationUtmZone); CalculateAccessPointToIpc(); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "UtmNorthing", "IntegratedPlotCenterLocation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<float> IntegratedPlotCenterLocationUtmNorthing
        {
            get { return _integratedPlotCenterLocationUtmNorthing; }
            // Order matters here: Set first, then the text, then the vector. SetGpsIpcVector reads
            // the plot-centre northing through its getter and would otherwise use the old value.
            set { Set("IntegratedPlotCenterLocationUtmNorthing", value, ref _integratedPlotCenterLocationUtmNorthing); IntegratedPlotCenterLocationGps = SetGpsFormatted(_integratedPlotCenterLocationUtmNorthing, _integratedPlotCenterLocationUtmEasting, _integratedPlotCenterLocationElevation, _integratedPlotCenterLocationUtmZone); CalculateAccessPointToIpc(); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "UtmZone", "IntegratedPlotCenterLocation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<int> IntegratedPlotCenterLocationUtmZone
        {
            get { return _integratedPlotCenterLocationUtmZone; }
            // The zone takes part in the text only. Distance and azimuth are computed from easting
            // and northing without looking at any zone.
            set { Set("IntegratedPlotCenterLocationUtmZone", value, ref _integratedPlotCenterLocationUtmZone); IntegratedPlotCenterLocationGps = SetGpsFormatted(_integratedPlotCenterLocationUtmNorthing, _integratedPlotCenterLocationUtmEasting, _integratedPlotCenterLocationElevation, _integratedPlotCenterLocationUtmZone); }
        }

        /// <summary>
        /// Plain auto-properties with no Set call and no mapping. The scale can still be read
        /// through Get, but IsGroundCall has no case there.
        /// </summary>
        public int IntegratedPlotCenterScale { get; set; }
        public bool IsGroundCall { get; set; }

        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<int> PreviousIpcLocationElevation
        {
            get { return _previousIpcLocationElevation; }
            // Writes the previous-location text through its public setter, which replaces any text
            // assigned there by hand.
            set { Set("PreviousIpcLocationElevation", value, ref _previousIpcLocationElevation); IntegratedPlotCenterLocationPreviousGps = SetGpsFormatted(_previousIpcLocationUtmNorthing, _previousIpcLocationUtmEasting, _previousIpcLocationElevation, _previousIpcLocationUtmZone); }
        }

        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<float> PreviousIpcLocationUtmEasting
        {
            get { return _previousIpcLocationUtmEasting; }
            // The previous plot-centre coordinates feed the vector only as a fallback, but a
            // change here still triggers a recompute, in case the current plot centre is unset.
            set { Set("PreviousIpcLocationUtmEasting", value, ref _previousIpcLocationUtmEasting); IntegratedPlotCenterLocationPreviousGps = SetGpsFormatted(_previousIpcLocationUtmNorthing, _previousIpcLocationUtmEasting, _previousIpcLocationElevation, _previousIpcLocationUtmZone); CalculateAccessPointToIpc(); }
        }

        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<float> PreviousIpcLocationUtmNorthing
        {
            get { return _previousIpcLocationUtmNorthing; }
            // Follows the same order as the other vector-triggering setters: store, format, then
            // recompute.
            set { Set("PreviousIpcLocationUtmNorthing", value, ref _previousIpcLocationUtmNorthing); IntegratedPlotCenterLocationPreviousGps = SetGpsFormatted(_previousIpcLocationUtmNorthing, _previousIpcLocationUtmEasting, _previousIpcLocationElevation, _previousIpcLocationUtmZone); CalculateAccessPointToIpc(); }
        }

        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<int> PreviousIpcLocationUtmZone
        {
            get { return _previousIpcLocationUtmZone; }
            // A zone change reformats the previous-location text but does not recompute the
            // vector.
            set { Set("PreviousIpcLocationUtmZone", value, ref _previousIpcLocationUtmZone); IntegratedPlotCenterLocationPreviousGps = SetGpsFormatted(_previousIpcLocationUtmNorthing, _previousIpcLocationUtmEasting, _previousIpcLocationElevation, _previousIpcLocationUtmZone); }
        }

        /// <summary>
        /// The azimuth is int and the distance below is float, the same pairing as the tie-point
        /// feature values.
        /// </summary>
        [global::SYDAFEN.Common.Utility.Map.EntityMap("ReferencePoint", "FeatureToReferencePinAzimuth")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<int> ReferencePointFeatureToReferencePinAzimuth
        {
            get { return _referencePointFeatureToReferencePinAzimuth; }
            set { Set("ReferencePointFeatureToReferencePinAzimuth", value, ref _referencePointFeatureToReferencePinAzimuth); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("ReferencePoint", "FeatureToReferencePinDistance")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<float> ReferencePointFeatureToReferencePinDistance
        {
            get { return _referencePointFeatureToReferencePinDistance; }
            set { Set("ReferencePointFeatureToReferencePinDistance", value, ref _referencePointFeatureToReferencePinDistance); }
        }

        /// <summary>
        /// This one id is both the ReferencePoint key and the ReferencePointId foreign key on its
        /// ReferenceFeature row.
        /// </summary>
        [global::SYDAFEN.Common.Utility.Map.EntityMap("ReferencePoint", "Id")]
        [global::SYDAFEN.Common.Utility.Map.EntityMap("ReferenceFeature", "ReferencePointId", "ReferencePointReferenceFeature")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<System.Guid> ReferencePointId
        {
            // Generated on first read like the other ids. Because this value is also the
            // ReferencePointId of the reference-point ReferenceFeature row, reading either mapping
            // fixes it for both.
            get { return _referencePointId ?? (_referencePointId = global::System.Guid.NewGuid()); }
            set { _referencePointId = value; }
        }

        /// <summary>
        /// Keys the ReferenceFeature row whose role is the reference point. It is separate from
        /// ReferencePointId, which that row carries as its foreign key.
        /// </summary>
        [global::SYDAFEN.Common.Utility.Map.EntityMap("ReferenceFeature", "Id", "ReferencePointReferenceFeature")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<System.Guid> ReferencePointReferenceFeatureId
        {
            // As with the other ids, a null assignment is replaced by a new Guid on the next read.
            get { return _referencePointReferenceFeatureId ?? (_referencePointReferenceFeatureId = global::System.Guid.NewGuid()); }
            set { _referencePointReferenceFeatureId = value; }
        }

        /// <summary>
        /// Unlike its neighbours, this property has no XmlElement attribute, so XmlSerializer
        /// writes it with default element settings.
        /// </summary>
        [global::SYDAFEN.Common.Utility.Map.EntityMap("ReferenceFeature", "ReferenceTagNumber", "ReferencePointReferenceFeature")]
        public global::System.Nullable<int> ReferencePointReferenceFeatureReferenceTagNumber
        {
            get { return _referencePointReferenceFeatureReferenceTagNumber; }
            set { Set("ReferencePointReferenceFeatureReferenceTagNumber", value, ref _referencePointReferenceFeatureReferenceTagNumber); }
        }

        /// <summary>
        /// Nothing in this class computes these two values. They change only when assigned from
        /// outside.
        /// </summary>
        [global::SYDAFEN.Common.Utility.Map.EntityMap("SiteNavigation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<int> ReferencePointToIpcAzimuth
        {
            get { return _referencePointToIpcAzimuth; }
            set { Set("ReferencePointToIpcAzimuth", value, ref _referencePointToIpcAzimuth); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("SiteNavigation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<int> ReferencePointToIpcDistance
        {
            get { return _referencePointToIpcDistance; }
            set { Set("ReferencePointToIpcDistance", value, ref _referencePointToIpcDistance); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "Elevation", "SiteNavigationLocation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<int> SiteNavigationLocationElevation
        {
            get { return _siteNavigationLocationElevation; }
            // Elevation reformats the access-point text but does not trigger the vector, which
            // uses only easting and northing.
            set { Set("SiteNavigationLocationElevation", value, ref _siteNavigationLocationElevation); SiteNavigationLocationGps = SetGpsFormatted(_siteNavigationLocationUtmNorthing, _siteNavigationLocationUtmEasting, _siteNavigationLocationElevation, _siteNavigationLocationUtmZone); }
        }

        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string SiteNavigationLocationGps
        {
            // Reads as Not Set until a site navigation coordinate setter has run. It also stays
            // Not Set when SetGpsFormatted finds too little data.
            get { return _siteNavigationLocationGps ?? "Not Set"; }
            private set { _siteNavigationLocationGps = value; }
        }

        /// <summary>
        /// Also written as LocationId on the SiteNavigation row, so the parent row and its Location
        /// row share this Guid.
        /// </summary>
        [global::SYDAFEN.Common.Utility.Map.EntityMap("SiteNavigation", "LocationId")]
        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "Id", "SiteNavigationLocation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<System.Guid> SiteNavigationLocationId
        {
            // Reading this fixes the Guid used by both mappings above. A null assignment yields a
            // new one on the next read.
            get { return _siteNavigationLocationId ?? (_siteNavigationLocationId = global::System.Guid.NewGuid()); }
            set { _siteNavigationLocationId = value; }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "UtmEasting", "SiteNavigationLocation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<float> SiteNavigationLocationUtmEasting
        {
            get { return _siteNavigationLocationUtmEasting; }
            // Moving the access point recomputes its distance and azimuth to the plot centre
            // straight away.
            set { Set("SiteNavigationLocationUtmEasting", value, ref _siteNavigationLocationUtmEasting); SiteNavigationLocationGps = SetGpsFormatted(_siteNavigationLocationUtmNorthing, _siteNavigationLocationUtmEasting, _siteNavigationLocationElevation, _siteNavigationLocationUtmZone); CalculateAccessPointToIpc(); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "UtmNorthing", "SiteNavigationLocation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<float> SiteNavigationLocationUtmNorthing
        {
            get { return _siteNavigationLocationUtmNorthing; }
            // Northing follows the same sequence as easting: store, format, recompute. While the
            // other access-point axis is still null, the recompute leaves the stored vector
            // untouched.
            set { Set("SiteNavigationLocationUtmNorthing", value, ref _siteNavigationLocationUtmNorthing); SiteNavigationLocationGps = SetGpsFormatted(_siteNavigationLocationUtmNorthing, _siteNavigationLocationUtmEasting, _siteNavigationLocationElevation, _siteNavigationLocationUtmZone); CalculateAccessPointToIpc(); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "UtmZone", "SiteNavigationLocation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<int> SiteNavigationLocationUtmZone
        {
            get { return _siteNavigationLocationUtmZone; }
            // A zone change reformats the access-point text only.
            set { Set("SiteNavigationLocationUtmZone", value, ref _siteNavigationLocationUtmZone); SiteNavigationLocationGps = SetGpsFormatted(_siteNavigationLocationUtmNorthing, _siteNavigationLocationUtmEasting, _siteNavigationLocationElevation, _siteNavigationLocationUtmZone); }
        }

        /// <summary>
        /// Not nullable and not generated here, so it keeps its default until the caller assigns
        /// it. It bypasses Set and has no XmlElement attribute.
        /// </summary>
        [global::SYDAFEN.Common.Utility.Map.EntityMap("SiteNavigation")]
        public System.Guid SiteVisitId { get; set; }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("TiePoint", "FeatureToTiePointAzimuth")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<int> TiePointFeatureToTiePointAzimuth
        {
            get { return _tiePointFeatureToTiePointAzimuth; }
            set { Set("TiePointFeatureToTiePointAzimuth", value, ref _tiePointFeatureToTiePointAzimuth); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("TiePoint", "FeatureToTiePointDistance")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<float> TiePointFeatureToTiePointDistance
        {
            get { return _tiePointFeatureToTiePointDistance; }
            set { Set("TiePointFeatureToTiePointDistance", value, ref _tiePointFeatureToTiePointDistance); }
        }

        /// <summary>
        /// The tie-point offsets mirror those of the plot centre: an int azimuth and a float
        /// distance, stored as given.
        /// </summary>
        [global::SYDAFEN.Common.Utility.Map.EntityMap("TiePoint", "GpsAzimuthOffset")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<int> TiePointGpsAzimuthOffset
        {
            get { return _tiePointGpsAzimuthOffset; }
            set { Set("TiePointGpsAzimuthOffset", value, ref _tiePointGpsAzimuthOffset); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("TiePoint", "GpsDistanceOffset")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<float> TiePointGpsDistanceOffset
        {
            get { return _tiePointGpsDistanceOffset; }
            set { Set("TiePointGpsDistanceOffset", value, ref _tiePointGpsDistanceOffset); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "CoordinateSource", "TiePointLocation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string TiePointLocationCoordinateSource
        {
            get { return _tiePointCoordinateSource; }
            // Goes through Set like the other tracked values, but it plays no part in the
            // tie-point text.
            set { Set("TiePointLocationCoordinateSource", value, ref _tiePointCoordinateSource); }
        }

        /// <summary>
        /// This one id is both the TiePoint key and the TiePointId foreign key on its
        /// ReferenceFeature row.
        /// </summary>
        [global::SYDAFEN.Common.Utility.Map.EntityMap("TiePoint", "Id")]
        [global::SYDAFEN.Common.Utility.Map.EntityMap("ReferenceFeature", "TiePointId", "TiePointReferenceFeature")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<System.Guid> TiePointId
        {
            get { return _tiePointId ?? (_tiePointId = global::System.Guid.NewGuid()); }
            // A null assignment is replaced by a new Guid on the next read. That Guid then serves
            // as both the TiePoint key and the TiePointId on its ReferenceFeature row.
            set { _tiePointId = value; }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "Elevation", "TiePointLocation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<int> TiePointLocationElevation
        {
            get { return _tiePointLocationElevation; }
            // Elevation reformats the tie-point text and nothing else.
            set { Set("TiePointLocationElevation", value, ref _tiePointLocationElevation); TiePointLocationGps = SetGpsFormatted(_tiePointLocationUtmNorthing, _tiePointLocationUtmEasting, _tiePointLocationElevation, _tiePointLocationUtmZone); }
        }

        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string TiePointLocationGps
        {
            // Falls back to Not Set until a tie-point coordinate setter has run.
            get { return _tiePointLocationGps ?? "Not Set"; }
            private set { _tiePointLocationGps = value; }
        }

        /// <summary>
        /// Shared by the LocationId of the TiePoint row and the Location row with the tie-point
        /// role.
        /// </summary>
        [global::SYDAFEN.Common.Utility.Map.EntityMap("TiePoint", "LocationId")]
        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "Id", "TiePointLocation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<System.Guid> TiePointLocationId
        {
            // Reading this fixes the Guid for both mappings. A null assignment produces a new one
            // on the next read.
            get { return _tiePointLocationId ?? (_tiePointLocationId = global::System.Guid.NewGuid()); }
            set { _tiePointLocationId = value; }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "UtmEasting", "TiePointLocation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<float> TiePointLocationUtmEasting
        {
            get { return _tiePointLocationUtmEasting; }
            // Tie-point coordinate setters do not recompute any vector. CalculateTiePointToIpc has
            // to be called explicitly.
            set { Set("TiePointLocationUtmEasting", value, ref _tiePointLocationUtmEasting); TiePointLocationGps = SetGpsFormatted(_tiePointLocationUtmNorthing, _tiePointLocationUtmEasting, _tiePointLocationElevation, _tiePointLocationUtmZone); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "UtmNorthing", "TiePointLocation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<float> TiePointLocationUtmNorthing
        {
            get { return _tiePointLocationUtmNorthing; }
            // Only the text is refreshed. The stored TiePointToIpc values and the access-point
            // vector stay as they were.
            set { Set("TiePointLocationUtmNorthing", value, ref _tiePointLocationUtmNorthing); TiePointLocationGps = SetGpsFormatted(_tiePointLocationUtmNorthing, _tiePointLocationUtmEasting, _tiePointLocationElevation, _tiePointLocationUtmZone); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("Location", "UtmZone", "TiePointLocation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<int> TiePointLocationUtmZone
        {
            get { return _tiePointLocationUtmZone; }
            set { Set("TiePointLocationUtmZone", value, ref _tiePointLocationUtmZone); TiePointLocationGps = SetGpsFormatted(_tiePointLocationUtmNorthing, _tiePointLocationUtmEasting, _tiePointLocationElevation, _tiePointLocationUtmZone); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("ReferenceFeature", "Id", "TiePointReferenceFeature")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<System.Guid> TiePointReferenceFeatureId
        {
            // Keys the tie point's ReferenceFeature row, while TiePointId supplies that row's
            // foreign key.
            get { return _tiePointReferenceFeatureId ?? (_tiePointReferenceFeatureId = global::System.Guid.NewGuid()); }
            set { _tiePointReferenceFeatureId = value; }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("ReferenceFeature", "ReferenceTagNumber", "TiePointReferenceFeature")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<int> TiePointReferenceFeatureReferenceTagNumber
        {
            get { return _tiePointReferenceFeatureReferenceTagNumber; }
            set { Set("TiePointReferenceFeatureReferenceTagNumber", value, ref _tiePointReferenceFeatureReferenceTagNumber); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("ReferenceFeature", "ReferenceTreeDiameter", "TiePointReferenceFeature")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<float> TiePointReferenceFeatureReferenceTreeDiameter
        {
            get { return _tiePointReferenceFeatureReferenceTreeDiameter; }
            set { Set("TiePointReferenceFeatureReferenceTreeDiameter", value, ref _tiePointReferenceFeatureReferenceTreeDiameter); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("ReferenceFeature", "TreeSpecies", "TiePointReferenceFeature")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string TiePointReferenceFeatureTreeSpecies
        {
            get { return _tiePointReferenceFeatureTreeSpecies; }
            set { Set("TiePointReferenceFeatureTreeSpecies", value, ref _tiePointReferenceFeatureTreeSpecies); }
        }

        /// <summary>
        /// Mapped to the SiteNavigation table and changed only by outside assignment. The azimuth
        /// is int and the distance below is float.
        /// </summary>
        [global::SYDAFEN.Common.Utility.Map.EntityMap("SiteNavigation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<int> TiePointToIpcAzimuth
        {
            get { return _tiePointToIpcAzimuth; }
            set { Set("TiePointToIpcAzimuth", value, ref _tiePointToIpcAzimuth); }
        }

        [global::SYDAFEN.Common.Utility.Map.EntityMap("SiteNavigation")]
        [global::System.Xml.Serialization.XmlElement(IsNullable = true)]
        public global::System.Nullable<float> TiePointToIpcDistance
        {
            get { return _tiePointToIpcDistance; }
            set { Set("TiePointToIpcDistance", value, ref _tiePointToIpcDistance); }
        }

        /// <summary>
        /// Private helper run by six setters: easting and northing for the site navigation
        /// location, the plot centre and the previous plot centre. It always starts from the access
        /// point, whichever of those setters called it.
        /// </summary>
        void CalculateAccessPointToIpc()
        {
            // Passes northing first and easting second, matching the parameter order of
            // SetGpsIpcVector. Swapping them would exchange the axes in every result.
            SetGpsIpcVector(SiteNavigationLocationUtmNorthing, SiteNavigationLocationUtmEasting);
        }

        /// <summary>
        /// Uses the same routine as the access point, so its results land in the AccessPointToIpc
        /// properties. TiePointToIpcDistance and TiePointToIpcAzimuth are not touched here.
        /// </summary>
        public void CalculateTiePointToIpc()
        {
            // Reads the tie-point coordinates through their getters, so a null axis makes
            // SetGpsIpcVector return without writing anything.
            SetGpsIpcVector(TiePointLocationUtmNorthing, TiePointLocationUtmEasting);
        }

        /// <summary>
        /// Works out the straight-line distance and compass bearing from the given point to the
        /// plot centre, and always writes the results into AccessPointToIpcDistance and
        /// AccessPointToIpcAzimuth, whichever point is passed in. If either starting coordinate is
        /// null, nothing is written and the earlier values stay. The target falls back to the
        /// previous plot-centre coordinates one axis at a time, so a missing current easting takes
        /// the previous easting while the current northing is still used.
        /// </summary>
        void SetGpsIpcVector(global::System.Nullable<float> fromNorth, global::System.Nullable<float> fromEast)
        {
            // Both starting axes are needed. With either one null, the method returns before it
            // reads the target.
            if (fromNorth.HasValue &&
                fromEast.HasValue)
            {
                // The ?? fallback is applied to each axis separately, so the target can pair a
                // current value on one axis with a previous value on the other.
                var toEast = IntegratedPlotCenterLocationUtmEasting ?? PreviousIpcLocationUtmEasting;
                // Example: a null current easting with previous easting 400100, and current
                // northing 5500200, give a target at easting 400100 and northing 5500200.
                var toNorth = IntegratedPlotCenterLocationUtmNorthing ?? PreviousIpcLocationUtmNorthing;

                // If neither the current nor the previous plot centre has both axes, the method
                // stops here and the stored distance and azimuth keep their old values.
                if (toEast.HasValue &&
                    toNorth.HasValue)
                {
                    // deltaDist holds the easting difference (target minus start) and deltaNorth
                    // holds the northing difference. Both are float, so the squares below are
                    // worked out in single precision before Math.Sqrt widens them to double.
                    var deltaDist = toEast.Value - fromEast.Value;
                    // Example: a start at easting 400000, northing 5500000 and a target at easting
                    // 400030, northing 5500040 give deltaDist 30 and deltaNorth 40. If the
                    // coordinates make the distance NaN or larger than int.MaxValue,
                    // Convert.ToInt32 throws OverflowException.
                    var deltaNorth = toNorth.Value - fromNorth.Value;

                    // Convert.ToInt32 rounds to the nearest whole number, and an exact .5 goes to
                    // the even neighbour. Example: deltaDist 30 and deltaNorth 40 give sqrt(900 +
                    // 1600) = 50.
                    AccessPointToIpcDistance = Convert.ToInt32(Math.Sqrt(deltaDist * deltaDist + deltaNorth * deltaNorth));

                    // This tests the rounded distance, so any separation under 0.5 counts as zero
                    // and the azimuth is set to 0 rather than taken from an unstable angle.
                    if (AccessPointToIpcDistance == 0)
                    {
                        // Example: deltaDist 0.3 and deltaNorth 0.3 give a raw distance near 0.42,
                        // which rounds to 0, so the azimuth is 0 even though the points differ.
                        AccessPointToIpcAzimuth = 0;
                    }
                    else if (deltaNorth >= 0)
                    {
                        // On the quadrant boundaries, deltaNorth 0 counts as north and deltaDist 0
                        // counts as east. Example: deltaDist -30 with deltaNorth 0 takes the
                        // north-west branch, where atan(0 / -30) is zero, giving 270. deltaDist 0
                        // with deltaNorth 40 gives atan(0) = 0.
                        if (deltaDist >= 0)
                        {
                            // North-east quadrant, bearing 0 to 90. Example: deltaDist 30 and
                            // deltaNorth 40 give atan(0.75) = 36.87 degrees, which rounds to 37.
                            // When deltaNorth is 0 and deltaDist is positive, the float division
                            // gives +infinity, Atan returns pi/2, and the result is 90.
                            AccessPointToIpcAzimuth = Convert.ToInt32(Math.Abs(Math.Atan(deltaDist / deltaNorth)) * 180 / Math.PI);
                        }
                        else
                        {
                            // North-west quadrant. The ratio is inverted so the angle is measured
                            // from west, then 270 is added. Example: deltaDist -30 and deltaNorth
                            // 40 give atan(40/30) = 53.13, which rounds to 53, plus 270 = 323.
                            AccessPointToIpcAzimuth = Convert.ToInt32(Math.Abs(Math.Atan(deltaNorth / deltaDist)) * 180 / Math.PI) + 270;
                        }
                    }
                    else
                    {
                        // Example: deltaDist 0 with deltaNorth -40 lands in the south-east branch.
                        // Here -40 / 0 is negative infinity, Atan gives -pi/2, Abs makes it 90,
                        // and adding 90 gives 180. Each branch rounds its angle before adding the
                        // offset, so results span 0 to 360. For instance, deltaDist -1 with
                        // deltaNorth 1000 rounds 89.94 up to 90 and then adds 270.
                        if (deltaDist >= 0)
                        {
                            // South-east quadrant. The angle is measured from east, then 90 is
                            // added. Example: deltaDist 30 and deltaNorth -40 give 53 + 90 = 143.
                            AccessPointToIpcAzimuth = Convert.ToInt32(Math.Abs(Math.Atan(deltaNorth / deltaDist)) * 180 / Math.PI) + 90;
                        }
                        else
                        {
                            // South-west quadrant. The angle is measured from south, then 180 is
                            // added. Example: deltaDist -30 and deltaNorth -40 give 37 + 180 =
                            // 217.
                            AccessPointToIpcAzimuth = Convert.ToInt32(Math.Abs(Math.Atan(deltaDist / deltaNorth)) * 180 / Math.PI) + 180;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The f0 format prints the floats with no decimals, rounding any fraction, and d prints
        /// the ints as plain digits. A null argument prints nothing after its label.
        /// SetGpsFormatted is static and stores nothing, and every caller assigns its return value.
        /// </summary>
        const string _GPS_FORMAT = "E:{0:f0} N:{1:f0} z:{2:d} u:{3:d}";
        /// <summary>
        /// Callers pass northing, easting, elevation and zone in that order, but the format prints
        /// easting first. So z holds the elevation and u holds the zone. Null arguments format as
        /// empty text.
        /// </summary>
        public static string SetGpsFormatted(float? N, float? e, int? z, int? u)
        {
            // Nullable arguments box either to their value or to null. Example: only zone 10 set
            // gives "E: N: z: u:10", which is 13 characters and so is kept. Only zone 5 gives 12
            // characters and becomes Not Set. A lone elevation of -5 also passes, at 13
            // characters.
            var gps = string.Format(_GPS_FORMAT, e, N, z, u);
            // With every value null the text is "E: N: z: u:", which is 11 characters. A single
            // one-digit value brings it to 12, so anything of 12 characters or fewer reads as "Not
            // Set". Example: northing 5500000, easting 400000, elevation 850 and zone 10 give
            // "E:400000 N:5500000 z:850 u:10".
            return gps.Length <= 12 ? "Not Set" : gps;
        }

        /// <summary>
        /// Static, so one flag is shared by every instance and thread. Read it right after Get,
        /// before any other Get call can reset it.
        /// </summary>
        public static bool GetProxyNotFound { get; set; }

        /// <summary>
        /// Clears the not-found flag, then looks the name up. The value comes back boxed, so
        /// nullable properties that have no value return null.
        /// </summary>
        public object Get(string name)
        {
            // Clearing first means the flag reflects only this lookup, so a miss from an earlier
            // call on any instance no longer shows.
            GetProxyNotFound = false;
            // Passes this, so the null branch of GetProxy never applies through Get.
            return GetProxy(this, name);
        }

        /// <summary>
        /// Casts without a check, so an object of another type throws InvalidCastException. A null
        /// object returns null and leaves the flag unchanged.
        /// </summary>
        static object GetProxy(object obj, string name)
        {
            // Stays null on a miss, and also for any nullable property that has no value.
            object rv = null;
            if (obj != null)
            {
                // GetProxy is static and receives the object as object, so the cast restores
                // access to the properties.
                var model = (SiteNavigationVm)obj;

                // Three public properties have no case here and fall to default:
                // IntegratedPlotCenterLocationCalculatedMagneticDeclinationDateText,
                // IntegratedPlotCenterLocationType and IsGroundCall.
                switch (name)
                {
                    // The type name returns the object itself.
                    case "SiteNavigationVm": rv = model; break;
                    // Reading any of the id entries below creates a Guid when none is set yet.
                    case "Id": rv = model.Id; break;
                    // Comments is inherited from the base class, not declared in this class.
                    case "Comments": rv = model.Comments; break;
                    // SiteVisitId is a non-nullable Guid, so it boxes to a value even when it has
                    // never been assigned.
                    case "SiteVisitId": rv = model.SiteVisitId; break;
                    case "SiteNavigationLocationId": rv = model.SiteNavigationLocationId; break;
                    case "ReferencePointId": rv = model.ReferencePointId; break;
                    case "ReferencePointReferenceFeatureId": rv = model.ReferencePointReferenceFeatureId; break;
                    case "TiePointId": rv = model.TiePointId; break;
                    case "TiePointLocationId": rv = model.TiePointLocationId; break;
                    case "TiePointReferenceFeatureId": rv = model.TiePointReferenceFeatureId; break;
                    case "IntegratedPlotCenterId": rv = model.IntegratedPlotCenterId; break;
                    case "IntegratedPlotCenterLocationId": rv = model.IntegratedPlotCenterLocationId; break;
                    // The computed access-point values box as int, or as null while unset.
                    case "AccessPointToIpcDistance": rv = model.AccessPointToIpcDistance; break;
                    case "AccessPointToIpcAzimuth": rv = model.AccessPointToIpcAzimuth; break;
                    case "SiteNavigationLocationUtmZone": rv = model.SiteNavigationLocationUtmZone; break;
                    case "SiteNavigationLocationUtmNorthing": rv = model.SiteNavigationLocationUtmNorthing; break;
                    case "SiteNavigationLocationUtmEasting": rv = model.SiteNavigationLocationUtmEasting; break;
                    case "SiteNavigationLocationElevation": rv = model.SiteNavigationLocationElevation; break;
                    // The Gps text entries return Not Set instead of null while nothing has been
                    // formatted.
                    case "SiteNavigationLocationGps": rv = model.SiteNavigationLocationGps; break;
                    case "TiePointReferenceFeatureTreeSpecies": rv = model.TiePointReferenceFeatureTreeSpecies; break;
                    case "TiePointReferenceFeatureReferenceTreeDiameter": rv = model.TiePointReferenceFeatureReferenceTreeDiameter; break;
                    case "TiePointFeatureToTiePointAzimuth": rv = model.TiePointFeatureToTiePointAzimuth; break;
                    case "TiePointFeatureToTiePointDistance": rv = model.TiePointFeatureToTiePointDistance; break;
                    case "TiePointReferenceFeatureReferenceTagNumber": rv = model.TiePointReferenceFeatureReferenceTagNumber; break;
                    case "TiePointLocationGps": rv = model.TiePointLocationGps; break;
                    case "ReferencePointReferenceFeatureTreeSpecies": rv = model.ReferencePointReferenceFeatureTreeSpecies; break;
                    case "ReferencePointReferenceFeatureReferenceTreeDiameter": rv = model.ReferencePointReferenceFeatureReferenceTreeDiameter; break;
                    case "ReferencePointFeatureToReferencePinAzimuth": rv = model.ReferencePointFeatureToReferencePinAzimuth; break;
                    case "ReferencePointFeatureToReferencePinDistance": rv = model.ReferencePointFeatureToReferencePinDistance; break;
                    case "ReferencePointReferenceFeatureReferenceTagNumber": rv = model.ReferencePointReferenceFeatureReferenceTagNumber; break;
                    case "TiePointGpsAzimuthOffset": rv = model.TiePointGpsAzimuthOffset; break;
                    case "TiePointGpsDistanceOffset": rv = model.TiePointGpsDistanceOffset; break;
                    // Returns the boxed DateTime, not the text form that its setter produces.
                    case "IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate": rv = model.IntegratedPlotCenterLocationCalculatedMagneticDeclinationDate; break;
                    case "ReferencePointToIpcAzimuth": rv = model.ReferencePointToIpcAzimuth; break;
                    case "ReferencePointToIpcDistance": rv = model.ReferencePointToIpcDistance; break;
                    case "IntegratedPlotCenterLocationCalculatedMagneticDeclination": rv = model.IntegratedPlotCenterLocationCalculatedMagneticDeclination; break;
                    case "IntegratedPlotCenterLocationMagneticDeclination": rv = model.IntegratedPlotCenterLocationMagneticDeclination; break;
                    case "IntegratedPlotCenterGpsAzimuthOffset": rv = model.IntegratedPlotCenterGpsAzimuthOffset; break;
                    case "IntegratedPlotCenterGpsDistanceOffset": rv = model.IntegratedPlotCenterGpsDistanceOffset; break;
                    case "IntegratedPlotCenterGpsProcessedFileName": rv = model.IntegratedPlotCenterGpsProcessedFileName; break;
                    case "IntegratedPlotCenterLocationCoordinateSource": rv = model.IntegratedPlotCenterLocationCoordinateSource; break;
                    case "IntegratedPlotCenterLocationElevation": rv = model.IntegratedPlotCenterLocationElevation; break;
                    case "IntegratedPlotCenterLocationUtmEasting": rv = model.IntegratedPlotCenterLocationUtmEasting; break;
                    case "IntegratedPlotCenterLocationUtmNorthing": rv = model.IntegratedPlotCenterLocationUtmNorthing; break;
                    case "IntegratedPlotCenterLocationUtmZone": rv = model.IntegratedPlotCenterLocationUtmZone; break;
                    case "TiePointLocationCoordinateSource": rv = model.TiePointLocationCoordinateSource; break;
                    case "TiePointLocationElevation": rv = model.TiePointLocationElevation; break;
                    case "TiePointLocationUtmEasting": rv = model.TiePointLocationUtmEasting; break;
                    case "TiePointLocationUtmNorthing": rv = model.TiePointLocationUtmNorthing; break;
                    case "TiePointLocationUtmZone": rv = model.TiePointLocationUtmZone; break;
                    case "TiePointToIpcAzimuth": rv = model.TiePointToIpcAzimuth; break;
                    case "TiePointToIpcDistance": rv = model.TiePointToIpcDistance; break;
                    case "IntegratedPlotCenterLocationGps": rv = model.IntegratedPlotCenterLocationGps; break;
                    // A non-nullable int, so this returns 0 rather than null before any
                    // assignment.
                    case "IntegratedPlotCenterScale": rv = model.IntegratedPlotCenterScale; break;
                    case "PreviousIpcLocationUtmZone": rv = model.PreviousIpcLocationUtmZone; break;
                    case "PreviousIpcLocationUtmNorthing": rv = model.PreviousIpcLocationUtmNorthing; break;
                    case "PreviousIpcLocationUtmEasting": rv = model.PreviousIpcLocationUtmEasting; break;
                    case "PreviousIpcLocationElevation": rv = model.PreviousIpcLocationElevation; break;
                    // Returns the previous-location text, which may have been assigned by hand
                    // rather than formatted.
                    case "IntegratedPlotCenterLocationPreviousGps": rv = model.IntegratedPlotCenterLocationPreviousGps; break;
                    // An unknown name sets the flag and returns null. Names are matched with
                    // exact, case-sensitive comparison.
                    default:
                        // Set before the handler call, so the flag is already true whatever the
                        // handler does.
                        GetProxyNotFound = true;
                        // rv is not assigned in this branch, so once the handler returns, the
                        // lookup yields null.
                        SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, model);
                        break;
                }
            }
            // Null can mean an unknown name, a null object or a property that holds null. Only
            // GetProxyNotFound tells the first case apart.
            return rv;
        }
    }
}
