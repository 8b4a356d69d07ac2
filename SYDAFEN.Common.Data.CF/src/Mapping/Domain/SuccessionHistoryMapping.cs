/*
 * Converts succession history records both ways between the domain model and the entity,
 * registered by source and target type. Each direction runs the CommentedMapping base, then copies
 * the plot measurement key and the stand structure, succession stage and wetland class. It
 * converts the natural disturbance, plot tree treatment and tree cover origin collections through
 * Mapper.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
  internal class SuccessionHistoryMapping : CommentedMapping
  {
    public override IDictionary<MapKey, Converter> Mappings
    {
      get
      {
        var convertions = new Dictionary<MapKey, Converter>(new MapKeyComparer())
          {
            {new MapKey(typeof (SuccessionHistory), typeof (Entity.SuccessionHistory)), DomainToEntity},
            {new MapKey(typeof (Entity.SuccessionHistory), typeof (SuccessionHistory)), EntityToDomain}
          };
        return convertions;
      }
    }

    public void DomainToEntity(object domain, object entity)
    {
      var domainEntity = (SuccessionHistory)domain;
      var dataTransferEntity = (Entity.SuccessionHistory)entity;

      base.DomainToEntity(domainEntity, dataTransferEntity);

      dataTransferEntity.PlotMeasurementId = domainEntity.PlotMeasurementId;

      dataTransferEntity.StandStructure = domainEntity.StandStructure;
      dataTransferEntity.SuccessionStage = domainEntity.SuccessionStage;
      dataTransferEntity.WetlandClass = domainEntity.WetlandClass;

      // Mapper converts each collection into the matching entity ICollection type.
      dataTransferEntity.NaturalDisturbances = Mapper.Map<ICollection<Entity.NaturalDisturbance>>(domainEntity.NaturalDisturbances);
      dataTransferEntity.PlotTreeTreatments = Mapper.Map<ICollection<Entity.PlotTreeTreatment>>(domainEntity.PlotTreeTreatments);
      dataTransferEntity.TreeCoverOrigins = Mapper.Map<ICollection<Entity.TreeCoverOrigin>>(domainEntity.TreeCoverOrigins);
    }

    public void EntityToDomain(object entity, object domain)
    {
      var dataTransferEntity = (Entity.SuccessionHistory)entity;
      var domainEntity = (SuccessionHistory)domain;

      // Everything from the base call to the last field is assigned with tracking off; TrackingOn
      // is skipped if any step throws.
      domainEntity.TrackingOff();

      base.EntityToDomain(dataTransferEntity, domainEntity);

      domainEntity.PlotMeasurementId = dataTransferEntity.PlotMeasurementId;

      // The domain side receives IIdSelfTrackingCollection types; here the collections are
      // assigned before the scalar fields, the reverse of the order in DomainToEntity.
      domainEntity.NaturalDisturbances =
        Mapper.Map<IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.NaturalDisturbance>>(dataTransferEntity.NaturalDisturbances);
      domainEntity.PlotTreeTreatments =
        Mapper.Map<IIdSelfTrackingCollection<PlotTreeTreatment>>(dataTransferEntity.PlotTreeTreatments);
      domainEntity.TreeCoverOrigins = Mapper.Map<IIdSelfTrackingCollection<TreeCoverOrigin>>(dataTransferEntity.TreeCoverOrigins);

      domainEntity.StandStructure = dataTransferEntity.StandStructure;
      domainEntity.SuccessionStage = dataTransferEntity.SuccessionStage;
      domainEntity.WetlandClass = dataTransferEntity.WetlandClass;

      domainEntity.TrackingOn();
    }
  }
}
