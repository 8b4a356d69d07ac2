/*
 * Converts PlotMeasurement objects between their domain and entity forms, registered by type pair
 * in Mappings over a CommentedMapping base. The domain side holds several child records as single
 * values, while the entity keeps each of them in a collection. DomainToEntity turns each single
 * value into a collection of zero or one items stamped with the parent's Id, and EntityToDomain
 * reads those collections back as single values. Child lists are converted whole through Mapper,
 * to ICollection on the entity side and IIdSelfTrackingCollection on the domain side, and plain
 * values are copied across unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{internal class PlotMeasurementMapping : CommentedMapping
{
/// <summary>
/// Built anew on each get; the comparer decides how the two type pairs are matched when a converter
/// is looked up.
/// </summary>
public override IDictionary<MapKey, Converter> Mappings
{
get{
return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                       {
                           {
                               new MapKey(typeof(Common.Domain.Data.PlotMeasurement),
                                          typeof(Entity.PlotMeasurement)),
                               DomainToEntity
                               },
                           {
                               new MapKey(typeof(Entity.PlotMeasurement),
                                          typeof(Common.Domain.Data.PlotMeasurement)),
                               EntityToDomain
                               }
                       };
}
}
/// <summary>
/// The base copy runs first, so target.Id, which is read below when stamping child records, holds
/// whatever value the base copy left there.
/// </summary>
public void DomainToEntity(object domain, object entity)
        {
            var targetDomain = (Common.Domain.Data.PlotMeasurement)domain;
            var target = (Entity.PlotMeasurement)entity;

            base.DomainToEntity(targetDomain, target);

            target.Category = targetDomain.Category;
            target.PlotNumber = targetDomain.PlotNumber;
            target.SiteId = targetDomain.SiteId;
            target.PlotMeasurementId = targetDomain.PlotMeasurementId;
            target.MeasurementStatus = targetDomain.MeasurementStatus;
            target.EfrUnitId = targetDomain.EfrUnitId;
            // Plot is mapped as a nested object and PlotId is copied separately two lines later,
            // so the two are written independently.
            target.Plot = Mapper.Map<Entity.Plot>(targetDomain.Plot);
            target.MeasurementDate = targetDomain.MeasurementDate.ToNullableDate();
            target.PlotId = targetDomain.PlotId;
            // Each child list is replaced by the collection Mapper returns rather than merged into
            // the existing entity collection.
            target.ShrubTallies = Mapper.Map<ICollection<Entity.ShrubTally>>(targetDomain.ShrubTallies);
            // Clearing comes before the null check, so a null domain value leaves this entity
            // collection empty and drops any item it held.
            target.SiteEcosystemDescriptions.Clear();
            if (targetDomain.SiteEcosystemDescription != null)
                target.SiteEcosystemDescriptions.Add(Mapper.Map<Entity.SiteEcosystemDescription>(targetDomain.SiteEcosystemDescription));
            target.SiteVisit = Mapper.Map<Entity.SiteVisit>(targetDomain.SiteVisit);
            target.SiteVisitId = targetDomain.SiteVisitId;
            target.TreeMeasurements = Mapper.Map<ICollection<Entity.TreeMeasurement>>(targetDomain.TreeMeasurements);
            target.MeasurementType = targetDomain.MeasurementType;
            // The single domain value becomes a collection of at most one item: with a
            // RangeMeasurement present, the collection holds one entity whose PlotMeasurementId is
            // set to target.Id; with null, it ends empty.
            target.RangeMeasurements.Clear();
            if (targetDomain.RangeMeasurement != null) {
                target.RangeMeasurements.Add(Mapper.Map<Entity.RangeMeasurement>(targetDomain.RangeMeasurement));
                // The ForEach runs right after one Clear and one Add, so it touches only the item
                // just added.
                target.RangeMeasurements.ForEach(measurement => measurement.PlotMeasurementId = target.Id);
            }

            // Same one-item pattern as the range measurement, linking the small woody debris
            // entity to this measurement's Id.
            target.SmallWoodyDebrisMeasurements.Clear();
            if (targetDomain.SmallWoodyDebrisMeasurement != null) {
                target.SmallWoodyDebrisMeasurements.Add(Mapper.Map<Entity.SmallWoodyDebrisMeasurement>(targetDomain.SmallWoodyDebrisMeasurement));
                target.SmallWoodyDebrisMeasurements.ForEach(measurement => measurement.PlotMeasurementId = target.Id);
            }

            target.CoarseWoodyDebrisPieces = Mapper.Map<ICollection<Entity.CoarseWoodyDebrisPiece>>(targetDomain.CoarseWoodyDebrisPieces);
            target.VriPlotMeasurementId = targetDomain.VriPlotMeasurementId;
            target.SiteFeatureAssessments = Mapper.Map<ICollection<Entity.SiteFeatureAssessment>>(targetDomain.SiteFeatureAssessments);
            target.SmallTreeTallies = Mapper.Map<ICollection<Entity.SmallTreeTally>>(targetDomain.SmallTreeTallies);
            target.SoilFeatureAssessments = Mapper.Map<ICollection<Entity.SoilFeatureAssessment>>(targetDomain.SoilFeatureAssessments);
            target.SoilSamples = Mapper.Map<ICollection<Entity.SoilSample>>(targetDomain.SoilSamples);
            target.StumpTallies = Mapper.Map<ICollection<Entity.StumpTally>>(targetDomain.StumpTallies);
            target.SurfaceSubstrates = Mapper.Map<ICollection<Entity.SurfaceSubstrate>>(targetDomain.SurfaceSubstrates);
            target.VegetativeLayerSummaries = Mapper.Map<ICollection<Entity.VegetativeLayerSummary>>(targetDomain.VegetativeLayerSummaries);
            target.VegetativePlotItems = Mapper.Map<ICollection<Entity.VegetativePlotItem>>(targetDomain.VegetativePlotItems);
            // Succession interpretation follows the same clear, add and stamp pattern, so the
            // entity keeps no earlier item when the domain value is null.
            target.SuccessionInterpretations.Clear();
            if (targetDomain.SuccessionInterpretation != null) {
                target.SuccessionInterpretations.Add(Mapper.Map<Entity.SuccessionInterpretation>(targetDomain.SuccessionInterpretation));
                target.SuccessionInterpretations.ForEach(measurement => measurement.PlotMeasurementId = target.Id);
            }
            
            // Succession history uses the same pattern; the stamped PlotMeasurementId ties the
            // added history to this measurement.
            target.SuccessionHistories.Clear();
            if (targetDomain.SuccessionHistory != null) {
                target.SuccessionHistories.Add(Mapper.Map<Entity.SuccessionHistory>(targetDomain.SuccessionHistory));
                target.SuccessionHistories.ForEach(successionHistory => successionHistory.PlotMeasurementId = target.Id);
            }
            
            // From here on, plain values are copied one to one; only Location and PlotCorners go
            // through Mapper.
            target.PlotDetailId = targetDomain.PlotDetailId;
            target.AzimuthBoundarySplit = targetDomain.AzimuthBoundarySplit;
            target.BasalAreaFactor = targetDomain.BasalAreaFactor;
            target.IsCmiIpcWalkthrough = targetDomain.IsCmiIpcWalkthrough;
            target.IsOutOfPolygon = targetDomain.IsOutOfPolygon;
            target.IsVariableRadius = targetDomain.IsVariableRadius;
            // Location is mapped as a nested object through Mapper while LocationId is copied
            // separately, so the two are written independently.
            target.Location = Mapper.Map<Entity.Location>(targetDomain.Location);
            target.LocationId = targetDomain.LocationId;
            target.PartialPlotReason = targetDomain.PartialPlotReason;
            target.PlotArea = targetDomain.PlotArea;
            target.PlotAspect = targetDomain.PlotAspect;
            target.PlotCorners = Mapper.Map<ICollection<Entity.PlotCorner>>(targetDomain.PlotCorners);
            target.PlotElevation = targetDomain.PlotElevation;
            target.PlotLength = targetDomain.PlotLength;
            target.PlotRadius = targetDomain.PlotRadius;
            target.PlotRadiusFactor = targetDomain.PlotRadiusFactor;
            target.PlotSegment = targetDomain.PlotSegment;
            target.PlotShape = targetDomain.PlotShape;
            target.PlotSlope = targetDomain.PlotSlope;
            target.PlotWidth = targetDomain.PlotWidth;
            target.SmallTreeSubplotRadius = targetDomain.SmallTreeSubplotRadius;
            target.StemMapBearingToPlotCenter = targetDomain.StemMapBearingToPlotCenter;
            target.StemMapOffsetDistance = targetDomain.StemMapOffsetDistance;
            target.TaggingSectorCount = targetDomain.TaggingSectorCount;
            target.TieLineBearing = targetDomain.TieLineBearing;
            target.TieLineDistance = targetDomain.TieLineDistance;
            target.GroundCallMeasure = targetDomain.GroundCallMeasure;
        }

        /// <summary>
        /// Turns tracking off for the whole copy, base members included, and back on only after the
        /// last assignment.
        /// </summary>
        public void EntityToDomain(object entity, object domain)
        {
            var source = (Entity.PlotMeasurement)entity;
            var target = (Common.Domain.Data.PlotMeasurement)domain;

            target.TrackingOff();
            base.EntityToDomain(source, target);

            target.Category = source.Category;
            target.PlotNumber = source.PlotNumber;
            target.SiteId = source.SiteId;
            target.Comments = source.Comments;
            target.MeasurementStatus = source.MeasurementStatus;
            target.PlotMeasurementId = source.PlotMeasurementId;
            target.EfrUnitId = source.EfrUnitId;
            target.Plot = Mapper.Map<Common.Domain.Data.Plot>(source.Plot);
            target.MeasurementDate = source.MeasurementDate.ToNullableDate();
            target.PlotId = source.PlotId;
            // Entity lists are mapped into IIdSelfTrackingCollection instances, the domain-side
            // collection type, while tracking is off.
            target.ShrubTallies = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.ShrubTally>>(source.ShrubTallies);
            // FirstOrDefault takes the first description and ignores any extras; an empty
            // collection yields null, and that null is what Mapper receives.
            target.SiteEcosystemDescription = Mapper.Map<Common.Domain.Data.SiteEcosystemDescription>(source.SiteEcosystemDescriptions.FirstOrDefault());
            target.SiteVisit = Mapper.Map<Common.Domain.Data.SiteVisit>(source.SiteVisit);
            target.SiteVisitId = source.SiteVisitId;
            target.TreeMeasurements = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.TreeMeasurement>>(source.TreeMeasurements);
            target.MeasurementType = source.MeasurementType;
            // SingleOrDefault returns null for an empty collection but throws
            // InvalidOperationException when more than one range measurement is present, so the
            // entity must hold at most one; DomainToEntity keeps that rule by clearing before it
            // adds.
            target.RangeMeasurement = Mapper.Map<Common.Domain.Data.RangeMeasurement>(source.RangeMeasurements.SingleOrDefault());
            target.SmallWoodyDebrisMeasurement = Mapper.Map<Common.Domain.Data.SmallWoodyDebrisMeasurement>(source.SmallWoodyDebrisMeasurements.SingleOrDefault());
            target.CoarseWoodyDebrisPieces = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.CoarseWoodyDebrisPiece>>(source.CoarseWoodyDebrisPieces);
            target.VriPlotMeasurementId = source.VriPlotMeasurementId;
            target.SiteFeatureAssessments = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.SiteFeatureAssessment>>(source.SiteFeatureAssessments);
            target.SmallTreeTallies = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.SmallTreeTally>>(source.SmallTreeTallies);
            target.SoilFeatureAssessments = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.SoilFeatureAssessment>>(source.SoilFeatureAssessments);
            target.SoilSamples = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.SoilSample>>(source.SoilSamples);
            target.StumpTallies = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.StumpTally>>(source.StumpTallies);
            target.SurfaceSubstrates = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.SurfaceSubstrate>>(source.SurfaceSubstrates);
            target.VegetativeLayerSummaries = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.VegetativeLayerSummary>>(source.VegetativeLayerSummaries);
            target.VegetativePlotItems = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.VegetativePlotItem>>(source.VegetativePlotItems);
            // The succession interpretation and history are read back under the same at-most-one
            // rule as the range and small woody debris measurements.
            target.SuccessionInterpretation = Mapper.Map<Common.Domain.Data.SuccessionInterpretation>(source.SuccessionInterpretations.SingleOrDefault());
            target.SuccessionHistory = Mapper.Map<Common.Domain.Data.SuccessionHistory>(source.SuccessionHistories.SingleOrDefault());
            target.PlotDetailId = source.PlotDetailId;
            target.AzimuthBoundarySplit = source.AzimuthBoundarySplit;
            target.BasalAreaFactor = source.BasalAreaFactor;
            target.IsCmiIpcWalkthrough = source.IsCmiIpcWalkthrough;
            target.IsOutOfPolygon = source.IsOutOfPolygon;
            target.IsVariableRadius = source.IsVariableRadius;
            target.Location = Mapper.Map<Common.Domain.Data.Location>(source.Location);
            target.LocationId = source.LocationId;
            target.PartialPlotReason = source.PartialPlotReason;
            target.PlotArea = source.PlotArea;
            target.PlotAspect = source.PlotAspect;
            target.PlotCorners = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.PlotCorner>>(source.PlotCorners);
            target.PlotElevation = source.PlotElevation;
            target.PlotLength = source.PlotLength;
            target.PlotRadius = source.PlotRadius;
            target.PlotRadiusFactor = source.PlotRadiusFactor;
            target.PlotSegment = source.PlotSegment;
            target.PlotShape = source.PlotShape;
            target.PlotSlope = source.PlotSlope;
            target.PlotWidth = source.PlotWidth;
            target.SmallTreeSubplotRadius = source.SmallTreeSubplotRadius;
            target.StemMapBearingToPlotCenter = source.StemMapBearingToPlotCenter;
            target.StemMapOffsetDistance = source.StemMapOffsetDistance;
            target.TaggingSectorCount = source.TaggingSectorCount;
            target.TieLineBearing = source.TieLineBearing;
            target.TieLineDistance = source.TieLineDistance;
            target.GroundCallMeasure = source.GroundCallMeasure;

            // Tracking resumes only after every member, including the child collections and nested
            // objects, has been assigned.
            target.TrackingOn();
        }
}}
