/*
 * Converts plot measurement records between the domain model and the persistence entity. Both
 * converters run the CommentedMapping base step first. They then copy scalar plot, geometry and
 * status fields directly and send related objects and child collections through Mapper.Map.
 * Several children are single values on the domain side but collections on the entity. Going to
 * the entity, each such collection is cleared and refilled with at most one mapped item; going
 * back, the lone item is read with SingleOrDefault or FirstOrDefault. The domain-bound conversion
 * runs between TrackingOff and TrackingOn.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using IsKeyComparer = SYDAFEN.Common.Utility.Map.MapKeyComparer;
using Tracking = SYDAFEN.Common.Utility.Tracking;

using SuccessionInterpretation_Entity = SYDAFEN.Common.Data.Entity.SuccessionInterpretation;
using SiteEcosystemDescription_Entity = SYDAFEN.Common.Data.Entity.SiteEcosystemDescription;
using SuccessionHistory_Entity = SYDAFEN.Common.Data.Entity.SuccessionHistory;
using Plot_Entity = SYDAFEN.Common.Data.Entity.Plot;



namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class PlotMeasurementMapping : CommentedMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // The keys name their source and target arguments explicitly; each points at the
                // converter for that direction, and the dictionary is rebuilt on every read.
                return new Dictionary<MapKey, Converter>(comparer: new IsKeyComparer()) {
                    { new MapKey(source: typeof (PlotMeasurement), target: typeof (Data.Entity.PlotMeasurement)), DomainToEntity },
                    { new MapKey(source: typeof (Data.Entity.PlotMeasurement), target: typeof (PlotMeasurement)), EntityToDomain }
                };
            }
        }

        /// <summary>
        /// Order matters here mainly for the single-child collections: each is cleared before being
        /// refilled, and the parent id is written into the child only after the Add.
        /// </summary>
        public void DomainToEntity(object domain, object entity)
        {
            var domainModel = (PlotMeasurement) domain;
            var entityModel = (Data.Entity.PlotMeasurement) entity;

            // Runs before every assignment below, so entityModel.Id, which is read later when
            // linking single children back, holds whatever value it has after this step.
            base.DomainToEntity(domainModel, entityModel);

            entityModel.Category = domainModel.Category;
            entityModel.PlotNumber = domainModel.PlotNumber;
            entityModel.SiteId = domainModel.SiteId;
            // PlotMeasurementId is copied as an ordinary value, separate from entityModel.Id,
            // which is used for the child back-links further down.
            entityModel.PlotMeasurementId = domainModel.PlotMeasurementId;
            entityModel.MeasurementStatus = domainModel.MeasurementStatus;
            entityModel.EfrUnitId = domainModel.EfrUnitId;
            // Related objects go through Mapper.Map with the entity type as the target, and the
            // returned object replaces the current reference.
            entityModel.Plot = Mapper.Map<Plot_Entity>(domainModel.Plot);
            // MeasurementDate goes through the ToNullableDate extension in both directions rather
            // than being assigned directly.
            entityModel.MeasurementDate = domainModel.MeasurementDate.ToNullableDate();
            entityModel.PlotId = domainModel.PlotId;
            entityModel.ShrubTallies = Mapper.Map<ICollection<Data.Entity.ShrubTally>>(domainModel.ShrubTallies);
            // Clearing first means the collection ends with zero or one item: any earlier
            // descriptions are dropped, and a null domain description leaves it empty.
            entityModel.SiteEcosystemDescriptions.Clear();
            if (domainModel.SiteEcosystemDescription != null)
            {
                entityModel.SiteEcosystemDescriptions.Add(item: Mapper.Map<SiteEcosystemDescription_Entity>(source: domainModel.SiteEcosystemDescription));
            }
            entityModel.SiteVisit = Mapper.Map<Data.Entity.SiteVisit>(domainModel.SiteVisit);
            entityModel.SiteVisitId = domainModel.SiteVisitId;
            entityModel.TreeMeasurements = Mapper.Map<ICollection<Data.Entity.TreeMeasurement>>(domainModel.TreeMeasurements);
            entityModel.MeasurementType = domainModel.MeasurementType;
            // Same clear-then-refill pattern: a null domain range measurement leaves the entity
            // list empty; otherwise the list holds exactly the one mapped item.
            entityModel.RangeMeasurements.Clear();
            if (domainModel.RangeMeasurement != null)
            {
                entityModel.RangeMeasurements.Add(item: Mapper.Map<Data.Entity.RangeMeasurement>(source: domainModel.RangeMeasurement));
                // Runs after the Add, so the newly mapped item, the only one in the list, gets its
                // PlotMeasurementId set to this entity's Id, linking the child to its parent.
                entityModel.RangeMeasurements.ForEach(measurement => measurement.PlotMeasurementId = entityModel.Id);
            }
            entityModel.SmallWoodyDebrisMeasurements.Clear();
            if (domainModel.SmallWoodyDebrisMeasurement != null)
            {
                // Same pattern as range measurements: at most one item, which is linked back to
                // entityModel.Id after it is added.
                entityModel.SmallWoodyDebrisMeasurements.Add(item: Mapper.Map<Data.Entity.SmallWoodyDebrisMeasurement>(source: domainModel.SmallWoodyDebrisMeasurement));
                entityModel.SmallWoodyDebrisMeasurements.ForEach(measurement => measurement.PlotMeasurementId = entityModel.Id);
            }
            // Multi-item children are converted as whole collections, and the mapped collection
            // replaces the old reference, unlike the single-child lists, which are cleared in
            // place.
            entityModel.CoarseWoodyDebrisPieces = Mapper.Map<ICollection<Data.Entity.CoarseWoodyDebrisPiece>>(domainModel.CoarseWoodyDebrisPieces);
            entityModel.VriPlotMeasurementId = domainModel.VriPlotMeasurementId;
            entityModel.SiteFeatureAssessments = Mapper.Map<ICollection<Data.Entity.SiteFeatureAssessment>>(domainModel.SiteFeatureAssessments);
            entityModel.SmallTreeTallies = Mapper.Map<ICollection<Data.Entity.SmallTreeTally>>(domainModel.SmallTreeTallies);
            entityModel.SoilFeatureAssessments = Mapper.Map<ICollection<Data.Entity.SoilFeatureAssessment>>(domainModel.SoilFeatureAssessments);
            entityModel.SoilSamples = Mapper.Map<ICollection<Data.Entity.SoilSample>>(domainModel.SoilSamples);
            entityModel.StumpTallies = Mapper.Map<ICollection<Data.Entity.StumpTally>>(domainModel.StumpTallies);
            entityModel.SurfaceSubstrates = Mapper.Map<ICollection<Data.Entity.SurfaceSubstrate>>(domainModel.SurfaceSubstrates);
            entityModel.VegetativeLayerSummaries = Mapper.Map<ICollection<Data.Entity.VegetativeLayerSummary>>(domainModel.VegetativeLayerSummaries);
            entityModel.VegetativePlotItems = Mapper.Map<ICollection<Data.Entity.VegetativePlotItem>>(domainModel.VegetativePlotItems);
            // Succession interpretation and history follow the single-child pattern, each linked
            // back to entityModel.Id after its Add.
            entityModel.SuccessionInterpretations.Clear();
            if (domainModel.SuccessionInterpretation != null)
            {
                entityModel.SuccessionInterpretations.Add(item: Mapper.Map<SuccessionInterpretation_Entity>(source: domainModel.SuccessionInterpretation));
                entityModel.SuccessionInterpretations.ForEach(measurement => measurement.PlotMeasurementId = entityModel.Id);
            }
            entityModel.SuccessionHistories.Clear();
            if (domainModel.SuccessionHistory != null)
            {
                entityModel.SuccessionHistories.Add(item: Mapper.Map<SuccessionHistory_Entity>(source: domainModel.SuccessionHistory));
                entityModel.SuccessionHistories.ForEach(successionHistory => successionHistory.PlotMeasurementId = entityModel.Id);
            }
            // The remaining plot detail fields are plain copies; location and plot corners are the
            // only ones sent through Mapper.Map.
            entityModel.PlotDetailId = domainModel.PlotDetailId;
            entityModel.AzimuthBoundarySplit = domainModel.AzimuthBoundarySplit;
            entityModel.BasalAreaFactor = domainModel.BasalAreaFactor;
            entityModel.IsCmiIpcWalkthrough = domainModel.IsCmiIpcWalkthrough;
            entityModel.IsOutOfPolygon = domainModel.IsOutOfPolygon;
            entityModel.IsVariableRadius = domainModel.IsVariableRadius;
            entityModel.Location = Mapper.Map<Data.Entity.Location>(domainModel.Location);
            entityModel.LocationId = domainModel.LocationId;
            entityModel.PartialPlotReason = domainModel.PartialPlotReason;
            entityModel.PlotArea = domainModel.PlotArea;
            entityModel.PlotAspect = domainModel.PlotAspect;
            entityModel.PlotCorners = Mapper.Map<ICollection<Data.Entity.PlotCorner>>(domainModel.PlotCorners);
            entityModel.PlotElevation = domainModel.PlotElevation;
            entityModel.PlotLength = domainModel.PlotLength;
            entityModel.PlotRadius = domainModel.PlotRadius;
            entityModel.PlotRadiusFactor = domainModel.PlotRadiusFactor;
            entityModel.PlotSegment = domainModel.PlotSegment;
            entityModel.PlotShape = domainModel.PlotShape;
            entityModel.PlotSlope = domainModel.PlotSlope;
            entityModel.PlotWidth = domainModel.PlotWidth;
            entityModel.SmallTreeSubplotRadius = domainModel.SmallTreeSubplotRadius;
            entityModel.StemMapBearingToPlotCenter = domainModel.StemMapBearingToPlotCenter;
            entityModel.StemMapOffsetDistance = domainModel.StemMapOffsetDistance;
            entityModel.TaggingSectorCount = domainModel.TaggingSectorCount;
            entityModel.TieLineBearing = domainModel.TieLineBearing;
            entityModel.TieLineDistance = domainModel.TieLineDistance;
            entityModel.GroundCallMeasure = domainModel.GroundCallMeasure;
        }
        /// <summary>
        /// Rebuilds the domain model from the entity between TrackingOff and TrackingOn.
        /// Single-child entity collections are collapsed to one value, and multi-item collections
        /// are requested as IIdSelfTrackingCollection of the matching domain type.
        /// </summary>
        public void EntityToDomain(object entity, object domain)
        {
            var entityModel = (Data.Entity.PlotMeasurement) entity;
            var domainModel = (PlotMeasurement) domain;

            domainModel.TrackingOff();

            base.EntityToDomain(entityModel, domainModel);

            domainModel.Category = entityModel.Category;
            domainModel.PlotNumber = entityModel.PlotNumber;
            domainModel.SiteId = entityModel.SiteId;
            domainModel.Comments = entityModel.Comments;
            domainModel.MeasurementStatus = entityModel.MeasurementStatus;
            domainModel.PlotMeasurementId = entityModel.PlotMeasurementId;
            domainModel.EfrUnitId = entityModel.EfrUnitId;
            domainModel.Plot = Mapper.Map<Plot>(entityModel.Plot);
            domainModel.MeasurementDate = entityModel.MeasurementDate.ToNullableDate();
            domainModel.PlotId = entityModel.PlotId;
            // Child collections on the domain side are requested as IIdSelfTrackingCollection,
            // whereas the entity direction asked for ICollection of the entity types.
            domainModel.ShrubTallies = Mapper.Map<Tracking.IIdSelfTrackingCollection<ShrubTally>>(entityModel.ShrubTallies);
            // FirstOrDefault takes the first description if the entity holds several and yields
            // null when it holds none; that null is still passed to Mapper.Map.
            domainModel.SiteEcosystemDescription = Mapper.Map<SiteEcosystemDescription>(entityModel.SiteEcosystemDescriptions.FirstOrDefault());
            domainModel.SiteVisit = Mapper.Map<SiteVisit>(entityModel.SiteVisit);
            domainModel.SiteVisitId = entityModel.SiteVisitId;
            domainModel.TreeMeasurements = Mapper.Map<Tracking.IIdSelfTrackingCollection<TreeMeasurement>>(entityModel.TreeMeasurements);
            domainModel.MeasurementType = entityModel.MeasurementType;
            // SingleOrDefault yields null for an empty list but throws InvalidOperationException
            // if the entity holds two or more range measurements; the other single-child lists
            // below behave the same way.
            domainModel.RangeMeasurement = Mapper.Map<RangeMeasurement>(entityModel.RangeMeasurements.SingleOrDefault());
            domainModel.SmallWoodyDebrisMeasurement = Mapper.Map<SmallWoodyDebrisMeasurement>(entityModel.SmallWoodyDebrisMeasurements.SingleOrDefault());
            domainModel.CoarseWoodyDebrisPieces = Mapper.Map<Tracking.IIdSelfTrackingCollection<CoarseWoodyDebrisPiece>>(entityModel.CoarseWoodyDebrisPieces);
            domainModel.VriPlotMeasurementId = entityModel.VriPlotMeasurementId;
            domainModel.SiteFeatureAssessments = Mapper.Map<Tracking.IIdSelfTrackingCollection<SiteFeatureAssessment>>(entityModel.SiteFeatureAssessments);
            domainModel.SmallTreeTallies = Mapper.Map<Tracking.IIdSelfTrackingCollection<SmallTreeTally>>(entityModel.SmallTreeTallies);
            domainModel.SoilFeatureAssessments = Mapper.Map<Tracking.IIdSelfTrackingCollection<SoilFeatureAssessment>>(entityModel.SoilFeatureAssessments);
            domainModel.SoilSamples = Mapper.Map<Tracking.IIdSelfTrackingCollection<SoilSample>>(entityModel.SoilSamples);
            domainModel.StumpTallies = Mapper.Map<Tracking.IIdSelfTrackingCollection<StumpTally>>(entityModel.StumpTallies);
            domainModel.SurfaceSubstrates = Mapper.Map<Tracking.IIdSelfTrackingCollection<SurfaceSubstrate>>(entityModel.SurfaceSubstrates);
            domainModel.VegetativeLayerSummaries = Mapper.Map<Tracking.IIdSelfTrackingCollection<VegetativeLayerSummary>>(entityModel.VegetativeLayerSummaries);
            domainModel.VegetativePlotItems = Mapper.Map<Tracking.IIdSelfTrackingCollection<VegetativePlotItem>>(entityModel.VegetativePlotItems);
            // A second succession interpretation or history on the entity makes SingleOrDefault
            // throw before the domain model receives its value.
            domainModel.SuccessionInterpretation = Mapper.Map<SuccessionInterpretation>(entityModel.SuccessionInterpretations.SingleOrDefault());
            domainModel.SuccessionHistory = Mapper.Map<SuccessionHistory>(entityModel.SuccessionHistories.SingleOrDefault());
            domainModel.PlotDetailId = entityModel.PlotDetailId;
            domainModel.AzimuthBoundarySplit = entityModel.AzimuthBoundarySplit;
            domainModel.BasalAreaFactor = entityModel.BasalAreaFactor;
            domainModel.IsCmiIpcWalkthrough = entityModel.IsCmiIpcWalkthrough;
            domainModel.IsOutOfPolygon = entityModel.IsOutOfPolygon;
            domainModel.IsVariableRadius = entityModel.IsVariableRadius;
            // Location is the one plot detail object converted through Mapper.Map here; the
            // surrounding plot detail fields are copied as they are.
            domainModel.Location = Mapper.Map<Location>(entityModel.Location);
            domainModel.LocationId = entityModel.LocationId;
            domainModel.PartialPlotReason = entityModel.PartialPlotReason;
            domainModel.PlotArea = entityModel.PlotArea;
            domainModel.PlotAspect = entityModel.PlotAspect;
            domainModel.PlotCorners = Mapper.Map<Tracking.IIdSelfTrackingCollection<PlotCorner>>(entityModel.PlotCorners);
            domainModel.PlotElevation = entityModel.PlotElevation;
            domainModel.PlotLength = entityModel.PlotLength;
            domainModel.PlotRadius = entityModel.PlotRadius;
            domainModel.PlotRadiusFactor = entityModel.PlotRadiusFactor;
            domainModel.PlotSegment = entityModel.PlotSegment;
            domainModel.PlotShape = entityModel.PlotShape;
            domainModel.PlotSlope = entityModel.PlotSlope;
            domainModel.PlotWidth = entityModel.PlotWidth;
            domainModel.SmallTreeSubplotRadius = entityModel.SmallTreeSubplotRadius;
            domainModel.StemMapBearingToPlotCenter = entityModel.StemMapBearingToPlotCenter;
            domainModel.StemMapOffsetDistance = entityModel.StemMapOffsetDistance;
            domainModel.TaggingSectorCount = entityModel.TaggingSectorCount;
            domainModel.TieLineBearing = entityModel.TieLineBearing;
            domainModel.TieLineDistance = entityModel.TieLineDistance;
            domainModel.GroundCallMeasure = entityModel.GroundCallMeasure;

            // Reached only if every step above succeeds; an exception in any mapping leaves the
            // domain model after TrackingOff with no matching TrackingOn.
            domainModel.TrackingOn();
        }
    }
}
