/*
 * Holds the data recorded for one site visit as a serializable entity. Its scalar properties carry
 * EntityMap and, for coded values, LookupSource attributes. Each setter hands its value to the
 * inherited Set or SetObject together with the property name and a ref to the backing field, so
 * writes go through the base class instead of straight into the fields. The constructor fills
 * eight child collections while tracking is off, and SiteNavigation presents the SiteNavigations
 * collection as one optional item. The static GetProxy returns the current value of a property,
 * chosen by its name string, from a SiteVisit passed in as object.
 */
using System;

using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Enum;
using System.Collections.Generic;
using System.Linq;


namespace SYDAFEN.Common.Domain.Data
{
	/// <summary>
	/// The class gets EntityMap with the explicit name SiteVisit, while the properties use a bare
	/// EntityMap. The properties without EntityMap are the object and collection references,
	/// SiteNavigation and SitePurpose.
	/// </summary>
	[Serializable]
	[EntityMap("SiteVisit")]
	public class SiteVisit : CommentedIdSelfTracking  {
		#region Private Variables
		/// <summary>
		/// Backing fields are written only through the matching property setters, which pass them
		/// by ref to Set or SetObject. Assigning a field directly skips that call entirely.
		/// </summary>
		private string _airPhotoFlightNumber;
		private int? _airPhotoNumber;
		private int? _batchNumber;
		private CalibrationCall _calibrationCall;
		private bool _callGradesAreRequired;
		private bool _canUseAuxiliaryPlotDeadOrFallen;
		/// <summary>
		/// Nullable flags like this one can be left with no value, unlike the plain bool flags,
		/// which start as false.
		/// </summary>
		private bool? _centerStakeIsOk;
		private string _collectionSoftware;
		private string _collectionSoftwareVersion;
		private IIdSelfTrackingCollection<CrewMemberResponsibility> _crewMemberResponsibilities;
		/// <summary>
		/// DistanceToDisturbance, GrowthYearFraction and SampleBreakPoint are nullable floats, so
		/// they can be unset instead of defaulting to zero.
		/// </summary>
		private float? _distanceToDisturbance;
		private DateTime? _endDate;
		private int? _growingSeasonYear;
		private DateTime? _growthSeasonEndDate;
		private DateTime? _growthSeasonStartDate;
		private float? _growthYearFraction;
		/// <summary>
		/// HasTypicalTrees and IsTypicalEcology are held as strings rather than bools, so they are
		/// not limited to two values.
		/// </summary>
		private string _hasTypicalTrees;
		private bool? _isStemMapped;
		private string _isTypicalEcology;
		private string _notesToCrew;
		private int _number;
		private int? _photoGridXCoordinate;
		private int? _photoGridYCoordinate;
		private IIdSelfTrackingCollection<Photo> _photos;
		private bool? _photosAre70Mm;
		private IIdSelfTrackingCollection<PlotMeasurement> _plotMeasurements;
		private IIdSelfTrackingCollection<PolygonBoundary> _polygonBoundaries;
		private int? _polygonNumber;
		private SiteVisitPurpose _purpose;
		private float? _sampleBreakPoint;
		private string _sampleBreakPointType;
		private Site _site;
		private string _siteAccessCodes;
		private string _siteAccessIssueCodes;
		private IIdSelfTrackingCollection<SiteDiagram> _siteDiagrams;
		/// <summary>
		/// _siteId is kept separately from the _site reference, and neither setter in this class
		/// updates the other.
		/// </summary>
		private Guid _siteId;
		private IIdSelfTrackingCollection<SiteNavigation> _siteNavigations;
		private SitePurpose _sitePurpose;
		private string _standDisturbance;
		private string _standStructure;
		private DateTime? _startDate;
		private string _status;
		private bool _stemMapIsRequired;
		private bool _stumpsAreRequired;
		private IIdSelfTrackingCollection<Transect> _transects;
		private IIdSelfTrackingCollection<ValidationResult> _validationResults;
		private DateTime? _validationRunDate;
		private string _validationVersion;
		private bool? _wasSelectivelyLogged;
		#endregion
		/// <summary>
		/// Gives every collection property a fresh empty IdSelfTrackingCollection, so none of the
		/// eight starts out null. SiteNavigation's setter relies on SiteNavigations being non-null.
		/// </summary>
		public SiteVisit()
		{
			// Tracking is switched off before the first collection setter and switched back on
			// only after the last one, so all eight SetObject calls run while it is off. Moving an
			// assignment below TrackingOn would take it out of that window.
			TrackingOff();
			CrewMemberResponsibilities = new IdSelfTrackingCollection<CrewMemberResponsibility>();
			Photos = new IdSelfTrackingCollection<Photo>();
			PlotMeasurements = new IdSelfTrackingCollection<PlotMeasurement>();
			PolygonBoundaries = new IdSelfTrackingCollection<PolygonBoundary>();
			SiteDiagrams = new IdSelfTrackingCollection<SiteDiagram>();
			SiteNavigations = new IdSelfTrackingCollection<SiteNavigation>();
			Transects = new IdSelfTrackingCollection<Transect>();
			ValidationResults = new IdSelfTrackingCollection<ValidationResult>();
			TrackingOn();
		}

