/*
 * Reads tree, vegetation, succession, navigation, track-log and validation rows through the shared
 * generic Query helper, passing a table name plus filter or ordering column names, and turns the
 * rows into entity lists or mapped domain objects. Readers that take fillChildren, fillGraph and
 * hasCycles first load the parent rows, then run one further query per parent for each child
 * collection, keyed by the parent's Id. When hasCycles is set they also write the parent back onto
 * each child, so the loaded graph can be walked in both directions. Public members pass the
 * results through _Mapper to produce domain types.
 */
#region Using Directives

using SYDAFEN.Common.Data.CRUD.Read.Model.Site;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.ORM.Extension;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;

#endregion // Using Directives

namespace SYDAFEN.Common.Data.Repository
{
  public partial class DomainRepository : BaseRepository, IDomainRepository
  {
    #region Public Properties

    public IIdSelfTrackingCollection<AccessNote> AccessNotes
    {
      get
      {
        // Each get runs this query and the mapping again, so every access returns a new collection
        // and edits made to an earlier one are not carried over.
        var accessNoteQms = Query<AccessNoteQm, AllRecordsAllFieldsOrderedQp>("AccessNote", "SequenceNumber");

        IIdSelfTrackingCollection<AccessNote> accessNoteCollection = _Mapper.Map<ISelfTrackingCollection<AccessNote>>(accessNoteQms).ToIdSelfTrackingCollection(false);

        return accessNoteCollection;
      }
    }

    #endregion // Public Properties

    #region Public Methods

    public Domain.Data.CalibrationCall CalibrationCall(Guid calibrationCallId)
    {
      var sqlParameters = new[] { calibrationCallId.IdParameter() };

      // Single throws InvalidOperationException when no row, or more than one row, matches the id,
      // so an unknown calibrationCallId fails here rather than returning null.
      Entity.CalibrationCall calibrationCall = Query<Entity.CalibrationCall, SingleRecordAllFieldsWhereIdQp>(sqlParameters, "CalibrationCall", DataExtensions.IdName).Single();

      Domain.Data.CalibrationCall calibrationCallVm = _Mapper.Map<Domain.Data.CalibrationCall>(calibrationCall);

      return calibrationCallVm;
    }

    #endregion // Public Methods

    #region Private Methods

    private ICollection<Entity.SuccessionInterpretation> SuccessionInterpretationEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid plotMeasurementId)
    {
      var sqlParameters = new[] { plotMeasurementId.IdParameter() };

      // The list is materialized here so that ForEach can run over it and child collections can be
      // assigned to the loaded objects.
      var successionInterpretations = Query<Entity.SuccessionInterpretation, AllRecordsAllFieldsWhereIdQp>(sqlParameters, "SuccessionInterpretation", "PlotMeasurementId").ToList();

      // Either flag loads the children; without both, the interpretations come back with
      // Disturbances and TreeSpecies left as the query produced them.
      if (fillChildren || fillGraph)
      {
        successionInterpretations.ForEach(successionInterpretation =>
          {
            // This issues two extra queries per interpretation, so five interpretations cost
            // eleven queries in all.
            successionInterpretation.Disturbances = SuccessionInterpretationDisturbanceEntities(successionInterpretation.Id);
            successionInterpretation.TreeSpecies = SuccessionInterpretationTreeSpeciesEntities(successionInterpretation.Id);

            if (hasCycles)
            {
              // Back-references are set only after both child lists are assigned, because they
              // point at the parent that now owns them.
              successionInterpretation.Disturbances.ForEach(disturbance => disturbance.SuccessionInterpretation = successionInterpretation);
              successionInterpretation.TreeSpecies.ForEach(treeSpecies => treeSpecies.SuccessionInterpretation = successionInterpretation);
            }
          }
        );
      }

      return successionInterpretations;
    }

    private ICollection<SuccessionInterpretationTreeSpecies> SuccessionInterpretationTreeSpeciesEntities(Guid successionInterpretationId)
    {
      var sqlParameters = new[] { successionInterpretationId.IdParameter() };

      var successionInterpretationTreeSpecieses = Query<SuccessionInterpretationTreeSpecies, AllRecordsAllFieldsWhereIdQp>(sqlParameters, "SuccessionInterpretationTreeSpecies", "SuccessionInterpretationId").ToList();

      return successionInterpretationTreeSpecieses;
    }

    private ICollection<SurfaceSubstrate> SurfaceSubstrateEntities(Guid plotMeasurementId)
    {
      var sqlParameters = new[] { plotMeasurementId.IdParameter() };

      var surfaceSubstrates = Query<SurfaceSubstrate, AllRecordsAllFieldsWhereIdQp>(sqlParameters, "SurfaceSubstrate", "PlotMeasurementId").ToList();

      return surfaceSubstrates;
    }

