/*
 * Holds one site visit row for the in-house ORM: a flat set of scalar columns, the SiteId key to
 * its parent Site, and nine child collections. Rows come in through Map, which reads an object
 * array by position after the inherited CommentedEntity columns and returns the next unread index.
 * The two private static proxies read and write every property by name, including the inherited Id
 * and Comments, and ORM_SetProxy can also create the instance. The constructor and ORM_SetProxy
 * share one rule: child collections start as empty lists rather than null.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
	/// <summary>
	/// Marked as an ORM entity. Id and Comments are not declared here, so they come from
	/// CommentedEntity, yet both proxies below handle them next to the local properties.
	/// </summary>
	[Entity]
	internal class SiteVisit: CommentedEntity
	{
		/// <summary>
		/// Gives every child collection an empty List, so code can add to or enumerate them right
		/// after construction. This includes instances that ORM_SetProxy creates when passed null.
		/// Map never touches these collections, so they stay empty until something assigns them.
		/// </summary>
		public SiteVisit()
		{
			CalibrationCalls = new List<CalibrationCall>();
			CrewMemberResponsibilities = new List<CrewMemberResponsibility>();
			Photos = new List<Photo>();
			PlotMeasurements = new List<PlotMeasurement>();
			PolygonBoundaries = new List<PolygonBoundary>();
			SiteDiagrams = new List<SiteDiagram>();
			SiteNavigations = new List<SiteNavigation>();
			Transects = new List<Transect>();
			ValidationResults = new List<ValidationResult>();
		}

		#region Simple Properties

		[Field(Length = 5)]
		public string AirPhotoFlightNumber {get;set;}

		[Field]
		public int? AirPhotoNumber {get;set;}

		[Field]
		public int? BatchNumber {get;set;}

		/// <summary>
		/// Non-nullable bool: Map casts its slot directly without DbNullable, so a DBNull in that
		/// position makes the unboxing cast throw InvalidCastException. The same holds for the
		/// other plain bool, int and Guid properties.
		/// </summary>
		[Field]
		public bool CallGradesAreRequired {get;set;}

		[Field]
		public bool CanUseAuxiliaryPlotDeadOrFallen {get;set;}

		[Field]
		public bool? CenterStakeIsOk {get;set;}

		[Field(Length = 100)]
		public string CollectionSoftware {get;set;}

		[Field(Length = 25)]
		public string CollectionSoftwareVersion {get;set;}

		[Field]
		public float? DistanceToDisturbance {get;set;}

		[Field]
		public DateTime? EndDate {get;set;}

		[Field]
		public int? GrowingSeasonYear {get;set;}

		[Field]
		public DateTime? GrowthSeasonEndDate {get;set;}

		[Field]
		public DateTime? GrowthSeasonStartDate {get;set;}

		[Field]
		public float? GrowthYearFraction {get;set;}

		/// <summary>
		/// A one-character string rather than a bool, so it can hold any single character. Map and
		/// both proxies treat it as plain text, as they do IsTypicalEcology and
		/// SampleBreakPointType.
		/// </summary>
		[Field(Length = 1)]
		public string HasTypicalTrees {get;set;}

		[Field]
		public bool? IsStemMapped {get;set;}

		[Field(Length = 1)]
		public string IsTypicalEcology {get;set;}

		[Field]
		public string NotesToCrew {get;set;}

		[Field]
		public int Number {get;set;}

		[Field]
		public int? PhotoGridXCoordinate {get;set;}

		[Field]
		public int? PhotoGridYCoordinate {get;set;}

		[Field]
		public bool? PhotosAre70Mm {get;set;}

		[Field]
		public int? PolygonNumber {get;set;}

		/// <summary>
		/// Purpose and SitePurpose are separate non-nullable ints that Map reads from different
		/// slots. ORM_SetProxy needs a boxed int for each, not a long or a short.
		/// </summary>
		[Field]
		public int Purpose {get;set;}

		[Field]
		public float? SampleBreakPoint {get;set;}

		[Field(Length = 1)]
		public string SampleBreakPointType {get;set;}

		[Field]
		public string SiteAccessCodes {get;set;}

		[Field]
		public string SiteAccessIssueCodes {get;set;}

		[Field]
		public int SitePurpose {get;set;}

		[Field(Length = 10)]
		public string StandDisturbance {get;set;}

		[Field(Length = 10)]
		public string StandStructure {get;set;}

		[Field]
		public DateTime? StartDate {get;set;}

		/// <summary>
		/// A string of at most 10 characters whose LookupSource attribute names the SiteVisitStatus
		/// lookup. Nothing in this class checks the value when it is assigned.
		/// </summary>
		[Field(Length = 10)]
		[SYDAFEN.Common.Domain.Attributes.LookupSource("SiteVisitStatus")]
		public string Status {get;set;}

		[Field]
		public bool StemMapIsRequired {get;set;}

		[Field]
		public bool StumpsAreRequired {get;set;}

		[Field]
		public DateTime? ValidationRunDate {get;set;}

		[Field(Length = 100)]
		public string ValidationVersion {get;set;}

		[Field]
		public bool? WasSelectivelyLogged {get;set;}
		#endregion

		#region Compound Properties

		/// <summary>
		/// Foreign key to the parent Site, declared with Ordinal 1. Map reads it first, immediately
		/// after the base columns and before all simple properties, so the row array must place it
		/// there.
		/// </summary>
		[Field(Ordinal = 1)]
		public Guid SiteId {get;set;}

		#endregion

    #region Child-to-Parent Properties

		/// <summary>
		/// Navigation to the parent Site. Map does not fill it, so it stays null unless
		/// ORM_SetProxy or other code assigns it, even though Map always sets SiteId.
		/// </summary>
		[Reference(false)]
		public Site Site {get;set;}

		#endregion

		#region Parent-to-Child Properties

		/// <summary>
		/// The child collections below start as empty lists from the constructor. They carry the
		/// plain Reference attribute, unlike Site, which passes false.
		/// </summary>
		[Reference]
		public ICollection<CalibrationCall> CalibrationCalls {get;set;}

		[Reference]
		public ICollection<CrewMemberResponsibility> CrewMemberResponsibilities {get;set;}

		[Reference]
		public ICollection<Photo> Photos {get;set;}

		[Reference]
		public ICollection<PlotMeasurement> PlotMeasurements {get;set;}

		[Reference]
		public ICollection<PolygonBoundary> PolygonBoundaries {get;set;}

		[Reference]
		public ICollection<SiteDiagram> SiteDiagrams {get;set;}

		[Reference]
		public ICollection<SiteNavigation> SiteNavigations {get;set;}

		[Reference]
		public ICollection<Transect> Transects {get;set;}

		[Reference]
		public ICollection<ValidationResult> ValidationResults {get;set;}

		#endregion

		#region ORM Functions

		/// <summary>
		/// Fills the scalar properties from one row. base.Map consumes the inherited columns and
		/// returns the first unused index, then each assignment takes the next slot in strict
		/// order: SiteId, then the simple properties in the order they are declared above. Here 39
		/// slots are read, so if base.Map returned 2, SiteId comes from results[2],
		/// WasSelectivelyLogged from results[40], and 41 is returned. Adding or reordering a column
		/// means the row's column order must change to match.
		/// </summary>
		public override int Map(object[] results)
		{
			var i = base.Map(results);

			// Guid, bool and int slots are cast directly, so a DBNull in any of them throws.
			// Nullable and string slots go through DbNullable first.
			SiteId = (System.Guid)results[i++];
			AirPhotoFlightNumber = (string)results[i++].DbNullable();
			AirPhotoNumber = (System.Nullable<System.Int32>)results[i++].DbNullable();
			BatchNumber = (System.Nullable<System.Int32>)results[i++].DbNullable();
			CallGradesAreRequired = (System.Boolean)results[i++];
			CanUseAuxiliaryPlotDeadOrFallen = (System.Boolean)results[i++];
			CenterStakeIsOk = (System.Nullable<System.Boolean>)results[i++].DbNullable();
			CollectionSoftware = (string)results[i++].DbNullable();
			CollectionSoftwareVersion = (string)results[i++].DbNullable();
			DistanceToDisturbance = (System.Nullable<System.Single>)results[i++].DbNullable();
			EndDate = (System.Nullable<System.DateTime>)results[i++].DbNullable();
			GrowingSeasonYear = (System.Nullable<System.Int32>)results[i++].DbNullable();
			GrowthSeasonEndDate = (System.Nullable<System.DateTime>)results[i++].DbNullable();
			GrowthSeasonStartDate = (System.Nullable<System.DateTime>)results[i++].DbNullable();
			GrowthYearFraction = (System.Nullable<System.Single>)results[i++].DbNullable();
			HasTypicalTrees = (string)results[i++].DbNullable();
			IsStemMapped = (System.Nullable<System.Boolean>)results[i++].DbNullable();
			IsTypicalEcology = (string)results[i++].DbNullable();
			NotesToCrew = (string)results[i++].DbNullable();
			Number = (int)results[i++];
			PhotoGridXCoordinate = (System.Nullable<System.Int32>)results[i++].DbNullable();
			PhotoGridYCoordinate = (System.Nullable<System.Int32>)results[i++].DbNullable();
			PhotosAre70Mm = (System.Nullable<System.Boolean>)results[i++].DbNullable();
			PolygonNumber = (System.Nullable<System.Int32>)results[i++].DbNullable();
			Purpose = (int)results[i++];
			SampleBreakPoint = (System.Nullable<System.Single>)results[i++].DbNullable();
			SampleBreakPointType = (string)results[i++].DbNullable();
			SiteAccessCodes = (string)results[i++].DbNullable();
			SiteAccessIssueCodes = (string)results[i++].DbNullable();
			SitePurpose = (int)results[i++];
			StandDisturbance = (string)results[i++].DbNullable();
			StandStructure = (string)results[i++].DbNullable();
			StartDate = (System.Nullable<System.DateTime>)results[i++].DbNullable();
			Status = (string)results[i++].DbNullable();
			StemMapIsRequired = (System.Boolean)results[i++];
			StumpsAreRequired = (System.Boolean)results[i++];
			ValidationRunDate = (System.Nullable<System.DateTime>)results[i++].DbNullable();
			ValidationVersion = (string)results[i++].DbNullable();
			WasSelectivelyLogged = (System.Nullable<System.Boolean>)results[i++].DbNullable();

			// One past the last slot read, so a caller or subclass can continue mapping from this
			// index.
			return i;
		}

		/// <summary>
		/// Name-based getter. A null obj yields null; otherwise the name is matched exactly and
		/// case-sensitively against every property, including the navigation collections. The value
		/// comes back boxed, so an empty nullable property returns plain null. Unknown names are
		/// passed to GetProxyOutOfRange with the entity, and if that call returns, the result is
		/// null.
		/// </summary>
		private static object ORM_GetProxy(object obj, string name)
		{
			object result = null;

			if (obj != null)
			{
				// Throws InvalidCastException if obj is not a SiteVisit.
				var entity = (SiteVisit)obj;

				switch (name)
				{
					case "Id": result = entity.Id; break;
					case "Comments": result = entity.Comments; break;
					case "AirPhotoFlightNumber": result = entity.AirPhotoFlightNumber; break;
					case "AirPhotoNumber": result = entity.AirPhotoNumber; break;
					case "BatchNumber": result = entity.BatchNumber; break;
					case "CalibrationCalls": result = entity.CalibrationCalls; break;
					case "CallGradesAreRequired": result = entity.CallGradesAreRequired; break;
					case "CanUseAuxiliaryPlotDeadOrFallen": result = entity.CanUseAuxiliaryPlotDeadOrFallen; break;
					case "CenterStakeIsOk": result = entity.CenterStakeIsOk; break;
					case "CollectionSoftware": result = entity.CollectionSoftware; break;
					case "CollectionSoftwareVersion": result = entity.CollectionSoftwareVersion; break;
					case "CrewMemberResponsibilities": result = entity.CrewMemberResponsibilities; break;
					case "DistanceToDisturbance": result = entity.DistanceToDisturbance; break;
					case "EndDate": result = entity.EndDate; break;
					case "GrowingSeasonYear": result = entity.GrowingSeasonYear; break;
					case "GrowthSeasonEndDate": result = entity.GrowthSeasonEndDate; break;
					case "GrowthSeasonStartDate": result = entity.GrowthSeasonStartDate; break;
					case "GrowthYearFraction": result = entity.GrowthYearFraction; break;
					case "HasTypicalTrees": result = entity.HasTypicalTrees; break;
					case "IsStemMapped": result = entity.IsStemMapped; break;
					case "IsTypicalEcology": result = entity.IsTypicalEcology; break;
					case "NotesToCrew": result = entity.NotesToCrew; break;
					case "Number": result = entity.Number; break;
					case "PhotoGridXCoordinate": result = entity.PhotoGridXCoordinate; break;
					case "PhotoGridYCoordinate": result = entity.PhotoGridYCoordinate; break;
					case "Photos": result = entity.Photos; break;
					case "PhotosAre70Mm": result = entity.PhotosAre70Mm; break;
					case "PolygonBoundaries": result = entity.PolygonBoundaries; break;
					case "SiteDiagrams": result = entity.SiteDiagrams; break;
					case "PlotMeasurements": result = entity.PlotMeasurements; break;
					case "PolygonNumber": result = entity.PolygonNumber; break;
					case "Purpose": result = entity.Purpose; break;
					case "SampleBreakPoint": result = entity.SampleBreakPoint; break;
					case "SampleBreakPointType": result = entity.SampleBreakPointType; break;
					case "SitePurpose": result = entity.SitePurpose; break;
					case "Site": result = entity.Site; break;
					case "SiteAccessCodes": result = entity.SiteAccessCodes; break;
					case "SiteAccessIssueCodes": result = entity.SiteAccessIssueCodes; break;
					case "SiteId": result = entity.SiteId; break;
					case "SiteNavigations": result = entity.SiteNavigations; break;
					case "StandDisturbance": result = entity.StandDisturbance; break;
					case "StandStructure": result = entity.StandStructure; break;
					case "StartDate": result = entity.StartDate; break;
					case "Status": result = entity.Status; break;
					case "StemMapIsRequired": result = entity.StemMapIsRequired; break;
					case "StumpsAreRequired": result = entity.StumpsAreRequired; break;
					case "Transects": result = entity.Transects; break;
					case "ValidationRunDate": result = entity.ValidationRunDate; break;
					case "ValidationResults": result = entity.ValidationResults; break;
					case "ValidationVersion": result = entity.ValidationVersion; break;
					case "WasSelectivelyLogged": result = entity.WasSelectivelyLogged; break;
					default: SYDAFEN.Common.Utility.BaseClass.ProxyData.GetProxyOutOfRange(name, entity); break;
				}
			}

			return result;
		}

		/// <summary>
		/// Name-based setter. With a null obj it creates a new SiteVisit, so the collections start
		/// empty; otherwise it changes the given instance in place. If a name appears twice, the
		/// value applied last wins. Each cast unboxes, so the boxed type must match exactly: a
		/// boxed int works for Number and for AirPhotoNumber, but a boxed long throws
		/// InvalidCastException. A null value sets a nullable or reference property to null, but
		/// throws NullReferenceException for a bool, int or Guid property.
		/// </summary>
		private static SiteVisit ORM_SetProxy(object obj, IEnumerable<SYDAFEN.Common.Utility.BaseClass.NameValue> nameValues)
		{
			var entity = obj == null ? new SiteVisit() : (SiteVisit)obj;

			nameValues.ForEach(nameValue =>
			{
				switch (nameValue.Name)
				{
					case "Id": entity.Id = (System.Guid)nameValue.Value; break;
					case "Comments": entity.Comments = (string)nameValue.Value; break;
					case "AirPhotoFlightNumber": entity.AirPhotoFlightNumber = (string)nameValue.Value; break;
					case "AirPhotoNumber": entity.AirPhotoNumber = (System.Nullable<System.Int32>)nameValue.Value; break;
					case "BatchNumber": entity.BatchNumber = (System.Nullable<System.Int32>)nameValue.Value; break;
					// Assigning a collection replaces the constructor's list outright. A null
					// value leaves the property null rather than empty.
					case "CalibrationCalls": entity.CalibrationCalls = (ICollection<CalibrationCall>)nameValue.Value; break;
					case "CallGradesAreRequired": entity.CallGradesAreRequired = (System.Boolean)nameValue.Value; break;
					case "CanUseAuxiliaryPlotDeadOrFallen": entity.CanUseAuxiliaryPlotDeadOrFallen = (System.Boolean)nameValue.Value; break;
					case "CenterStakeIsOk": entity.CenterStakeIsOk = (System.Nullable<System.Boolean>)nameValue.Value; break;
					case "CollectionSoftware": entity.CollectionSoftware = (string)nameValue.Value; break;
					case "CollectionSoftwareVersion": entity.CollectionSoftwareVersion = (string)nameValue.Value; break;
					case "CrewMemberResponsibilities": entity.CrewMemberResponsibilities = (ICollection<CrewMemberResponsibility>)nameValue.Value; break;
					case "DistanceToDisturbance": entity.DistanceToDisturbance = (System.Nullable<System.Single>)nameValue.Value; break;
					case "EndDate": entity.EndDate = (System.Nullable<System.DateTime>)nameValue.Value; break;
					case "GrowingSeasonYear": entity.GrowingSeasonYear = (System.Nullable<System.Int32>)nameValue.Value; break;
					case "GrowthSeasonEndDate": entity.GrowthSeasonEndDate = (System.Nullable<System.DateTime>)nameValue.Value; break;
					case "GrowthSeasonStartDate": entity.GrowthSeasonStartDate = (System.Nullable<System.DateTime>)nameValue.Value; break;
					case "GrowthYearFraction": entity.GrowthYearFraction = (System.Nullable<System.Single>)nameValue.Value; break;
					case "HasTypicalTrees": entity.HasTypicalTrees = (string)nameValue.Value; break;
					case "IsStemMapped": entity.IsStemMapped = (System.Nullable<System.Boolean>)nameValue.Value; break;
					case "IsTypicalEcology": entity.IsTypicalEcology = (string)nameValue.Value; break;
					case "NotesToCrew": entity.NotesToCrew = (string)nameValue.Value; break;
					case "Number": entity.Number = (int)nameValue.Value; break;
					case "PhotoGridXCoordinate": entity.PhotoGridXCoordinate = (System.Nullable<System.Int32>)nameValue.Value; break;
					case "PhotoGridYCoordinate": entity.PhotoGridYCoordinate = (System.Nullable<System.Int32>)nameValue.Value; break;
					case "Photos": entity.Photos = (ICollection<Photo>)nameValue.Value; break;
					case "PhotosAre70Mm": entity.PhotosAre70Mm = (System.Nullable<System.Boolean>)nameValue.Value; break;
					case "PolygonBoundaries": entity.PolygonBoundaries = (ICollection<PolygonBoundary>)nameValue.Value; break;
					case "SiteDiagrams": entity.SiteDiagrams = (ICollection<SiteDiagram>)nameValue.Value; break;
					case "PlotMeasurements": entity.PlotMeasurements = (ICollection<PlotMeasurement>)nameValue.Value; break;
					case "PolygonNumber": entity.PolygonNumber = (System.Nullable<System.Int32>)nameValue.Value; break;
					case "Purpose": entity.Purpose = (int)nameValue.Value; break;
					case "SampleBreakPoint": entity.SampleBreakPoint = (System.Nullable<System.Single>)nameValue.Value; break;
					case "SampleBreakPointType": entity.SampleBreakPointType = (string)nameValue.Value; break;
					case "SitePurpose": entity.SitePurpose = (int)nameValue.Value; break;
					case "SiteAccessCodes": entity.SiteAccessCodes = (string)nameValue.Value; break;
					case "SiteAccessIssueCodes": entity.SiteAccessIssueCodes = (string)nameValue.Value; break;
					// Setting Site does not update SiteId, and setting SiteId does not update
					// Site. The two are independent properties here.
					case "Site": entity.Site = (Site)nameValue.Value; break;
					case "SiteId": entity.SiteId = (System.Guid)nameValue.Value; break;
					case "SiteNavigations": entity.SiteNavigations = (ICollection<SiteNavigation>)nameValue.Value; break;
					case "StandDisturbance": entity.StandDisturbance = (string)nameValue.Value; break;
					case "StandStructure": entity.StandStructure = (string)nameValue.Value; break;
					case "StartDate": entity.StartDate = (System.Nullable<System.DateTime>)nameValue.Value; break;
					case "Status": entity.Status = (string)nameValue.Value; break;
					case "StemMapIsRequired": entity.StemMapIsRequired = (System.Boolean)nameValue.Value; break;
					case "StumpsAreRequired": entity.StumpsAreRequired = (System.Boolean)nameValue.Value; break;
					case "Transects": entity.Transects = (ICollection<Transect>)nameValue.Value; break;
					case "ValidationRunDate": entity.ValidationRunDate = (System.Nullable<System.DateTime>)nameValue.Value; break;
					case "ValidationResults": entity.ValidationResults = (ICollection<ValidationResult>)nameValue.Value; break;
					case "ValidationVersion": entity.ValidationVersion = (string)nameValue.Value; break;
					case "WasSelectivelyLogged": entity.WasSelectivelyLogged = (System.Nullable<System.Boolean>)nameValue.Value; break;
					// Any name without a case, including a mistyped or differently cased one, goes
					// to SetProxyOutOfRange together with the pair and the entity.
					default: SYDAFEN.Common.Utility.BaseClass.ProxyData.SetProxyOutOfRange(nameValue, entity); break;
				}
			});

			// Returns the instance passed in, or the one created above when obj was null.
			return entity;
		}
		#endregion
	}
}
