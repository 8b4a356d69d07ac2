/*
 * Supplies the plot cluster query to the base all-records-where provider's Sql as three fragments:
 * the column list, the joined tables and the filter on site visit @Id.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;

// Ignore Spelling: Seq

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Site
{
	internal class PlotClusterQp : AllRecordsWhereQueryProvider
	{
		public override string Sql(params string[] queryTemplateParameters) => base.Sql(
"   p.Id,p.Comments as PlotComments, pm.Comments,p.Category,p.SiteId,p.Number,pm.SiteVisitId,sv.SitePurpose,pm.id as pmId, pm.PlotMeasurementId" +
", pm.PlotDetailId,pm.IsVariableRadius,pm.PartialPlotReason,pm.BasalAreaFactor,pm.PlotRadiusFactor,pm.PlotRadius,s.AuxiliaryPlotSpacing" +
",pm.IsCmiIpcWalkthrough,pm.PlotNumber,pm.PlotSegment,pm.AzimuthBoundarySplit,pm.StemMapBearingToPlotCenter,pm.StemMapOffsetDistance" +
",sv.CanUseAuxiliaryPlotDeadOrFallen,s.ProjectBusinessProgram,pm.MeasurementDate,pm.PlotNumber, pm.PlotShape, pm.PlotArea, pm.PlotLength, pm.PlotWidth" +
",pm.SmallTreeSubPlotRadius, pm.MeasurementStatus,sv.CallGradesAreRequired, sv.Purpose, sv.StemMapIsRequired, sv.StumpsAreRequired, sv.Number" +
", pm.MeasurementType, pm.LocationId, l.Elevation, l.UtmEasting, l.UtmNorthing, l.UtmZone, pm.TieLineBearing, TieLineDistance, pm.PlotAspect" +
", pm.PlotSlope, pm.GroundCallMeasure",
"plot p left outer join plotmeasurement pm on pm.plotid = p.id " +
" join site s on s.id = p.SiteId " +
" left outer join location l on l.id = pm.LocationId " +
" join sitevisit sv on sv.SiteId = s.Id and pm.SiteVisitId = sv.Id ", "sv.Id = @Id;");
	}
}