		[EntityMap]
		public string AirPhotoFlightNumber
		{
			get { return _airPhotoFlightNumber; }
			// Set receives the property name as a literal string, here and in every other setter.
			// Renaming a property means changing this string and the matching GetProxy case label
			// as well, or they stop matching.
			set { Set("AirPhotoFlightNumber", value, ref _airPhotoFlightNumber); }
		}

		[EntityMap]
		public int? AirPhotoNumber
		{
			get { return _airPhotoNumber; }
			set { Set("AirPhotoNumber", value, ref _airPhotoNumber); }
		}

		[EntityMap]
		public int? BatchNumber
		{
			get { return _batchNumber; }
			set { Set("BatchNumber", value, ref _batchNumber); }
		}

		/// <summary>
		/// Object references and collections go through SetObject instead of Set.
		/// </summary>
		public CalibrationCall CalibrationCall
		{
			get { return _calibrationCall; }
			set { SetObject("CalibrationCall", value, ref _calibrationCall); }
		}

		[EntityMap]
		public bool CallGradesAreRequired
		{
			get { return _callGradesAreRequired; }
			set { Set("CallGradesAreRequired", value, ref _callGradesAreRequired); }
		}

		[EntityMap]
		public bool CanUseAuxiliaryPlotDeadOrFallen
		{
			get { return _canUseAuxiliaryPlotDeadOrFallen; }
			set { Set("CanUseAuxiliaryPlotDeadOrFallen", value, ref _canUseAuxiliaryPlotDeadOrFallen); }
		}

		[EntityMap]
		public bool? CenterStakeIsOk
		{
			get { return _centerStakeIsOk; }
			set { Set("CenterStakeIsOk", value, ref _centerStakeIsOk); }
		}

		[EntityMap]
		public string CollectionSoftware
		{
			get { return _collectionSoftware; }
			set { Set("CollectionSoftware", value, ref _collectionSoftware); }
		}

		[EntityMap]
		public string CollectionSoftwareVersion
		{
			get { return _collectionSoftwareVersion; }
			set { Set("CollectionSoftwareVersion", value, ref _collectionSoftwareVersion); }
		}

		public IIdSelfTrackingCollection<CrewMemberResponsibility> CrewMemberResponsibilities
		{
			get { return _crewMemberResponsibilities; }
			set { SetObject("CrewMemberResponsibilities", value, ref _crewMemberResponsibilities); }
		}

		[EntityMap]
		public float? DistanceToDisturbance
		{
			get { return _distanceToDisturbance; }
			set { Set("DistanceToDisturbance", value, ref _distanceToDisturbance); }
		}

		[EntityMap]
		public DateTime? EndDate
		{
			get { return _endDate; }
			set { Set("EndDate", value, ref _endDate); }
		}

		[EntityMap]
		public int? GrowingSeasonYear
		{
			get { return _growingSeasonYear; }
			set { Set("GrowingSeasonYear", value, ref _growingSeasonYear); }
		}

		[EntityMap]
		public DateTime? GrowthSeasonEndDate
		{
			get { return _growthSeasonEndDate; }
			set { Set("GrowthSeasonEndDate", value, ref _growthSeasonEndDate); }
		}

		[EntityMap]
		public DateTime? GrowthSeasonStartDate
		{
			get { return _growthSeasonStartDate; }
			set { Set("GrowthSeasonStartDate", value, ref _growthSeasonStartDate); }
		}