    private ICollection<TiePoint> TiePointEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid siteNavigationId)
    {
      var sqlParameters = new[] { siteNavigationId.IdParameter() };

      var tiePoints = Query<TiePoint, AllRecordsAllFieldsWhereIdQp>(sqlParameters, "TiePoint", "SiteNavigationId").ToList();

      if (fillChildren || fillGraph)
      {
        tiePoints.ForEach(tiePoint =>
          {
            // fillChildren is passed as false while fillGraph is passed through, so a request for
            // children alone loads the location without its own children, and only a graph request
            // keeps descending.
            tiePoint.Location = LocationEntity(false, fillGraph, hasCycles, tiePoint.LocationId);
            // The foreign-key column is named explicitly because ReferenceFeatureEntities is given
            // the column to filter on rather than fixing one.
            tiePoint.ReferenceFeatures = ReferenceFeatureEntities(tiePoint.Id, "TiePointId");

            if (hasCycles)
            {
              // The location may come back null, and it only gets this tie point added to its
              // TiePoints when one was loaded; the reference-feature back-links are set either
              // way.
              if ((BaseData)tiePoint.Location != null)
              {
                tiePoint.Location.TiePoints.Add(tiePoint);
              }
              tiePoint.ReferenceFeatures.ForEach(referenceFeature => referenceFeature.TiePoint = tiePoint);
            }
          }
        );
      }

      return tiePoints;
    }

    private ICollection<TrackLog> TrackLogEntities(bool fillChildren, bool fillGraph, bool hasCycles)
    {
      // No filter is applied, so every track log in the table is read, and with children requested
      // each one triggers its own GPS file lookup.
      var trackLogs = Query<TrackLog, AllRecordsAllFieldsQp>("TrackLog").ToList();

      if (fillChildren || fillGraph)
      {
        trackLogs.ForEach(trackLog =>
          {
            trackLog.GpsFile = GpsFileEntity(false, fillGraph, hasCycles, trackLog.GpsFileId);

            // The GPS file is linked back to the track log only when both hasCycles is set and a
            // file was found for GpsFileId.
            if (hasCycles && (BaseData)trackLog.GpsFile != null)
            {
              trackLog.GpsFile.TrackLogs.Add(trackLog);
            }
          }
        );
      }

      return trackLogs;
    }

    private ICollection<Entity.Transect> TransectEntities(Guid siteVisitId)
    {
      var sqlParameters = new[] { siteVisitId.IdParameter() };

      // Ordering by TransectType happens in memory after the query returns, unlike the other
      // readers here, which pass their ordering column to Query.
      var transects = Query<Entity.Transect, AllRecordsAllFieldsWhereIdQp>(sqlParameters, "Transect", "SiteVisitId").OrderBy(transect => transect.TransectType).ToList();

      return transects;
    }

    private ICollection<TreeCoverOrigin> TreeCoverOrigins(Guid successionHistoryId)
    {
      var sqlParameters = new[] { successionHistoryId.IdParameter() };

      var treeCoverOrigins = Query<TreeCoverOrigin, AllRecordsAllFieldsWhereIdQp>(sqlParameters, "TreeCoverOrigin", "SuccessionHistoryId").ToList();

      return treeCoverOrigins;
    }

    private ICollection<Entity.TreeDamage> TreeDamageEntities()
    {
      // The ordering string lists two columns, so damages come grouped by TreeMeasurementId and
      // then in SequenceNumber order within each measurement.
      var treeDamages = Query<Entity.TreeDamage, AllRecordsAllFieldsOrderedQp>("TreeDamage", "TreeMeasurementId, SequenceNumber").ToList();

      return treeDamages;
    }

    private ICollection<Entity.TreeDamage> TreeDamageEntities(Guid treeMeasurementId)
    {
      var sqlParameters = new[] { treeMeasurementId.IdParameter() };

      // Filters to one measurement and orders by SequenceNumber, matching the order of the
      // unfiltered overload above within a single measurement.
      var treeDamages = Query<Entity.TreeDamage, AllRecordsAllFieldsWhereIdOrderedQp>(sqlParameters, "TreeDamage", "TreeMeasurementId", "SequenceNumber").ToList();

      return treeDamages;
    }

    private ICollection<Tree> TreeEntities(Guid plotId)
    {
      var sqlParameters = new[] { plotId.IdParameter() };

      // Trees are returned in Number order for the given plot.
      var trees = Query<Tree, AllRecordsAllFieldsWhereIdOrderedQp>(sqlParameters, "Tree", "PlotId", "Number").ToList();

      return trees;
    }

    private ICollection<Entity.TreeLossIndicator> TreeLossIndicatorEntities(Guid treeMeasurementId)
    {
      var sqlParameters = new[] { treeMeasurementId.IdParameter() };

      // Indicators are returned in LocationFrom order for the given measurement.
      var treeLossIndicators = Query<Entity.TreeLossIndicator, AllRecordsAllFieldsWhereIdOrderedQp>(sqlParameters, "TreeLossIndicator", "TreeMeasurementId", "LocationFrom").ToList();

      return treeLossIndicators;
    }

    private ICollection<Entity.TreeMeasurement> TreeMeasurementEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid plotMeasurementId)
    {
      var sqlParameters = new[] { plotMeasurementId.IdParameter() };

      var treeMeasurements = Query<Entity.TreeMeasurement, AllRecordsAllFieldsWhereIdQp>(sqlParameters, "TreeMeasurement", "PlotMeasurementId").ToList();

      if (fillChildren || fillGraph)
      {
        treeMeasurements.ForEach(treeMeasurement =>
          {
            // Three child queries run per measurement, one each for log assessments, damages and
            // loss indicators.
            treeMeasurement.LogAssessments = LogAssessmentEntities(treeMeasurement.Id);
            treeMeasurement.TreeDamages = TreeDamageEntities(treeMeasurement.Id);
            treeMeasurement.TreeLossIndicators = TreeLossIndicatorEntities(treeMeasurement.Id);

            if (hasCycles)
            {
              // Every child in each of the three lists is pointed back at its measurement, so a
              // child reached on its own can get to its parent.
              treeMeasurement.LogAssessments.ForEach(item => item.TreeMeasurement = treeMeasurement);
              treeMeasurement.TreeDamages.ForEach(item => item.TreeMeasurement = treeMeasurement);
              treeMeasurement.TreeLossIndicators.ForEach(item => item.TreeMeasurement = treeMeasurement);
            }
          }
        );
      }

      return treeMeasurements;
    }

    private ICollection<CRUD.Read.Model.Validation.ValidationResultQm> ValidationResultQms(Guid siteVisitId)
    {
      var sqlParameters = new[] { siteVisitId.IdParameter() };

      // Query models are read, not entities, so ValidationResults maps them itself.
      var validationResultQms = Query<CRUD.Read.Model.Validation.ValidationResultQm, CRUD.Read.Provider.Validation.ValidationResultQp>(sqlParameters, "ValidationResult", "SiteVisitId").ToList();

      return validationResultQms;
    }

    public IEnumerable<ValidationResult> ValidationResults(Guid siteVisitId, bool filterQaScoreRecord)
    {
      var validationResultQms = ValidationResultQms(siteVisitId);

      ICollection<ValidationResult> validationResults = _Mapper.Map<ICollection<ValidationResult>>(validationResultQms);
      // Tracking is reset on every mapped result before any filtering, so excluded and included
      // items are treated alike.
      validationResults.ForEach(vm => vm.ResetTracking());

      // The match is a case-insensitive substring test: an id such as "QA0001" lowers to "qa0001",
      // contains "qa000" and is dropped. The filtered branch returns a deferred Where sequence
      // that is re-evaluated on each enumeration, while the unfiltered branch returns the mapped
      // collection itself.
      return !filterQaScoreRecord ? validationResults : validationResults.Where(vr => !vr.ValidationId.ToLower().Contains("qa000"));
    }

    private ICollection<Entity.VegetativeLayerCoverage> VegetativeLayerCoverageEntities(Guid vegetativePlotItemId)
    {
      var sqlParameters = new[] { vegetativePlotItemId.IdParameter() };

      // Coverages are filtered by VegetativePlotItemId and are not ordered.
      var vegetativeLayerCoverages = Query<Entity.VegetativeLayerCoverage, AllRecordsAllFieldsWhereIdQp>(sqlParameters, "VegetativeLayerCoverage", "VegetativePlotItemId").ToList();

      return vegetativeLayerCoverages;
    }

    private ICollection<Entity.VegetativeLayerSummary> VegetativeLayerSummaryEntities(Guid plotMeasurementId)
    {
      var sqlParameters = new[] { plotMeasurementId.IdParameter() };

      var vegetativeLayerSummaries = Query<Entity.VegetativeLayerSummary, AllRecordsAllFieldsWhereIdQp>(sqlParameters, "VegetativeLayerSummary", "PlotMeasurementId").ToList();

      return vegetativeLayerSummaries;
    }

    private ICollection<Entity.VegetativePlotItem> VegetativePlotItemEntities(bool fillChildren, bool fillGraph, bool hasCycles, Guid plotMeasurementId)
    {
      var sqlParameters = new[] { plotMeasurementId.IdParameter() };

      // Plot items are filtered by PlotMeasurementId and returned in SequenceNumber order.
      var vegetativePlotItems = Query<Entity.VegetativePlotItem, AllRecordsAllFieldsWhereIdOrderedQp>(sqlParameters, "VegetativePlotItem", "PlotMeasurementId", "SequenceNumber").ToList();

      if (fillChildren || fillGraph)
      {
        vegetativePlotItems.ForEach(vegetativePlotItem =>
          {
            // One coverage query runs per plot item, and the back-link below is set only when
            // hasCycles is true.
            vegetativePlotItem.VegetativeLayerCoverages = VegetativeLayerCoverageEntities(vegetativePlotItem.Id);

            if (hasCycles)
            {
              vegetativePlotItem.VegetativeLayerCoverages.ForEach(item => item.VegetativePlotItem = vegetativePlotItem);
            }
          }
        );
      }

      return vegetativePlotItems;
    }

    #endregion // Private Methods
  }
}
