/*
 * Loads site, plot and range survey records from a SQL Server Compact database for the shared
 * DomainRepository, with one private loader per kind of record. Each loader runs one table query
 * through the generic Query helper, usually filtered on a single parent id column, and returns the
 * rows as a collection. Loaders that take fillChildren, fillGraph and hasCycles load child rows
 * only when either of the first two flags is set, by calling the loader one level down for each
 * parent. When hasCycles is also set, they point each child back at its parent. The flags are
 * passed down unchanged, so one call can fill a whole subtree, such as range measurement to micro
 * plot to layer.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;

namespace SYDAFEN.Common.Data.Repository
{
	public partial class DomainRepository : BaseRepository, IDomainRepository
	{
        #region OcularLayer
        /// <summary>
        /// Loads the ocular layers whose CalibrationCallId column equals the given id. With either
        /// fill flag set, each layer gets its tree species through one more query, so N layers cost
        /// N+1 queries. Unlike most loaders here, the query result is returned without ToList, so
        /// its concrete type is whatever Query yields.
        /// </summary>
        private ICollection<OcularLayer> OcularLayerEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid calibrationCallId)
        {
            var ocularLayerEntities = Query<OcularLayer, AllRecordsAllFieldsWhereIdQp>(new[] { calibrationCallId.IdParameter() }, "OcularLayer", "CalibrationCallId");
            if (fillChildren || fillGraph)
                ocularLayerEntities.ForEach(layer =>
                {
                    layer.TreeSpecies = OcularLayerTreeSpeciesEntities(layer.Id);
                    // Back references are set only when hasCycles is true, so by default children
                    // do not point back at their parent. With it set,
                    // layer.TreeSpecies[i].OcularLayer returns the same layer instance.
                    if (hasCycles)
                        layer.TreeSpecies.ForEach(lts => { lts.OcularLayer = layer; });
                });

            return ocularLayerEntities;
        }

        /// <summary>
        /// Leaf loader with no fill flags; it filters OcularLayerTreeSpecies on the OcularLayerId
        /// column.
        /// </summary>
        private ICollection<OcularLayerTreeSpecies> OcularLayerTreeSpeciesEntities(Guid layerId)
        {
			var ocularLayerTreeSpeciesEntities = Query<OcularLayerTreeSpecies, AllRecordsAllFieldsWhereIdQp>(new[] { layerId.IdParameter() }, "OcularLayerTreeSpecies", "OcularLayerId");

            return ocularLayerTreeSpeciesEntities;
        }
        #endregion

        #region Photo
        /// <summary>
        /// Loads the photos for one site visit and, when filling, looks up each photo's document by
        /// its DocumentId, which costs one extra lookup per photo.
        /// </summary>
        private ICollection<Photo> PhotoEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid siteVisitId)
        {
            var photoEntities = Query<Photo, AllRecordsAllFieldsWhereIdQp>(new[] { siteVisitId.IdParameter() }, "Photo", "SiteVisitId").ToList();

            if (fillChildren || fillGraph)
                photoEntities.ForEach(photo =>
                {
                    photo.Document = DocumentEntity(photo.DocumentId);
                    // The document is the one side of this relation, so hasCycles appends the
                    // photo to the document's Photos collection rather than setting a single
                    // parent property. This requires the returned document to have a Photos
                    // collection ready to accept items.
                    if (hasCycles)
                        photo.Document.Photos.Add(photo);
                });

            return photoEntities;
        }
        #endregion

		#region Plot
		/// <summary>
		/// Reads every Plot row with no parent filter, so the result grows with the whole table.
		/// When a fill flag is set, each plot gets its trees through a separate query.
		/// </summary>
		private ICollection<Plot> PlotEntities(bool fillChildren, bool fillGraph, bool hasCycles)
        {
            var plotEntities = Query<Plot, AllRecordsAllFieldsQp>("Plot").ToList();

            if (fillChildren || fillGraph)
                plotEntities.ForEach(plot =>
                {
                    plot.Trees = TreeEntities(plot.Id);
                    if (hasCycles)
                        plot.Trees.ForEach(tree => { tree.Plot = plot; });
                });

            return plotEntities;
        }
		#endregion

        #region Plot Measurement
        /// <summary>
        /// Loads the plot measurements for one site visit. Filling is delegated to
        /// FillPlotMeasurementEntity with all three flags, so that method decides how deep to load.
        /// </summary>
        private ICollection<PlotMeasurement> PlotMeasurementEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid siteVisitId)
        {
            var plotMeasurementEntities = Query<PlotMeasurement, AllRecordsAllFieldsWhereIdQp>(new[] { siteVisitId.IdParameter() }, "PlotMeasurement", "SiteVisitId").ToList();

            if (fillChildren || fillGraph)
                plotMeasurementEntities.ForEach(plotMeasurement =>
                {
                    FillPlotMeasurementEntity(fillChildren, fillGraph, hasCycles, plotMeasurement);
                });

            return plotMeasurementEntities;
        }

        /// <summary>
        /// Finds at most one measurement by type and site visit, and adds a PlotNumber filter only
        /// when plotNumber has a value. For example, with plotNumber null only the first two
        /// columns are matched, while plotNumber 3 also requires PlotNumber = 3. SingleOrDefault
        /// gives null when no row matches.
        /// </summary>
        private PlotMeasurement PlotMeasurementEntity(PlotMeasurementType measurementType, Guid siteVisitId, int? plotNumber)
        {
            PlotMeasurement plotMeasurementEntity;
            if (plotNumber is null)
            {
                var parameters = new SqlCeParameter[]
                {
                    measurementType.Parameter("MeasurementType"),
                    siteVisitId.Parameter("SiteVisitId")
                };
                plotMeasurementEntity = Query<PlotMeasurement, SingleRecordAllFieldsWhereQp>(parameters, "PlotMeasurement", "MeasurementType = @MeasurementType AND SiteVisitId = @SiteVisitId").SingleOrDefault();
            }
            else
            {
                var parameters = new SqlCeParameter[]
                {
                    measurementType.Parameter("MeasurementType"),
                    siteVisitId.Parameter("SiteVisitId"),
                    ((int)plotNumber).Parameter("plotNumber")
                };
                plotMeasurementEntity = Query<PlotMeasurement, SingleRecordAllFieldsWhereQp>(parameters, "PlotMeasurement", "MeasurementType = @MeasurementType AND SiteVisitId = @SiteVisitId AND PlotNumber = @PlotNumber").SingleOrDefault();
            }

            return plotMeasurementEntity;
        }

        /// <summary>
        /// Runs the plain lookup first, then hands its result to FillPlotMeasurementEntity with the
        /// caller's flags. Unlike the list loader, this fill call is not guarded by fillChildren or
        /// fillGraph, so any flag handling is left to the fill method.
        /// </summary>
        private PlotMeasurement PlotMeasurementEntity(bool fillChildren, bool fillGraph, bool hasCycles, PlotMeasurementType plotMeasurementType, Guid siteVisitId, int? plotNumber)
        {
            var plotMeasurementEntity = PlotMeasurementEntity(plotMeasurementType, siteVisitId, plotNumber);
            FillPlotMeasurementEntity(fillChildren, fillGraph, hasCycles, plotMeasurementEntity);

            return plotMeasurementEntity;
        }

        /// <summary>
        /// Runs the same site visit query as PlotMeasurementEntities, but passes every measurement
        /// to FillPlotMeasurementForCommentsEntity, since there are no flags to check.
        /// </summary>
        private ICollection<PlotMeasurement> PlotMeasurementForCommentsEntities(Guid siteVisitId)
        {
            var plotMeasurementEntities = Query<PlotMeasurement, AllRecordsAllFieldsWhereIdQp>(new[] { siteVisitId.IdParameter() }, "PlotMeasurement", "SiteVisitId").ToList();

            plotMeasurementEntities.ForEach(FillPlotMeasurementForCommentsEntity);

            return plotMeasurementEntities;
        }
        #endregion

        #region PlotTreeTreatment
        /// <summary>
        /// Loads the treatments for one succession history, passing TreatmentType as the extra
        /// column argument of the ordered query provider.
        /// </summary>
        private ICollection<PlotTreeTreatment> PlotTreeTreatments(Guid successionHistoryId)
        {
            var plotTreeTreatments = Query<PlotTreeTreatment, AllRecordsAllFieldsWhereIdOrderedQp>(new[] { successionHistoryId.IdParameter() }, "PlotTreeTreatment", "SuccessionHistoryId", "TreatmentType").ToList();

            return plotTreeTreatments;
        }
        #endregion

		#region PolygonBoundary
		/// <summary>
		/// Loads the boundary rows for one site visit, with Azimuth given as the ordering column of
		/// the ordered query provider.
		/// </summary>
		private ICollection<PolygonBoundary> PolygonBoundaryEntities(Guid siteVisitId)
        {
            var polygonBoundaryEntities = Query<PolygonBoundary, AllRecordsAllFieldsWhereIdOrderedQp>(new[] { siteVisitId.IdParameter() }, "PolygonBoundary", "SiteVisitId", "Azimuth").ToList();

            return polygonBoundaryEntities;
        }
        #endregion

		#region RangeMeasurement
		/// <summary>
		/// Top of a three-level chain. Each range measurement gets its micro plots, and the flags
		/// are passed down so each micro plot in turn gets its layers within the same call.
		/// </summary>
		private ICollection<RangeMeasurement> RangeMeasurementEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid plotMeasurementId)
        {
            var rangeMeasurementEntities = Query<RangeMeasurement, AllRecordsAllFieldsWhereIdQp>(new[] { plotMeasurementId.IdParameter() }, "RangeMeasurement", "PlotMeasurementId").ToList();

            if (fillChildren || fillGraph)
                rangeMeasurementEntities.ForEach(rangeMeasurement =>
                {
                    rangeMeasurement.RangeMicroPlots = RangeMicroPlotEntities(fillChildren, fillGraph, hasCycles, rangeMeasurement.Id);
                    if (hasCycles)
                        rangeMeasurement.RangeMicroPlots.ForEach(plot => { plot.RangeMeasurement = rangeMeasurement; });
                });

            return rangeMeasurementEntities;
        }

		/// <summary>
		/// Loads the micro plots for one range measurement. Their layers come from a leaf query
		/// with no further children.
		/// </summary>
		private ICollection<RangeMicroPlot> RangeMicroPlotEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid rangeMeasurementId)
        {
            var rangeMicroPlotEntities = Query<RangeMicroPlot, AllRecordsAllFieldsWhereIdQp>(new[] { rangeMeasurementId.IdParameter() }, "RangeMicroPlot", "RangeMeasurementId").ToList();

            if (fillChildren || fillGraph)
                rangeMicroPlotEntities.ForEach(microPlot =>
                {
                    microPlot.Layers = RangeMicroPlotLayerEntities(microPlot.Id);
                    if (hasCycles)
                        microPlot.Layers.ForEach(layer => { layer.RangeMicroPlot = microPlot; });
                });

            return rangeMicroPlotEntities;
        }

		private ICollection<RangeMicroPlotLayer> RangeMicroPlotLayerEntities(Guid microPlotId)
        {
            var rangeMicroPlotLayerEntities = Query<RangeMicroPlotLayer, AllRecordsAllFieldsWhereIdQp>(new[] { microPlotId.IdParameter() }, "RangeMicroPlotLayer", "RangeMicroPlotId").ToList();

            return rangeMicroPlotLayerEntities;
        }
        #endregion

        #region ReferenceFeature
        /// <summary>
        /// idName names the foreign key column compared with id, so one loader can serve different
        /// parent kinds. ReferencePointEntities passes ReferencePointId.
        /// </summary>
        private ICollection<ReferenceFeature> ReferenceFeatureEntities(Guid id, string idName)
        {
			var referenceFeatureEntities = Query<ReferenceFeature, AllRecordsAllFieldsWhereIdQp>(new[] { id.IdParameter() }, "ReferenceFeature", idName).ToList();

            return referenceFeatureEntities;
        }
        #endregion

        #region ReferencePoint
        /// <summary>
        /// Loads the reference points for one site navigation record. When a fill flag is set, each
        /// point gets its reference features, filtered on ReferencePointId.
        /// </summary>
        private ICollection<ReferencePoint> ReferencePointEntities(bool fillChildren, bool fillGraph, bool hasCycles, System.Guid siteNavigationId)
        {
            var referencePointEntities = Query<ReferencePoint, AllRecordsAllFieldsWhereIdQp>(new[] { siteNavigationId.IdParameter() }, "ReferencePoint", "SiteNavigationId").ToList();

            if (fillChildren || fillGraph)
                referencePointEntities.ForEach(referencePoint =>
                {
                    referencePoint.ReferenceFeatures = ReferenceFeatureEntities(referencePoint.Id, "ReferencePointId");
                    if (hasCycles)
                        referencePoint.ReferenceFeatures.ForEach(referenceFeature => { referenceFeature.ReferencePoint = referencePoint; });
                });

            return referencePointEntities;
        }
        #endregion

		#region ShrubTally
		/// <summary>
		/// Leaf loader that returns the shrub tally rows of one plot measurement, with no child
		/// records.
		/// </summary>
		private ICollection<ShrubTally> ShrubTallyEntities(Guid plotMeasurementId)
        {
            var shrubTallyEntities = Query<ShrubTally, AllRecordsAllFieldsWhereIdQp>(new[] { plotMeasurementId.IdParameter() }, "ShrubTally", "PlotMeasurementId").ToList();

            return shrubTallyEntities;
        }
        #endregion

        #region SiteDiagram
        /// <summary>
        /// Works like PhotoEntities. With hasCycles, each diagram is appended to its document's
        /// SiteDiagrams collection, because a document can hold several diagrams.
        /// </summary>
        private ICollection<SiteDiagram> SiteDiagramEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid siteVisitId)
        {
            var siteDiagramEntities = Query<SiteDiagram, AllRecordsAllFieldsWhereIdQp>(new[] { siteVisitId.IdParameter() }, "SiteDiagram", "SiteVisitId").ToList();

            if (fillChildren || fillGraph)
                siteDiagramEntities.ForEach(siteDiagram =>
                {
                    siteDiagram.Document = DocumentEntity(siteDiagram.DocumentId);
                    if (hasCycles)
                        siteDiagram.Document.SiteDiagrams.Add(siteDiagram);
                });

            return siteDiagramEntities;
        }
        #endregion

	    #region SiteEcosystemDescription
        /// <summary>
        /// Loads the ecosystem descriptions of one plot measurement. When a fill flag is set, each
        /// description gets its locations, and with hasCycles each location is pointed back at that
        /// description.
        /// </summary>
        private ICollection<SiteEcosystemDescription> SiteEcosystemDescriptionEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid plotMeasurementId)
        {
            var siteEcosystemDescriptionEntities = Query<SiteEcosystemDescription, AllRecordsAllFieldsWhereIdQp>(new[] { plotMeasurementId.IdParameter() }, "SiteEcosystemDescription", "PlotMeasurementId").ToList();

            if (fillChildren || fillGraph)
                siteEcosystemDescriptionEntities.ForEach(siteEcosystemDescription =>
                {
                    siteEcosystemDescription.SiteEcosystemLocations = SiteEcosystemLocationEntities(siteEcosystemDescription.Id);
                    if (hasCycles)
                        siteEcosystemDescription.SiteEcosystemLocations.ForEach(referenceFeature => { referenceFeature.SiteEcosystemDescription = siteEcosystemDescription; });
                });

            return siteEcosystemDescriptionEntities;
        }

        /// <summary>
        /// Leaf loader that filters SiteEcosystemLocation on the SiteEcosystemDescriptionId column.
        /// </summary>
        private ICollection<SiteEcosystemLocation> SiteEcosystemLocationEntities(Guid siteEcosystemDescriptionId)
        {
            var siteEcosystemLocationEntities = Query<SiteEcosystemLocation, AllRecordsAllFieldsWhereIdQp>(new[] { siteEcosystemDescriptionId.IdParameter() }, "SiteEcosystemLocation", "SiteEcosystemDescriptionId").ToList();

            return siteEcosystemLocationEntities;
        }
        #endregion
	}
}
