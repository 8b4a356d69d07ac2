/*
 * Loads site-visit, soil, succession and related plot records into entity objects, with one query
 * per call that filters a table by a parent id column. The loaders that take fillChildren and
 * fillGraph then load each entity's children through sibling loaders. They pass fillChildren as
 * false but forward fillGraph and hasCycles, so fillChildren alone stops one level down while
 * fillGraph keeps descending. When hasCycles is set, each child gets a reference back to its
 * parent after it is loaded, so the graph can be walked both ways. SiteVisitEntities is the root
 * over all visits, and SiteVisitForCommentsEntity loads a single visit with fewer children.
 */
#region
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.Utility.Extensions;
#endregion
namespace SYDAFEN.Common.Data.Repository
{
    public partial class DomainRepository : BaseRepository, IDomainRepository
    {
        #region
        /// <summary>
        /// Loads the diagrams of one site visit; with either fill flag set it also attaches each
        /// diagram's document.
        /// </summary>
        private ICollection<SiteDiagram> SiteDiagramEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid siteVisitId)
        {
            // The parameter array carries only the id value; the table name and the filter column
            // name follow as strings. ToList materialises the rows so each entity can be changed
            // in place before it is returned.
            var siteDiagramEntities = Query<SiteDiagram, AllRecordsAllFieldsWhereIdQp>(new[]
            {
                siteVisitId.IdParameter(),
            }, "SiteDiagram", "SiteVisitId").ToList();

            // Either flag is enough to load this level. Callers here pass fillChildren as false,
            // so only fillGraph makes this block run when the method is reached from a parent
            // loader.
            if (fillChildren || fillGraph)
            {
                siteDiagramEntities.ForEach(siteDiagram =>
                {
                    siteDiagram.Document = DocumentEntity(siteDiagram.DocumentId);

                    if (hasCycles)
                    {
                        // Appends instead of replacing, so the document's SiteDiagrams list gains
                        // this diagram alongside whatever DocumentEntity already put there.
                        siteDiagram.Document.SiteDiagrams.Add(siteDiagram);
                    }
                });
            }

            return siteDiagramEntities;
        }
        #endregion
        #region
        /// <summary>
        /// Loads the ecosystem descriptions of one plot measurement and, when filling, their
        /// locations.
        /// </summary>
        private ICollection<SiteEcosystemDescription> SiteEcosystemDescriptionEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid plotMeasurementId)
        {
            var siteEcosystemDescriptionEntities = Query<SiteEcosystemDescription, AllRecordsAllFieldsWhereIdQp>(new[]
            {
                plotMeasurementId.IdParameter(),
            }, "SiteEcosystemDescription", "PlotMeasurementId").ToList();

            if (fillChildren || fillGraph)
            {
                siteEcosystemDescriptionEntities.ForEach(siteEcosystemDescription =>
                {
                    // The location loader takes only an id and loads no further children, so the
                    // chain ends here whatever fillGraph is.
                    siteEcosystemDescription.SiteEcosystemLocations = SiteEcosystemLocationEntities(siteEcosystemDescription.Id);

                    if (hasCycles)
                    {
                        // Sets each location's SiteEcosystemDescription to its parent so the pair
                        // points both ways.
                        siteEcosystemDescription.SiteEcosystemLocations.ForEach(referenceFeature => referenceFeature.SiteEcosystemDescription = siteEcosystemDescription);
                    }
                });
            }

            return siteEcosystemDescriptionEntities;
        }

        #endregion
        #region
        /// <summary>
        /// Leaf loader with no flags; it returns every SiteEcosystemLocation row whose
        /// SiteEcosystemDescriptionId matches.
        /// </summary>
        private ICollection<SiteEcosystemLocation> SiteEcosystemLocationEntities(Guid siteEcosystemDescriptionId)
        {
            return Query<SiteEcosystemLocation, AllRecordsAllFieldsWhereIdQp>(new[]
            {
                siteEcosystemDescriptionId.IdParameter(),
            }, "SiteEcosystemLocation", "SiteEcosystemDescriptionId").ToList();
        }
        #endregion
        #region
        private ICollection<SiteFeatureAssessment> SiteFeatureAssessmentEntities(Guid plotMeasurementId)
        {
            return Query<SiteFeatureAssessment, AllRecordsAllFieldsWhereIdQp>(new[]
            {
                plotMeasurementId.IdParameter(),
            }, "SiteFeatureAssessment", "PlotMeasurementId").ToList();
        }
        #endregion
        #region
        /// <summary>
        /// Loads the navigation records of one site visit, plus their plot centres, location,
        /// reference points and tie points when filling.
        /// </summary>
        private ICollection<SiteNavigation> SiteNavigationEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid siteVisitId)
        {
            var siteNavigationEntities = Query<SiteNavigation, AllRecordsAllFieldsWhereIdQp>(new[]
            {
                siteVisitId.IdParameter(),
            }, "SiteNavigation", "SiteVisitId").ToList();

            if (fillChildren || fillGraph)
            {
                siteNavigationEntities.ForEach(siteNavigation =>
                {
                    // Each child loader gets fillChildren false but keeps fillGraph, so deeper
                    // levels load only for a full graph load.
                    siteNavigation.IntegratedPlotCenters = IntegratedPlotCenterEntities(false, fillGraph, hasCycles, siteNavigation.Id);
                    siteNavigation.Location = LocationEntity(false, fillGraph, hasCycles, siteNavigation.LocationId);
                    siteNavigation.ReferencePoints = ReferencePointEntities(false, fillGraph, hasCycles, siteNavigation.Id);
                    siteNavigation.TiePoints = TiePointEntities(false, fillGraph, hasCycles, siteNavigation.Id);

                    if (hasCycles)
                    {
                        // The location is the one child that is null-checked here, because the
                        // single-entity load can come back empty; the three collections are used
                        // directly below.
                        if (siteNavigation.Location != null)
                        {
                            // Adds this navigation to the location's SiteNavigations instead of
                            // replacing that list.
                            siteNavigation.Location.SiteNavigations.Add(siteNavigation);
                        }

                        siteNavigation.IntegratedPlotCenters.ForEach(ipc => ipc.SiteNavigation = siteNavigation);
                        siteNavigation.ReferencePoints.ForEach(referencePoint => referencePoint.SiteNavigation = siteNavigation);
                        siteNavigation.TiePoints.ForEach(tiePoint => tiePoint.SiteNavigation = siteNavigation);
                    }
                });
            }

            return siteNavigationEntities;
        }
        #endregion
        #region
        /// <summary>
        /// Root loader that returns every site visit, optionally with its whole child graph.
        /// </summary>
        private ICollection<SiteVisit> SiteVisitEntities(bool fillChildren, bool fillGraph, bool hasCycles)
        {
            // AllRecordsAllFieldsQp takes no id parameter, so every SiteVisit row is read, then
            // sorted by Number. The returned list is in visit-number order, for example visits
            // numbered 3, 1, 2 come back as 1, 2, 3.
            var siteVisitEntities = Query<SiteVisit, AllRecordsAllFieldsQp>("SiteVisit").OrderBy(sv => sv.Number).ToList();

            if (fillChildren || fillGraph)
            {
                siteVisitEntities.ForEach(siteVisit =>
                {
                    siteVisit.CalibrationCalls = CalibrationCallEntities(false, fillGraph, hasCycles, siteVisit.Id);
                    // Crew responsibilities, polygon boundaries and transects use id-only loaders,
                    // so neither flag affects their depth.
                    siteVisit.CrewMemberResponsibilities = CrewMemberResponsibilityEntities(siteVisit.Id);
                    siteVisit.Photos = PhotoEntities(false, fillGraph, hasCycles, siteVisit.Id);
                    siteVisit.PlotMeasurements = PlotMeasurementEntities(false, fillGraph, hasCycles, siteVisit.Id);
                    siteVisit.PolygonBoundaries = PolygonBoundaryEntities(siteVisit.Id);
                    siteVisit.SiteDiagrams = SiteDiagramEntities(false, fillGraph, hasCycles, siteVisit.Id);
                    siteVisit.SiteNavigations = SiteNavigationEntities(false, fillGraph, hasCycles, siteVisit.Id);
                    siteVisit.Transects = TransectEntities(siteVisit.Id);
                    // Validation results are read as query models and mapped to entities through
                    // _Mapper instead of being loaded as entities directly.
                    siteVisit.ValidationResults = _Mapper.Map<ICollection<ValidationResult>>(ValidationResultQms(siteVisit.Id));

                    // Only six of the nine child collections get a SiteVisit back-reference. Crew
                    // responsibilities, transects and validation results are left without one.
                    if (hasCycles)
                    {
                        siteVisit.CalibrationCalls.ForEach(item => item.SiteVisit = siteVisit);
                        siteVisit.Photos.ForEach(item => item.SiteVisit = siteVisit);
                        siteVisit.PlotMeasurements.ForEach(item => item.SiteVisit = siteVisit);
                        siteVisit.PolygonBoundaries.ForEach(item => item.SiteVisit = siteVisit);
                        siteVisit.SiteDiagrams.ForEach(item => item.SiteVisit = siteVisit);
                        siteVisit.SiteNavigations.ForEach(item => item.SiteVisit = siteVisit);
                    }
                });
            }

            return siteVisitEntities;
        }
        #endregion
        #region
        /// <summary>
        /// Loads one visit by its id with the child set needed for comments, or returns null when
        /// no row matches.
        /// </summary>
        private SiteVisit SiteVisitForCommentsEntity(Guid siteVisitId)
        {
            // SingleOrDefault gives null for zero rows and throws when more than one row matches
            // the id.
            var siteVisitForCommentsEntity = Query<SiteVisit, SingleRecordAllFieldsWhereIdQp>(new[]
            {
                siteVisitId.IdParameter(),
            }, "SiteVisit", Utility.BaseClass.DataExtensions.IdName).SingleOrDefault();

            // Children are attached only when the visit exists, so a missing id returns null
            // without running any child query.
            if (siteVisitForCommentsEntity != null)
            {
                // fillGraph is true and hasCycles is false, so these children load to full depth
                // but get no back-references.
                siteVisitForCommentsEntity.CalibrationCalls = CalibrationCallEntities(false, true, false, siteVisitId);
                // Plot measurements use a dedicated comments loader instead of
                // PlotMeasurementEntities.
                siteVisitForCommentsEntity.PlotMeasurements = PlotMeasurementForCommentsEntities(siteVisitForCommentsEntity.Id);
                siteVisitForCommentsEntity.SiteNavigations = SiteNavigationEntities(false, true, false, siteVisitId);
                siteVisitForCommentsEntity.Transects = TransectEntities(siteVisitForCommentsEntity.Id);
            }

            return siteVisitForCommentsEntity;
        }
        #endregion
        #region
        private ICollection<SmallTreeTally> SmallTreeTallyEntities(Guid plotMeasurementId)
        {
            return Query<SmallTreeTally, AllRecordsAllFieldsWhereIdQp>(new[]
            {
                plotMeasurementId.IdParameter(),
            }, "SmallTreeTally", "PlotMeasurementId").ToList();
        }
        #endregion
        #region
        /// <summary>
        /// Loads the small woody debris measurements of one plot measurement and, when filling,
        /// their tallies.
        /// </summary>
        private ICollection<SmallWoodyDebrisMeasurement> SmallWoodyDebrisMeasurementEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid plotMeasurementId)
        {
            var smallWoodyDebrisMeasurementEntities = Query<SmallWoodyDebrisMeasurement, AllRecordsAllFieldsWhereIdQp>(new[]
            {
                plotMeasurementId.IdParameter(),
            }, "SmallWoodyDebrisMeasurement", "PlotMeasurementId").ToList();

            if (fillChildren || fillGraph)
            {
                smallWoodyDebrisMeasurementEntities.ForEach(smallWoodyDebrisMeasurement =>
                {
                    smallWoodyDebrisMeasurement.SmallWoodyDebrisTallies = SmallWoodyDebrisTallyEntities(smallWoodyDebrisMeasurement.Id);

                    if (hasCycles)
                    {
                        // Points each tally back to its measurement when cycles are wanted.
                        smallWoodyDebrisMeasurement.SmallWoodyDebrisTallies.ForEach(tally => tally.SmallWoodyDebrisMeasurement = smallWoodyDebrisMeasurement);
                    }
                });
            }

            return smallWoodyDebrisMeasurementEntities;
        }

        /// <summary>
        /// Leaf loader for tallies, filtered on SmallWoodyDebrisMeasurementId.
        /// </summary>
        private ICollection<SmallWoodyDebrisTally> SmallWoodyDebrisTallyEntities(Guid smallWoodyDebrisMeasurementId)
        {
            return Query<SmallWoodyDebrisTally, AllRecordsAllFieldsWhereIdQp>(new[]
            {
                smallWoodyDebrisMeasurementId.IdParameter(),
            }, "SmallWoodyDebrisTally", "SmallWoodyDebrisMeasurementId").ToList();
        }
        #endregion
        #region
        /// <summary>
        /// Leaf loader returning the soil descriptions of one soil feature assessment.
        /// </summary>
        private ICollection<SoilDescription> SoilDescriptionEntities(Guid soilFeatureAssessmentId)
        {
            return Query<SoilDescription, AllRecordsAllFieldsWhereIdQp>(new[]
            {
                soilFeatureAssessmentId.IdParameter(),
            }, "SoilDescription", "SoilFeatureAssessmentId").ToList();
        }
        #endregion
        #region
        /// <summary>
        /// Loads soil feature assessments for a plot measurement and, when filling, their
        /// descriptions, with back-references under hasCycles.
        /// </summary>
        private ICollection<SoilFeatureAssessment> SoilFeatureAssessmentEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid plotMeasurementId)
        {
            var soilFeatureAssessmentEntities = Query<SoilFeatureAssessment, AllRecordsAllFieldsWhereIdQp>(new[]
            {
                plotMeasurementId.IdParameter(),
            }, "SoilFeatureAssessment", "PlotMeasurementId").ToList();

            if (fillChildren || fillGraph)
            {
                soilFeatureAssessmentEntities.ForEach(soilFeatureAssessment =>
                {
                    soilFeatureAssessment.SoilDescriptions = SoilDescriptionEntities(soilFeatureAssessment.Id);

                    if (hasCycles)
                    {
                        soilFeatureAssessment.SoilDescriptions.ForEach(soilDescription => soilDescription.SoilFeatureAssessment = soilFeatureAssessment);
                    }
                });
            }

            return soilFeatureAssessmentEntities;
        }
        #endregion
        #region
        /// <summary>
        /// Returns the horizons of one soil sample. The query result is returned as it is, without
        /// a ToList call.
        /// </summary>
        private ICollection<SoilHorizon> SoilHorizonEntities(Guid soilSampleId)
        {
            return Query<SoilHorizon, AllRecordsAllFieldsWhereIdQp>(new[]
            {
                soilSampleId.IdParameter(),
            }, "SoilHorizon", "SoilSampleId");
        }
        #endregion
        #region
        /// <summary>
        /// Loads soil samples for a plot measurement and, when filling, their horizons.
        /// </summary>
        private ICollection<SoilSample> SoilSampleEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid plotMeasurementId)
        {
            // The ordered provider takes an extra column argument, so the rows come back ordered
            // by Number from the query itself and no OrderBy is needed afterwards.
            var soilSampleEntities = Query<SoilSample, AllRecordsAllFieldsWhereIdOrderedQp>(new[]
            {
                plotMeasurementId.IdParameter(),
            }, "SoilSample", "PlotMeasurementId", "Number");

            if (fillChildren || fillGraph)
            {
                soilSampleEntities.ForEach(soilSample =>
                {
                    soilSample.Horizons = SoilHorizonEntities(soilSample.Id);

                    if (hasCycles)
                    {
                        // Sets each horizon's SoilSample to its parent sample.
                        soilSample.Horizons.ForEach(horizon => horizon.SoilSample = soilSample);
                    }
                });
            }

            return soilSampleEntities;
        }
        #endregion
        #region
        /// <summary>
        /// Leaf loader returning every stump tally row for one plot measurement.
        /// </summary>
        private ICollection<StumpTally> StumpTallyEntities(Guid plotMeasurementId)
        {
            return Query<StumpTally, AllRecordsAllFieldsWhereIdQp>(new[]
            {
                plotMeasurementId.IdParameter(),
            }, "StumpTally", "PlotMeasurementId").ToList();
        }
        #endregion
        #region
        /// <summary>
        /// Loads succession history for a plot measurement. When filling, it attaches treatments,
        /// tree cover origins and natural disturbances.
        /// </summary>
        private ICollection<SuccessionHistory> SuccessionHistoryEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid plotMeasurementId)
        {
            // Uses the single-record provider, unlike the all-records provider in most other
            // loaders here, still filtered on PlotMeasurementId.
            var successionHistoryEntities = Query<SuccessionHistory, SingleRecordAllFieldsWhereIdQp>(new[]
            {
                plotMeasurementId.IdParameter(),
            }, "SuccessionHistory", "PlotMeasurementId");

            if (fillChildren || fillGraph)
            {
                // The three child loaders take only the history id, and no back-references are
                // set, so hasCycles changes nothing in this method.
                successionHistoryEntities.ForEach(successionHistory =>
                {
                    successionHistory.PlotTreeTreatments = PlotTreeTreatments(successionHistory.Id);
                    successionHistory.TreeCoverOrigins = TreeCoverOrigins(successionHistory.Id);
                    successionHistory.NaturalDisturbances = NaturalDisturbanceEntities(successionHistory.Id);
                });
            }

            return successionHistoryEntities;
        }
        #endregion
        #region
        /// <summary>
        /// Leaf loader returning the disturbances of one succession interpretation, filtered on
        /// SuccessionInterpretationId.
        /// </summary>
        private ICollection<SuccessionInterpretationDisturbance> SuccessionInterpretationDisturbanceEntities(Guid successionInterpretationId)
        {
            return Query<SuccessionInterpretationDisturbance, AllRecordsAllFieldsWhereIdQp>(new[]
            {
                successionInterpretationId.IdParameter(),
            }, "SuccessionInterpretationDisturbance", "SuccessionInterpretationId").ToList();
        }
        #endregion
    }
}
