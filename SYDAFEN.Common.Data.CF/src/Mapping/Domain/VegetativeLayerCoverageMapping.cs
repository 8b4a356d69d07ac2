/*
 * Converts vegetative layer coverage between the domain object and the data entity in both
 * directions, with the Mappings property registering one converter per type pair. Each converter
 * lets the base entity mapping copy shared fields and then copies average height, forest cover
 * layer and percentage. It also converts the owning vegetative plot item through the shared Mapper
 * and copies its id.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Targeting.Utility;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    class VegetativeLayerCoverageMapping : EntityMapping
    {
        #region Methods

        #region Public

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {
                        new MapKey(typeof (Common.Domain.Data.VegetativeLayerCoverage),
                                   typeof (Entity.VegetativeLayerCoverage)),
                        DomainToEntity
                        },
                        {
                            new MapKey(typeof (Entity.VegetativeLayerCoverage),
                                       typeof (Common.Domain.Data.VegetativeLayerCoverage)),
                            EntityToDomain
                            }
                };

                return mappings;
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            var vegetationItemLayer = (VegetativeLayerCoverage)domain;
            var vegetationItemLayerEntity = (Entity.VegetativeLayerCoverage)entity;

            base.DomainToEntity(vegetationItemLayer, vegetationItemLayerEntity);

            
            vegetationItemLayerEntity.AverageHeight = vegetationItemLayer.AverageHeight;
            vegetationItemLayerEntity.ForestCoverLayer = vegetationItemLayer.ForestCoverLayer;
            vegetationItemLayerEntity.Percentage = vegetationItemLayer.Percentage;
            // The owning plot item is converted as an object into its own entity type.
            // VegetativePlotItemId is copied from the domain value, not taken from the converted
            // item.
            vegetationItemLayerEntity.VegetativePlotItem =
                Mapper.Map<Entity.VegetativePlotItem>(vegetationItemLayer.VegetativePlotItem);

            vegetationItemLayerEntity.VegetativePlotItemId = vegetationItemLayer.VegetativePlotItemId;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var vegetationItemLayerEntity = (Entity.VegetativeLayerCoverage)entity;
            var vegetationItemLayer = (VegetativeLayerCoverage)domain;

            // Tracking is off from here until the last assignment, covering the base copy and the
            // nested plot item conversion, and an exception in between leaves it off.
            vegetationItemLayer.TrackingOff();

            base.EntityToDomain(vegetationItemLayerEntity, vegetationItemLayer);

            vegetationItemLayer.AverageHeight = vegetationItemLayerEntity.AverageHeight;
            vegetationItemLayer.ForestCoverLayer = vegetationItemLayerEntity.ForestCoverLayer;
            vegetationItemLayer.Percentage = vegetationItemLayerEntity.Percentage;
            vegetationItemLayer.VegetativePlotItem =
                Mapper.Map<VegetativePlotItem>(vegetationItemLayerEntity.VegetativePlotItem);
            vegetationItemLayer.VegetativePlotItemId = vegetationItemLayerEntity.VegetativePlotItemId;

            vegetationItemLayer.TrackingOn();
        }

        #endregion

        #endregion
    }
}