		[EntityMap]
		public float? GrowthYearFraction
		{
			get { return _growthYearFraction; }
			set { Set("GrowthYearFraction", value, ref _growthYearFraction); }
		}

		[EntityMap]
		public string HasTypicalTrees
		{
			get { return _hasTypicalTrees; }
			set { Set("HasTypicalTrees", value, ref _hasTypicalTrees); }
		}

		[EntityMap]
		public bool? IsStemMapped
		{
			get { return _isStemMapped; }
			set { Set("IsStemMapped", value, ref _isStemMapped); }
		}

		[EntityMap]
		public string IsTypicalEcology
		{
			get { return _isTypicalEcology; }
			set { Set("IsTypicalEcology", value, ref _isTypicalEcology); }
		}

		[EntityMap]
		public string NotesToCrew
		{
			get { return _notesToCrew; }
			set { Set("NotesToCrew", value, ref _notesToCrew); }
		}

		/// <summary>
		/// Number is a plain int rather than nullable, so a new visit holds 0 until it is assigned.
		/// </summary>
		[EntityMap]
		public int Number
		{
			get { return _number; }
			set { Set("Number", value, ref _number); }
		}

		[EntityMap]
		public int? PhotoGridXCoordinate
		{
			get { return _photoGridXCoordinate; }
			set { Set("PhotoGridXCoordinate", value, ref _photoGridXCoordinate); }
		}

		[EntityMap]
		public int? PhotoGridYCoordinate
		{
			get { return _photoGridYCoordinate; }
			set { Set("PhotoGridYCoordinate", value, ref _photoGridYCoordinate); }
		}

		public IIdSelfTrackingCollection<Photo> Photos
		{
			get { return _photos; }
			set { SetObject("Photos", value, ref _photos); }
		}

		[EntityMap]
		public bool? PhotosAre70Mm
		{
			get { return _photosAre70Mm; }
			set { Set("PhotosAre70Mm", value, ref _photosAre70Mm); }
		}

		public IIdSelfTrackingCollection<PlotMeasurement> PlotMeasurements
		{
			get { return _plotMeasurements; }
			set { SetObject("PlotMeasurements", value, ref _plotMeasurements); }
		}

		public IIdSelfTrackingCollection<PolygonBoundary> PolygonBoundaries
		{
			get { return _polygonBoundaries; }
			set { SetObject("PolygonBoundaries", value, ref _polygonBoundaries); }
		}

		[EntityMap]
		public int? PolygonNumber
		{
			get { return _polygonNumber; }
			set { Set("PolygonNumber", value, ref _polygonNumber); }
		}

		/// <summary>
		/// Purpose is an enum-typed property mapped with EntityMap and tied to the lookup named
		/// SiteVisitPurpose.
		/// </summary>
		[EntityMap]
		[LookupSource("SiteVisitPurpose")]
		public SiteVisitPurpose Purpose
		{
			get { return _purpose; }
			set { Set("Purpose", value, ref _purpose); }
		}

		[EntityMap]
		public float? SampleBreakPoint
		{
			get { return _sampleBreakPoint; }
			set { Set("SampleBreakPoint", value, ref _sampleBreakPoint); }
		}

		[EntityMap]
		public string SampleBreakPointType
		{
			get { return _sampleBreakPointType; }
			set { Set("SampleBreakPointType", value, ref _sampleBreakPointType); }
		}

		public Site Site
		{
			get { return _site; }
			set { SetObject("Site", value, ref _site); }
		}

		[EntityMap]
		public string SiteAccessCodes
		{
			get { return _siteAccessCodes; }
			set { Set("SiteAccessCodes", value, ref _siteAccessCodes); }
		}

		[EntityMap]
		public string SiteAccessIssueCodes
		{
			get { return _siteAccessIssueCodes; }
			set { Set("SiteAccessIssueCodes", value, ref _siteAccessIssueCodes); }
		}

		public IIdSelfTrackingCollection<SiteDiagram> SiteDiagrams
		{
			get { return _siteDiagrams; }
			set { SetObject("SiteDiagrams", value, ref _siteDiagrams); }
		}

		[EntityMap]
		public Guid SiteId
		{
			get { return _siteId; }
			set { Set("SiteId", value, ref _siteId); }
		}

