/*
 * Fills a plot measurement view from one wide row: after the base maps its leading columns, Map
 * reads 48 more in a fixed order. Values land in flat properties, in the nested PlotMeasurement
 * and its Plot, or in both, and some are copied across after reading. Several text columns become
 * empty strings when absent, while MeasurementStatus and GroundCallMeasure keep null.
 */
using System;
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Domain.Enum;

namespace SYDAFEN.Common.Data.CRUD.Read.Model.Site
{
	internal class PlotClusterQm : IdQueryModel
	{
		public int? AuxiliaryPlotSpacing { get; set; }
		public float? Band { get; set; }
		public bool CallGradesAreRequired { get; set; }
		public bool CanUseAuxiliaryPlotDeadOrFallen { get; set; }
		public PlotCategory Category { get; set; }
		public PlotMeasurement PlotMeasurement { get; set; }
		public string MeasurementStatus { get; set; }
		public int? Elevation { get; set; }
		public string GroundCallMeasure { get; set; }
		public Guid? LocationId { get; set; }
		public DateTime? MeasurementDate { get; set; }
		public PlotMeasurementType MeasurementType { get; set; }
		public float? PlotArea { get; set; }
		public int? PlotAspect { get; set; }
		public Guid PlotDetailId { get; set; }
		public float? PlotLength { get; set; }
		public Guid PlotMeasurementId { get; set; }
		public int? PlotNumber { get; set; }
		public string PlotShape { get; set; }
		public int? PlotSlope { get; set; }
		public float? PlotWidth { get; set; }
		public string ProjectBusinessProgram { get; set; }
		public Guid SiteId { get; set; }
		public SitePurpose SitePurpose { get; set; }
		public Guid SiteVisitId { get; set; }
		public int SiteVisitNumber { get; set; }
		public SiteVisitPurpose SiteVisitPurpose { get; set; }
		public float? SmallTreeSubPlotRadius { get; set; }
		public bool StemMapIsRequired { get; set; }
		public bool StumpsAreRequired { get; set; }
		public int? TieLineBearing { get; set; }
		public float? TieLineDistance { get; set; }
		public float? UtmEasting { get; set; }
		public float? UtmNorthing { get; set; }
		public int? UtmZone { get; set; }

		public PlotClusterQm()
		{
			// Creating the pair here lets Map assign nested fields without null checks. Each Map
			// call writes into this same instance rather than a new one.
			PlotMeasurement = new PlotMeasurement { Plot = new Plot() };
		}

