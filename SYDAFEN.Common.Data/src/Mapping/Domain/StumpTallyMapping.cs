/*
 * Copies a stump tally record between its domain and entity forms, in both directions. Its base is
 * CommentedMapping rather than the RequiredCommentedMapping used by the small-tree tally, and that
 * base's converters run before the stump's own members. Measurements, condition codes and wildlife
 * fields are copied directly, while the owning plot measurement goes through Mapper.Map. The
 * domain copy runs with tracking switched off.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using System.Collections.Generic;
using StumpTally = SYDAFEN.Common.Domain.Data.StumpTally;
using EntityStumpTally = SYDAFEN.Common.Data.Entity.StumpTally;
using PlotMeasurement = SYDAFEN.Common.Domain.Data.PlotMeasurement;
using EntityPlotMeasurement = SYDAFEN.Common.Data.Entity.PlotMeasurement;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class StumpTallyMapping : CommentedMapping
    {
        /// <summary>
        /// Rebuilt on every read. The key type order matches the converter's parameter order.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(StumpTally), typeof(EntityStumpTally)), DomainToEntity },
                    { new MapKey(typeof(EntityStumpTally), typeof(StumpTally)), EntityToDomain }
                };
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            var domainStumpTally = (StumpTally)domain;
            var entityStumpTally = (EntityStumpTally)entity;

            // Base members are written before the stump's own, so a member set by both ends up
            // with the value assigned below.
            base.DomainToEntity(domainStumpTally, entityStumpTally);

            entityStumpTally.BarkRetention = domainStumpTally.BarkRetention;
            entityStumpTally.DamageAgent = domainStumpTally.DamageAgent;
            // Inside-bark and outside-bark diameters are carried as two separate values, and
            // neither is derived from the other here.
            entityStumpTally.DiameterInsideBark = domainStumpTally.DiameterInsideBark;
            entityStumpTally.DiameterOutsideBark = domainStumpTally.DiameterOutsideBark;
            entityStumpTally.Frequency = domainStumpTally.Frequency;
            entityStumpTally.Length = domainStumpTally.Length;
            entityStumpTally.SoundWoodPercent = domainStumpTally.SoundWoodPercent;
            entityStumpTally.TreeSpecies = domainStumpTally.TreeSpecies;
            // The plot measurement object and its id come from separate source members and are
            // written independently.
            entityStumpTally.PlotMeasurement = Mapper.Map<EntityPlotMeasurement>(domainStumpTally.PlotMeasurement, false);
            entityStumpTally.PlotMeasurementId = domainStumpTally.PlotMeasurementId;
            entityStumpTally.WildlifeSpecies = domainStumpTally.WildlifeSpecies;
            entityStumpTally.WildlifeUse = domainStumpTally.WildlifeUse;
            entityStumpTally.WoodCondition = domainStumpTally.WoodCondition;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var entityStumpTally = (EntityStumpTally)entity;
            var domainStumpTally = (StumpTally)domain;

            // All assignments, the base class's included, happen between TrackingOff and
            // TrackingOn. TrackingOn is reached only when every step succeeds.
            domainStumpTally.TrackingOff();

            base.EntityToDomain(entityStumpTally, domainStumpTally);

            domainStumpTally.BarkRetention = entityStumpTally.BarkRetention;
            domainStumpTally.DamageAgent = entityStumpTally.DamageAgent;
            domainStumpTally.DiameterInsideBark = entityStumpTally.DiameterInsideBark;
            domainStumpTally.DiameterOutsideBark = entityStumpTally.DiameterOutsideBark;
            domainStumpTally.Frequency = entityStumpTally.Frequency;
            domainStumpTally.Length = entityStumpTally.Length;
            domainStumpTally.SoundWoodPercent = entityStumpTally.SoundWoodPercent;
            domainStumpTally.TreeSpecies = entityStumpTally.TreeSpecies;
            domainStumpTally.PlotMeasurement = Mapper.Map<PlotMeasurement>(entityStumpTally.PlotMeasurement, false);
            domainStumpTally.PlotMeasurementId = entityStumpTally.PlotMeasurementId;
            domainStumpTally.WildlifeSpecies = entityStumpTally.WildlifeSpecies;
            domainStumpTally.WildlifeUse = entityStumpTally.WildlifeUse;
            domainStumpTally.WoodCondition = entityStumpTally.WoodCondition;

            domainStumpTally.TrackingOn();
        }
    }
}
