/*
 * Converts a succession interpretation between its domain object and its entity. It covers the
 * stand structure and age fields, the old-tree counts, snags and stability, and two child
 * collections: disturbances and tree species. Mappings registers one converter per direction. Each
 * converter runs the inherited base copy and then copies the fields. The child collections go
 * through Mapper.Map: entities are built as ICollection, and domain objects as
 * IIdSelfTrackingCollection. The load direction writes everything between TrackingOff and
 * TrackingOn.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class SuccessionInterpretationMapping : CommentedMapping
    {
        #region IEntityMapping Members

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {
                        new MapKey(typeof(SuccessionInterpretation), typeof(Entity.SuccessionInterpretation)),
                        DomainToEntity
                    },
                    {
                        new MapKey(typeof(Entity.SuccessionInterpretation), typeof(SuccessionInterpretation)),
                        EntityToDomain
                    }
                };
            }
        }

        #endregion

        #region Mapping Methods

        public void DomainToEntity(object domain, object entity)
        {
            var source = (SuccessionInterpretation)domain;
            var target = (Entity.SuccessionInterpretation)entity;

            // The base mapping copies the shared and commented fields before the interpretation's
            // own properties.
            base.DomainToEntity(source, target);

            target.PlotMeasurementId = source.PlotMeasurementId;
            // Each child collection is converted as a whole by Mapper.Map to an entity collection
            // type.
            target.Disturbances = Mapper.Map<ICollection<Entity.SuccessionInterpretationDisturbance>>(source.Disturbances);
            target.TreeSpecies = Mapper.Map<ICollection<Entity.SuccessionInterpretationTreeSpecies>>(source.TreeSpecies);
            target.SuccessionalStability = source.SuccessionalStability;
            target.CanopyGaps = source.CanopyGaps;
            target.OldGrowthForest = source.OldGrowthForest;
            target.PercentLivingOldTrees = source.PercentLivingOldTrees;
            target.Snags = source.Snags;
            target.SnagsCoarseWoodyDebrisRating = source.SnagsCoarseWoodyDebrisRating;
            target.StandAge = source.StandAge;
            target.StructuralStages = source.StructuralStages;
            target.TreeAge = source.TreeAge;
            target.TreeHarvesting = source.TreeHarvesting;
            target.TreeSize = source.TreeSize;
            target.VerticalStructure = source.VerticalStructure;
            target.OldTreeDead = source.OldTreeDead;
            target.OldTreeFallen = source.OldTreeFallen;
            target.OldTreeLive = source.OldTreeLive;
            target.OldTreeStumps = source.OldTreeStumps;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var source = (Entity.SuccessionInterpretation)entity;
            var target = (SuccessionInterpretation)domain;

            // Switching tracking off first means the base copy and every assignment below run with
            // tracking off, until TrackingOn at the end.
            target.TrackingOff();

            base.EntityToDomain(source, target);

            target.PlotMeasurementId = source.PlotMeasurementId;
            // On load, the same two collections are requested as IIdSelfTrackingCollection of the
            // domain child types.
            target.Disturbances = Mapper.Map<IIdSelfTrackingCollection<SuccessionInterpretationDisturbance>>(source.Disturbances);
            target.TreeSpecies = Mapper.Map<IIdSelfTrackingCollection<SuccessionInterpretationTreeSpecies>>(source.TreeSpecies);
            target.SuccessionalStability = source.SuccessionalStability;
            target.CanopyGaps = source.CanopyGaps;
            target.OldGrowthForest = source.OldGrowthForest;
            target.PercentLivingOldTrees = source.PercentLivingOldTrees;
            // The old-tree fields are listed in a different order from the save direction, but
            // each line reads only its own source property.
            target.OldTreeLive = source.OldTreeLive;
            target.OldTreeFallen = source.OldTreeFallen;
            target.OldTreeDead = source.OldTreeDead;
            target.OldTreeStumps = source.OldTreeStumps;
            target.Snags = source.Snags;
            target.SnagsCoarseWoodyDebrisRating = source.SnagsCoarseWoodyDebrisRating;
            target.StandAge = source.StandAge;
            target.StructuralStages = source.StructuralStages;
            target.TreeAge = source.TreeAge;
            target.TreeHarvesting = source.TreeHarvesting;
            target.TreeSize = source.TreeSize;
            target.VerticalStructure = source.VerticalStructure;

            target.TrackingOn();
        }
        #endregion

    }
}