		/// <summary>
		/// Treats SiteNavigations as holding zero or one entry and exposes that entry directly.
		/// </summary>
		public SiteNavigation SiteNavigation
		{
			// A null collection gives null here. Otherwise SingleOrDefault returns null for an
			// empty collection and throws InvalidOperationException for two or more items, so
			// several navigations make both this getter and the setter below fail.
			get { return SiteNavigations == null ? null : SiteNavigations.SingleOrDefault(); }
			set
			{
				// The setter replaces rather than appends: it removes the one item present and
				// then adds the new value. For example, with item A present, assigning B leaves
				// only B, and assigning null leaves the collection empty.
				SiteNavigation current = SiteNavigation;
				if (current != null)
				{
					SiteNavigations.Remove(current);
				}
				// A non-null value needs SiteNavigations to be non-null at this point. When the
				// collection is null, the getter gives null, nothing is removed, and this Add is
				// called on a null reference.
				if (value != null)
				{
					SiteNavigations.Add(value);
				}
			}
		}

		public IIdSelfTrackingCollection<SiteNavigation> SiteNavigations
		{
			get { return _siteNavigations; }
			set { SetObject("SiteNavigations", value, ref _siteNavigations); }
		}

		/// <summary>
		/// SitePurpose is written through Set like the scalar properties but has no EntityMap. Its
		/// LookupSource name, SitePurposeType, differs from the property name.
		/// </summary>
		[LookupSource("SitePurposeType")]
		public SitePurpose SitePurpose
		{
			get { return _sitePurpose; }
			set { Set("SitePurpose", value, ref _sitePurpose); }
		}

		[EntityMap]
		[LookupSource("StandDisturbance")]
		public string StandDisturbance
		{
			get { return _standDisturbance; }
			set { Set("StandDisturbance", value, ref _standDisturbance); }
		}

		[EntityMap]
		[LookupSource("SuccessionStandStructure")]
		public string StandStructure
		{
			get { return _standStructure; }
			set { Set("StandStructure", value, ref _standStructure); }
		}

		[EntityMap]
		public DateTime? StartDate
		{
			get { return _startDate; }
			set { Set("StartDate", value, ref _startDate); }
		}

		/// <summary>
		/// Status is a free string restricted only by its LookupSource attribute. The setter itself
		/// accepts any text.
		/// </summary>
		[EntityMap]
		[LookupSource("SiteVisitStatus")]
		public string Status
		{
			get { return _status; }
			set { Set("Status", value, ref _status); }
		}

		[EntityMap]
		public bool StemMapIsRequired
		{
			get { return _stemMapIsRequired; }
			set { Set("StemMapIsRequired", value, ref _stemMapIsRequired); }
		}

		[EntityMap]
		public bool StumpsAreRequired
		{
			get { return _stumpsAreRequired; }
			set { Set("StumpsAreRequired", value, ref _stumpsAreRequired); }
		}

		public IIdSelfTrackingCollection<Transect> Transects
		{
			get { return _transects; }
			set { SetObject("Transects", value, ref _transects); }
		}

		/// <summary>
		/// ValidationResults is one of the eight collections created in the constructor.
		/// ValidationRunDate and ValidationVersion below are separate nullable and string values
		/// that are not derived from it.
		/// </summary>
		public IIdSelfTrackingCollection<ValidationResult> ValidationResults
		{
			get { return _validationResults; }
			set { SetObject("ValidationResults", value, ref _validationResults); }
		}

		[EntityMap]
		public DateTime? ValidationRunDate
		{
			get { return _validationRunDate; }
			set { Set("ValidationRunDate", value, ref _validationRunDate); }
		}

		[EntityMap]
		public string ValidationVersion
		{
			get { return _validationVersion; }
			set { Set("ValidationVersion", value, ref _validationVersion); }
		}

		[EntityMap]
		public bool? WasSelectivelyLogged
		{
			get { return _wasSelectivelyLogged; }
			set { Set("WasSelectivelyLogged", value, ref _wasSelectivelyLogged); }
		}




		#region ProxyGeneration

