/*
 * Converts a succession interpretation between its domain and entity types in both directions,
 * with each converter keyed by its (source, target) types. Each direction first lets the
 * CommentedMapping base copy the shared fields and then copies the scalar interpretation fields
 * one by one. The disturbance and tree species collections are converted through Mapper.Map.
 * Toward the entity they become entity collections, and toward the domain they become
 * IIdSelfTrackingCollection instances. The domain side is filled with tracking switched off for
 * the whole copy.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
  internal class SuccessionInterpretationMapping : Core.CommentedMapping
  {
    #region Public Properties

    /// <summary>
    /// The dictionary is rebuilt on each access; MapKeyComparer decides whether a lookup key
    /// matches one of the two entries.
    /// </summary>
    public override IDictionary<MapKey, Converter> Mappings
    {
      get
      {
        var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer());
        mappings.Add(new MapKey(typeof(SuccessionInterpretation), typeof(Entity.SuccessionInterpretation)), DomainToEntity);
        mappings.Add(new MapKey(typeof(Entity.SuccessionInterpretation), typeof(SuccessionInterpretation)), EntityToDomain);
        return mappings;
      }
    }

    #endregion

    #region Public Methods

    public void DomainToEntity(object domain, object entity)
    {
      var succession = (SuccessionInterpretation)domain;
      var entityObject = (Entity.SuccessionInterpretation)entity;

      // The base mapping copies the fields the commented mapping shares before the fields specific
      // to succession are set.
      base.DomainToEntity(succession, entityObject);
      entityObject.PlotMeasurementId = succession.PlotMeasurementId;
      // Each child collection is converted as a whole by Mapper.Map, which needs a converter for
      // the element types to be registered. The rest are plain value assignments.
      entityObject.Disturbances = Mapper.Map<ICollection<Entity.SuccessionInterpretationDisturbance>>(succession.Disturbances, false);
      entityObject.TreeSpecies = Mapper.Map<ICollection<Entity.SuccessionInterpretationTreeSpecies>>(succession.TreeSpecies, false);
      // These fields are copied one by one, so a property added to both types is not carried over
      // until a line is added here and in EntityToDomain.
      entityObject.SuccessionalStability = succession.SuccessionalStability;
      entityObject.CanopyGaps = succession.CanopyGaps;
      entityObject.OldGrowthForest = succession.OldGrowthForest;
      entityObject.PercentLivingOldTrees = succession.PercentLivingOldTrees;
      entityObject.Snags = succession.Snags;
      entityObject.SnagsCoarseWoodyDebrisRating = succession.SnagsCoarseWoodyDebrisRating;
      entityObject.StandAge = succession.StandAge;
      entityObject.StructuralStages = succession.StructuralStages;
      entityObject.TreeAge = succession.TreeAge;
      entityObject.TreeHarvesting = succession.TreeHarvesting;
      entityObject.TreeSize = succession.TreeSize;
      entityObject.VerticalStructure = succession.VerticalStructure;
      entityObject.OldTreeDead = succession.OldTreeDead;
      entityObject.OldTreeFallen = succession.OldTreeFallen;
      entityObject.OldTreeLive = succession.OldTreeLive;
      entityObject.OldTreeStumps = succession.OldTreeStumps;
    }

    public void EntityToDomain(object entity, object domain)
    {
      var entityObject = (Entity.SuccessionInterpretation)entity;
      var succession = (SuccessionInterpretation)domain;

      // With tracking off, the base copy, both collection conversions and every scalar assignment
      // below run with tracking disabled.
      succession.TrackingOff();
      base.EntityToDomain(entityObject, succession);
      succession.PlotMeasurementId = entityObject.PlotMeasurementId;
      // The entity collections come back as IIdSelfTrackingCollection instances built by
      // Mapper.Map, not as the entity's own collection objects.
      succession.Disturbances = Mapper.Map<IIdSelfTrackingCollection<SuccessionInterpretationDisturbance>>(entityObject.Disturbances, false);
      succession.TreeSpecies = Mapper.Map<IIdSelfTrackingCollection<SuccessionInterpretationTreeSpecies>>(entityObject.TreeSpecies, false);
      // These are assigned in a different order from DomainToEntity; each assignment is
      // independent, so the order does not change the result.
      succession.SuccessionalStability = entityObject.SuccessionalStability;
      succession.CanopyGaps = entityObject.CanopyGaps;
      succession.OldGrowthForest = entityObject.OldGrowthForest;
      succession.PercentLivingOldTrees = entityObject.PercentLivingOldTrees;
      succession.OldTreeLive = entityObject.OldTreeLive;
      succession.OldTreeFallen = entityObject.OldTreeFallen;
      succession.OldTreeDead = entityObject.OldTreeDead;
      succession.OldTreeStumps = entityObject.OldTreeStumps;
      succession.Snags = entityObject.Snags;
      succession.SnagsCoarseWoodyDebrisRating = entityObject.SnagsCoarseWoodyDebrisRating;
      succession.StandAge = entityObject.StandAge;
      succession.StructuralStages = entityObject.StructuralStages;
      succession.TreeAge = entityObject.TreeAge;
      succession.TreeHarvesting = entityObject.TreeHarvesting;
      succession.TreeSize = entityObject.TreeSize;
      succession.VerticalStructure = entityObject.VerticalStructure;
      // Tracking is switched back on only once every field is filled.
      succession.TrackingOn();
    }

    #endregion
  }
}
