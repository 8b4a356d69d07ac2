/*
 * Loads plot-measurement records and the records related to them from the data store, then links
 * them into an object graph. FillPlotMeasurementEntity takes a measurement that is already loaded.
 * It attaches its location and corners, then attaches the one child collection chosen by its
 * MeasurementType. Location, GPS file and document loaders chain into each other. The three flags
 * travel down the chain: fillChildren or fillGraph starts loading, only fillGraph carries it past
 * the first level, and hasCycles adds the parent-to-child and child-to-parent links.
 * FillPlotMeasurementForCommentsEntity fills type-specific children only, with no location,
 * corners or back-links.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.Utility.Extensions;
using LogAssessment = SYDAFEN.Common.Data.Entity.LogAssessment;
using TreeMeasurement = SYDAFEN.Common.Data.Entity.TreeMeasurement;

namespace SYDAFEN.Common.Data.Repository
{
	public partial class DomainRepository : BaseRepository, IDomainRepository
	{
		#region Plot Measurements

		/// <summary>
		/// Works on the passed object in place and returns nothing; a null measurement, or both
		/// fillChildren and fillGraph false, leaves it untouched. For example, with fillChildren
		/// true and fillGraph false, the location is loaded with (false, false), so its GPS file is
		/// not loaded and the graph stops one level down.
		/// </summary>
		private void FillPlotMeasurementEntity(bool fillChildren, bool fillGraph, bool hasCycles,
			PlotMeasurement plotMeasurement)
		{
			if (plotMeasurement != null)
			{
				if (fillChildren || fillGraph)
				{
					// Passing false for fillChildren means deeper levels are reached only when
					// fillGraph is true.
					plotMeasurement.Location = LocationEntity(false, fillGraph, hasCycles, plotMeasurement.LocationId);
					plotMeasurement.PlotCorners = PlotCornerEntities(plotMeasurement.Id);

					// Back-links are set only when hasCycles is true: the measurement is added to
					// its location's PlotMeasurements, and each corner points back to it.
					if (hasCycles)
					{
						if (plotMeasurement.Location != null)
						{
							plotMeasurement.Location.PlotMeasurements.Add(plotMeasurement);
						}
						plotMeasurement.PlotCorners.ForEach(pc => pc.PlotMeasurement = plotMeasurement);
					}

					// Each measurement gets exactly one type-specific collection; a type not
					// listed below gets only its location and corners.
					switch (plotMeasurement.MeasurementType)
					{
						case PlotMeasurementType.ComprehensiveTree:
						case PlotMeasurementType.PreDisturbanceTree:
						case PlotMeasurementType.PostDisturbanceTree:
						case PlotMeasurementType.ClearcutTree:
						case PlotMeasurementType.IntegratedPlot:
							// fillGraph and hasCycles are passed on so each tree measurement can
							// fill its own children, while fillChildren is passed as false.
							plotMeasurement.TreeMeasurements = TreeMeasurementEntities(false, fillGraph, hasCycles,
								plotMeasurement.Id);
							if (hasCycles)
							{
								plotMeasurement.TreeMeasurements.ForEach(item => item.PlotMeasurement = plotMeasurement);
							}
							break;

						case PlotMeasurementType.CoarseWoodyDebris:
							// Loaders that take only an id are called the same way whatever
							// fillGraph is, so these children get no further nested loading here.
							plotMeasurement.CoarseWoodyDebrisPieces = CoarseWoodyDebrisPieceEntities(plotMeasurement.Id);
							if (hasCycles)
							{
								plotMeasurement.CoarseWoodyDebrisPieces.ForEach(item => item.PlotMeasurement = plotMeasurement);
							}
							break;

						case PlotMeasurementType.SiteEcosystemDiversity:
							plotMeasurement.SiteEcosystemDescriptions = SiteEcosystemDescriptionEntities(false, fillGraph,
								hasCycles, plotMeasurement.Id);
							if (hasCycles)
							{
								plotMeasurement.SiteEcosystemDescriptions.ForEach(item => item.PlotMeasurement = plotMeasurement);
							}
							break;

						case PlotMeasurementType.VegetationDiversity:
						case PlotMeasurementType.IntegratedVegetation:
							plotMeasurement.VegetativeLayerSummaries = VegetativeLayerSummaryEntities(plotMeasurement.Id);
							plotMeasurement.VegetativePlotItems = VegetativePlotItemEntities(false, fillGraph, hasCycles,
								plotMeasurement.Id);
							if (hasCycles)
							{
								plotMeasurement.VegetativeLayerSummaries.ForEach(item => item.PlotMeasurement = plotMeasurement);
								plotMeasurement.VegetativePlotItems.ForEach(item => item.PlotMeasurement = plotMeasurement);
							}
							break;

						case PlotMeasurementType.RangeMeasurement:
							plotMeasurement.RangeMeasurements = RangeMeasurementEntities(false, fillGraph, hasCycles,
								plotMeasurement.Id);
							if (hasCycles)
							{
								plotMeasurement.RangeMeasurements.ForEach(item => item.PlotMeasurement = plotMeasurement);
							}
							break;

						case PlotMeasurementType.SuccessionHistory:
							plotMeasurement.SuccessionHistories = SuccessionHistoryEntities(false, fillGraph, hasCycles,
								plotMeasurement.Id);
							if (hasCycles)
							{
								plotMeasurement.SuccessionHistories.ForEach(item => item.PlotMeasurement = plotMeasurement);
							}
							break;

						case PlotMeasurementType.SoilFeatureAssessment:
							plotMeasurement.SoilFeatureAssessments = SoilFeatureAssessmentEntities(false, fillGraph, hasCycles,
								plotMeasurement.Id);
							if (hasCycles)
							{
								plotMeasurement.SoilFeatureAssessments.ForEach(item => item.PlotMeasurement = plotMeasurement);
							}
							break;

						case PlotMeasurementType.SiteFeatureAssessment:
							plotMeasurement.SiteFeatureAssessments = SiteFeatureAssessmentEntities(plotMeasurement.Id);
							if (hasCycles)
							{
								plotMeasurement.SiteFeatureAssessments.ForEach(item => item.PlotMeasurement = plotMeasurement);
							}
							break;

						case PlotMeasurementType.ShrubInventory:
							plotMeasurement.ShrubTallies = ShrubTallyEntities(plotMeasurement.Id);
							if (hasCycles)
							{
								plotMeasurement.ShrubTallies.ForEach(item => item.PlotMeasurement = plotMeasurement);
							}
							break;

						case PlotMeasurementType.SuccessionInterpretation:
							plotMeasurement.SuccessionInterpretations = SuccessionInterpretationEntities(false, fillGraph,
								hasCycles, plotMeasurement.Id);
							if (hasCycles)
							{
								plotMeasurement.SuccessionInterpretations.ForEach(item => item.PlotMeasurement = plotMeasurement);
							}
							break;

						case PlotMeasurementType.SoilSample:
							plotMeasurement.SoilSamples = SoilSampleEntities(false, fillGraph, hasCycles, plotMeasurement.Id);
							if (hasCycles)
							{
								plotMeasurement.SoilSamples.ForEach(item => item.PlotMeasurement = plotMeasurement);
							}
							break;

						case PlotMeasurementType.SmallTreeInventory:
							plotMeasurement.SmallTreeTallies = SmallTreeTallyEntities(plotMeasurement.Id);
							if (hasCycles)
							{
								plotMeasurement.SmallTreeTallies.ForEach(item => item.PlotMeasurement = plotMeasurement);
							}
							break;

						case PlotMeasurementType.SurfaceSubstrate:
							plotMeasurement.SurfaceSubstrates = SurfaceSubstrateEntities(plotMeasurement.Id);
							if (hasCycles)
							{
								plotMeasurement.SurfaceSubstrates.ForEach(item => item.PlotMeasurement = plotMeasurement);
							}
							break;

						case PlotMeasurementType.StumpInventory:
							plotMeasurement.StumpTallies = StumpTallyEntities(plotMeasurement.Id);
							if (hasCycles)
							{
								plotMeasurement.StumpTallies.ForEach(item => item.PlotMeasurement = plotMeasurement);
							}
							break;

						case PlotMeasurementType.SmallWoodyDebris:
							plotMeasurement.SmallWoodyDebrisMeasurements = SmallWoodyDebrisMeasurementEntities(false, fillGraph,
								hasCycles, plotMeasurement.Id);
							if (hasCycles)
							{
								plotMeasurement.SmallWoodyDebrisMeasurements.ForEach(item => item.PlotMeasurement = plotMeasurement);
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// Unlike FillPlotMeasurementEntity, this fills no location or corners and sets no
		/// back-references, because hasCycles is always passed as false. Its switch has no cases
		/// for ShrubInventory, SoilSample or SurfaceSubstrate, so measurements of those types are
		/// left without children. A null measurement is ignored.
		/// </summary>
		private void FillPlotMeasurementForCommentsEntity(PlotMeasurement plotMeasurement)
		{
			if (plotMeasurement != null)
			{
				switch (plotMeasurement.MeasurementType)
				{
					case PlotMeasurementType.ComprehensiveTree:
					case PlotMeasurementType.PreDisturbanceTree:
					case PlotMeasurementType.PostDisturbanceTree:
					case PlotMeasurementType.ClearcutTree:
					case PlotMeasurementType.IntegratedPlot:
						// Trees get false for fillGraph, so they are not expanded further, while
						// most other graph-capable loaders below get true.
						plotMeasurement.TreeMeasurements = TreeMeasurementEntities(false, false, false, plotMeasurement.Id);
						break;

					case PlotMeasurementType.CoarseWoodyDebris:
						plotMeasurement.CoarseWoodyDebrisPieces = CoarseWoodyDebrisPieceEntities(plotMeasurement.Id);
						break;

					case PlotMeasurementType.SiteEcosystemDiversity:
						plotMeasurement.SiteEcosystemDescriptions = SiteEcosystemDescriptionEntities(false, true, false,
							plotMeasurement.Id);
						break;

					case PlotMeasurementType.VegetationDiversity:
					case PlotMeasurementType.IntegratedVegetation:
						plotMeasurement.VegetativeLayerSummaries = VegetativeLayerSummaryEntities(plotMeasurement.Id);
						plotMeasurement.VegetativePlotItems = VegetativePlotItemEntities(false, true, false, plotMeasurement.Id);
						break;

					case PlotMeasurementType.RangeMeasurement:
						plotMeasurement.RangeMeasurements = RangeMeasurementEntities(false, true, false, plotMeasurement.Id);
						break;

					case PlotMeasurementType.SuccessionHistory:
						plotMeasurement.SuccessionHistories = SuccessionHistoryEntities(false, true, false, plotMeasurement.Id);
						break;

					case PlotMeasurementType.SoilFeatureAssessment:
						plotMeasurement.SoilFeatureAssessments = SoilFeatureAssessmentEntities(false, true, false,
							plotMeasurement.Id);
						break;

					case PlotMeasurementType.SiteFeatureAssessment:
						plotMeasurement.SiteFeatureAssessments = SiteFeatureAssessmentEntities(plotMeasurement.Id);
						break;

					case PlotMeasurementType.SuccessionInterpretation:
						plotMeasurement.SuccessionInterpretations = SuccessionInterpretationEntities(false, true, false,
							plotMeasurement.Id);
						break;

					case PlotMeasurementType.SmallTreeInventory:
						plotMeasurement.SmallTreeTallies = SmallTreeTallyEntities(plotMeasurement.Id);
						break;

					case PlotMeasurementType.StumpInventory:
						plotMeasurement.StumpTallies = StumpTallyEntities(plotMeasurement.Id);
						break;

					case PlotMeasurementType.SmallWoodyDebris:
						plotMeasurement.SmallWoodyDebrisMeasurements = SmallWoodyDebrisMeasurementEntities(false, true, false,
							plotMeasurement.Id);
						break;
				}
			}
		}

		#endregion

		#region Gps Files

		/// <summary>
		/// When Entity returns null for the id, null is returned and nothing more is loaded. The
		/// Document is loaded in full whenever either fill flag is set; no flags are passed into
		/// DocumentEntity.
		/// </summary>
		private GpsFile GpsFileEntity(bool fillChildren, bool fillGraph, bool hasCycles, Guid? id)
		{
			var gpsFile = Entity<GpsFile>("GpsFile", id);
			if (gpsFile != null)
			{
				if (fillChildren || fillGraph)
				{
					gpsFile.Document = DocumentEntity(gpsFile.DocumentId);
					// With hasCycles, the GPS file is added to the document's GpsFiles so the link
					// can be followed from both ends.
					if (hasCycles && (gpsFile.Document != null))
					{
						gpsFile.Document.GpsFiles.Add(gpsFile);
					}
				}
			}
			return gpsFile;
		}

		#endregion

		#region IntegratedPlotCenter

		/// <summary>
		/// Returns every plot centre whose SiteNavigationId matches. ToList turns the query into a
		/// list, so ForEach below can fill each item before the collection is returned.
		/// </summary>
		private ICollection<IntegratedPlotCenter> IntegratedPlotCenterEntities(bool fillChildren, bool fillGraph,
			bool hasCycles, Guid siteNavigationId)
		{
			var integratedPlotCenters =
				Query<IntegratedPlotCenter, AllRecordsAllFieldsWhereIdQp>
					(new[] {siteNavigationId.IdParameter()}, "IntegratedPlotCenter", "SiteNavigationId").ToList();

			if (fillChildren || fillGraph)
			{
				integratedPlotCenters.ForEach(ipc =>
				{
					// fillChildren is passed as false here too, so the location's GPS file is
					// loaded only when fillGraph is true.
					ipc.Location = LocationEntity(false, fillGraph, hasCycles, ipc.LocationId);
					if (hasCycles && (ipc.Location != null))
					{
						ipc.Location.IntegratedPlotCenters.Add(ipc);
					}
				});
			}
			return integratedPlotCenters;
		}

		#endregion

		#region Location

		/// <summary>
		/// Forms the middle of the chain from measurement to location to GPS file to document. With
		/// fillGraph true, a call from FillPlotMeasurementEntity therefore reaches the document;
		/// with both flags false, only the location row itself is returned.
		/// </summary>
		private Location LocationEntity(bool fillChildren, bool fillGraph, bool hasCycles, Guid? id)
		{
			var location = Entity<Location>("Location", id);
			if (location != null)
			{
				if (fillChildren || fillGraph)
				{
					location.GpsFile = GpsFileEntity(false, fillGraph, hasCycles, location.GpsFileId);
					// With hasCycles, the location is added to its GPS file's Locations, matching
					// the back-links set by the other loaders.
					if (hasCycles && (location.GpsFile != null) && (location.GpsFile != null))
					{
						location.GpsFile.Locations.Add(location);
					}
				}
			}
			return location;
		}

		#endregion

		#region Tree Measurements

		/// <summary>
		/// Rows for one tree measurement are sorted by LogNumber and come back without any related
		/// records attached.
		/// </summary>
		private ICollection<LogAssessment> LogAssessmentEntities(Guid treeMeasurementId)
		{
			var logAssessments = Query<LogAssessment, AllRecordsAllFieldsWhereIdOrderedQp>
				(new[] {treeMeasurementId.IdParameter()}, "LogAssessment", "TreeMeasurementId", "LogNumber").ToList();

			return logAssessments;
		}

		#endregion

		#region Succession History

		private ICollection<NaturalDisturbance> NaturalDisturbanceEntities(Guid successionHistoryId)
		{
			// The same kind of query as the log assessments, sorted by Year instead.
			var naturalDisturbances = Query<NaturalDisturbance, AllRecordsAllFieldsWhereIdOrderedQp>
				(new[] {successionHistoryId.IdParameter()}, "NaturalDisturbance", "SuccessionHistoryId", "Year").ToList();

			return naturalDisturbances;
		}

		#endregion

		#region Calibration Shot

		/// <summary>
		/// Matches rows on CalibrationCallId with no sort column. The result is returned as Query
		/// gives it, with no ToList call, unlike the other collection loaders in this class.
		/// </summary>
		private ICollection<NonVegetatedCover> NonVegetatedCoverEntities(Guid calibrationCallId)
		{
			var nonVegetatedCovers = Query<NonVegetatedCover, AllRecordsAllFieldsWhereIdQp>
				(new[] {calibrationCallId.IdParameter()}, "NonVegetatedCover", "CalibrationCallId");

			return nonVegetatedCovers;
		}

		#endregion

	}
}