		public override int Map(object[] results)
		{
			// Returns the base index plus 48. Id is expected to be set already here, since it is
			// copied into both PlotMeasurement.PlotId and Plot.Id before any column is read.
			int mapper = base.Map(results);

			PlotMeasurement.PlotId = Id;
			PlotMeasurement.Plot.Id = Id;
			// Both comment columns end up as empty strings, never null, when absent.
			PlotMeasurement.Plot.Comments = (string)QueryModelExtensions.DbNullable(results[mapper++]) ?? string.Empty;
			PlotMeasurement.Comments = (string)QueryModelExtensions.DbNullable(results[mapper++]) ?? string.Empty;

			// Category is read once into the Plot and mirrored to the flat property. The enum
			// target is not nullable, so this column needs a value of the enum's underlying type.
			PlotMeasurement.Plot.Category = (PlotCategory)QueryModelExtensions.DbNullable(results[mapper++]);
			Category = PlotMeasurement.Plot.Category;

			// SiteId and SiteVisitId are non-nullable Guid targets, so these columns must hold a
			// Guid. Each is then copied into Plot.SiteId and PlotMeasurement.SiteVisitId.
			SiteId = (Guid)QueryModelExtensions.DbNullable(results[mapper++]);
			PlotMeasurement.Plot.SiteId = SiteId;
			
			// Plot.Number is one of three separate plot number columns. PlotMeasurement.PlotNumber
			// and the flat PlotNumber come from their own columns further on.
			PlotMeasurement.Plot.Number = (int?)QueryModelExtensions.DbNullable(results[mapper++]);
			
			SiteVisitId = (Guid)QueryModelExtensions.DbNullable(results[mapper++]);
			PlotMeasurement.SiteVisitId = SiteVisitId;
			
			SitePurpose = (SitePurpose)QueryModelExtensions.DbNullable(results[mapper++]);
			PlotMeasurement.Id = (Guid)results[mapper++];
			PlotMeasurementId = (Guid)results[mapper++];
			PlotDetailId = (Guid)results[mapper++];
			// Unboxed straight to bool, like the other flags read without DbNullable, so the
			// column must hold a boolean.
			PlotMeasurement.IsVariableRadius = (bool)results[mapper++];
			PlotMeasurement.PartialPlotReason = (string)QueryModelExtensions.DbNullable(results[mapper++]) ?? string.Empty;
			PlotMeasurement.BasalAreaFactor = (float?)QueryModelExtensions.DbNullable(results[mapper++]);
			PlotMeasurement.PlotRadiusFactor = (float?)QueryModelExtensions.DbNullable(results[mapper++]);
			PlotMeasurement.PlotRadius = (float?)QueryModelExtensions.DbNullable(results[mapper++]);
			AuxiliaryPlotSpacing = (int?)QueryModelExtensions.DbNullable(results[mapper++]);
			PlotMeasurement.IsCmiIpcWalkthrough = (bool)results[mapper++];
			PlotMeasurement.PlotNumber = (int?)QueryModelExtensions.DbNullable(results[mapper++]);
			PlotMeasurement.PlotSegment = (string)QueryModelExtensions.DbNullable(results[mapper++]) ?? string.Empty;
			PlotMeasurement.AzimuthBoundarySplit = (int?)QueryModelExtensions.DbNullable(results[mapper++]);
			PlotMeasurement.StemMapBearingToPlotCenter = (int?)QueryModelExtensions.DbNullable(results[mapper++]);
			PlotMeasurement.StemMapOffsetDistance = (float?)QueryModelExtensions.DbNullable(results[mapper++]);
			// Unlike the other flags, this one accepts an absent value: a null read maps to false.
			CanUseAuxiliaryPlotDeadOrFallen = (bool?)QueryModelExtensions.DbNullable(results[mapper++]) ?? false;
			ProjectBusinessProgram = (string)QueryModelExtensions.DbNullable(results[mapper++]) ?? string.Empty;
			MeasurementDate = (DateTime?)QueryModelExtensions.DbNullable(results[mapper++]);
			PlotNumber = (int?)QueryModelExtensions.DbNullable(results[mapper++]);
			PlotShape = (string)QueryModelExtensions.DbNullable(results[mapper++]) ?? string.Empty;
			PlotArea = (float?)QueryModelExtensions.DbNullable(results[mapper++]);
			PlotLength = (float?)QueryModelExtensions.DbNullable(results[mapper++]);
			PlotWidth = (float?)QueryModelExtensions.DbNullable(results[mapper++]);
			SmallTreeSubPlotRadius = (float?)QueryModelExtensions.DbNullable(results[mapper++]);
			// The chained assignment stores the status in both the nested measurement and the flat
			// property, keeping null as read.
			PlotMeasurement.MeasurementStatus = MeasurementStatus = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			CallGradesAreRequired = (bool)results[mapper++];
			SiteVisitPurpose = (SiteVisitPurpose)QueryModelExtensions.DbNullable(results[mapper++]);
			StemMapIsRequired = (bool)results[mapper++];
			StumpsAreRequired = (bool)results[mapper++];
			// SiteVisitNumber and MeasurementType are unboxed without DbNullable, so the row must
			// supply exactly an int and a value of the enum's underlying type.
			SiteVisitNumber = (int)results[mapper++];
			MeasurementType = (PlotMeasurementType)results[mapper++];
			LocationId = (Guid?)QueryModelExtensions.DbNullable(results[mapper++]);
			Elevation = (int?)QueryModelExtensions.DbNullable(results[mapper++]);
			UtmEasting = (float?)QueryModelExtensions.DbNullable(results[mapper++]);
			UtmNorthing = (float?)QueryModelExtensions.DbNullable(results[mapper++]);
			UtmZone = (int?)QueryModelExtensions.DbNullable(results[mapper++]);
			TieLineBearing = (int?)QueryModelExtensions.DbNullable(results[mapper++]);
			TieLineDistance = (float?)QueryModelExtensions.DbNullable(results[mapper++]);
			// Aspect, slope and ground call measure are read into PlotMeasurement and then
			// mirrored to the flat properties, so the two copies start equal.
			PlotMeasurement.PlotAspect = (int?)QueryModelExtensions.DbNullable(results[mapper++]);
			PlotAspect = PlotMeasurement.PlotAspect;
			PlotMeasurement.PlotSlope = (int?)QueryModelExtensions.DbNullable(results[mapper++]);
			PlotSlope = PlotMeasurement.PlotSlope;
			PlotMeasurement.GroundCallMeasure = (string)QueryModelExtensions.DbNullable(results[mapper++]);
			GroundCallMeasure = PlotMeasurement.GroundCallMeasure;

			return mapper;
		}
	}
}