		/// <summary>
		/// Casts obj to SiteVisit, so any other non-null type throws InvalidCastException. A null
		/// obj skips the switch and returns null.
		/// </summary>
		private static object GetProxy(Object obj, string name)
		{
			object result = null;
			if(obj != null)                            
				{   
				SiteVisit instance = (SiteVisit)obj;   
			    // The switch matches the name exactly and case-sensitively. Id and Comments come
			    // from the base class. Value-type properties come back boxed, and a nullable with
			    // no value boxes to null.
			    switch (name)
			    {
			            	case "Id":
			return instance.Id;
			            	case "Comments":
			return instance.Comments;
			            	case "AirPhotoFlightNumber":
			return instance.AirPhotoFlightNumber;
			            	case "AirPhotoNumber":
			return instance.AirPhotoNumber;
			            	case "BatchNumber":
			return instance.BatchNumber;
			            	case "CalibrationCall":
			return instance.CalibrationCall;
			            	case "CallGradesAreRequired":
			return instance.CallGradesAreRequired;
			            	case "CanUseAuxiliaryPlotDeadOrFallen":
			return instance.CanUseAuxiliaryPlotDeadOrFallen;
			            	case "CenterStakeIsOk":
			return instance.CenterStakeIsOk;
			            	case "CollectionSoftware":
			return instance.CollectionSoftware;
			            	case "CollectionSoftwareVersion":
			return instance.CollectionSoftwareVersion;
			            	case "CrewMemberResponsibilities":
			return instance.CrewMemberResponsibilities;
			            	case "DistanceToDisturbance":
			return instance.DistanceToDisturbance;
			            	case "EndDate":
			return instance.EndDate;
			            	case "GrowingSeasonYear":
			return instance.GrowingSeasonYear;
			            	case "GrowthSeasonEndDate":
			return instance.GrowthSeasonEndDate;
			            	case "GrowthSeasonStartDate":
			return instance.GrowthSeasonStartDate;
			            	case "GrowthYearFraction":
			return instance.GrowthYearFraction;
			            	case "HasTypicalTrees":
			return instance.HasTypicalTrees;
			            	case "IsStemMapped":
			return instance.IsStemMapped;
			            	case "IsTypicalEcology":
			return instance.IsTypicalEcology;
			            	case "NotesToCrew":
			return instance.NotesToCrew;
			            	case "Number":
			return instance.Number;
			            	case "PhotoGridXCoordinate":
			return instance.PhotoGridXCoordinate;
			            	case "PhotoGridYCoordinate":
			return instance.PhotoGridYCoordinate;
			            	case "Photos":
			return instance.Photos;
			            	case "PhotosAre70Mm":
			return instance.PhotosAre70Mm;
			            	case "PolygonBoundaries":
			return instance.PolygonBoundaries;
			            	case "SiteDiagrams":
			return instance.SiteDiagrams;
			            	case "PlotMeasurements":
			return instance.PlotMeasurements;
			            	case "PolygonNumber":
			return instance.PolygonNumber;
			            	case "Purpose":
			return instance.Purpose;
			            	case "SampleBreakPoint":
			return instance.SampleBreakPoint;
			            	case "SampleBreakPointType":
			return instance.SampleBreakPointType;
			            	case "SitePurpose":
			return instance.SitePurpose;
			            	case "SiteAccessCodes":
			return instance.SiteAccessCodes;
			            	case "SiteAccessIssueCodes":
			return instance.SiteAccessIssueCodes;
			            	case "Site":
			return instance.Site;
			            	case "SiteId":
			return instance.SiteId;
			            	case "SiteNavigation":
			// Reading SiteNavigation through this path runs the same SingleOrDefault logic, so it
			// throws when SiteNavigations holds more than one item.
			return instance.SiteNavigation;
			            	case "SiteNavigations":
			return instance.SiteNavigations;
			            	case "StandDisturbance":
			return instance.StandDisturbance;
			            	case "StandStructure":
			return instance.StandStructure;
			            	case "StartDate":
			return instance.StartDate;
			            	case "Status":
			return instance.Status;
			            	case "StemMapIsRequired":
			return instance.StemMapIsRequired;
			            	case "StumpsAreRequired":
			return instance.StumpsAreRequired;
			            	case "Transects":
			return instance.Transects;
			            	case "ValidationRunDate":
			return instance.ValidationRunDate;
			            	case "ValidationResults":
			return instance.ValidationResults;
			            	case "ValidationVersion":
			return instance.ValidationVersion;
			            	case "WasSelectivelyLogged":
			return instance.WasSelectivelyLogged;
			            }
			// A name matching no case reaches GetProxyOutOfRange. If that call returns, the method
			// returns null, so a null result can mean a null obj, an unmatched name, or a property
			// whose value is null.
			ProxyData.GetProxyOutOfRange(name, instance);
			}

			return result;
		}
		#endregion
	}
}
