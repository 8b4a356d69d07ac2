/*
 * Builds domain entities from a SQL Server Compact store for the DomainRepository partial class,
 * turning flat per-table queries into linked object graphs. Most methods read one table's rows
 * filtered by a parent id, then, when fillChildren or fillGraph is set, load each row's children
 * with further calls in this group. Either flag fills a row's direct children; in calls that pass
 * false for fillChildren but forward fillGraph, only fillGraph makes the next level fill its own
 * children. hasCycles links each loaded child back to its parent so the graph can be walked both
 * ways. FillPlotMeasurementForCommentsEntity instead picks which child collection to load from the
 * measurement's type.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;

namespace SYDAFEN.Common.Data.Repository
{
    public partial class DomainRepository : BaseRepository, IDomainRepository
    {
        /// <summary>
        /// Loads only the one child collection that belongs to the measurement's type, leaving
        /// every other collection on the entity as it was.
        /// </summary>
        private void FillPlotMeasurementForCommentsEntity(PlotMeasurement plotMeasurement)
        {
            // A null measurement is ignored, so callers can pass the result of a lookup that found
            // nothing.
            if (plotMeasurement != null)
            {
                // Any measurement type without a case here, such as a value added to the enum
                // later, gets no children at all.
                switch (plotMeasurement.MeasurementType)
                {
                    // All four auxiliary directions and TM share tree measurements as their child
                    // data.
                    case PlotMeasurementType.AuxE:
                    case PlotMeasurementType.AuxN:
                    case PlotMeasurementType.AuxS:
                    case PlotMeasurementType.AuxW:
                    case PlotMeasurementType.TM:
                        // The flags are all false, so only the tree measurement rows are read and
                        // none of their own children or back-references are filled.
                        plotMeasurement.TreeMeasurements = TreeMeasurementEntities(false, false, false, plotMeasurement.Id);
                        break;
                    case PlotMeasurementType.CWD:
                        plotMeasurement.CoarseWoodyDebrisPieces = CoarseWoodyDebrisPieceEntities(plotMeasurement.Id);
                        break;
                    case PlotMeasurementType.ECO:
                        // Passing fillGraph true and hasCycles false loads the descriptions with
                        // their full subtree but sets no links back to parents. Several cases
                        // below use the same combination.
                        plotMeasurement.SiteEcosystemDescriptions = SiteEcosystemDescriptionEntities(false, true, false, plotMeasurement.Id);
                        break;
                    // HAM and TAS each need two collections, so both the layer summaries and the
                    // plot items are loaded for either type.
                    case PlotMeasurementType.HAM:
                    case PlotMeasurementType.TAS:
                        plotMeasurement.VegetativeLayerSummaries = VegetativeLayerSummaryEntities(plotMeasurement.Id);
                        plotMeasurement.VegetativePlotItems = VegetativePlotItemEntities(false, true, false, plotMeasurement.Id);
                        break;
                    case PlotMeasurementType.RS:
                        plotMeasurement.RangeMeasurements = RangeMeasurementEntities(false, true, false, plotMeasurement.Id);
                        break;
                    case PlotMeasurementType.SH:
                        plotMeasurement.SuccessionHistories = SuccessionHistoryEntities(false, true, false, plotMeasurement.Id);
                        break;
                    case PlotMeasurementType.SD:
                        plotMeasurement.SoilFeatureAssessments = SoilFeatureAssessmentEntities(false, true, false, plotMeasurement.Id);
                        break;
                    case PlotMeasurementType.SFA:
                        plotMeasurement.SiteFeatureAssessments = SiteFeatureAssessmentEntities(plotMeasurement.Id);
                        break;
                    case PlotMeasurementType.SI:
                        plotMeasurement.SuccessionInterpretations = SuccessionInterpretationEntities(false, true, false, plotMeasurement.Id);
                        break;
                    case PlotMeasurementType.SLTT:
                        plotMeasurement.SmallTreeTallies = SmallTreeTallyEntities(plotMeasurement.Id);
                        break;
                    case PlotMeasurementType.STUMPT:
                        plotMeasurement.StumpTallies = StumpTallyEntities(plotMeasurement.Id);
                        break;
                    case PlotMeasurementType.SWD:
                        plotMeasurement.SmallWoodyDebrisMeasurements = SmallWoodyDebrisMeasurementEntities(false, true, false, plotMeasurement.Id);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns null when Entity finds no row for the id, and child loading is skipped in that
        /// case.
        /// </summary>
        private GpsFile GpsFileEntity(bool fillChildren, bool fillGraph, bool hasCycles, Guid? id)
        {
            GpsFile result = Entity<GpsFile>("GpsFile", id);
            if ((result != null) && (fillChildren || fillGraph))
            {
                // Both flags lead to the same single child here, since GpsFileEntity has no
                // further level of its own.
                result.Document = DocumentEntity(result.DocumentId);

                if (hasCycles && (result.Document != null))
                {
                    // Adds this file to the parent document's GpsFiles collection so the document
                    // can reach it again. This is skipped when no document row exists.
                    result.Document.GpsFiles.Add(result);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads every plot center for one site navigation and, when asked, attaches each center's
        /// Location.
        /// </summary>
        private ICollection<IntegratedPlotCenter> IntegratedPlotCenterEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid siteNavigationId)
        {
            List<IntegratedPlotCenter> result = Query<IntegratedPlotCenter, AllRecordsAllFieldsWhereIdQp>(new[] { siteNavigationId.IdParameter() }, "IntegratedPlotCenter", "SiteNavigationId").ToList();
            if (fillChildren || fillGraph)
            {
                result.ForEach(ipc =>
                {
                    // fillChildren is not forwarded, so with fillChildren true and fillGraph false
                    // each Location is loaded bare. With fillGraph true the Location also gets its
                    // GpsFile, and that file gets its Document, two levels further down.
                    ipc.Location = LocationEntity(false, fillGraph, hasCycles, ipc.LocationId);

                    if (hasCycles && (ipc.Location != null))
                    {
                        ipc.Location.IntegratedPlotCenters.Add(ipc);
                    }
                });
            }

            return result;
        }

        /// <summary>
        /// Returns null when no Location row matches the id. Otherwise it may attach the GPS file
        /// and, through fillGraph, that file's document.
        /// </summary>
        private Location LocationEntity(bool fillChildren, bool fillGraph, bool hasCycles, Guid? id)
        {
            Location result = Entity<Location>("Location", id);
            if ((result != null) && (fillChildren || fillGraph))
            {
                // GpsFileId may be null, in which case GpsFileEntity is asked for a null id and
                // the location is left without a file.
                result.GpsFile = GpsFileEntity(false, fillGraph, hasCycles, result.GpsFileId);

                if (hasCycles && (result.GpsFile != null) && (result.GpsFile != null))
                {
                    result.GpsFile.Locations.Add(result);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the log assessments of one tree measurement sorted by LogNumber, the last
        /// argument to the ordered query type.
        /// </summary>
        private ICollection<LogAssessment> LogAssessmentEntities(Guid treeMeasurementId)
        {
            return Query<LogAssessment, AllRecordsAllFieldsWhereIdOrderedQp>(new[] { treeMeasurementId.IdParameter() }, "LogAssessment", "TreeMeasurementId", "LogNumber").ToList();
        }

        private ICollection<NaturalDisturbance> NaturalDisturbanceEntities(Guid successionHistoryId)
        {
            // Disturbances come back sorted by Year.
            return Query<NaturalDisturbance, AllRecordsAllFieldsWhereIdOrderedQp>(new[] { successionHistoryId.IdParameter() }, "NaturalDisturbance", "SuccessionHistoryId", "Year").ToList();
        }

        private ICollection<NonVegetatedCover> NonVegetatedCoverEntities(Guid calibrationCallId)
        {
            // No ToList is needed here, because Query's result is assignable to IList<T>, as the
            // assignment in OcularLayerEntities shows.
            return Query<NonVegetatedCover, AllRecordsAllFieldsWhereIdQp>(new[] { calibrationCallId.IdParameter() }, "NonVegetatedCover", "CalibrationCallId");
        }

        private ICollection<OcularLayer> OcularLayerEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid calibrationCallId)
        {
            IList<OcularLayer> result = Query<OcularLayer, AllRecordsAllFieldsWhereIdQp>(new[] { calibrationCallId.IdParameter() }, "OcularLayer", "CalibrationCallId");
            if (fillChildren || fillGraph)
            {
                result.ForEach(layer =>
                {
                    // Every layer gets its tree species list when either flag is set. The list is
                    // a single level, so fillGraph changes nothing further down.
                    layer.TreeSpecies = OcularLayerTreeSpeciesEntities(layer.Id);

                    if (hasCycles)
                    {
                        // Sets the back-reference on each species so it can reach the layer that
                        // owns it.
                        layer.TreeSpecies.ForEach(lts => lts.OcularLayer = layer);
                    }
                });
            }
            return result;
        }

        private ICollection<OcularLayerTreeSpecies> OcularLayerTreeSpeciesEntities(Guid layerId)
        {
            return Query<OcularLayerTreeSpecies, AllRecordsAllFieldsWhereIdQp>(new[] { layerId.IdParameter() }, "OcularLayerTreeSpecies", "OcularLayerId");
        }

        private ICollection<Photo> PhotoEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid siteVisitId)
        {
            // Reads every photo for a site visit and, when asked, attaches each photo's document.
            List<Photo> result = Query<Photo, AllRecordsAllFieldsWhereIdQp>(new[] { siteVisitId.IdParameter() }, "Photo", "SiteVisitId").ToList();

            if (fillChildren || fillGraph)
            {
                result.ForEach(photo =>
                {
                    photo.Document = DocumentEntity(photo.DocumentId);

                    if (hasCycles)
                    {
                        // Registers the photo in its document's Photos collection, which makes the
                        // graph cyclic.
                        photo.Document.Photos.Add(photo);
                    }
                });
            }

            return result;
        }

        private ICollection<Plot> PlotEntities(bool fillChildren, bool fillGraph, bool hasCycles)
        {
            // Uses the unfiltered query type, so every Plot row in the table is read, with no
            // parent id involved.
            List<Plot> result = Query<Plot, AllRecordsAllFieldsQp>("Plot").ToList();
            if (fillChildren || fillGraph)
            {
                result.ForEach(plot =>
                {
                    // Either flag loads each plot's trees. TreeEntities takes no flags, so no
                    // deeper level is filled from here.
                    plot.Trees = TreeEntities(plot.Id);

                    if (hasCycles)
                    {
                        plot.Trees.ForEach(tree => tree.Plot = plot);
                    }
                });
            }
            return result;
        }

        private ICollection<PlotMeasurement> PlotMeasurementEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid siteVisitId)
        {
            List<PlotMeasurement> result = Query<PlotMeasurement, AllRecordsAllFieldsWhereIdQp>(new[] { siteVisitId.IdParameter() }, "PlotMeasurement", "SiteVisitId").ToList();
            if (fillChildren || fillGraph)
            {
                result.ForEach(plotMeasurement =>
                {
                    // The flags are forwarded unchanged, so how deep each measurement is filled is
                    // decided inside FillPlotMeasurementEntity.
                    FillPlotMeasurementEntity(fillChildren, fillGraph, hasCycles, plotMeasurement);
                });
            }

            return result;
        }

        /// <summary>
        /// Finds one measurement of a given type for a site visit, narrowed by plot number when one
        /// is given. SingleOrDefault returns null when nothing matches and throws when more than
        /// one row matches.
        /// </summary>
        private PlotMeasurement PlotMeasurementEntity(PlotMeasurementType measurementType, Guid siteVisitId, int? plotNumber)
        {
            // Without a plot number the filter uses only the type and the site visit. This suits
            // types that have a single measurement per visit.
            if (plotNumber == null)
            {
                return Query<PlotMeasurement, SingleRecordAllFieldsWhereQp>(new[] { measurementType.Parameter("MeasurementType"),
                                                                                    siteVisitId.Parameter("SiteVisitId") },
                                                                            "PlotMeasurement",
                                                                            "MeasurementType = @MeasurementType AND SiteVisitId = @SiteVisitId").SingleOrDefault();
            }

            // With a plot number a third condition is added. For example, type TM, a given visit
            // and plot 2 selects only that plot's tree measurement row.
            return Query<PlotMeasurement, SingleRecordAllFieldsWhereQp>(new SqlCeParameter[] { measurementType.Parameter("MeasurementType"),
                                                                                               siteVisitId.Parameter("SiteVisitId"),
                                                                                               plotNumber.Value.Parameter("plotNumber")  },
                                                                        "PlotMeasurement",
                                                                        "MeasurementType = @MeasurementType AND SiteVisitId = @SiteVisitId AND PlotNumber = @PlotNumber").SingleOrDefault();
        }

        private PlotMeasurement PlotMeasurementEntity(bool fillChildren, bool fillGraph, bool hasCycles, PlotMeasurementType plotMeasurementType, Guid siteVisitId, int? plotNumber)
        {
            // The lookup may return null. The filling call then receives that null, so handling it
            // is left to FillPlotMeasurementEntity.
            PlotMeasurement result = PlotMeasurementEntity(plotMeasurementType, siteVisitId, plotNumber);
            FillPlotMeasurementEntity(fillChildren, fillGraph, hasCycles, result);
            return result;
        }

        private ICollection<PlotMeasurement> PlotMeasurementForCommentsEntities(Guid siteVisitId)
        {
            List<PlotMeasurement> result = Query<PlotMeasurement, AllRecordsAllFieldsWhereIdQp>(new[] { siteVisitId.IdParameter() }, "PlotMeasurement", "SiteVisitId").ToList();
            // Each measurement gets only the collection its type selects, unlike
            // PlotMeasurementEntities, whose depth is set by the caller's flags.
            result.ForEach(FillPlotMeasurementForCommentsEntity);

            return result;
        }

        private ICollection<PlotTreeTreatment> PlotTreeTreatments(Guid successionHistoryId)
        {
            // Treatments come back sorted by TreatmentType.
            return Query<PlotTreeTreatment, AllRecordsAllFieldsWhereIdOrderedQp>(new[] { successionHistoryId.IdParameter() }, "PlotTreeTreatment", "SuccessionHistoryId", "TreatmentType").ToList();
        }

        private ICollection<PolygonBoundary> PolygonBoundaryEntities(Guid siteVisitId)
        {
            // Boundaries come back sorted by Azimuth.
            return Query<PolygonBoundary, AllRecordsAllFieldsWhereIdOrderedQp>(new[] { siteVisitId.IdParameter() }, "PolygonBoundary", "SiteVisitId", "Azimuth").ToList();
        }

        private ICollection<RangeMeasurement> RangeMeasurementEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid plotMeasurementId)
        {
            List<RangeMeasurement> result = Query<RangeMeasurement, AllRecordsAllFieldsWhereIdQp>(new[] { plotMeasurementId.IdParameter() }, "RangeMeasurement", "PlotMeasurementId").ToList();
            if (fillChildren || fillGraph)
            {
                result.ForEach(rangeMeasurement =>
                {
                    // All three flags are forwarded, so fillChildren alone still fills the micro
                    // plots' layers one level further down.
                    rangeMeasurement.RangeMicroPlots = RangeMicroPlotEntities(fillChildren, fillGraph, hasCycles, rangeMeasurement.Id);

                    if (hasCycles)
                    {
                        // Sets the back-reference from each micro plot to its range measurement.
                        rangeMeasurement.RangeMicroPlots.ForEach(plot => plot.RangeMeasurement = rangeMeasurement);
                    }
                });
            }

            return result;
        }

        private ICollection<RangeMicroPlot> RangeMicroPlotEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid rangeMeasurementId)
        {
            List<RangeMicroPlot> result = Query<RangeMicroPlot, AllRecordsAllFieldsWhereIdQp>(new[] { rangeMeasurementId.IdParameter() }, "RangeMicroPlot", "RangeMeasurementId").ToList();
            if (fillChildren || fillGraph)
            {
                result.ForEach(microPlot =>
                {
                    // Either flag loads each micro plot's layers. The layer query takes no flags,
                    // so the graph ends here.
                    microPlot.Layers = RangeMicroPlotLayerEntities(microPlot.Id);

                    if (hasCycles)
                    {
                        microPlot.Layers.ForEach(layer => layer.RangeMicroPlot = microPlot);
                    }
                });
            }

            return result;
        }

        private ICollection<RangeMicroPlotLayer> RangeMicroPlotLayerEntities(Guid microPlotId)
        {
            return Query<RangeMicroPlotLayer, AllRecordsAllFieldsWhereIdQp>(new[] { microPlotId.IdParameter() }, "RangeMicroPlotLayer", "RangeMicroPlotId").ToList();
        }

        /// <summary>
        /// The caller names the foreign-key column through idName, so one method can read reference
        /// features for different kinds of parent.
        /// </summary>
        private ICollection<ReferenceFeature> ReferenceFeatureEntities(Guid id, string idName)
        {
            return Query<ReferenceFeature, AllRecordsAllFieldsWhereIdQp>(new[] { id.IdParameter() }, "ReferenceFeature", idName).ToList();
        }

        private ICollection<ReferencePoint> ReferencePointEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid siteNavigationId)
        {
            List<ReferencePoint> result = Query<ReferencePoint, AllRecordsAllFieldsWhereIdQp>(new[] { siteNavigationId.IdParameter() }, "ReferencePoint", "SiteNavigationId").ToList();
            if (fillChildren || fillGraph)
            {
                result.ForEach(referencePoint =>
                {
                    // Reads the features that belong to this reference point by passing
                    // ReferencePointId as the filter column.
                    referencePoint.ReferenceFeatures = ReferenceFeatureEntities(referencePoint.Id, "ReferencePointId");

                    if (hasCycles)
                    {
                        referencePoint.ReferenceFeatures.ForEach((referenceFeature) => referenceFeature.ReferencePoint = referencePoint);
                    }
                });
            }

            return result;
        }

        private ICollection<ShrubTally> ShrubTallyEntities(Guid plotMeasurementId)
        {
            // Returns the shrub tallies of one plot measurement with no child loading.
            return Query<ShrubTally, AllRecordsAllFieldsWhereIdQp>(new[] { plotMeasurementId.IdParameter() }, "ShrubTally", "PlotMeasurementId").ToList();
        }
    }
}
